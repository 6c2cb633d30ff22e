/*
 * Goal trigger for score 2, mirroring GOAL1. When BALL enters while gameEngine._isGOAL is false,
 * it plays the goal sound, stops the countdown, records the goal status and own-goal flag in
 * gameEngine, adds a point and refreshes TextScore_2. After a quarter second it shows the GOALS_2
 * banner, and confetti only in PVP mode.
 */
using UI = UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class GOAL2: MonoBehaviour {

	public static int _score2=0;
	UI.Text _textScore_2;
	public static bool _bscore2;
	static GameObject _goal;
	GameObject _goalEffect;

	
	// Use this for initialization
	void Awake(){
		_goalEffect = GameObject.Find ("goal");
		_goal = GameObject.Find ("GOALS_2");
		hideGOAL ();

	}
	void Start () {
		_score2=0;
		_textScore_2 = GameObject.Find ("TextScore_2").GetComponent<UI.Text>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}            
	public static void hideGOAL(){
		_goal.SetActive(false);
	}
	void updateText(){
		
		_textScore_2.text=string.Empty + _score2;	
	}
	void OnTriggerEnter(Collider other){
		if(!gameEngine._isGOAL){
			if(other.name.Equals("BALL")){
				goalSound();		
				StartCoroutine(showConfetti());

				gameEngine._bcountdown=false;	
				gameEngine._gameStatus=gameEngine.GAME_STATUS.GOAL;
				gameEngine._isGOAL=true;
				
				// It counts as an own goal unless it was PLAYER2's turn.
				if(gameEngine._gameTURN==gameEngine.GAME_TURN.PLAYER2){
					gameEngine._isOWNGOAL=false;
					
				}else{
					gameEngine._isOWNGOAL=true;
				}
				_score2+=1;
				updateText();
			}
		}
	}
	
	public IEnumerator showConfetti(){
		
		yield return new WaitForSeconds (0.25f);
		if(gameEngine._gameMode==gameEngine.GAME_MODE.PVP){//if not COM mode can show confetti
			gameEngine._confetti.SetActive(true);
		}

		_goal.SetActive(true);
	}
	void goalSound(){
		_goalEffect.GetComponent<goalEffect> ().play ();
	}

}
