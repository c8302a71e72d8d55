/*
 * Turns game state into ViewModel fields and turns button presses into calls on
 * GameStatusHackathons, GameStatusExits and the event bus. Each open method fills a view's fields
 * before setting IsVisible, so a reader never sees a visible view that is half filled. Money and
 * gold change only by raising OnMoneyChangedEvent and OnGoldChangedEvent, which GameStatus
 * applies. Awake subscribes to OnNewInfo, so info raised before that point never reaches
 * ViewModel.UI.Info. The single instance is found in the scene or created at first use.
 */
using System;
using System.Collections.Generic;
using AppDevStory;
using UnityEngine;

/// <summary>
/// Fills the views and answers their buttons.
/// </summary>
public class UIFactory : MonoBehaviour {
	private static UIFactory _instance;

	public static UIFactory instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(UIFactory)) as UIFactory;
				if (_instance == null)
				{
					Debug.Log("Creating UIFactory");
					var obj = new GameObject("_UI Factory");
					_instance = obj.AddComponent<UIFactory>();
				}
			}
			return _instance;
		}
	}

	void Awake() {
		Events.instance.AddListener<OnNewInfo>(e => ViewModel.UI.Info = e.text);
	}

	public void openHackathonsView() {
		GameStatusHackathons hacks = GameStatusHackathons.instance;
		// A counter of 0 reads "today", 1 "tomorrow", 2 "after tomorrow", and 5 or any larger
		// value "soon"; the next line needs at least one scheduled hackathon at index 0.
		string when = hacks.hackathonDaysCounter == 0 ? Localization.Get("hack_today") : 
					hacks.hackathonDaysCounter == 1 ? Localization.Get("hack_tomorrow") : 
					hacks.hackathonDaysCounter == 2 ? Localization.Get("hack_after_tomorrow") : Localization.Get("hack_soon");
		
		ViewModel.UI.HackathonsView.NextHackathonName = when + ": " + hacks.scheduledHackathons[0].Name;
		ViewModel.UI.HackathonsView.IsSpeedUpVisible = hacks.hackathonDaysCounter > 0;
		// Start is enabled only on the hackathon's day and only while none is running.
		ViewModel.UI.HackathonsView.IsStartEnabled = hacks.hackathonDaysCounter == 0 && !hacks.hackathonInProgress;
		ViewModel.UI.HackathonsView.IdeaXp = string.Format(Localization.Get("hack_team_idea_xp"), hacks.ideaXp);
		ViewModel.UI.HackathonsView.PitchXp = string.Format(Localization.Get("hack_team_pitch_xp"), hacks.pitchXp);
		ViewModel.UI.HackathonsView.IsVisible = true;
	}

	/// <summary>
	/// The hackathons view's Start button: the gold fee, then the cash price, then the run.
	/// </summary>
	public void hackathonsViewStartPressed() {
		GameStatusHackathons hacks = GameStatusHackathons.instance;
		// The lambda runs only if the gold fee was paid; only then are the cash price taken,
		// moneySpent raised, the view hidden and the hackathon started.
		GameController.tryToSpendSomeGold(hacks.nextHackPriceGold, "outcome", "hackathon", () =>
		{
			Events.instance.Raise(new OnMoneyChangedEvent(-hacks.nextHackPrice));
			hacks.moneySpent += hacks.nextHackPrice;
			ViewModel.UI.HackathonsView.IsVisible = false;
			hacks.startHackathon();
		});
	}

	public void openIdeasWindow(List<Idea> ideas) {
		ViewModel.UI.NewProjectView.Ideas.Clear();
		foreach(var idea in ideas) {
			ViewModel.UI.NewProjectView.Ideas.Add(idea.Name + GameStatusHackathons.instance.getIdeaEstimate(idea));
		}
		// The reroll entry is appended after the ideas, so its index equals ideas.Count: with
		// three ideas it is index 3.
		ViewModel.UI.NewProjectView.Ideas.Add(Localization.Get("hack_new_ideas"));
		ViewModel.UI.NewProjectView.IsVisible = true;
	}

	public void openPitchView() {
		// The view is made visible before the challenge starts.
		ViewModel.UI.PitchView.IsVisible = true;
		GameStatusHackathons.instance.startPitchChallenge();
	}

	public void openHackathonResultView() {
		GameStatusHackathons hacks = GameStatusHackathons.instance;
		List<string> lines = ViewModel.UI.HackathonResultView.Lines;
		lines.Clear();
		lines.Add(string.Format(Localization.Get("hack_result_position"), hacks.resultPosition));
		lines.Add(string.Format(Localization.Get("hack_result_score"), hacks.resultScore));
		lines.Add(string.Format(Localization.Get("hack_result_xp"), hacks.resultXp));
		// The prize line appears only when the cash prize or the gold prize is above zero.
		if(hacks.resultPrize > 0 || hacks.resultPrizeGold > 0) {
			lines.Add(string.Format(Localization.Get("hack_result_prize"), hacks.resultPrize, hacks.resultPrizeGold));
		}
		if(hacks.resultIsLevelUp) {
			lines.Add(string.Format(Localization.Get("hack_result_level_up"), hacks.hackerLevel));
		}
		if(hacks.resultNewHackathonsAvailable) {
			lines.Add(Localization.Get("hack_result_new_hackathons"));
		}
		// A fired pitcher takes precedence; otherwise the training line shows when the four gains
		// sum above zero, for example 2, 0, 1, 0.
		if(hacks.resultPitcherFired) {
			lines.Add(Localization.Get("hack_result_pitcher_fired"));
		} else if(hacks.resultPitcherProgramming + hacks.resultPitcherConcept + hacks.resultPitcherArt + hacks.resultPitcherSound > 0) {
			lines.Add(string.Format(Localization.Get("hack_result_pitcher_trained"), hacks.resultPitcherProgramming, hacks.resultPitcherConcept, hacks.resultPitcherArt, hacks.resultPitcherSound));
		}
		ViewModel.UI.HackathonResultView.IsVisible = true;
	}

	/// <summary>
	/// The window's cancel button and close callback are not used by these scripts: every caller
	/// passes false and null.
	/// </summary>
	public void ShowMessageViewNoLocalization(string title, string text, bool isCancelVisible, Action onClose) {
		ViewModel.UI.MessageView.Title = title;
		ViewModel.UI.MessageView.Text = text;
		ViewModel.UI.MessageView.IsVisible = true;
	}

	public static void updateStatistics(Project project) {
		if(project != null) {
			// qualityPerHour is integer, so a line reads "Chat: 52"; a null project adds nothing.
			ViewModel.UI.StatisticsView.Projects.Add(project.Name + ": " + project.qualityPerHour());
		}
	}

	/// <summary>
	/// Shows the offer for the open project, or why it cannot be sold yet.
	/// </summary>
	public void openExitView() {
		GameStatusExits exits = GameStatusExits.instance;
		// The offer fields are computed only when a sale is possible; otherwise a message explains
		// why.
		if(exits.isPossibleToSell()) {
			ViewModel.UI.ExitView.Offer = exits.getAcquisitionCost();
			ViewModel.UI.ExitView.ExtraCash = exits.getExtraCash();
			ViewModel.UI.ExitView.ExtraGold = exits.getExtraGold();
			ViewModel.UI.ExitView.IsVisible = true;
		} else {
			ShowMessageViewNoLocalization(Localization.Get("exit_title"), Localization.Get("exit_not_possible"), false, null);
		}
	}

	public void exitViewAcceptPressed() {
		GameStatusExits exits = GameStatusExits.instance;
		// The extra cash and gold are read between makeAcquisition and finishAcquisition, and they
		// reach money and gold through events like every other change.
		exits.makeAcquisition();
		Events.instance.Raise(new OnMoneyChangedEvent(exits.getExtraCash()));
		Events.instance.Raise(new OnGoldChangedEvent(exits.getExtraGold()));
		exits.finishAcquisition();
		ViewModel.UI.ExitView.IsVisible = false;
	}
}
