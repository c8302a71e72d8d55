/*
 * Runs a hackathon career minigame on top of the office simulation and keeps its counters between
 * sessions. load reads category, idea and hackathon tables from JSON resources and links them both
 * ways; rescheduleHackathons then shuffles the ones matching the player's location and tier into a
 * queue that a day counter walks through. A hackathon runs startHackathon, a timed idea offer,
 * createHackProject, the pitch button cycle, then stopHackathonIfRequired, which turns all of it
 * into powers, a score, a random placing, XP, prizes and status. The nested Rules class reads and
 * resets fields through the shared instance, so every call goes through that singleton.
 */
using System;
using System.Collections.Generic;
using AppDevStory;
using Assets.Scripts.Utils;
using JsonFx.Json;
using UnityEngine;

public class GameStatusHackathons : MonoBehaviour
{
	/// <summary>
	/// True from startHackathon until stopHackathonIfRequired. showIdeas and the pitch phases check
	/// it, so their pending Invoke callbacks do nothing once the hackathon has ended.
	/// </summary>
	public bool hackathonInProgress;
	/// <summary>
	/// Seconds the pitch minigame lasts.
	/// </summary>
	public const int timeToPitch = 80;
	
	/// <summary>
	/// Starting value of hackathonDaysCounter for a fresh game; later countdowns come from
	/// nextHackathonIfRequired.
	/// </summary>
	private const int DAYS_TO_HACKATHON = 6;
	/// <summary>
	/// save() and load() pick one of these two by Application.isWebPlayer: a file for standalone
	/// builds, a PlayerPrefs key in the web player.
	/// </summary>
	private const string GAME_STATUS_SAVE_PATH = "GameStatusHackathonsSave.json";
	private const string GAME_STATUS_WEB_SAVE_KEY = "GameStatusHackathons";
	
	private static GameStatusHackathons _instance;
	
	/// <summary>
	/// Filled by loadCategories, loadIdeas and loadHackathons. Each Idea and Hackathon gets its
	/// matching Category objects in categoryObjects, and each Category gets back-links.
	/// </summary>
	public AppDevStory.Category[] categories;
	public AppDevStory.Idea[] ideas;
	public AppDevStory.Hackathon[] hackathons;
	
	/// <summary>
	/// Set by startHackathon to the head of scheduledHackathons. Its categories decide which ideas
	/// getIdeas offers and which nominations can be won.
	/// </summary>
	public AppDevStory.Hackathon currentHackathon;
	/// <summary>
	/// Set only on a first place; determineStatus and tryUnlockHackAchievements map its Key to a
	/// status and achievements.
	/// </summary>
	public AppDevStory.Hackathon lastWonHackathon;
	public List<AppDevStory.Idea> generatedIdeas;
	public AppDevStory.Project currentProject;
	/// <summary>
	/// The first nomination of the chosen idea that the current hackathon also lists;
	/// stopHackathonIfRequired reports it as the won nomination.
	/// </summary>
	private AppDevStory.Category lastCategory;
	public AppDevStory.Idea currentIdea;
	
	public long loses = 0;
	public double moneySpent = 0;
	/// <summary>
	/// Gold entry price chosen by determinePriceAndPrize; it is 0 whenever the money price is 0.
	/// </summary>
	public int nextHackPriceGold = 0;
	public int nextHackPrizeGold = 0;

	/// <summary>
	/// Career values from here on are written by CreateSave and read back by PopulateFromSave.
	/// hackerXp counts toward hackerXpToNextLevel and goes back to 0 on each level up.
	/// </summary>
	public int hackerXp = 0;
	public long hackathonsParticipated = 0;
	public long wins = 0;
	public double moneyEarned = 0;
	public long bestTotalPower = 0;
	public long bestIdeaPower = 0;
	public long bestPitchPower = 0;
	public long bestProjectPower = 0;
	public int pitchXp = 0;
	
	/// <summary>
	/// Per-hackathon results. Rules.clearAll resets them at the start, and stopHackathonIfRequired
	/// fills them for the result view. resultPitch accumulates button presses during the pitch
	/// minigame.
	/// </summary>
	public int resultPitch = 0;
	public int resultPrizeGold = 0;
	public int resultPrize = 0;
	public int resultXp = 0;
	public long resultTotalPower = 0;
	public long resultIdeaPower = 0;
	public long resultPitchPower = 0;
	public long resultProjectPower = 0;
	
	public bool resultIsLevelUp = false;
	public bool resultNewHackathonsAvailable = false;
	public bool resultPitcherFired = false;
	public int resultPitcherProgramming = 0;
	public int resultPitcherArt = 0;
	public int resultPitcherSound = 0;
	public int resultPitcherConcept = 0;
	public int resultPitchXp = 0;
	
	/// <summary>
	/// Button counts of the current pitch. getPitchRate weighs green and red presses twice as
	/// heavily as orange ones.
	/// </summary>
	public int greenPressed = 0;
	public int orangeGoodPressed = 0;
	public int orangeBadPressed = 0;
	public int redPressed = 0;
	/// <summary>
	/// Persistent idea experience, which Rules maps to an idea level through its thresholds.
	/// resultIdeaXp collects the XP from each idea offer in the current hackathon and is added to
	/// ideaXp when it ends.
	/// </summary>
	public int ideaXp = 0;
	public int resultIdeaXp = 0;
	 
	/// <summary>
	/// The employee who pitches. clearAll sets it to null, so it must be assigned after
	/// startHackathon. While it is null the pitch buttons never lock, and no training or firing
	/// happens.
	/// </summary>
	public BodyScript pitcher = null;
	/// <summary>
	/// While true the three pitch handlers ignore presses. A press sets it for pitchBlockDelay
	/// seconds, but only when a pitcher exists.
	/// </summary>
	private bool pitchBlocked = false;
	private const int pitchBlockDelay = 4;
	private const int MAX_HACK_POSITION = 999;
	/// <summary>
	/// Button visibility saved by blockButtonAndKeepStates and restored by backOnTrack.
	/// </summary>
	private bool IsPositiveVisible = false;
	private bool IsMiddleVisible = false;
	private bool IsNegativeVisible = false;
	
	/// <summary>
	/// Hides the name view and hands the name typed there to the promo-code unlock.
	/// </summary>
	public void checkCodes()
	{
		ViewModel.UI.CompanyNameView.IsVisible = false;
		
		PromoCodes.instance.tryUnlock(ViewModel.UI.CompanyNameView.Name);
	}
	
	/// <summary>
	/// Builds a schedule and prices only when the queue is empty. Calling it on every visit
	/// therefore keeps the order and prices already chosen.
	/// </summary>
	public void scheduleHacksIfRequired()
	{
		if (scheduledHackathons.Count == 0)
		{
			rescheduleHackathons();
			
			determinePriceAndPrize();
		}
	}
	
	/// <summary>
	/// Does nothing with an empty queue. Otherwise it takes the head of the queue without removing
	/// it, resets the per-hackathon results through clearAll and starts the idea delay.
	/// nextHackathonIfRequired rotates the queue later.
	/// </summary>
	public void startHackathon()
	{
		if (scheduledHackathons.Count > 0)
		{
			currentHackathon = scheduledHackathons[0];
			
			hackathonInProgress = true;
			
			GameController.instance.SetHypeValueToNull();
			
			rules.clearAll();
			
			hackathonsParticipated++;
			
			showIdeasWithDelay();
		}
	}
	
	/// <summary>
	/// Waits getCurrentIdeaTime seconds before calling showIdeas; the delay falls from 50 at hacker
	/// level 1 toward 10. This is also the reroll handler of the ideas window, so each reroll waits
	/// again and earns idea XP again.
	/// </summary>
	public void showIdeasWithDelay()
	{
		timeToGenerateIdea = rules.getCurrentIdeaTime();
		
		Debug.Log("timeToGenerateIdea = " + timeToGenerateIdea);
		
		Events.instance.Raise(new OnNewInfo(Localization.Get("hack_thinking_about_the_idea")));
		
		Invoke("showIdeas", timeToGenerateIdea);
	}
	
	/// <summary>
	/// Maps resultScore (0 to 9.9) to a placing. Above 6 there is a chance of first place:
	/// Random.Next(100) gives 0..99, so "&gt; 20" wins 79 times in 100, "&gt; 50" 49, "&gt; 70" 29
	/// and "&gt; 90" 9. Other placings come from bands with an exclusive upper bound. A score of
	/// 7.5 that misses gets 2..14, a score of 4.2 gets 41..79, and anything at or below 3 gets
	/// 101..998.
	/// </summary>
	private void determinePosition()
	{
		
		if(resultScore>9)
		{
			int nextRandomIndex = r.Next(100);
			if(nextRandomIndex>20)
			{
				resultPosition = 1;
			}
			else
			{
				resultPosition = r.Next(2, 5);
			}
		}
		else if(resultScore>8)
		{
			int nextRandomIndex = r.Next(100);
			if(nextRandomIndex>50)
			{
				resultPosition = 1;
			}
			else
			{
				resultPosition = r.Next(2, 10);
			}
		}
		else if(resultScore>7)
		{
			int nextRandomIndex = r.Next(100);
			if(nextRandomIndex>70)
			{
				resultPosition = 1;
			}
			else
			{
				resultPosition = r.Next(2, 15);
			}
		}
		else if(resultScore>6)
		{
			int nextRandomIndex = r.Next(100);
			if(nextRandomIndex>90)
			{
				resultPosition = 1;
			}
			else
			{
				resultPosition = r.Next(11, 20);
			}
		}
		else if(resultScore>5)
		{
			resultPosition = r.Next(21, 40);
		}
		else if(resultScore>4)
		{
			resultPosition = r.Next(41, 80);
		}
		else if(resultScore>3)
		{
			resultPosition = r.Next(81, 100);
		}
		else
		{
			resultPosition = r.Next(101, MAX_HACK_POSITION);
		}
		
	}
	
	/// <summary>
	/// Trains only pitchers whose starLevel is below 1. A rate at the 9.9 cap gives each of four
	/// skills 1..34, and a rate above 9 gives 1..14. Above 8, only concept gets 1..4, while the
	/// other three pass the 0 that clearAll set. The drawn amounts stay in the resultPitcher fields
	/// for the result view.
	/// </summary>
	private void trainIfPitchIsGood(float pitchScore)
	{
		if(pitcher!=null && pitcher.Body.starLevel()<1)
		{
			if(pitchScore==9.9f)
			{
				int maxTrainLvl = 35;
				resultPitcherProgramming = r.Next(1, maxTrainLvl);
				resultPitcherConcept = r.Next(1, maxTrainLvl);
				resultPitcherArt = r.Next(1, maxTrainLvl);
				resultPitcherSound = r.Next(1, maxTrainLvl);
				
				pitcher.Body.train(new EffectInfo(string.Empty, string.Empty, resultPitcherProgramming, resultPitcherConcept, resultPitcherArt, resultPitcherSound, 0, 0));
			}
			else if(pitchScore>9)
			{
				int maxTrainLvl = 15;
				resultPitcherProgramming = r.Next(1, maxTrainLvl);
				resultPitcherConcept = r.Next(1, maxTrainLvl);
				resultPitcherArt = r.Next(1, maxTrainLvl);
				resultPitcherSound = r.Next(1, maxTrainLvl);
				
				pitcher.Body.train(new EffectInfo(string.Empty, string.Empty, resultPitcherProgramming, resultPitcherConcept, resultPitcherArt, resultPitcherSound, 0, 0));
			}
			else if(pitchScore>8)
			{
				int maxTrainLvl = 5;
				resultPitcherConcept = r.Next(1, maxTrainLvl);
				
				pitcher.Body.train(new EffectInfo(string.Empty, string.Empty, resultPitcherProgramming, resultPitcherConcept, resultPitcherArt, resultPitcherSound, 0, 0));
			}
		}
		
	}
	
	/// <summary>
	/// Closes a running hackathon. Whether or not one was running, it also counts one day off
	/// hackathonDaysCounter, so it doubles as the daily tick. Order matters: XP is folded into
	/// ideaXp and pitchXp before idea power uses them, the score needs resultProjectPower already
	/// set, and hackerXpToNextLevel is recomputed only after the level change it controls.
	/// </summary>
	public void stopHackathonIfRequired()
	{ 
		if(hackathonInProgress)
		{
			
			// The hackathon project is read for statistics, then detached from the dev engine.
			UIFactory.updateStatistics(GameStatus.instance.currentOfficeScript.devEngine.currentProject);
			GameStatus.instance.currentOfficeScript.devEngine.currentProject = null;
			
			Events.instance.Raise(new OnNewInfo(String.Empty));
			
			hackathonInProgress = false;
			Debug.Log("Hackathon Stoped");
			
			ideaXp = ideaXp + resultIdeaXp;
			pitchXp = pitchXp + resultPitchXp;
			
			// Firing needs a pitch total below -1000. The pitcher's object is passed to fire, and
			// resultPitcherFired tells the result view.
			if(resultPitch<-1000)
			{
				if (pitcher != null)
				{
					resultPitcherFired = true;
					GameStatus.instance.currentOfficeScript.fire(pitcher.gameObject);
				}
			}
			
			
			// Idea power is the idea value plus both persistent XPs plus half the pitch, using
			// integer division. For value 60, ideaXp 10, pitchXp 5 and resultPitch 31: 60+10+5+15
			// = 90. With no chosen idea it is 0.
			resultIdeaPower = currentIdea != null ? currentIdea.Value + ideaXp + pitchXp + resultPitch / 2 : 0;
			resultProjectPower = currentProject != null ? currentProject.qualityPerHour() : 0;
			
			resultPitchPower = resultPitch;
			
			resultTotalPower = resultIdeaPower + resultProjectPower + resultPitchPower;
			
			resultXp = resultIdeaXp + resultPitchXp;
			
			// Each new personal best raises its record and adds bonus XP: the idea level for idea
			// power, a flat 10 for project power, the pitch level for pitch power. A new
			// total-power best only updates its record.
			if(bestTotalPower < resultTotalPower)
			{
				bestTotalPower = resultTotalPower;
			}
			
			if(bestIdeaPower < resultIdeaPower)
			{
				bestIdeaPower = resultIdeaPower;
				resultXp = resultXp + rules.getCurrentIdeasLevel();
			}
			
			if(bestProjectPower < resultProjectPower)
			{
				bestProjectPower = resultProjectPower;
				resultXp = resultXp + 10;
			}
			
			if(bestPitchPower < resultPitchPower)
			{
				bestPitchPower = resultPitchPower;
				resultXp = resultXp + rules.getCurrentPitchLevel();
			}
			
			// The pitch rate becomes the user score and a third of the overall score. getScore
			// calls getPitchRate again on the same counts.
			float pitchRate = getPitchRate();
			
			resultUserScore = pitchRate;
			
			resultScore = getScore();
			
			trainIfPitchIsGood(pitchRate);
			
			// The multiplier grows with hacker level above 8. Level 1 gives 0.125, which is raised
			// to 1; level 16 gives 2, so a user score of 9.4 adds 18 after the cast to int drops
			// the fraction.
			float multiplier = hackerLevel/8f; 
			if(multiplier<1)
			{
				multiplier = 1;
			}
			
			resultXp = resultXp+(int)(resultUserScore*multiplier);
			
			resultXp = resultXp+(int)(resultScore*multiplier);
			
			determinePosition();
			
			// Only on first place: XP doubles, and the money and gold prizes are split over the
			// hackathon's nominations with integer division (30000 over 3 gives 10000). The promo
			// code window opens half a second later.
			if( resultPosition == 1 )
			{
				GameStatus.instance.analyticsHackathonWon();
				
				lastWonHackathon = currentHackathon;
				tryUnlockHackAchievements();
				resultXp*=2;
				wins++;
				
				resultWonNominations = new List<Category>();
				
				if( lastCategory != null )
				{
					resultWonNominations.Add(lastCategory);
				}
				
				resultPrize = nextHackPrize/currentHackathon.categoryObjects.Count;
				resultPrizeGold = nextHackPrizeGold/currentHackathon.categoryObjects.Count;
				if(resultPrize>0)
				{
					Events.instance.Raise(new OnMoneyChangedEvent(resultPrize));
					moneyEarned+=resultPrize;
				}
				
				if(resultPrizeGold>0)
				{
					Events.instance.Raise(new OnGoldChangedEvent(resultPrizeGold));
					
				}
				
				Invoke("openPromoCode", 0.5f);
			}
			
			hackerXp = hackerXp+resultXp;
			
			Debug.Log("resultXp = "+resultXp);
			
			
			// Levelling discards any XP above the threshold, because hackerXp is set to 0 rather
			// than reduced. timeToGenerateIdea is refreshed for the new level.
			if(hackerXp>=hackerXpToNextLevel)
			{
				hackerXp = 0;
				hackerLevel++;
				resultIsLevelUp = true;
				
				timeToGenerateIdea = rules.getCurrentIdeaTime();
			}
			
			// The tier number falls from 7 toward 1 as hacker level rises. A number lower than the
			// current tier unlocks new hackathons and forces a reschedule further down.
			int hackLevel = rules.getHackLevel();
			
			Debug.Log("hackLevel = "+hackLevel);
			Debug.Log("hackerLevel = "+hackerLevel);
			
			if(hackLevel<hackathonLevel)
			{
				hackathonLevel = hackLevel;
				resultNewHackathonsAvailable = true;
				GameStatus.instance.analyticsHackathonsHackLevelUnlocked(hackLevel);
			}
			
			// determineStatus reads lastWonHackathon and the new hackathonLevel, so it runs after
			// both are updated.
			determineStatus();
			
			// The game service calls take ints, so the long and double counters are cast down.
			GameServicesManager.submitHacks((int)hackathonsParticipated);
			GameServicesManager.submitHackWins((int)wins);
			GameServicesManager.submitHackMoney((int)moneyEarned);
			GameServicesManager.submitHackerLevel(hackerLevel);
			GameServicesManager.submitHackResult((int)bestTotalPower);
			
			UIFactory.instance.openHackathonResultView();
			
			if(resultNewHackathonsAvailable)
			{
				rescheduleHackathons();
			}
			
			// Prices for the next hackathon are redrawn after every hackathon; the queue is
			// rebuilt only when a new tier opens.
			determinePriceAndPrize();
			
			hackerXpToNextLevel = rules.getHackerXpToNextLevel();
		}
		
		// Once the counter drops below 0, nextHackathonIfRequired starts a new countdown and moves
		// the queue head to the back.
		instance.hackathonDaysCounter --;
		instance.nextHackathonIfRequired();
		
	}
	
	/// <summary>
	/// Invoked by name after a win; passes the won hackathon's Key to PromoCodes.
	/// </summary>
	public void openPromoCode()
	{
		PromoCodes.instance.tryGetPromoCode(currentHackathon.Key);
	}
	
	/// <summary>
	/// Opens the hackathon list only on the day a hackathon is due and none is running.
	/// </summary>
	public void showHackathonsInNeeded()
	{
		if(hackathonDaysCounter==0&&!hackathonInProgress)
		{
			UIFactory.instance.openHackathonsView();
		}
	}
	
	/// <summary>
	/// The money price and prize come from hacker-level tables. The gold price divides current
	/// energy by a random 5..19, with a minimum of 1: energy 100 and a draw of 8 give 12. It
	/// applies only when the money price is above 0, which the tables give from hacker level 11 up.
	/// </summary>
	private void determinePriceAndPrize()
	{
		nextHackPrice = rules.getPriceOfHack();
		
		int priceGold = GameStatus.instance.energy / r.Next(5, 20);
		if( priceGold < 1 )
		{
			priceGold = 1;
		}
		
		nextHackPrize = rules.getHackPrize();
		nextHackPriceGold = nextHackPrice>0?priceGold:0; 
	}
	
	/// <summary>
	/// Three parts of at most 3.3 each, so the score ranges from 0 to 9.9, the scale
	/// determinePosition expects.
	/// </summary>
	private float getScore()
	{
		return rules.getRealizationScore() + rules.getIdeaScore() + getPitchRate() / 3;
	}
	
	/// <summary>
	/// Each net point is worth 0.495, so 20 net points reach the 9.9 cap. For example, 10 green, 2
	/// good orange, 1 bad orange and 1 red give 20+2-1-2 = 19 points, a rate of about 9.4. A
	/// negative net clamps to 0.
	/// </summary>
	private float getPitchRate()
	{
		int pitchPoints = greenPressed*2 + orangeGoodPressed - orangeBadPressed - redPressed*2;
		
		float pointValue = 99f/200;
		
		float rate = pitchPoints * pointValue;
		
		if( rate < 0 )
		{
			rate = 0;
		}
		
		if( rate > 9.9f )
		{
			rate = 9.9f;
		}
		
		return rate;
	}
	
	/// <summary>
	/// Runs from Invoke after the delay; the hackathonInProgress check drops a late callback. Each
	/// offer adds the per-turn idea XP for the current idea level.
	/// </summary>
	public void showIdeas()
	{
		if(hackathonInProgress)
		{
			Events.instance.Raise(new OnNewInfo(Localization.Get("hack_ideas_found")));
			
			generatedIdeas = rules.getIdeas();
			
			resultIdeaXp = resultIdeaXp + rules.getIdeasXpForTurn();
			
			UIFactory.instance.openIdeasWindow(generatedIdeas);
		}
	}
	
	/// <summary>
	/// Fills the localized label with the project hours getIdeaProjectTime gives for the idea; the
	/// result starts with a space.
	/// </summary>
	public string getIdeaEstimate(Idea a)
	{
		return " "+string.Format(Localization.Get("hack_project_time"),rules.getIdeaProjectTime(a));
	}
	
	/// <summary>
	/// Builds an office project for the chosen idea with the fixed Android platform and Social
	/// category, and an expire interval from getIdeaProjectTime. Names longer than 18 characters
	/// are cut to 18 plus "..". The project is installed on the dev engine before the events are
	/// raised, so estimateProject and the listeners see it.
	/// </summary>
	public void createHackProject(Idea idea)
	{
		currentIdea = idea;
		
		Project p = new Project();
		currentProject = p;
		
		string projectName = idea.Name.Length > 18? idea.Name.Substring(0, 18) + ".." : idea.Name;
		p.Name = projectName;
		p.platform = ConstData.instance.Platforms["Android"];
		p.category = ConstData.instance.Categories["Social"];
		p.profitTotal = 0.0;
		p.profitDaily = 0.0;
		p.expireIntervalHours = rules.getIdeaProjectTime(idea);

		GameStatus.instance.currentOfficeScript.devEngine.currentProject = p;
		GameStatus.instance.currentOfficeScript.devEngine.estimateProject();

		Events.instance.Raise(new OnResumeEvent());

		Events.instance.Raise(new OnProjectCreatedEvent(p));
		
		ADSUi.ForceCloseNewProjectView();
	}

	/// <summary>
	/// Index 3 asks for new ideas, indexes 0..Count-1 pick an idea, and any other index is ignored.
	/// The message level maps the idea value in steps of 20: 100 gives 1, 80..99 gives 2, 65 gives
	/// 3, and below 20 gives 6.
	/// </summary>
	public void ideasWindowButtonPressed(int index)
	{
		if(index==3)
		{
			showIdeasWithDelay();
		}
		else if(generatedIdeas != null && index > -1 && index < generatedIdeas.Count)
		{
			Idea selectedIdea = generatedIdeas[index];
			
			int level = selectedIdea.Value == 100 ? 1 :
						selectedIdea.Value >= 80 ? 2 :
						selectedIdea.Value >= 60 ? 3 :
						selectedIdea.Value >= 40 ? 4 :
						selectedIdea.Value >= 20 ? 5 : 6;
			
			string hypedNominationsString = Localization.Get("hack_idea_level_" + level) + "\n\n" + Localization.Get("hack_we_will_fight_for_the_follow_nominations")+": ";
			
			// Only the first nomination of the idea that the hackathon also lists is named and
			// stored in lastCategory. With no match, lastCategory keeps its previous value.
			foreach (var c in selectedIdea.categoryObjects)
			{
				if(currentHackathon.categoryObjects.Contains(c))
				{
					lastCategory = c;
					hypedNominationsString+=c.Name+".";
					break;
				}
			}
			
			UIFactory.instance.ShowMessageViewNoLocalization(Localization.Get("hack_idea_choosed"), hypedNominationsString, false, null);
			
			createHackProject(selectedIdea);
		}
		
	}
	
	
	/// <summary>
	/// Copies a loaded snapshot back into the live career fields.
	/// </summary>
	private void PopulateFromSave(GameStatusSave save)
	{
	    status = save.status;
		hackathonDaysCounter = save.hackathonDaysCounter;
	    loses = save.loses;
	    moneySpent = save.moneySpent;
	    nextHackPrice = save.nextHackPrice;
		nextHackPriceGold = save.nextHackPriceGold;
		nextHackPrize = save.nextHackPrize;
		nextHackPrizeGold = save.nextHackPrizeGold;
	    hackerLevel = save.hackerLevel;
	    hackerXp = save.hackerXp;
		hackerXpToNextLevel = save.hackerXpToNextLevel;
	    hackathonsParticipated = save.hackathonsParticipated;
	    wins = save.wins;
	    moneyEarned = save.moneyEarned;
	    bestTotalPower = save.bestTotalPower;
		bestIdeaPower = save.bestIdeaPower;
		bestPitchPower = save.bestPitchPower;
		bestProjectPower = save.bestProjectPower;
		pitchXp = save.pitchXp;
		ideaXp = save.ideaXp;
		hackathonLevel = save.hackathonLevel;
	}
	  
	/// <summary>
	/// Snapshot of the career fields for save(); the result fields of the last hackathon are not
	/// part of it.
	/// </summary>
	private GameStatusSave CreateSave()
	{
	  	GameStatusSave result = new GameStatusSave
		{ 
			status = status,
			hackathonDaysCounter = hackathonDaysCounter,
			loses = loses,
			moneySpent = moneySpent,
			nextHackPrice = nextHackPrice,
			nextHackPriceGold = nextHackPriceGold,
			hackerLevel = hackerLevel,
			hackerXp = hackerXp,
			hackerXpToNextLevel = hackerXpToNextLevel,
			hackathonsParticipated = hackathonsParticipated,
			wins = wins,
			moneyEarned = moneyEarned,
			bestTotalPower = bestTotalPower,
			bestIdeaPower = bestIdeaPower,
			bestPitchPower = bestPitchPower,
			bestProjectPower = bestProjectPower,
			pitchXp = pitchXp,
			ideaXp = ideaXp,
			hackathonLevel = hackathonLevel
		};

	    return result;
	}
	
	/// <summary>
	/// Adds 5 plus the pitch level plus a design bonus. getMaxDesign 350 gives a bonus of 3, while
	/// anything under 100 or over 10099 counts as 1; with pitch level 2 that press is worth 10. The
	/// buttons hide for pitchBlockDelay seconds only when a pitcher exists.
	/// </summary>
	public void goodPitch()
	{
		if(pitchBlocked)
		{
			return;
		}
		
		greenPressed++;
		
		int bonus = 0;
		if(pitcher!=null)
		{
			bonus = pitcher.Body.getMaxDesign()/100;
			if(bonus<1 || bonus>100)
			{
				bonus = 1;
			}
		}
		
		resultPitch = resultPitch+(5+rules.getCurrentPitchLevel()+bonus);
		
		updatePitchResult();
		
		if(pitcher!=null)
		{
			pitcher.agree();
			pitcher.beExcited();
			
			SoundManager.instance.playYes();
			
			blockButtonAndKeepStates();
			
			pitchBlocked = true;
			
			Invoke("backOnTrack", pitchBlockDelay);
		}
		
	}
	
	/// <summary>
	/// Draws a change from -(2+L) up to 1+L, because the upper bound of Random.Next is exclusive;
	/// at pitch level 0 that is -2..1. A zero change counts as neither good nor bad and leaves the
	/// pitcher's mood alone, though the buttons still lock.
	/// </summary>
	public void okPitch()
	{
		if(pitchBlocked)
		{
			return;
		}
		
		int dif = r.Next(-(2+rules.getCurrentPitchLevel()), 2+rules.getCurrentPitchLevel());
		
		resultPitch = resultPitch+dif;
		
		if(dif>0)
		{
			orangeGoodPressed++;
		}
		else if(dif<0)
		{
			orangeBadPressed++;
		}
		
		updatePitchResult();
		
		if(pitcher!=null)
		{
			if(dif>0)
			{
				pitcher.agree();
				pitcher.beHappy();
				
				SoundManager.instance.playAsk();
			}
			else if(dif<0)
			{
				pitcher.disagree();
				pitcher.beSad();
				
				SoundManager.instance.playNo();
			}
			
			blockButtonAndKeepStates();
			
			pitchBlocked = true;
			
			Invoke("backOnTrack", pitchBlockDelay);
		}
		
	}
	
	/// <summary>
	/// Subtracts 4 plus the pitch level plus the design bonus, unless the total is already at or
	/// below -(96 plus those same amounts); then it is set to -100. With level 0 and bonus 1, -90
	/// becomes -95 and -97 becomes -100.
	/// </summary>
	public void badPitch()
	{
		if(pitchBlocked)
		{
			return;
		}
		
		redPressed++;
		
		int bonus = 0;
		if(pitcher!=null)
		{
			bonus = pitcher.Body.getMaxDesign()/100;
			if(bonus<1 || bonus>100)
			{
				bonus = 1;
			}
		}
		
		if(resultPitch>-(96+rules.getCurrentPitchLevel()+bonus))
		{
			resultPitch = resultPitch-(4+rules.getCurrentPitchLevel()+bonus);
		}
		else
		{
			resultPitch = -100;
		}
		
		updatePitchResult();

		if(pitcher!=null)
		{
			pitcher.disagree();
			pitcher.beSad();
			
			SoundManager.instance.playNo();
			pitchBlocked = true;
			blockButtonAndKeepStates();
			Invoke("backOnTrack", pitchBlockDelay);
		}
		
	}
	
	/// <summary>
	/// Saves which buttons were showing before hiding all three, so backOnTrack can bring back that
	/// same set.
	/// </summary>
	private void blockButtonAndKeepStates()
	{
		IsPositiveVisible = ViewModel.UI.PitchView.IsPositiveVisible;
		IsMiddleVisible = ViewModel.UI.PitchView.IsMiddleVisible;
		IsNegativeVisible = ViewModel.UI.PitchView.IsNegativeVisible;
		
		ViewModel.UI.PitchView.IsPositiveVisible = false;
		ViewModel.UI.PitchView.IsMiddleVisible = false;
		ViewModel.UI.PitchView.IsNegativeVisible = false;
	}
	
	/// <summary>
	/// Runs from Invoke pitchBlockDelay seconds after a press. It acts only with a pitcher, like
	/// the handlers, which lock only in that case.
	/// </summary>
	public void backOnTrack()
	{
		if(pitcher!=null)
		{
			pitchBlocked = false;
			
			pitcher.explain();
			
			ViewModel.UI.PitchView.IsPositiveVisible = IsPositiveVisible;
			ViewModel.UI.PitchView.IsMiddleVisible = IsMiddleVisible;
			ViewModel.UI.PitchView.IsNegativeVisible = IsNegativeVisible;
		}
	}
	
	public void updatePitchResult()
	{
		ViewModel.UI.PitchView.Result = string.Format(Localization.Get("hack_pitch_result"), instance.resultPitch);
	}
	
	/// <summary>
	/// Starts the button cycle and ends the minigame after timeToPitch seconds. The cycle keeps
	/// rescheduling itself until hackathonInProgress turns false.
	/// </summary>
	public void startPitchChallenge()
	{
		goodPhase();
		
		Invoke("stopPitchChallenge", timeToPitch);
	}
	
	/// <summary>
	/// Records this turn's pitch XP; stopHackathonIfRequired later adds it to pitchXp.
	/// </summary>
	public void stopPitchChallenge()
	{
		resultPitchXp = rules.getPitchXpForTurn();
		
		ViewModel.UI.closePitchView();
	}
	
	/// <summary>
	/// The three phases form a loop, with L the pitch level: the positive button shows for
	/// Random.Next(L, 15) seconds, the middle one for Random.Next(L/2, 10) and the negative one for
	/// Random.Next(15 - L, 20). At L = 4 those are 4..14, 2..9 and 11..19 seconds. Higher levels
	/// therefore keep the positive button longer and the negative one shorter.
	/// </summary>
	public void goodPhase()
	{
		if(!hackathonInProgress)
		{
			return;
		}
		
		pitchBlocked = false;
		ViewModel.UI.PitchView.IsPositiveVisible = true;
		ViewModel.UI.PitchView.IsMiddleVisible = false;
		ViewModel.UI.PitchView.IsNegativeVisible = false;
		Invoke("okPhase", r.Next(rules.getCurrentPitchLevel(), 15));
	}
	
	public void okPhase()
	{
		if(!hackathonInProgress)
		{
			return;
		}
		
		pitchBlocked = false;
		ViewModel.UI.PitchView.IsPositiveVisible = false;
		ViewModel.UI.PitchView.IsMiddleVisible = true;
		ViewModel.UI.PitchView.IsNegativeVisible = false;
		Invoke("badPhase", r.Next(rules.getCurrentPitchLevel()/2, 10));
	}
	
	public void badPhase()
	{
		if(!hackathonInProgress)
		{
			return;
		}
		
		pitchBlocked = false;
		ViewModel.UI.PitchView.IsPositiveVisible = false;
		ViewModel.UI.PitchView.IsMiddleVisible = false;
		ViewModel.UI.PitchView.IsNegativeVisible = true;
		Invoke("goodPhase", r.Next(15-rules.getCurrentPitchLevel(), 20));
	}
	
	/// <summary>
	/// Acts only after the counter has gone below 0. It draws a new wait of 1..6 days and moves the
	/// queue head to the back, so with more than one queued the next hackathon differs.
	/// </summary>
	public void nextHackathonIfRequired()
	{
		if(hackathonDaysCounter<0)
		{
			hackathonDaysCounter = r.Next(1, 7);
			
			if(scheduledHackathons.Count > 0)
			{
				Hackathon nextHack = scheduledHackathons[0];
				scheduledHackathons.Remove(nextHack);
				scheduledHackathons.Add(nextHack);
			}
		}
	}

	/// <summary>
	/// Starting values for a new career; hackathonLevel 7 is the starting tier, matching
	/// Rules.getHackLevel at hacker level 1.
	/// </summary>
	public int nextHackPrice = 1000;
	public int nextHackPrize = 9000;
	public int hackathonDaysCounter = DAYS_TO_HACKATHON;
	public int hackathonLevel = 7;
	public int hackerLevel = 1;
	public int hackerXpToNextLevel = 30;
	public int resultPosition = 100;
	public float resultScore = 2.8f;
	public float resultUserScore = 4.6f;
	
	/// <summary>
	/// Career status code set by determineStatus: 1..4 from the tier while nothing has been won,
	/// 5..11 from the last hackathon won.
	/// </summary>
	public int status = 1;
	
	public List<Category> resultWonNominations = new List<Category>();
	public List<Hackathon> scheduledHackathons = new List<Hackathon>();
	
	/// <summary>
	/// Seconds; overwritten by getCurrentIdeaTime before use.
	/// </summary>
	int timeToGenerateIdea = 10;
	
	/// <summary>
	/// Holds the lookup tables. It keeps no game state of its own and reads the player's values
	/// through the singleton.
	/// </summary>
	readonly Rules rules = new Rules();
	
	public Dictionary<string, EmployeeExtras> employeeExtras { get; set; }
	
	/// <summary>
	/// Picks a uniformly random element, or returns null for an empty list.
	/// </summary>
	private Hackathon getRandomFrom(IList<Hackathon> hackathons)
	{
		if (hackathons.Count > 0)
		{
			int randomIndex = r.Next(hackathons.Count);
			return randomIndex < hackathons.Count ?  hackathons[randomIndex] : hackathons[0];
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// Rebuilds the queue from hackathons whose Location is "all" or contains the current location
	/// name, and whose Value is the current tier or one more. At tier 7, hackathons of value 7 and
	/// 8 qualify. The loop moves random picks over until one is left and then appends it, giving a
	/// random order.
	/// </summary>
	public void rescheduleHackathons()
	{
		List<Hackathon> ratedHackathons = new List<Hackathon>();
		
		scheduledHackathons.Clear();
		
		string location = GameStatus.instance.currentLocation.ToString();
		
		foreach (var h in hackathons)
		{
			if (h.Location.Equals("all") || h.Location.Contains(location))
			{
				if (h.Value == hackathonLevel || h.Value == hackathonLevel + 1)
				{
					ratedHackathons.Add(h);
				}
			}
		}
		
		while (ratedHackathons.Count > 1)
		{
			Hackathon rh = getRandomFrom(ratedHackathons);
			
			scheduledHackathons.Add(rh);
			
			ratedHackathons.Remove(rh);
		}
		
		if (ratedHackathons.Count == 1)
		{
			scheduledHackathons.Add(ratedHackathons[0]);
		}
		
		foreach(var hack in scheduledHackathons)
		{
			Debug.Log("hackathonLevel = "+hackathonLevel+"; HACK="+hack.Name);
		}
	}

	/// <summary>
	/// Must run before loadIdeas and loadHackathons, which match against categories by Key; load
	/// calls the three in that order.
	/// </summary>
	public void loadCategories()
	{
		TextAsset textAsset = Resources.Load("Hackathons/Categories") as TextAsset;
		categories = JsonReader.Deserialize<Category[]>(textAsset.text);
		foreach (var category in categories)
		{
			category.localize();
		}
	}

	/// <summary>
	/// Links each idea to every category whose Key appears in its Categories and adds the reverse
	/// link, skipping duplicates in both directions. categoryObjects is cleared first.
	/// </summary>
	public void loadIdeas()
	{
		TextAsset textAsset = Resources.Load("Hackathons/Ideas") as TextAsset;
		ideas = JsonReader.Deserialize<Idea[]>(textAsset.text);
		foreach (var idea in ideas)
		{
			idea.localize();
			idea.categoryObjects.Clear();
			foreach (var category in categories)
			{
				if (idea.Categories.Contains(category.Key) && 
					!idea.categoryObjects.Contains(category))
				{
					idea.categoryObjects.Add(category);
					
					if (!category.ideaObjects.Contains(idea))
					{
						category.ideaObjects.Add(idea);
					}
				}
			}
		}
	}

	/// <summary>
	/// Same linking as loadIdeas, for hackathons, filling hackathonObjects on each category.
	/// </summary>
	public void loadHackathons()
	{
		TextAsset textAsset = Resources.Load("Hackathons/Hackathons") as TextAsset;
		hackathons = JsonReader.Deserialize<Hackathon[]>(textAsset.text);
		foreach (var h in hackathons)
		{
			h.localize();
			foreach (var category in categories)
			{
				if (h.Categories.Contains(category.Key) && 
					!h.categoryObjects.Contains(category))
				{
					h.categoryObjects.Add(category);
					
					if (!category.hackathonObjects.Contains(h))
					{
						category.hackathonObjects.Add(h);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Web builds store the JSON under a PlayerPrefs key; other builds write it to the save file
	/// through FileUtils.
	/// </summary>
	public void save()
	{
	  if (Application.isWebPlayer)
	  {
	    string saveString = JsonWriter.Serialize(CreateSave());
	    PlayerPrefs.SetString(GAME_STATUS_WEB_SAVE_KEY, saveString);
	  }
	  else
	  {
	    GameStatusSave save = CreateSave();
	    FileUtils.SafeWriteToFile(JsonWriter.Serialize(save), GAME_STATUS_SAVE_PATH);
	  }
	}

	/// <summary>
	/// Returns false when nothing was saved. The web path keeps the stored tier. The file path
	/// recomputes tier and XP threshold from the restored hacker level.
	/// </summary>
	public bool load()
	{
		// The JSON tables load first, whether or not a save exists.
		loadCategories();
		loadIdeas();
		loadHackathons();
		
	  if (Application.isWebPlayer)
	  {
	    string gameStatusString = PlayerPrefs.GetString(GAME_STATUS_WEB_SAVE_KEY);
	    GameStatusSave save = JsonReader.Deserialize<GameStatusSave>(gameStatusString);
	    if (save != null)
	    {
	      PopulateFromSave(save);
	      return true;
	    }
	    return false;
	  }
	  else
	  {
	    GameStatusSave save = FileUtils.LoadAndDeserialize<GameStatusSave>(GAME_STATUS_SAVE_PATH);
	    if (save != null)
	    {
	      PopulateFromSave(save);
	    }
			
		// Recomputed from hacker level even without a save, so a new game gets the level 1 values.
		hackathonLevel = rules.getHackLevel();
		hackerXpToNextLevel = rules.getHackerXpToNextLevel();
	    return save != null;
	  }
	}

	/// <summary>
	/// The persisted shape; JsonFx writes and reads its public properties by name.
	/// </summary>
	private class GameStatusSave
	{
		public int status { get; set; }
		public int hackathonDaysCounter { get; set; }
		public long loses { get; set; }
		public double moneySpent { get; set; }
		public int nextHackPrice { get; set; }
		public int nextHackPriceGold { get; set; }
		public int nextHackPrize { get; set; }
		public int nextHackPrizeGold { get; set; }
		public int hackerLevel { get; set; }
		public int hackerXp { get; set; }
		public int hackerXpToNextLevel { get; set; }
		public long hackathonsParticipated { get; set; }
		public long wins { get; set; }
		public double moneyEarned { get; set; }
		public long bestTotalPower { get; set; }
		public long bestIdeaPower { get; set; }
		public long bestPitchPower { get; set; }
		public long bestProjectPower { get; set; }
		public int pitchXp { get; set; }
		public int ideaXp { get; set; }
		public int hackathonLevel { get; set; }
	}
	
	/// <summary>
	/// Level tables and formulas. Most lookups take the first slot whose threshold the player's
	/// value does not exceed, and fall back to the last slot.
	/// </summary>
	private class Rules
	{
		/// <summary>
		/// maxIdeaLevel and ideasXpForTurn are indexed by the level that the ideaXp thresholds
		/// below give. ideaXpSpeedUp holds the gold price of a one-point XP boost for each level.
		/// </summary>
		private int[] maxIdeaLevel = { 50, 60, 80, 80, 80, 90, 100, 100, 100, 100, 100 };
		private int[] ideasXpForTurn = { 1  , 1  , 1  , 1  , 2  , 2  , 2  , 2  , 3  , 3  , 4};
		
		/// <summary>
		/// XP thresholds shared by idea and pitch experience: XP 0 is level 0, 1..10 is level 1, 45
		/// is level 3, and above 5000 is level 10.
		/// </summary>
		private int[] ideaXp = { 0, 10, 30, 60, 100, 150, 200, 500, 1000, 5000};
		
		private int[] ideaXpSpeedUp = { 2, 4, 8, 10, 16, 20, 40, 60, 100, 200, 300};
		
		private const int MAX_IDEA_XP = 9999;

		/// <summary>
		/// Tables indexed by the hackerLevel slot: level 1 uses slot 0, 2..5 slot 2, 6..10 slot 3,
		/// and so on up to 100. Above that, the last entry of each table applies.
		/// </summary>
		private int[] qualityGoodToWin = { 20, 20, 40, 120, 600, 1200, 1700, 2200};
		private int[] hackerXpToNextLevel = { 50, 50, 100, 200, 300, 500, 800, 1000, 1500 };
		private int[] hackerLevel = { 1, 1, 5, 10, 30, 40, 50, 80, 100 };
		private int[] hardestProjectTime = { 14, 14, 10, 8, 6, 5, 4, 3, 2, 2};
		private int[] hackLevel = { 7, 7, 6, 5, 4, 3, 2, 1, 1, 1 };
		
		private int[] hackPrize = { 10000, 10000, 30000, 50000, 100000, 500000, 1000000, 5000000, 5000000, 5000000};
		private int[] hackPrice = { 0, 0, 0, 0, 1000, 2000, 5000, 9999, 9999, 9999};

		/// <summary>
		/// Resets every per-hackathon field and the pitcher on the singleton; startHackathon calls
		/// it before any result is collected. resultPosition goes back to 999, the worst placing.
		/// </summary>
		public void clearAll()
		{
			GameStatusHackathons.instance.resultIdeaXp = 0;
			
			GameStatusHackathons.instance.pitcher = null;
			
			GameStatusHackathons.instance.resultPitch = 0;
			
			GameStatusHackathons.instance.greenPressed = 0;
			GameStatusHackathons.instance.orangeGoodPressed = 0;
			GameStatusHackathons.instance.orangeBadPressed = 0;
			GameStatusHackathons.instance.redPressed = 0;
			
			GameStatusHackathons.instance.resultPrizeGold = 0;
			GameStatusHackathons.instance.resultPrize = 0;
			GameStatusHackathons.instance.resultXp = 0;
			
			GameStatusHackathons.instance.resultTotalPower = 0;
			GameStatusHackathons.instance.resultIdeaPower = 0;
			GameStatusHackathons.instance.resultPitchPower = 0;
			GameStatusHackathons.instance.resultProjectPower = 0;
			GameStatusHackathons.instance.resultPosition = MAX_HACK_POSITION;
			GameStatusHackathons.instance.resultScore = 0f;
			GameStatusHackathons.instance.resultUserScore = 0f;
			
			GameStatusHackathons.instance.resultWonNominations = new List<Category>();
			
			GameStatusHackathons.instance.resultIsLevelUp = false;
			GameStatusHackathons.instance.resultNewHackathonsAvailable = false;
			GameStatusHackathons.instance.resultPitcherFired = false;
			
			GameStatusHackathons.instance.resultPitcherProgramming = 0;
			GameStatusHackathons.instance.resultPitcherArt = 0;
			GameStatusHackathons.instance.resultPitcherSound = 0;
			GameStatusHackathons.instance.resultPitcherConcept = 0;
			GameStatusHackathons.instance.resultPitchXp = 0;
		}
		
		/// <summary>
		/// Scales project power against the target for the hacker level onto 0..3.3. At level 1 the
		/// target is 20, so a power of 10 gives 1.65, and 20 or more gives the full 3.3.
		/// </summary>
		public float getRealizationScore()
		{
			float scoreToWin = getScoreToWin();
			float scorePerPower = 3.3f / scoreToWin;
			float realization = scorePerPower * GameStatusHackathons.instance.resultProjectPower;
			if(realization>3.3f)
			{
				realization = 3.3f;
			}
			
			if(realization<0)
			{
				realization = 0;
			}
			
			return realization;
		}
		
		/// <summary>
		/// Scales the idea value against the highest value the idea level allows. With a maximum of
		/// 80, a value of 60 gives 2.475; the result is capped at 3.3.
		/// </summary>
		public float getIdeaScore()
		{
			float maxLevel = getMaxIdeaLevel();
			float scorePerValue = 3.3f / maxLevel;
			float score = scorePerValue * (GameStatusHackathons.instance.currentIdea != null ? GameStatusHackathons.instance.currentIdea.Value : 0);
			if(score>3.3f)
			{
				score = 3.3f;
			}
			
			if(score<0)
			{
				score = 0;
			}
			
			return score;
		}
		
		/// <summary>
		/// Falls by 0.4 s per hacker level from 50, truncated to int: level 10 gives 46, and level
		/// 100 reaches the 10 s floor.
		/// </summary>
		public int getCurrentIdeaTime()
		{
			int maxTime = 50;
			int minTime = 10;
			float maxLevel = 100;
			
			float diff = maxTime-minTime;
			
			float timePerLevel = diff/maxLevel;
			
			int resultTime = maxTime-(int)(timePerLevel*GameStatusHackathons.instance.hackerLevel);
			
			if(resultTime < minTime)
			{
				resultTime = minTime;
			}
			
			return resultTime;
		}
		
		/// <summary>
		/// Idea XP 0 gives 50, 25 gives 80, and above 5000 gives 100.
		/// </summary>
		public int getMaxIdeaLevel()
		{
			for (int i = 0; i < ideaXp.Length; i++)
			{
				if(GameStatusHackathons.instance.ideaXp<=ideaXp[i])
				{
					return maxIdeaLevel[i];
				}
			}
			
			return maxIdeaLevel[maxIdeaLevel.Length-1];
		}
		
		/// <summary>
		/// Returns the entry at the first hacker-level slot the player has not passed. At hacker
		/// level 7 that is slot 3, giving hackLevel 5, an XP threshold of 200 and a prize of 50000.
		/// </summary>
		private int getValueDependsOnHackerLevel(int[] array)
		{
			for (int i = 0; i < hackerLevel.Length ; i++)
			{
				if(GameStatusHackathons.instance.hackerLevel <= hackerLevel[i] && 
					i>=0 && i < array.Length)
				{
					return array[i];
				}
			}
			
			return array[array.Length-1];
		}

		public int getHackerXpToNextLevel()
		{
			return getValueDependsOnHackerLevel(hackerXpToNextLevel);
		}

		public int getPriceOfHack()
		{
			return getValueDependsOnHackerLevel(hackPrice);
		}

		public int getHackLevel()
		{
			return getValueDependsOnHackerLevel(hackLevel);
		}

		public int getHackPrize()
		{
			return getValueDependsOnHackerLevel(hackPrize);
		}
		
		private int getHardestProjectTime()
		{
			return getValueDependsOnHackerLevel(hardestProjectTime);
		}
		
		/// <summary>
		/// Scales the hardest time for the hacker level by complexity as a percentage: 14 at level
		/// 1 with complexity 50 gives 7. Results under 1 become 1, and fractions are dropped.
		/// </summary>
		public int getIdeaProjectTime(Idea a)
		{
			float hardestProjectTime = getHardestProjectTime();
			float complexityFactor = a.Complexity/100f;
			
			float projectTime = hardestProjectTime*complexityFactor;
			
			if(projectTime<1)
			{
				return 1;
			}
			
			return (int)projectTime;
		}

		/// <summary>
		/// Works like getValueDependsOnHackerLevel, but qualityGoodToWin has one slot fewer than
		/// hackerLevel, so levels 51 and up all use 2200.
		/// </summary>
		private int getScoreToWin()
		{
			for (int i = 0; i < hackerLevel.Length ; i++)
			{
				if(GameStatusHackathons.instance.hackerLevel <= hackerLevel[i] && i < qualityGoodToWin.Length)
				{
					return qualityGoodToWin[i];
				}
			}
			
			return qualityGoodToWin[qualityGoodToWin.Length-1];
		}
		
		/// <summary>
		/// Applies the ideaXp thresholds to pitch XP and returns 0..10; 10 only above 5000.
		/// </summary>
		public int getCurrentPitchLevel()
		{
			for (int i = 0; i < ideaXp.Length; i++)
			{
				if(GameStatusHackathons.instance.pitchXp<=ideaXp[i])
				{
					return i;
				}
			}
			
			return ideaXp.Length;
		}
		
		public int getCurrentIdeasLevel()
		{
			for (int i = 0; i < ideaXp.Length; i++)
			{
				if(GameStatusHackathons.instance.ideaXp<=ideaXp[i])
				{
					return i;
				}
			}
			
			return ideaXp.Length;
		}
		
		/// <summary>
		/// Price of an idea XP boost; level 10 maps to the last entry, 300.
		/// </summary>
		public int getIdeasXpSpeedUp()
		{
			int level = getCurrentIdeasLevel();
			
			if(level>=0 && level<ideaXpSpeedUp.Length)
			{
				return ideaXpSpeedUp[level];
			}
			
			return ideaXpSpeedUp[ideaXpSpeedUp.Length-1];
		}
		
		public int getPitchXpSpeedUp()
		{
			int level = getCurrentPitchLevel();
			
			if(level>=0 && level<ideaXpSpeedUp.Length)
			{
				return ideaXpSpeedUp[level];
			}
			
			return ideaXpSpeedUp[ideaXpSpeedUp.Length-1];
		}
		
		/// <summary>
		/// XP per pitch turn: 1 for levels 0..3, rising to 4 at level 10.
		/// </summary>
		public int getPitchXpForTurn()
		{
			int level = getCurrentPitchLevel();
			
			if(level>=0 && level < ideasXpForTurn.Length)
			{
				return ideasXpForTurn[level];
			}
			
			return ideasXpForTurn[ideasXpForTurn.Length-1];
		}
		
		public int getIdeasXpForTurn()
		{
			int level = getCurrentIdeasLevel();
			
			if(level>=0 && level<ideasXpForTurn.Length)
			{
				return ideasXpForTurn[level];
			}
			
			return ideasXpForTurn[ideasXpForTurn.Length-1];
		}
		
		/// <summary>
		/// Keeps ideas whose value lies in the window for the idea level. The window moves up as
		/// the level rises, from at most 50 at level 0 to 90..100 at levels 9 and 10.
		/// </summary>
		private List<Idea> getFilteredIdeas(List<Idea> ideas, int ideasLevel)
		{
			List<Idea> ret = new List<Idea>();
			
			foreach(Idea idea in ideas)
			{
				switch(ideasLevel)
				{
					case 0: if(idea.Value<=50){ret.Add(idea);} break;
					case 1: if(idea.Value<=60){ret.Add(idea);} break;
					case 2: if(idea.Value<=80){ret.Add(idea);} break;
					case 3: if(idea.Value>=20 && idea.Value<=80){ret.Add(idea);} break;
					case 4: if(idea.Value>=40 && idea.Value<=80){ret.Add(idea);} break;
					case 5: if(idea.Value>=40 && idea.Value<=90){ret.Add(idea);} break;
					case 6: if(idea.Value>=40 && idea.Value<=100){ret.Add(idea);} break;
					case 7: if(idea.Value>=60 && idea.Value<=100){ret.Add(idea);} break;
					case 8: if(idea.Value>=70 && idea.Value<=100){ret.Add(idea);} break;
					default: if(idea.Value>=90 && idea.Value<=100){ret.Add(idea);} break;
				}
			}
			
			return ret;
		}

		/// <summary>
		/// Offers three ideas from the current hackathon's categories; an idea in several
		/// categories appears in the pool more than once. If fewer than three fit the level window,
		/// all of those are taken and the rest are drawn at random from the full pool. Otherwise
		/// all three come from the window. Each random pick is removed from its pool, and the
		/// Contains checks stop it repeating one already taken.
		/// </summary>
		public List<Idea> getIdeas()
		{
			List<Idea> categoryIdeas = new List<Idea>();

			foreach (var category in GameStatusHackathons.instance.currentHackathon.categoryObjects)
			{
				categoryIdeas.AddRange(category.ideaObjects);
			}

			List<Idea> results = new List<Idea>();
			List<Idea> ideasByLevel = getFilteredIdeas(categoryIdeas, getCurrentIdeasLevel());
			if (ideasByLevel.Count < 3)
			{
				results.AddRange(ideasByLevel);
				while (results.Count < 3)
				{
					int randomIndex = r.Next(categoryIdeas.Count);
					if(categoryIdeas.Count>0 && 
						randomIndex < categoryIdeas.Count && 
						!results.Contains(categoryIdeas[randomIndex]))
					{
						results.Add(categoryIdeas[randomIndex]);
						categoryIdeas.RemoveAt(randomIndex);
					}
				}
			}
			else
			{
				while (results.Count < 3)
				{
					int randomIndex = r.Next(ideasByLevel.Count);
					if (ideasByLevel.Count > 0 && 
						randomIndex < ideasByLevel.Count && 
						!results.Contains(ideasByLevel[randomIndex]))
					{
						results.Add(ideasByLevel[randomIndex]);
						ideasByLevel.RemoveAt(randomIndex);
					}
				}
			}
			
			return results;
		}
	}

	/// <summary>
	/// Shared by this class and Rules; seeded from the current millisecond, so there are only 1000
	/// possible seeds.
	/// </summary>
	private static System.Random r = new System.Random(DateTime.Now.Millisecond);

	public string currentSpeedUp = "speedUpHack";

	/// <summary>
	/// Drops the cached instance so the next access searches the scene again.
	/// </summary>
	public static void clear()
	{
		_instance = null;
	}
	/// <summary>
	/// Returns the cached component, else the first one found in the scene, else a new GameObject
	/// carrying one.
	/// </summary>
	public static GameStatusHackathons instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameStatusHackathons)) as GameStatusHackathons;
				if (_instance == null)
				{
					Debug.Log("Creating GameStatusHackathons");
					GameObject go = new GameObject("_Game Status Hackathons");
					_instance = go.AddComponent<GameStatusHackathons>();
				}
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// Gold cost to skip the wait: (8 - tier) times days left, at least 1, times 12. Tier 7 with 3
	/// days left costs 36; tier 4 with 2 days left costs 96.
	/// </summary>
	public int priceForHackSpeedUp()
	{
		int result = (8-rules.getHackLevel())*hackathonDaysCounter;
		
		if(result<1)
		{
			result = 1;
		}
		
		return result*12;
	}
	
	public int priceForIdeaXpSpeedUp()
	{
		return rules.getIdeasXpSpeedUp();
	}
	
	public int priceForPitchXpSpeedUp()
	{
		return rules.getPitchXpSpeedUp();
	}
	
	/// <summary>
	/// Calls the method named by currentSpeedUp on this component one second later, so the string
	/// must match a method name of this class.
	/// </summary>
	public void areYouSurePositiveResponce()
	{
		Invoke(currentSpeedUp, 1);
	}
	
	/// <summary>
	/// The callback runs only if the gold is spent. It makes the hackathon due today and refreshes
	/// the list view, which needs at least one queued hackathon.
	/// </summary>
	public void speedUpHack()
	{
		GameController.tryToSpendSomeGold(priceForHackSpeedUp(), "outcome", "other", () =>
		{
			GameStatus.instance.analyticsHackathonSpeedUpUsed();
			
			Events.instance.Raise(new OnMoneyChangedEvent(-priceForHackSpeedUp()));
			
			hackathonDaysCounter = 0;
			
			string when = instance.hackathonDaysCounter == 0 ? Localization.Get("hack_today") : 
						instance.hackathonDaysCounter == 1 ? Localization.Get("hack_tomorrow") : 
						instance.hackathonDaysCounter == 2 ? Localization.Get("hack_after_tomorrow") : Localization.Get("hack_soon");
			
			ViewModel.UI.HackathonsView.NextHackathonName = when + ": "+instance.scheduledHackathons[0].Name;
			ViewModel.UI.HackathonsView.IsSpeedUpVisible = instance.hackathonDaysCounter > 0;
			ViewModel.UI.HackathonsView.IsStartEnabled = instance.hackathonDaysCounter == 0 && !instance.hackathonInProgress;
			
		});
	}
	
	/// <summary>
	/// Buys one idea XP point at the price for the current idea level; speedUpPitch does the same
	/// for pitch XP.
	/// </summary>
	public void speedUpIdea()
	{
		GameController.tryToSpendSomeGold(priceForIdeaXpSpeedUp(), "outcome", "other", () =>
		{
			GameStatus.instance.analyticsHackathonBoostIdeaUsed();
			
			Events.instance.Raise(new OnMoneyChangedEvent(-priceForIdeaXpSpeedUp()));
			
			ideaXp = ideaXp + 1;
			
			ViewModel.UI.HackathonsView.IdeaXp = string.Format(Localization.Get("hack_team_idea_xp"), instance.ideaXp);
		});
	}
	
	public void speedUpPitch()
	{
		GameController.tryToSpendSomeGold(priceForPitchXpSpeedUp(), "outcome", "other", () =>
		{
			GameStatus.instance.analyticsHackathonBoostPitchUsed();
			
			Events.instance.Raise(new OnMoneyChangedEvent(-priceForPitchXpSpeedUp()));
			
			pitchXp = pitchXp+1;
			
			ViewModel.UI.HackathonsView.PitchXp = string.Format(Localization.Get("hack_team_pitch_xp"), instance.pitchXp);
		});
	}
	
	/// <summary>
	/// Increments the achievement group matching the won hackathon's Key and reports the status
	/// change; a key outside these groups changes nothing.
	/// </summary>
	public void tryUnlockHackAchievements()
	{
		if(lastWonHackathon != null)
		{
			if(lastWonHackathon.Key.Equals("bootstrapping_night"))
			{
				GameServicesManager.incrementBootstrapper();
				GameStatus.instance.analyticsHackathonStatusChanges("Bootstrapper");
			}
			if(lastWonHackathon.Key.Equals("startup") || lastWonHackathon.Key.Equals("ptototype2"))
			{
				GameServicesManager.incrementStartupper();
				GameStatus.instance.analyticsHackathonStatusChanges("Startupper");
			}
			if(lastWonHackathon.Key.Equals("arhangel") 
			||lastWonHackathon.Key.Equals("best_games") 
			||lastWonHackathon.Key.Equals("the_best") 
			||lastWonHackathon.Key.Equals("open_champ_usa") )
			{
				GameServicesManager.incrementChampion();
				GameStatus.instance.analyticsHackathonStatusChanges("Champion");
			}
			if(lastWonHackathon.Key.Equals("euro_cup") 
			||lastWonHackathon.Key.Equals("eurazia_cup") 
			||lastWonHackathon.Key.Equals("africa_cup") 
			||lastWonHackathon.Key.Equals("latin_ame_cup") 
			||lastWonHackathon.Key.Equals("nothern_ame_cup") 
			||lastWonHackathon.Key.Equals("south_ame_cup") 
			||lastWonHackathon.Key.Equals("asia_cup") 
			||lastWonHackathon.Key.Equals("australia_cup") )
			{
				GameServicesManager.incrementContinentalCupHoler();
				GameStatus.instance.analyticsHackathonStatusChanges("ContinentalCupHoler");
			}
			if(lastWonHackathon.Key.Equals("world_cup"))
			{
				GameServicesManager.incrementWorldCupHoler();
				GameStatus.instance.analyticsHackathonStatusChanges("WorldCupHoler");
			}
			if(lastWonHackathon.Key.Equals("open_champ_world"))
			{
				GameServicesManager.incrementWorldChampion();
				GameStatus.instance.analyticsHackathonStatusChanges("Champion");
			}
		}
	}
	
	/// <summary>
	/// With no win, tiers 7 and 8 give 1, 5 and 6 give 2, 3 and 4 give 3, and 1 and 2 give 4; any
	/// other tier leaves status unchanged. After a win, the won Key sets 5 to 11, and an unlisted
	/// key keeps the previous status.
	/// </summary>
	public void determineStatus()
	{
		if(lastWonHackathon==null)
		{
			switch(hackathonLevel)
			{
				case 8: status = 1; break;
				case 7: status = 1; break;
				case 6: status = 2; break;
				case 5: status = 2; break;
				case 4: status = 3; break;
				case 3: status = 3; break;
				case 2: status = 4; break;
				case 1: status = 4; break;
			}
		}
		else
		{
			if(lastWonHackathon.Key.Equals("bootstrapping_night"))
			{
				status = 5;
			}
			if(lastWonHackathon.Key.Equals("startup") || lastWonHackathon.Key.Equals("ptototype2"))
			{
				status = 6;
			}
			if(lastWonHackathon.Key.Equals("arhangel") 
			||lastWonHackathon.Key.Equals("best_games") 
			||lastWonHackathon.Key.Equals("the_best") 
			||lastWonHackathon.Key.Equals("open_champ_usa") )
			{
				status = 7;
			}
			if(lastWonHackathon.Key.Equals("euro_cup") 
			||lastWonHackathon.Key.Equals("eurazia_cup") 
			||lastWonHackathon.Key.Equals("africa_cup") 
			||lastWonHackathon.Key.Equals("latin_ame_cup") 
			||lastWonHackathon.Key.Equals("nothern_ame_cup") 
			||lastWonHackathon.Key.Equals("south_ame_cup") 
			||lastWonHackathon.Key.Equals("asia_cup") 
			||lastWonHackathon.Key.Equals("australia_cup") )
			{
				status = 8;
			}
			if(lastWonHackathon.Key.Equals("world_cup"))
			{
				status = 9;
			}
			if(lastWonHackathon.Key.Equals("ixvito_cup"))
			{
				status = 10;
			}
			if(lastWonHackathon.Key.Equals("open_champ_world"))
			{
				status = 11;
			}
		}
	}
}
