using System.IO;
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
}
