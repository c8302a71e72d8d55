/*
 * Tests the exit offer and the saving of the exit and hackathon status. No offer appears before
 * four moves or below the profit floor. An accepted offer is recorded, reported, paid and saved.
 * Both status classes read back what they saved, with the web player flag off and on.
 */
using UnityEngine;
using Xunit;

public class ExitTests {
	/// <summary>
	/// Sets the total profit of the open project, the figure that the profit floor is checked
	/// against.
	/// </summary>
	static void openProject(double profit) {
		ViewModel.UI.ProjectView.ProjectObject = new AppDevStory.Project { Name = "Chat", profitTotal = profit };
	}

	[Fact]
	public void noOfferIsMadeBeforeFourMovesOrUnderTheProfitFloor() {
		NewGame.start();
		openProject(200000);
		// Three 300-second steps give three moves, one short of four, so even a high profit gets
		// only a message.
		Scene.Advance(3 * 300);
		UIFactory.instance.openExitView();
		Assert.False(ViewModel.UI.ExitView.IsVisible);
		Assert.True(ViewModel.UI.MessageView.IsVisible);
		
		Scene.Advance(300);
		// A fourth step reaches four moves, but 124999 is under the floor, so there is still no
		// offer.
		openProject(124999);
		UIFactory.instance.openExitView();
		Assert.False(ViewModel.UI.ExitView.IsVisible);
	}

	[Fact]
	public void anAcceptedSaleIsRecordedReportedPaidAndSaved() {
		NewGame.start();
		// The save folder is kept so the second game can load from it.
		string saves = Application.persistentDataPath;
		Scene.Advance(4 * 300);
		openProject(200000);
		
		UIFactory.instance.openExitView();
		var offer = ViewModel.UI.ExitView;
		Assert.True(offer.IsVisible);
		Assert.InRange(offer.Offer, 300000, 1000000);
		Assert.Equal(25, offer.ExtraGold);
		UIFactory.instance.exitViewAcceptPressed();
		
		Assert.Equal(new[] { offer.Offer }, GameStatusExits.instance.exits);
		Assert.Equal(new[] { "best_acquisition_free", "exits_free", "exit_1_free" }, Social.reports.ConvertAll(r => r.Key));
		// Money gains a fifth of the offer on top of the starting 10000, compared to three decimal
		// places; an offer of 300000 leaves 70000.
		Assert.Equal(10000 + offer.Offer / 5, GameStatus.instance.money, 3);
		Assert.Equal(100 + 25, GameStatus.instance.gold);
		Assert.Equal(0, GameStatusExits.instance.moves);
		Assert.False(offer.IsVisible);
		
		// Restarting on the same folder loads the saved exit, and with one exit on record the
		// extra gold rises from 25 to 35.
		NewGame.start(saves);
		Assert.Equal(new[] { offer.Offer }, GameStatusExits.instance.exits);
		Scene.Advance(4 * 300);
		openProject(200000);
		UIFactory.instance.openExitView();
		Assert.Equal(35, ViewModel.UI.ExitView.ExtraGold);
	}

	[Theory, InlineData(false), InlineData(true)]
	public void bothStatusClassesSurviveASaveAndLoad(bool webPlayer) {
		NewGame.emptyScene();
		Application.isWebPlayer = webPlayer;
		// Both loads return false because the fresh folder and the emptied PlayerPrefs hold
		// nothing yet.
		Assert.False(GameStatusExits.instance.load());
		Assert.False(GameStatusHackathons.instance.load());
		GameStatusExits.instance.exits.Add(400000);
		GameStatusExits.instance.moves = 3;
		GameStatusHackathons.instance.hackerLevel = 12;
		GameStatusHackathons.instance.wins = 2;
		GameStatusHackathons.instance.moneySpent = 1000;
		GameStatusExits.instance.save();
		GameStatusHackathons.instance.save();
		
		// Scene.Clear destroys the objects but leaves PlayerPrefs and the save folder as they are,
		// so the loads can find the data whichever store the web player flag selects.
		Scene.Clear();
		
		Assert.True(GameStatusExits.instance.load());
		Assert.True(GameStatusHackathons.instance.load());
		Assert.Equal(new[] { 400000d }, GameStatusExits.instance.exits);
		Assert.Equal(3, GameStatusExits.instance.moves);
		Assert.Equal(12, GameStatusHackathons.instance.hackerLevel);
		Assert.Equal(2, GameStatusHackathons.instance.wins);
		Assert.Equal(1000, GameStatusHackathons.instance.moneySpent);
	}
}
