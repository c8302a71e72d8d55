using UnityEngine;

/// <summary>
/// The company's state: money, gold, energy and the office. Money and gold change only through
/// OnMoneyChangedEvent and OnGoldChangedEvent.
/// </summary>
public class GameStatus : MonoBehaviour {
	public double money = 10000;
	public int gold = 100;
	public int energy = 100;
	public bool isWebVersion = false;
	/// <summary>
	/// The paid version is bought through the store, which these scripts do not hold.
	/// </summary>
	public bool isPremium = false;
	public Location currentLocation = Location.USA;
	public OfficeScript currentOfficeScript;

	private static GameStatus _instance;

	public static GameStatus instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameStatus)) as GameStatus;
				if (_instance == null)
				{
					Debug.Log("Creating GameStatus");
					var obj = new GameObject("_Game Status");
					_instance = obj.AddComponent<GameStatus>();
				}
			}
			return _instance;
		}
	}

	void Awake() {
		Events.instance.AddListener<OnMoneyChangedEvent>(e => money += e.amount);
		Events.instance.AddListener<OnGoldChangedEvent>(e => gold += e.amount);
	}

	// The analytics service is not part of these scripts: each event is logged.
	public void analyticsHackathonWon() {
		analytics("HackathonWon");
	}

	public void analyticsHackathonsHackLevelUnlocked(int hackLevel) {
		analytics("HackathonsHackLevelUnlocked " + hackLevel);
	}

	public void analyticsHackathonSpeedUpUsed() {
		analytics("HackathonSpeedUpUsed");
	}

	public void analyticsHackathonBoostIdeaUsed() {
		analytics("HackathonBoostIdeaUsed");
	}

	public void analyticsHackathonBoostPitchUsed() {
		analytics("HackathonBoostPitchUsed");
	}

	public void analyticsHackathonStatusChanges(string status) {
		analytics("HackathonStatusChanges " + status);
	}

	private void analytics(string name) {
		Debug.Log("Analytics: " + name);
	}
}
