using UnityEngine;

public class gameEngine : MonoBehaviour {

	public enum GAME_MODE { VSCOMPUTER, TWOPLAYER, ONLINE, VSTIME, PVP }
	public enum GAME_TURN { PLAYER1, PLAYER2 }
	public enum GAME_STATUS { PLAY, GOAL }

	public static GAME_MODE _gameMode;
	public static GAME_TURN _gameTURN;
	public static GAME_STATUS _gameStatus;
	public static bool _isGOAL, _isOWNGOAL, _bcountdown, _ballTouched;
	public static GameObject _confetti;

	void Awake () {
		// The confetti stays hidden until a goal shows it.
		_confetti = GameObject.Find ("confetti");
		_confetti.SetActive (false);
		// These statics outlive a scene, so each match load resets the status and the goal flag
		// here.
		_gameStatus = GAME_STATUS.PLAY;
		_isGOAL = false;
	}
}
