// Stand-in for the game engine (UnityEngine): only the members the game's scripts call, plus
// Scene, the host's hook that empties the scene and advances the clock. It renders nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		/// <summary>
		/// A destroyed object compares equal to null, as in the engine.
		/// </summary>
		public static bool operator ==(Object a, Object b) {
			return ReferenceEquals(a, b) || (isGone(a) && isGone(b));
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return this == other as Object;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		private static bool isGone(Object o) {
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static Object FindObjectOfType(Type type) {
			return Scene.components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public static void Destroy(GameObject obj) {
			obj.destroyed = true;
			foreach(var c in obj.components) {
				c.destroyed = true;
				Scene.components.Remove(c);
			}
		}
	}

	public class GameObject : Object {
		public readonly string name;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Scene.objects.Add(this);
		}

		/// <summary>
		/// Registers the new component as live, then calls its Awake and Start when it declares them.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Scene.components.Add(component);
			foreach(string message in new[] { "Awake", "Start" }) {
				MethodInfo method = typeof(T).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method != null) {
					method.Invoke(component, null);
				}
			}
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component {
		/// <summary>
		/// Runs the named method of this component once the clock has advanced by the given seconds.
		/// </summary>
		public void Invoke(string methodName, float time) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Scene.pending.Add(new Scene.Invocation { due = Time.time + time, order = Scene.nextOrder++, target = this, method = method });
		}
	}

	/// <summary>
	/// The host's part of the engine: the live objects, the pending invokes and the clock.
	/// </summary>
	public static class Scene {
		internal class Invocation {
			public float due;
			public long order;
			public MonoBehaviour target;
			public MethodInfo method;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Invocation> pending = new List<Invocation>();
		internal static long nextOrder;

		/// <summary>
		/// Destroys every object and drops the pending invokes and the clock, as loading a new scene does.
		/// </summary>
		public static void Clear() {
			foreach(var obj in objects.ToList()) {
				Object.Destroy(obj);
			}
			objects.Clear();
			pending.Clear();
			Time.time = 0;
		}

		/// <summary>
		/// Advances the clock, running each invoke that falls due on the way in time order.
		/// </summary>
		public static void Advance(float seconds) {
			float end = Time.time + seconds;
			while(true) {
				Invocation next = pending.Where(i => i.due <= end).OrderBy(i => i.due).ThenBy(i => i.order).FirstOrDefault();
				if(next == null) {
					break;
				}
				pending.Remove(next);
				Time.time = next.due;
				if(next.target != null) {
					next.method.Invoke(next.target, null);
				}
			}
			Time.time = end;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		private static readonly System.Random random = new System.Random();

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Application {
		public static bool isWebPlayer { get; set; }

		private static string dataPath;

		public static string persistentDataPath {
			get { return dataPath ?? Directory.GetCurrentDirectory(); }
			set { dataPath = value; }
		}
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs {
		private static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString(string key) {
			string value;
			return values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public static class Resources {
		/// <summary>
		/// Reads Resources/&lt;path&gt;.json or .txt beside the running assembly; null when there is none.
		/// </summary>
		public static Object Load(string path) {
			foreach(string extension in new[] { ".json", ".txt" }) {
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
				if(File.Exists(file)) {
					return new TextAsset { text = File.ReadAllText(file) };
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Stand-in for the game service: keeps each report, logs it and answers success.
	/// </summary>
	public static class Social {
		public static readonly List<KeyValuePair<string, double>> reports = new List<KeyValuePair<string, double>>();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			report(board, score, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			report(achievementID, progress, callback);
		}

		private static void report(string id, double value, Action<bool> callback) {
			reports.Add(new KeyValuePair<string, double>(id, value));
			Debug.Log("Social: " + id + " = " + value);
			callback(true);
		}
	}
}
