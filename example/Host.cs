// Does Unity's part for the scripts in src/: builds the four scenes in code (their scene files are not
// written), wakes and starts their components, runs frames and passes a player's typed commands to them.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each line read from standard input is one command; input ends at end of stream.
/// </summary>
public static class Host {

	public static void Main () {
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	// one command; then the level that a script asked for, if any
	public static void Run (string line) {
		// Empty entries are dropped, so repeated spaces are harmless, and a blank line gives no
		// words and returns at the empty case.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// A failing command prints "error: " plus the message and ends that line: a missing word,
		// a bad number, an unknown object or an unknown command.
		try {
			switch (w.Length == 0 ? "" : w [0]) {
			case "": return;
			case "load": Load (int.Parse (w [1])); break;
			case "send":
				// A message that no component takes is reported as an error instead of passing
				// silently.
				if (!find (w [1]).SendMessage (w [2])) {
					throw new Exception (w [1] + " has no " + w [2]);
				}
				break;
			case "set": find (w [1]).GetComponent<Slider> ().value = number (w [2]); break;
			case "move": find (w [1]).transform.position = new Vector3 (number (w [2]), number (w [3]), number (w [4])); break;
			case "enter": find (w [1]).SendMessage ("OnTriggerEnter", find ("BALL").GetComponent<Collider> ()); break;
			case "stay": find (w [1]).SendMessage ("OnTriggerStay", find ("BALL").GetComponent<Collider> ()); break;
			case "hit": find (w [1]).SendMessage ("OnCollisionEnter", new Collision (find ("BALL"))); break;
			case "frame":
				// The words after "frame" are x and y pairs, one touch each. An odd last word is
				// dropped by the integer division, and a bare "frame" runs Update with no touches.
				Input.touches = new Touch[(w.Length - 1) / 2];
				for (int i = 0; i < Input.touches.Length; i++) {
					Input.touches [i].position = new Vector2 (number (w [1 + 2 * i]), number (w [2 + 2 * i]));
				}
				call ("Update");
				break;
			case "wheel":
				// The touches are cleared so that the last frame's fingers don't act again. The
				// scroll is zeroed after the Update so that later frames don't keep scrolling.
				Input.touches = new Touch[0];
				Input.mouseScrollWheel = number (w [1]);
				call ("Update");
				Input.mouseScrollWheel = 0;
				break;
			case "show": show (); break;
			default: throw new Exception ("unknown command " + w [0]);
			}
		}
		catch (Exception e) {
			Console.WriteLine ("error: " + e.Message);
		}
		// This runs even after an error. The request is cleared before loading, so a level that
		// throws is not retried on every later command. A level asked for during that load's Awake
		// or Start waits for the next command.
		if (Application.levelToLoad >= 0) {
			int level = Application.levelToLoad;
			Application.levelToLoad = -1;
			Load (level);
		}
	}

	// drops the old scene, builds the new one, then wakes and starts its components
	public static void Load (int level) {
		// The old scene is cleared first, so find and call see only the new scene's objects.
		GameObject.scene.Clear ();
		if (level == 0) {
			menuScene ();
		}
		else if (level == 1) {
			matchScene ();
		}
		else if (level == 2) {
			settingsScene ();
		}
		else if (level == 3) {
			leaderboardScene ();
		}
		else {
			throw new Exception ("no scene " + level);
		}
		// Every object gets Awake before any object gets Start, so Start can rely on what another
		// object's Awake set up.
		call ("Awake");
		call ("Start");
		Console.WriteLine ("loaded scene " + level);
	}

	static void call (string methodName) {
		foreach (GameObject g in GameObject.scene) {
			// Inactive objects get no messages, so confetti hidden in Awake receives no Start or
			// Update.
			if (g.activeInHierarchy) {
				g.SendMessage (methodName);
			}
		}
	}

	static void show () {
		foreach (GameObject g in GameObject.scene) {
			if (g.activeInHierarchy) {
				string s = g.name + " " + g.transform.position;
				Text text = g.GetComponent<Text> ();
				Slider slider = g.GetComponent<Slider> ();
				Camera camera = g.GetComponent<Camera> ();
				if (text != null) {
					s += " text \"" + text.text + "\"";
				}
				if (slider != null) {
					s += " value " + slider.value;
				}
				if (camera != null) {
					s += " fieldOfView " + camera.fieldOfView;
				}
				Console.WriteLine (s);
			}
		}
	}

	static GameObject find (string name) {
		GameObject g = GameObject.Find (name);
		if (g == null) {
			throw new Exception ("no active object " + name);
		}
		return g;
	}

	static float number (string s) {
		// The invariant culture makes "0.05" parse with a dot on any machine locale.
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static GameObject add (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		GameObject g = new GameObject (name);
		// The parent is set before the local position, so x, y and z are relative to the parent.
		// Row texts at (0, 0, 0) sit on their row.
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}

	static void sound<T> (string name) where T : Component, new () {
		GameObject g = add (name);
		g.AddComponent<AudioSource> ();
		g.AddComponent<T> ();
	}

	static void menuScene () {
		add ("Menu").AddComponent<menu> ();
		add ("Panel");
		add ("loading");
		add ("PanelUsername");
		sound<soundEffect> ("sound");
	}

	// The pitch runs along z from GOAL_2 (z 60) to GOAL_1 (z -60), where the look points and the CPU's
	// zones lie; the camera stands behind the ball.
	static void matchScene () {
		GameObject engine = add ("gameEngine");
		engine.AddComponent<gameEngine> ();
		engine.AddComponent<CPU> ();
		add ("confetti", 0, 5, -60);
		GameObject ball = add ("BALL");
		ball.AddComponent<Collider> ();
		for (int i = 0; i < 7; i++) {
			// For i from 0 to 6, x = (i - 3) * 4 runs from -12 to 12, with LOOK_3 at x 0. Each
			// AREA stands 10 units in front of its look point.
			add ("LOOK_" + i, (i - 3) * 4, 0, -60);
			add ("AREA_" + i, (i - 3) * 4, 0, -50).AddComponent<AREA> ();
		}
		add ("GOAL_1", 0, 0, -60).AddComponent<GOAL1> ();
		add ("GOALS_1", 0, 10, -60);
		add ("GOAL_2", 0, 0, 60).AddComponent<GOAL2> ();
		add ("GOALS_2", 0, 10, 60);
		add ("TextScore_1").AddComponent<Text> ().text = "0";
		add ("TextScore_2").AddComponent<Text> ().text = "0";
		sound<goalEffect> ("goal");
		sound<metalEffect> ("metal");
		sound<hakemEffect> ("hakem");
		sound<frictionEffect> ("friction");
		// The values are x and z pairs: PIN_1 is at (-8, 0, -20) and PIN_3 is at (0, 0, -30).
		float[] pins = { -8, -20, 8, -20, 0, -30, -4, -40, 4, -40 };
		for (int i = 0; i < pins.Length / 2; i++) {
			GameObject p = add ("PIN_" + (i + 1), pins [2 * i], 0, pins [2 * i + 1]);
			p.tag = "Finish";
			p.AddComponent<pin> ();
		}
		GameObject c = add ("Main Camera", 0, 10, 20);
		c.tag = "MainCamera";
		Camera camera = c.AddComponent<Camera> ();
		camera.pixelHeight = 480;
		c.AddComponent<TouchCamera> ()._ball = ball;
		c.AddComponent<cameraRole> ();
	}

	static void settingsScene () {
		settings s = add ("Settings").AddComponent<settings> ();
		s._sSound = add ("SliderSound").AddComponent<Slider> ();
		s._sMusic = add ("SliderMusic").AddComponent<Slider> ();
		s._sGraphics = add ("SliderGraphics").AddComponent<Slider> ();
		s._sGraphics.value = 1;
		s._toggle = add ("Toggle").AddComponent<Toggle> ();
		sound<soundEffect> ("sound");
	}

	static void leaderboardScene () {
		add ("Leaderboard").AddComponent<leaderboard> ();
		add ("TextPage").AddComponent<Text> ().text = "1";
		foreach (string name in new[] { "TextGameType", "TextLoading", "TextEmpty", "TextNo" }) {
			// Substring(4) drops "Text", so "TextLoading" shows "Loading".
			add (name).AddComponent<Text> ().text = name.Substring (4);
		}
		foreach (string name in new[] { "ButtonNextPage", "ButtonBackPage", "ButtonNextGameType", "ButtonBackGameType" }) {
			add (name).AddComponent<Button> ();
		}
		for (int i = 1; i <= 10; i++) {
			// Rows are 40 apart going down: row 1 is at y -40 and row 10 at y -400.
			GameObject row = add ("rowImage_" + i, 0, -40 * i);
			foreach (string name in new[] { "TextCount", "TextPlayer", "TextScore" }) {
				add (name, 0, 0, 0, row).AddComponent<Text> ();
			}
		}
		sound<soundEffect> ("sound");
	}
}
