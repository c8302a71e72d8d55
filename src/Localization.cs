using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts from Resources/Localization.txt, one key=value a line.
/// </summary>
public static class Localization {
	private static Dictionary<string, string> texts;

	/// <summary>
	/// The key itself when it has no text.
	/// </summary>
	public static string Get(string key) {
		if(texts == null) {
			texts = new Dictionary<string, string>();
			TextAsset textAsset = Resources.Load("Localization") as TextAsset;
			foreach(string line in textAsset.text.Split('\n')) {
				int separator = line.IndexOf('=');
				if(separator > 0) {
					texts[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
				}
			}
		}
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}
}
