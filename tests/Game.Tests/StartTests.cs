/*
 * Checks how a new game starts and how its days pass. The scheduled hackathons are the easiest
 * ones, held everywhere or at the current location, and one zero-star employee is hired for each
 * person. The sixth day opens today's hackathon and saves both status files, and the seventh moves
 * that hackathon to the back of the schedule.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void startingAGameSchedulesTheEasiestHackathonsAtTheOfficeAndHiresOneEmployeeForEachPerson() {
		NewGame.start();
		
		var hacks = GameStatusHackathons.instance;
		Assert.NotEmpty(hacks.hackathons);
		Assert.NotEmpty(hacks.scheduledHackathons);
		string location = GameStatus.instance.currentLocation.ToString();
		Assert.All(hacks.scheduledHackathons, h => {
			// Values of 7 to 8 count as the easiest tier, and a location of "all" matches any
			// office.
			Assert.InRange(h.Value, 7, 8);
			Assert.True(h.Location == "all" || h.Location.Contains(location));
		});
		var employees = GameStatus.instance.currentOfficeScript.employees;
		Assert.Equal(new[] { AppDevStory.Person.jessica, AppDevStory.Person.scotty, AppDevStory.Person.henry }, employees.Select(e => e.Body.person));
		Assert.All(employees, e => Assert.Equal(0, e.Body.starLevel()));
	}

	[Fact]
	public void theSixthDayOpensTodaysHackathonAndTheSeventhRollsTheNextOne() {
		NewGame.start();
		var hacks = GameStatusHackathons.instance;
		
		// Each 300 seconds counts as one move, so six steps give six moves and the sixth day.
		Scene.Advance(6 * 300);
		
		Assert.True(ViewModel.UI.HackathonsView.IsVisible);
		Assert.Equal(Localization.Get("hack_today") + ": " + hacks.scheduledHackathons[0].Name, ViewModel.UI.HackathonsView.NextHackathonName);
		Assert.Equal(6, GameStatusExits.instance.moves);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "GameStatusExitsSave.json")));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "GameStatusHackathonsSave.json")));
		
		var first = hacks.scheduledHackathons[0];
		// One more day rolls the schedule: today's hackathon goes to the end, and the counter
		// restarts between 1 and 6.
		Scene.Advance(300);
		
		Assert.InRange(hacks.hackathonDaysCounter, 1, 6);
		Assert.Same(first, hacks.scheduledHackathons.Last());
	}
}
