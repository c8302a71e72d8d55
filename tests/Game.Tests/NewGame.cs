using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts are singletons in one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What loading a new scene does, as the console host does it.
/// </summary>
static class NewGame {
	public static void emptyScene(string dataPath = null) {
		Scene.Clear();
		ViewModel.UI = new ViewModel();
		PlayerPrefs.DeleteAll();
		Social.reports.Clear();
		Application.isWebPlayer = false;
		Application.persistentDataPath = dataPath ?? Directory.CreateTempSubdirectory("game-tests").FullName;
	}

	public static void start(string dataPath = null) {
		emptyScene(dataPath);
		new GameObject("Game Controller").AddComponent<GameController>();
	}

	/// <summary>
	/// Plays the hackathon with the best idea offered and a perfect pitch from a new employee, in
	/// new games until it places first (a top score still loses one time in five). Returns the
	/// prize that the winning run was offered.
	/// </summary>
	public static int winHackathon(string key) {
		for(int tries = 0; tries < 30; tries++) {
			start();
			var hacks = GameStatusHackathons.instance;
			hacks.scheduledHackathons.Insert(0, hacks.hackathons.First(h => h.Key == key));
			hacks.hackathonDaysCounter = 0;
			UIFactory.instance.hackathonsViewStartPressed();
			Scene.Advance(60);
			hacks.ideasWindowButtonPressed(hacks.generatedIdeas.IndexOf(hacks.generatedIdeas.OrderBy(i => i.Value).Last()));
			hacks.pitcher = GameStatus.instance.currentOfficeScript.employees[0];
			UIFactory.instance.openPitchView();
			for(int press = 0; press < 10; press++) {
				hacks.goodPitch();
				Scene.Advance(5);
			}
			int prize = hacks.nextHackPrize;
			Scene.Advance(300 - Time.time);
			if(hacks.resultPosition == 1) {
				return prize;
			}
		}
		throw new System.Exception("A top score never placed first");
	}
}
