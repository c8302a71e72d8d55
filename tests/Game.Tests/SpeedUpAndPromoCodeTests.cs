/*
 * Tests buying speed-ups with gold and redeeming a promo code. The hack speed-up makes today the
 * hackathon day, the idea and pitch boosts each add one XP, too little gold only shows a message,
 * and a code shown after a win pays its gold once.
 */
using UnityEngine;
using Xunit;

public class SpeedUpAndPromoCodeTests {
	/// <summary>
	/// Selects the speed-up and confirms it through areYouSurePositiveResponce, then advances two
	/// seconds so any invoke it schedules runs.
	/// </summary>
	static void buySpeedUp(string speedUp) {
		GameStatusHackathons.instance.currentSpeedUp = speedUp;
		GameStatusHackathons.instance.areYouSurePositiveResponce();
		Scene.Advance(2);
	}

	[Fact]
	public void theHackSpeedUpMakesTodayTheHackathonDayForItsPriceInGold() {
		NewGame.start();
		int price = GameStatusHackathons.instance.priceForHackSpeedUp();
		
		buySpeedUp("speedUpHack");
		
		Assert.Equal(0, GameStatusHackathons.instance.hackathonDaysCounter);
		Assert.True(ViewModel.UI.HackathonsView.IsStartEnabled);
		Assert.Equal(100 - price, GameStatus.instance.gold);
	}

	[Fact]
	public void theIdeaAndPitchBoostsEachAddOneXpForTheirOwnPrices() {
		NewGame.start();
		int price = GameStatusHackathons.instance.priceForIdeaXpSpeedUp() + GameStatusHackathons.instance.priceForPitchXpSpeedUp();
		
		buySpeedUp("speedUpIdea");
		buySpeedUp("speedUpPitch");
		
		// The same summed price leaves both the money and the gold, so each boost costs the same
		// amount in both.
		Assert.Equal(10000 - price, GameStatus.instance.money);
		Assert.Equal(100 - price, GameStatus.instance.gold);
		Assert.Equal(1, GameStatusHackathons.instance.ideaXp);
		Assert.Equal(1, GameStatusHackathons.instance.pitchXp);
		Assert.Equal(Localization.Get("hack_team_pitch_xp").Replace("{0}", "1"), ViewModel.UI.HackathonsView.PitchXp);
	}

	[Fact]
	public void withTooLittleGoldASpeedUpOnlySaysSo() {
		NewGame.start();
		GameStatus.instance.gold = 10;
		
		buySpeedUp("speedUpHack");
		
		Assert.Equal(10, GameStatus.instance.gold);
		Assert.Equal(10000, GameStatus.instance.money);
		// The counter keeps its starting value of 6 days, and a not-enough-gold message is the
		// only effect.
		Assert.Equal(6, GameStatusHackathons.instance.hackathonDaysCounter);
		Assert.True(ViewModel.UI.MessageView.IsVisible);
		Assert.Equal(Localization.Get("not_enough_gold_title"), ViewModel.UI.MessageView.Title);
	}

	[Fact]
	public void aCodeFromAWinGrantsItsGoldOnce() {
		NewGame.winHackathon("euro_cup");
		Scene.Advance(1);
		// One second after the win, the message names the code.
		Assert.Contains("EUROCHAMP", ViewModel.UI.MessageView.Text);
		int gold = GameStatus.instance.gold;
		
		// The repeated code and the unrelated name add nothing, so gold rises by 100 only once.
		foreach(string name in new[] { "EUROCHAMP", "EUROCHAMP", "Acme Apps" }) {
			ViewModel.UI.CompanyNameView.Name = name;
			GameStatusHackathons.instance.checkCodes();
		}
		
		Assert.Equal(gold + 100, GameStatus.instance.gold);
	}
}
