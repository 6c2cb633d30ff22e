using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SceneTests {

	// what the scripts print while the action runs
	internal static string capture (Action action) {
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			action ();
		}
		finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	internal static string run (params string[] lines) {
		// The output includes "error: " lines, since Run catches command failures.
		return capture (() => Array.ForEach (lines, Host.Run));
	}

	internal static string text (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	// sends a click and leaves the level it asks for unloaded
	static string click (string objectName, string methodName, int level) {
		string output = capture (() => GameObject.Find (objectName).SendMessage (methodName));
		Assert.Equal (level, Application.levelToLoad);
		Application.levelToLoad = -1;
		return output;
	}

	[Fact]
	public void MenuStartReadsSoundKeepsThePlayersIdAndShowsTheBanner () {
		PlayerPrefs.SetFloat ("SOUND", 0.5f);
		PlayerPrefs.SetFloat ("MUSIC", 0.25f);
		string output = run ("load 0");
		Assert.Equal (0.5f, settings._fSound);
		Assert.Equal (0.25f, settings._fMusic);
		Assert.Null (GameObject.Find ("loading"));
		Assert.Contains ("banner ca-app-pub-YOU_APP_ID shown", output);
		string id = PlayerPrefs.GetString ("UUID");
		Assert.True (Guid.TryParse (id, out _));
		Assert.Contains ("UUID\t" + id, File.ReadAllText ("PlayerPrefs.txt"));
		run ("load 0");
		Assert.Equal (id, menu.GetUniqueID ());
	}

	[Theory]
	[InlineData ("_btnSingle", gameEngine.GAME_MODE.VSCOMPUTER)]
	[InlineData ("_btnLocal", gameEngine.GAME_MODE.TWOPLAYER)]
	[InlineData ("_btnOnline", gameEngine.GAME_MODE.ONLINE)]
	public void ModeButtonsSetTheModeAndLoadTheMatch (string button, gameEngine.GAME_MODE mode) {
		run ("load 0");
		// Starting from PVP proves that each button set the mode itself.
		gameEngine._gameMode = gameEngine.GAME_MODE.PVP;
		string output = click ("Menu", button, 1);
		Assert.Equal (mode, gameEngine._gameMode);
		Assert.Contains ("banner ca-app-pub-YOU_APP_ID destroyed", output);
		Assert.Contains ("sound plays", output);
		Assert.NotNull (GameObject.Find ("loading"));
	}

	[Fact]
	public void MenuButtonsOpenSettingsLeaderboardAndTheStore () {
		settings._fSound = 1;
		run ("load 0");
		foreach ((string button, int level) in new[] { ("_btnSettings", 2), ("_btnLeaderboard", 3) }) {
			string output = click ("Menu", button, level);
			Assert.Contains ("sound plays", output);
			Assert.Contains ("banner ca-app-pub-YOU_APP_ID destroyed", output);
		}
		// -1 means the button asked for no level.
		Assert.Contains ("OpenURL market://details?id=com.example.moneysoccer", click ("Menu", "_btnRate", -1));
		Assert.Contains ("OpenURL market://search?q=pub:ExampleStudio", click ("Menu", "_btnTutorial", -1));
	}

	[Fact]
	public void SettingsSlidersQualityStepsAndBack () {
		settings._fSound = 0.75f;
		run ("load 2", "set SliderSound 0.05", "send Settings _changeSoundEffect", "set SliderMusic 0.3", "send Settings _changeMusic");
		Assert.Equal (0.05f, settings._fSound);
		Assert.Equal (0.3f, settings._fMusic);
		Slider graphics = GameObject.Find ("SliderGraphics").GetComponent<Slider> ();
		// Quality snaps to steps: 0.3 gives 0, 0.7 gives 0.5, 1.2 gives 1.
		foreach ((float value, float step) in new[] { (0.3f, 0f), (0.7f, 0.5f), (1.2f, 1f) }) {
			graphics.value = value;
			run ("send Settings _changeQuality");
			Assert.Equal (step, graphics.value);
		}
		string output = run ("send Settings _btnBack");
		Assert.Equal (0.05f, PlayerPrefs.GetFloat ("SOUND", 1));
		Assert.Equal (0.3f, PlayerPrefs.GetFloat ("MUSIC", 1));
		Assert.Contains ("loaded scene 0", output);
		// With effects at 0.05 the back click stays silent; at 0.2 it plays.
		Assert.DoesNotContain ("plays", output);
		run ("load 2");
		Assert.Equal (0.05f, GameObject.Find ("SliderSound").GetComponent<Slider> ().value);
		Assert.Contains ("sound plays", run ("set SliderSound 0.2", "send Settings _changeSoundEffect", "send Settings _btnBack"));
	}

	[Theory]
	[InlineData (1, gameEngine.GAME_TURN.PLAYER1, gameEngine.GAME_MODE.VSCOMPUTER, true)]
	[InlineData (2, gameEngine.GAME_TURN.PLAYER2, gameEngine.GAME_MODE.VSCOMPUTER, false)]
	[InlineData (2, gameEngine.GAME_TURN.PLAYER2, gameEngine.GAME_MODE.PVP, true)]
	public void GoalsScoreOnceAndTellOwnGoalsByTurn (int goal, gameEngine.GAME_TURN turn, gameEngine.GAME_MODE mode, bool confetti) {
		gameEngine._gameMode = mode;
		gameEngine._gameTURN = turn;
		run ("load 1");
		Assert.Null (GameObject.Find ("GOALS_" + goal));
		// A collider other than the ball's scores nothing.
		GameObject.Find ("GOAL_" + goal).SendMessage ("OnTriggerEnter", GameObject.Find ("PIN_1").AddComponent<Collider> ());
		Assert.False (gameEngine._isGOAL);
		string output = run ("enter GOAL_" + goal, "enter GOAL_" + goal);
		// Two parts after the split mean "goal plays" appeared once, although the ball entered
		// twice.
		Assert.Equal (2, output.Split ("goal plays").Length);
		Assert.Equal ("1", text ("TextScore_" + goal));
		Assert.NotNull (GameObject.Find ("GOALS_" + goal));
		Assert.Equal (confetti, GameObject.Find ("confetti") != null);
		Assert.Equal (gameEngine.GAME_STATUS.GOAL, gameEngine._gameStatus);
		Assert.False (gameEngine._isOWNGOAL);
		// This flips the turn: PLAYER1 becomes PLAYER2 and PLAYER2 becomes PLAYER1.
		gameEngine._gameTURN = (gameEngine.GAME_TURN)(1 - (int)turn);
		run ("load 1", "enter GOAL_" + goal);
		Assert.True (gameEngine._isOWNGOAL);
		// The reload resets the scores to "0", so the own goal also adds one to that goal's score.
		Assert.Equal ("1", text ("TextScore_" + goal));
	}

	[Fact]
	public void GoalCountsEveryBallEntry () {
		run ("load 1");
		GameObject counter = new GameObject ("counter");
		counter.AddComponent<goal> ();
		// Start is sent by hand because the load's Start ran before this object existed.
		counter.SendMessage ("Start");
		Collider ball = GameObject.Find ("BALL").GetComponent<Collider> ();
		counter.SendMessage ("OnTriggerEnter", ball);
		counter.SendMessage ("OnTriggerEnter", GameObject.Find ("PIN_1").AddComponent<Collider> ());
		counter.SendMessage ("OnTriggerEnter", ball);
		// Here every ball entry counts, so two entries give "2".
		Assert.Equal ("2", text ("TextScore_1"));
	}

	[Fact]
	public void AreaPointsTheLookAtItsLookPoint () {
		run ("load 1", "stay AREA_5");
		Assert.Equal (GameObject.Find ("LOOK_5").transform.position, AREA._lookAt);
		Assert.Equal ("LOOK_5", AREA._lookAtName);
	}

	[Fact]
	public void CpuShootsByZoneAndDistance () {
		run ("load 1");
		CPU cpu = GameObject.Find ("gameEngine").GetComponent<CPU> ();
		// ball x and z, then the shot's side and power ranges; LOOK_2 is at x -4, LOOK_4 at x 4, LOOK_3 at z -60
		float[][] cases = {
			new float[] { 5, -30, -72, -72, 100, 150 },
			new float[] { 12, -50, 200, 400, 80, 80 },
			new float[] { -14, -50, -400, -200, 80, 80 },
			new float[] { -5, -30, 72, 72, 100, 150 },
			new float[] { 0, -40, -50, 50, 100, 150 },
			new float[] { 0, 0, -150, 150, 150, 300 },
			new float[] { 0, 20, -300, 300, 300, 400 },
		};
		// The power ranges grow with the ball's distance: z -30 or -40 gives 100 to 150, z 0 gives
		// 150 to 300, z 20 gives 300 to 400. At z -50 the power is exactly 80.
		foreach (float[] c in cases) {
			GameObject.Find ("BALL").transform.position = new Vector3 (c [0], 0, c [1]);
			Vector3 shot = cpu.getLook ();
			Assert.InRange (shot.x, c [2], c [3]);
			Assert.InRange (shot.y, c [4], c [5]);
		}
	}

	[Fact]
	public void TouchCameraPansAndPinchesOnlyOnThePlayersTurn () {
		gameEngine._gameMode = gameEngine.GAME_MODE.VSCOMPUTER;
		gameEngine._gameTURN = gameEngine.GAME_TURN.PLAYER1;
		gameEngine._ballTouched = false;
		run ("load 1");
		Transform t = GameObject.Find ("Main Camera").transform;
		Camera camera = t.GetComponent<Camera> ();
		// A one-finger drag moves the camera down to y 5 and back past z 20.
		run ("frame 400 240", "frame 400 400");
		Assert.Equal (5, t.position.y);
		Assert.True (t.position.z > 20);
		// Fingers 200 apart, then 100 apart, give a field of view of 66.25. A spread of 1600 gives
		// 40 and no spread gives 100.
		run ("frame 300 240 500 240", "frame 350 240 450 240");
		Assert.Equal (66.25f, camera.fieldOfView);
		run ("frame 0 0 1600 0");
		Assert.Equal (40, camera.fieldOfView);
		run ("frame 800 0 800 0");
		Assert.Equal (100, camera.fieldOfView);
		Vector3 position = t.position;
		gameEngine._gameTURN = gameEngine.GAME_TURN.PLAYER2;
		// On PLAYER2's turn, or once the ball is touched, neither pinch nor drag moves the camera.
		run ("frame 0 0 1600 0", "frame 400 240", "frame 400 100");
		gameEngine._gameTURN = gameEngine.GAME_TURN.PLAYER1;
		gameEngine._ballTouched = true;
		run ("frame 0 0 1600 0", "frame 400 240", "frame 400 100");
		// The flag is static and would carry into other tests.
		gameEngine._ballTouched = false;
		Assert.Equal (100, camera.fieldOfView);
		Assert.Equal (position, t.position);
	}

	[Fact]
	public void WheelLiftsOrLowersTheCamera () {
		run ("load 1", "wheel 1");
		// The camera starts at y 10, and each wheel step moves it by 10.
		Assert.Equal (20, Camera.main.transform.position.y);
		run ("wheel -1");
		Assert.Equal (0, Camera.main.transform.position.y);
	}

	[Fact]
	public void PinHitPlaysMetalAtAFifthOfTheEffectsVolume () {
		settings._fSound = 0.5f;
		run ("load 1");
		// Metal plays at a fifth of the effects volume: 0.5 / 5 = 0.1. The newline keeps 0.1 from
		// matching a longer number.
		Assert.Contains ("metal plays at volume 0.1" + Environment.NewLine, run ("hit PIN_3"));
		foreach (string effect in new[] { "goal", "hakem", "friction" }) {
			Assert.Contains (effect + " plays at volume 0.5" + Environment.NewLine, run ("send " + effect + " play"));
		}
	}

	[Fact]
	public void SecurityKeyIsTheMd5OfIdBundleAndScore () {
		// The key is the lowercase hex MD5 of the ASCII concatenation of the id, two fixed strings
		// and the score.
		byte[] hash = MD5.HashData (Encoding.ASCII.GetBytes (menu.GetUniqueID () + "sc.example" + "com.example.moneysoccer" + "42"));
		Assert.Equal (Convert.ToHexStringLower (hash), menu.getSecurity ("42"));
	}
}
