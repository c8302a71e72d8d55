using UnityEngine;

/// <summary>
/// An employee in the office. Each gesture sets what the renderer would play, and logs it.
/// </summary>
public class BodyScript : MonoBehaviour {
	public Body Body;
	public string gesture;

	public void agree() {
		play("agree");
	}

	public void disagree() {
		play("disagree");
	}

	public void beExcited() {
		play("excited");
	}

	public void beHappy() {
		play("happy");
	}

	public void beSad() {
		play("sad");
	}

	public void explain() {
		play("explain");
	}

	private void play(string name) {
		gesture = name;
		Debug.Log(Body.person + ": " + name);
	}
}
