using System.IO;
using UnityEngine;

namespace Assets.Scripts.Utils {
	public static class FileUtils {
		/// <summary>
		/// Writes under Application.persistentDataPath through a temporary file, so a failed write
		/// leaves the old file whole.
		/// </summary>
		public static void SafeWriteToFile(string data, string fileName) {
			string path = Path.Combine(Application.persistentDataPath, fileName);
			string temporary = path + ".tmp";
			File.WriteAllText(temporary, data);
			File.Move(temporary, path, true);
		}

		/// <summary>
		/// Null when the file is missing or unreadable.
		/// </summary>
		public static T LoadAndDeserialize<T>(string fileName) where T : class {
			string path = Path.Combine(Application.persistentDataPath, fileName);
			if(!File.Exists(path)) {
				return null;
			}
			try {
				return JsonFx.Json.JsonReader.Deserialize<T>(File.ReadAllText(path));
			} catch(System.Exception e) {
				Debug.Log("Could not load " + fileName + ": " + e.Message);
				return null;
			}
		}
	}
}
