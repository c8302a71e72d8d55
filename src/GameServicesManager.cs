/*
 * Thin wrappers over Unity's Social API. Each submit method reports its int to one leaderboard
 * named in Constants, and each increment method reports 100 percent progress, so a single call
 * completes its achievement and later calls add nothing. Success or failure arrives in a callback
 * and is only logged; nothing retries or tells the caller.
 */
using UnityEngine;

/// <summary>
/// Reports hackathon scores and achievements to the game service under the Constants ids.
/// </summary>
public static class GameServicesManager {
	public static void submitHacks(int value) {
		submitScore(value, Constants.leaderboard_hacks);
	}

	public static void submitHackWins(int value) {
		submitScore(value, Constants.leaderboard_hack_wins);
	}

	public static void submitHackMoney(int value) {
		submitScore(value, Constants.leaderboard_hack_money_earned);
	}

	public static void submitHackerLevel(int value) {
		submitScore(value, Constants.leaderboard_hacker_level);
	}

	public static void submitHackResult(int value) {
		submitScore(value, Constants.leaderboard_best_hack_result);
	}

	public static void incrementBootstrapper() {
		unlock(Constants.achievement_bootstrapper);
	}

	public static void incrementStartupper() {
		unlock(Constants.achievement_startupper);
	}

	public static void incrementChampion() {
		unlock(Constants.achievement_champion);
	}

	public static void incrementContinentalCupHoler() {
		unlock(Constants.achievement_continental_cup_holder);
	}

	public static void incrementWorldCupHoler() {
		unlock(Constants.achievement_world_cup_holder);
	}

	public static void incrementWorldChampion() {
		unlock(Constants.achievement_world_champion);
	}

	/// <summary>
	/// The int from the public methods widens to long, the type ReportScore takes.
	/// </summary>
	private static void submitScore(long value, string leaderboard) {
		Social.ReportScore(value, leaderboard, (bool success) => {
			Debug.Log(success ? "Reported score successfully" : "Failed to report score");
		});
	}

	private static void unlock(string achievement) {
		// 100.0f is full completion; there is no partial step here.
		Social.ReportProgress(achievement, 100.0f, (bool result) => {
			Debug.Log(result ? "Reported achievement" : "Failed to report achievement");
		});
	}
}
