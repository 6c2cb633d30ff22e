// Stand-in for the Unity engine's services (UnityEngine): Application, PlayerPrefs, Debug, Random,
// Input and WaitForSeconds. Nothing is rendered or played; the host feeds Input and loads the level
// that Application.LoadLevel asks for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Application {
		// the level a script asked for, which the host loads next; -1 when none
		public static int levelToLoad = -1;

		public static void LoadLevel (int index) {
			levelToLoad = index;
		}

		// no store or browser here
		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}

		// the machine's language, by its English name
		public static string systemLanguage {
			get {
				CultureInfo c = CultureInfo.CurrentUICulture;
				return c.Name == "" ? "Unknown" : new CultureInfo (c.TwoLetterISOLanguageName).EnglishName;
			}
		}
	}

	// kept in a file in the working folder, written by Save and read back at the next start
	public static class PlayerPrefs {
		const string _file = "PlayerPrefs.txt";
		static Dictionary<string, string> _values = File.Exists (_file)
			? File.ReadAllLines (_file).Select (l => l.Split ('\t', 2)).ToDictionary (kv => kv [0], kv => kv [1])
			: new Dictionary<string, string> ();

		public static bool HasKey (string key) { return _values.ContainsKey (key); }
		public static string GetString (string key) { return HasKey (key) ? _values [key] : ""; }
		public static float GetFloat (string key, float defaultValue) { return HasKey (key) ? float.Parse (_values [key], CultureInfo.InvariantCulture) : defaultValue; }
		public static int GetInt (string key, int defaultValue) { return HasKey (key) ? int.Parse (_values [key]) : defaultValue; }
		public static void SetString (string key, string value) { _values [key] = value; }
		public static void SetFloat (string key, float value) { _values [key] = value.ToString (CultureInfo.InvariantCulture); }

		public static void Save () {
			File.WriteAllLines (_file, _values.Select (kv => kv.Key + "\t" + kv.Value));
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Random {
		static System.Random _random = new System.Random ();

		public static float Range (float min, float max) {
			return min + (float)_random.NextDouble () * (max - min);
		}
	}

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		// set by the host for each frame
		public static Touch[] touches = new Touch[0];
		public static float mouseScrollWheel;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches [index];
		}

		public static float GetAxis (string axisName) {
			return axisName == "Mouse ScrollWheel" ? mouseScrollWheel : 0;
		}
	}

	// no time passes here: a coroutine runs through at once
	public class WaitForSeconds {
		public WaitForSeconds (float seconds) {
		}
	}
}
