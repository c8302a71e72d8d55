/*
 * A singleton sound player, found in the scene or created on a "_Sound Manager" object at first
 * use. The yes, ask and no calls each log their clip name through Debug.Log and play nothing.
 */
using UnityEngine;

/// <summary>
/// There is no audio device: each clip's name is logged.
/// </summary>
public class SoundManager : MonoBehaviour {
	private static SoundManager _instance;

	public static SoundManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
				if (_instance == null)
				{
					var obj = new GameObject("_Sound Manager");
					_instance = obj.AddComponent<SoundManager>();
				}
			}
			return _instance;
		}
	}

	public void playYes() {
		play("yes");
	}

	public void playAsk() {
		play("ask");
	}

	public void playNo() {
		play("no");
	}

	private void play(string clip) {
		Debug.Log("Sound: " + clip);
	}
}
