/*
 * Plays hackathons through the UI factory and the status object, advancing the scene clock so the
 * timed invokes run. The runs cover a full hackathon from start to results, the entry fee at a
 * higher tier, looking for other ideas, a cup win with its prize and achievement, the end at the
 * highest hacker levels, and a pitcher fired after a disastrous pitch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HackathonTests {
	[Fact]
	public void aHackathonFromStartToResultsScoresTheRunAndReportsTheLeaderboards() {
		NewGame.start();
		var hacks = GameStatusHackathons.instance;
		// Six 300-second steps reach the hackathon day, so the start button is allowed.
		Scene.Advance(6 * 300);
		
		UIFactory.instance.hackathonsViewStartPressed();
		// A minute lets the pending invoke open the ideas view with four entries.
		Scene.Advance(60);
		Assert.Equal(4, ViewModel.UI.NewProjectView.Ideas.Count);
		hacks.ideasWindowButtonPressed(0);
		Assert.False(ViewModel.UI.NewProjectView.IsVisible);
		Assert.True(GameStatus.instance.currentOfficeScript.devEngine.currentProject.quality > 0);
		hacks.pitcher = GameStatus.instance.currentOfficeScript.employees[1];
		UIFactory.instance.openPitchView();
		// Each pass presses whichever pitch button is visible, then waits five seconds for the
		// next prompt. After five presses the view is still open, and only the following 300
		// seconds close it and show the result.
		for(int press = 0; press < 5; press++) {
			if(ViewModel.UI.PitchView.IsPositiveVisible) { hacks.goodPitch(); }
			else if(ViewModel.UI.PitchView.IsMiddleVisible) { hacks.okPitch(); }
			else if(ViewModel.UI.PitchView.IsNegativeVisible) { hacks.badPitch(); }
			Scene.Advance(5);
		}
		Assert.True(ViewModel.UI.PitchView.IsVisible);
		Scene.Advance(300);
		
		Assert.False(ViewModel.UI.PitchView.IsVisible);
		Assert.True(ViewModel.UI.HackathonResultView.IsVisible);
		Assert.InRange(hacks.resultPosition, 1, 998);
		Assert.True(hacks.resultXp > 0);
		Assert.Equal(1, hacks.hackathonsParticipated);
		Assert.Single(ViewModel.UI.StatisticsView.Projects);
		// Only the leaderboard reports are compared, in the order they were sent; the prefix
		// filter drops the achievement reports sent between them.
		Assert.Equal(new[] { Constants.leaderboard_hacks, Constants.leaderboard_hack_wins, Constants.leaderboard_hack_money_earned, Constants.leaderboard_hacker_level, Constants.leaderboard_best_hack_result },
			Social.reports.Select(r => r.Key).Where(id => id.StartsWith("LEADERBOARD")));
	}

	[Fact]
	public void theStartButtonChargesTheEntryFeeAtATierThatHasOne() {
		NewGame.start();
		var hacks = GameStatusHackathons.instance;
		// Level 12 with an emptied schedule makes scheduleHacksIfRequired pick a tier that has an
		// entry fee, and the zeroed counter makes today the hackathon day.
		hacks.hackerLevel = 12;
		hacks.scheduledHackathons.Clear();
		hacks.scheduleHacksIfRequired();
		hacks.hackathonDaysCounter = 0;
		int fee = hacks.nextHackPriceGold;
		
		UIFactory.instance.hackathonsViewStartPressed();
		
		Assert.True(hacks.hackathonInProgress);
		Assert.Equal(1000, hacks.nextHackPrice);
		Assert.InRange(fee, 1, 100);
		// The gold fee comes out of the starting 100 gold, and 1000 money comes out of 10000 and
		// is also counted as money spent.
		Assert.Equal(100 - fee, GameStatus.instance.gold);
		Assert.Equal(10000 - 1000, GameStatus.instance.money);
		Assert.Equal(1000, hacks.moneySpent);
	}

	[Fact]
	public void lookingForOtherIdeasShowsThreeAgainAndAddsTheTurnsIdeaXp() {
		NewGame.start();
		var hacks = GameStatusHackathons.instance;
		hacks.hackathonDaysCounter = 0;
		UIFactory.instance.hackathonsViewStartPressed();
		Scene.Advance(60);
		int firstTurnXp = hacks.resultIdeaXp;
		
		// Index 3, after the three generated ideas, asks for other ideas. Each turn adds the same
		// idea XP, so two turns give twice the first.
		hacks.ideasWindowButtonPressed(3);
		Scene.Advance(60);
		
		Assert.Equal(3, hacks.generatedIdeas.Distinct().Count());
		Assert.Equal(4, ViewModel.UI.NewProjectView.Ideas.Count);
		Assert.Equal(2 * firstTurnXp, hacks.resultIdeaXp);
	}

	[Fact]
	public void aCupWinPaysThePrizeSplitByItsCategoriesAndMakesACupHolder() {
		int prize = NewGame.winHackathon("euro_cup");
		
		var hacks = GameStatusHackathons.instance;
		// The prize is split by the cup's categories, so the result and the money gain are half
		// the offered prize: a prize of 3000 pays 1500.
		Assert.Equal(prize / 2, hacks.resultPrize);
		Assert.Equal(10000 + prize / 2, GameStatus.instance.money);
		Assert.Equal(1, hacks.wins);
		Assert.Contains(Social.reports, r => r.Key == Constants.achievement_continental_cup_holder && r.Value == 100);
		Assert.Equal(8, hacks.status);
		Assert.True(hacks.resultPitcherProgramming > 0 && hacks.resultPitcherSound > 0);
		Assert.Contains(ViewModel.UI.HackathonResultView.Lines, line => line.StartsWith("The pitcher learned"));
	}

	[Fact]
	public void aHackathonEndsAtTheHighestHackerLevels() {
		NewGame.start();
		var hacks = GameStatusHackathons.instance;
		// At level 85, stopHackathonIfRequired ends the hackathon straight after it starts, with
		// no clock advance.
		hacks.hackerLevel = 85;
		hacks.startHackathon();
		
		hacks.stopHackathonIfRequired();
		
		Assert.True(ViewModel.UI.HackathonResultView.IsVisible);
	}

	[Fact]
	public void aDisastrousPitchFiresThePitcher() {
		NewGame.start();
		var hacks = GameStatusHackathons.instance;
		var office = GameStatus.instance.currentOfficeScript;
		hacks.startHackathon();
		BodyScript pitcher = office.employees[0];
		hacks.pitcher = pitcher;
		// A pitch score of -1001 fires the pitcher, whose object is destroyed and so compares
		// equal to null, like any destroyed engine object.
		hacks.resultPitch = -1001;
		
		hacks.stopHackathonIfRequired();
		
		Assert.DoesNotContain(pitcher, office.employees);
		Assert.True(pitcher == null);
		Assert.Contains(Localization.Get("hack_result_pitcher_fired"), ViewModel.UI.HackathonResultView.Lines);
	}
}
