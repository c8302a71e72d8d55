using System;
using AppDevStory;
using UnityEngine;

/// <summary>
/// Starts the game and runs its days.
/// </summary>
public class GameController : MonoBehaviour {
	/// <summary>
	/// Seconds of engine time in one game day.
	/// </summary>
	private const float DAY_LENGTH = 300;

	public float hypeValue = 0;

	private static GameController _instance;

	public static GameController instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameController)) as GameController;
				if (_instance == null)
				{
					var obj = new GameObject("_Game Controller");
					_instance = obj.AddComponent<GameController>();
				}
			}
			return _instance;
		}
	}

	/// <summary>
	/// Creates the UI and an office with one new employee, below one star, for each person.
	/// </summary>
	void Start() {
		UIFactory ui = UIFactory.instance;
		
		OfficeScript office = new GameObject("Office").AddComponent<OfficeScript>();
		foreach(Person person in Enum.GetValues(typeof(Person))) {
			BodyScript employee = new GameObject(person.ToString()).AddComponent<BodyScript>();
			employee.Body = new Body { person = person, programming = newSkill(), concept = newSkill(), art = newSkill(), sound = newSkill() };
			office.employees.Add(employee);
		}
		GameStatus.instance.currentOfficeScript = office;
		
		GameStatusExits.instance.load();
		GameStatusHackathons.instance.load();
		GameStatusHackathons.instance.scheduleHacksIfRequired();
		
		Invoke("nextDay", DAY_LENGTH);
	}

	/// <summary>
	/// At most 23 points a skill, so a new employee stays below 100 points in all.
	/// </summary>
	private int newSkill() {
		return (int)UnityEngine.Random.Range(5f, 24f);
	}

	public void nextDay() {
		GameStatusHackathons.instance.stopHackathonIfRequired();
		GameStatusHackathons.instance.showHackathonsInNeeded();
		
		GameStatusExits.instance.moves++;
		
		GameStatusExits.instance.save();
		GameStatusHackathons.instance.save();
		
		Invoke("nextDay", DAY_LENGTH);
	}

	public void SetHypeValueToNull() {
		hypeValue = 0;
	}

	/// <summary>
	/// With gold enough, takes the price and runs the action; otherwise only says there is not
	/// enough gold. The type and item name the purchase.
	/// </summary>
	public static void tryToSpendSomeGold(int price, string type, string item, Action action) {
		if(GameStatus.instance.gold >= price) {
			Debug.Log("Gold spent: " + price + " (" + type + ", " + item + ")");
			Events.instance.Raise(new OnGoldChangedEvent(-price));
			action();
		} else {
			UIFactory.instance.ShowMessageViewNoLocalization(Localization.Get("not_enough_gold_title"), 
				string.Format(Localization.Get("not_enough_gold"), price), false, null);
		}
	}
}
