/*
 * Drives the camera from touch input while the ball has not been touched and the current mode lets
 * the local player act: one finger drags the camera, and two fingers pinch to change the field of
 * view. The last touch positions are kept between frames in a two-slot array whose filled slots
 * record which gesture was active, so a change in finger count restarts the gesture instead of
 * making the camera jump. Every frame, whatever the input, the camera turns to face the ball.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour 
{
	public GameObject _ball;
	Vector2 oldTouchVector;
	float oldTouchDistance;
	float _field;
	float _min = 40;
	float _max = 100;
	public static float _normal = 70;
	/// <summary>
	/// Slot 0 holds the previous first-finger position; slot 1 is non-null only while a two-finger
	/// pinch is in progress.
	/// </summary>
	Vector2?[] oldTouchPositions = {
		null,
		null
	};
	void Update()
	{
		if (!gameEngine._ballTouched) {
			// && binds tighter than ||, so this passes in VSTIME at any time, and in ONLINE or
			// VSCOMPUTER only on PLAYER1's turn.
			if (gameEngine._gameMode == gameEngine.GAME_MODE.VSTIME || gameEngine._gameMode == gameEngine.GAME_MODE.ONLINE && gameEngine._gameTURN == gameEngine.GAME_TURN.PLAYER1 || gameEngine._gameMode == gameEngine.GAME_MODE.VSCOMPUTER && gameEngine._gameTURN == gameEngine.GAME_TURN.PLAYER1) {

				if(Input.touchCount == 0) {
					oldTouchPositions[0] = null;
					oldTouchPositions[1] = null;
				}
				else if(Input.touchCount == 1) {
					// Starts a fresh drag when no finger was tracked or the last frame was a
					// pinch, so lifting one finger of a pinch does not move the camera by the gap
					// between the fingers.
					if(oldTouchPositions[0] == null || oldTouchPositions[1] != null)
					{
						oldTouchPositions[0] = Input.GetTouch(0).position;
						oldTouchPositions[1] = null;
						
					}
					else
					{
						
						Vector2 _newTouchPosition =  Input.GetTouch(0).position;
						// Moves the camera opposite to the finger's screen movement, in
						// camera-local axes, scaled by orthographic size per pixel of height and
						// then by 16.
						transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] - _newTouchPosition) * (camera.orthographicSize / camera.pixelHeight))*16);

						float _yCamAxes = transform.position.y;
						// Keeps the camera's height at 5 or above after the drag.
						if (_yCamAxes < 5) {
							_yCamAxes = 5;
						}
						transform.position = new Vector3(transform.position.x, _yCamAxes, transform.position.z);

						oldTouchPositions[0] = _newTouchPosition;
					}
				}
				else {
					if(oldTouchPositions[1] == null) {
						
						//store the new touch fingers into the array
						oldTouchPositions[0] = Input.GetTouch(0).position;
						oldTouchPositions[1] = Input.GetTouch(1).position;
						
						//set the vector between the two fingers
						oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
						oldTouchDistance = oldTouchVector.magnitude;
					}
					else {
						Vector2[] newTouchPositions = {
							Input.GetTouch(0).position,
							Input.GetTouch(1).position
						};
						Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
						float newTouchDistance = newTouchVector.magnitude;
						
						// Fingers moving apart give a negative value and narrow the view. For
						// example, a distance growing from 200 to 360 pixels gives -160/16 = -10
						// degrees, and the result is then clamped to 40..100.
						float _diffToScale = oldTouchDistance - newTouchDistance;
						_diffToScale/=16;
						
						_field = camera.fieldOfView;
						_field += _diffToScale;
						if(_field < _min){
							_field = _min;
						}
						else if (_field > _max) {
							_field = _max;
						}
						camera.fieldOfView = _field;
						
						//store the position of the fingers
						oldTouchPositions[0] = newTouchPositions[0];
						oldTouchPositions[1] = newTouchPositions[1];
						oldTouchVector = newTouchVector;
						oldTouchDistance = newTouchDistance;
						
					}
				}
			}
		}
		// Runs even when input is ignored, so the camera tracks the ball every frame.
		transform.camera.transform.LookAt (_ball.transform);
	}
}
