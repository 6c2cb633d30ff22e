/*
 * Goal trigger for score 1. When BALL enters while gameEngine._isGOAL is false, it plays the goal
 * sound, stops the countdown, sets the goal status and own-goal flag in gameEngine, adds a point
 * and updates TextScore_1. A quarter second later, a coroutine shows the confetti and the GOALS_1
 * banner.
 */
using UI = UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class GOAL1 : MonoBehaviour {

	public static int _score1=0;
	UI.Text _textScore_1;
	static GameObject _goal;
	GameObject _goalEffect;
	// Use this for initialization
	void Awake(){
		_goalEffect=GameObject.Find("goal");
		_goal = GameObject.Find ("GOALS_1");
		hideGOAL ();
	}
	void Start () {
		_score1=0;
		_textScore_1 = GameObject.Find ("TextScore_1").GetComponent<UI.Text>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}            
	public static void hideGOAL(){
		_goal.SetActive(false);
	}
	void updateText(){
		
		_textScore_1.text=string.Empty + _score1;	
	}
	void OnTriggerEnter(Collider other){
		// Once _isGOAL is set, later entries by the ball score nothing until it is reset.
		if(!gameEngine._isGOAL){
			if(other.name.Equals("BALL")){
				goalSound();		
				StartCoroutine(showConfetti());

				gameEngine._bcountdown=false;	
				gameEngine._isGOAL=true;

				gameEngine._gameStatus=gameEngine.GAME_STATUS.GOAL;
				
				// It counts as an own goal unless it was PLAYER1's turn.
				if(gameEngine._gameTURN==gameEngine.GAME_TURN.PLAYER1){
					gameEngine._isOWNGOAL=false;
					
				}else{
					gameEngine._isOWNGOAL=true;
				}
				_score1+=1;
				updateText();
			}
		}
	}
	
	public IEnumerator showConfetti(){
		
		yield return new WaitForSeconds (0.25f);
		gameEngine._confetti.SetActive(true);
		_goal.SetActive(true);
	}
	void goalSound(){
		_goalEffect.GetComponent<goalEffect> ().play ();
	}
}
