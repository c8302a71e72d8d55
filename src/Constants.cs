//! APEX_IGNORE

public static class Constants {

  //! Leaderboard and achievement ids
  public const string leaderboard_project_power = "LEADERBOARD_PROJECT_POWER_ID";
  /// <summary>
  /// Each value here is its field name in upper case with _ID appended, so an entry that keeps this
  /// pattern stays distinct from the others, since field names are unique.
  /// </summary>
  public const string achievement_part_1_intro = "ACHIEVEMENT_PART_1_INTRO_ID";
  /// <summary>
  /// One of five top-rank achievements, with top_1, top_5, top_20 and top_30, which are scattered
  /// through the class and not in rank order.
  /// </summary>
  public const string achievement_top_10 = "ACHIEVEMENT_TOP_10_ID";
  /// <summary>
  /// Leaderboard ids and achievement ids share this one class and are told apart only by their
  /// leaderboard_ or achievement_ prefix.
  /// </summary>
  public const string leaderboard_best_hack_result = "LEADERBOARD_BEST_HACK_RESULT_ID";
  /// <summary>
  /// Part achievements run from part_1_intro to part_5_on_the_top but appear in no numeric order,
  /// so search by the part_ prefix to find one.
  /// </summary>
  public const string achievement_part_3_crisis_resolution = "ACHIEVEMENT_PART_3_CRISIS_RESOLUTION_ID";
  public const string achievement_nobody_knows_me = "ACHIEVEMENT_NOBODY_KNOWS_ME_ID";
  public const string achievement_fire_man = "ACHIEVEMENT_FIRE_MAN_ID";
  public const string achievement_give_me_that_money = "ACHIEVEMENT_GIVE_ME_THAT_MONEY_ID";
  public const string achievement_part_2_new_office = "ACHIEVEMENT_PART_2_NEW_OFFICE_ID";
  public const string achievement_part_5_on_the_top = "ACHIEVEMENT_PART_5_ON_THE_TOP_ID";
  /// <summary>
  /// Hacking has five leaderboards: best_hack_result, hack_wins, hacker_level, hack_money_earned
  /// and hacks.
  /// </summary>
  public const string leaderboard_hack_wins = "LEADERBOARD_HACK_WINS_ID";
  public const string achievement_office_full_performance = "ACHIEVEMENT_OFFICE_FULL_PERFORMANCE_ID";
  public const string achievement_email_surveillance_ii = "ACHIEVEMENT_EMAIL_SURVEILLANCE_II_ID";
  public const string leaderboard_hacker_level = "LEADERBOARD_HACKER_LEVEL_ID";
  public const string achievement_health_care_iii = "ACHIEVEMENT_HEALTH_CARE_III_ID";
  public const string leaderboard_hack_money_earned = "LEADERBOARD_HACK_MONEY_EARNED_ID";
  /// <summary>
  /// Unlike health_care and business_school, hot_girl stops at II.
  /// </summary>
  public const string achievement_hot_girl_i = "ACHIEVEMENT_HOT_GIRL_I_ID";
  public const string achievement_top_20 = "ACHIEVEMENT_TOP_20_ID";
  public const string achievement_email_surveillance_i = "ACHIEVEMENT_EMAIL_SURVEILLANCE_I_ID";
  public const string leaderboard_money_per_project = "LEADERBOARD_MONEY_PER_PROJECT_ID";
  public const string achievement_business_school_i = "ACHIEVEMENT_BUSINESS_SCHOOL_I_ID";
  public const string achievement_world_champion = "ACHIEVEMENT_WORLD_CHAMPION_ID";
  public const string leaderboard_team_power = "LEADERBOARD_TEAM_POWER_ID";
  public const string achievement_business_school_ii = "ACHIEVEMENT_BUSINESS_SCHOOL_II_ID";
  public const string achievement_continental_cup_holder = "ACHIEVEMENT_CONTINENTAL_CUP_HOLDER_ID";
  public const string achievement_top_1 = "ACHIEVEMENT_TOP_1_ID";
  public const string achievement_champion = "ACHIEVEMENT_CHAMPION_ID";
  public const string achievement_health_care_ii = "ACHIEVEMENT_HEALTH_CARE_II_ID";
  public const string achievement_hot_girl_ii = "ACHIEVEMENT_HOT_GIRL_II_ID";
  public const string achievement_top_5 = "ACHIEVEMENT_TOP_5_ID";
  public const string achievement_top_30 = "ACHIEVEMENT_TOP_30_ID";
  /// <summary>
  /// Platform and category experience are separate leaderboards, each with its own id.
  /// </summary>
  public const string leaderboard_platform_experience = "LEADERBOARD_PLATFORM_EXPERIENCE_ID";
  public const string achievement_startupper = "ACHIEVEMENT_STARTUPPER_ID";
  public const string achievement_im_rich = "ACHIEVEMENT_IM_RICH_ID";
  public const string leaderboard_category_experience = "LEADERBOARD_CATEGORY_EXPERIENCE_ID";
  public const string achievement_jump_in = "ACHIEVEMENT_JUMP_IN_ID";
  public const string achievement_bootstrapper = "ACHIEVEMENT_BOOTSTRAPPER_ID";
  public const string achievement_traveling_salesman = "ACHIEVEMENT_TRAVELING_SALESMAN_ID";
  public const string achievement_my_first_1000_bucks = "ACHIEVEMENT_MY_FIRST_1000_BUCKS_ID";
  public const string achievement_health_care_i = "ACHIEVEMENT_HEALTH_CARE_I_ID";
  public const string achievement_world_cup_holder = "ACHIEVEMENT_WORLD_CUP_HOLDER_ID";
  public const string achievement_business_school_iii = "ACHIEVEMENT_BUSINESS_SCHOOL_III_ID";
  public const string achievement_in_the_light_of_fame = "ACHIEVEMENT_IN_THE_LIGHT_OF_FAME_ID";
  public const string leaderboard_hacks = "LEADERBOARD_HACKS_ID";
  /// <summary>
  /// All members are public const strings, so they can be used in switch cases and attribute
  /// arguments, which need compile-time constants.
  /// </summary>
  public const string achievement_part_4_work_law = "ACHIEVEMENT_PART_4_WORK_LAW_ID";
}
