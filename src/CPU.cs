/*
 * Chooses the computer's shot as a vector of side, power and zero, based on where the ball is
 * relative to the LOOK markers cached in Awake. getLook checks fixed zones of the ball's x and z
 * and passes a code to getComputerHitVector. A negative code means an aimed sideways shot and zero
 * means a far-corner shot. Otherwise it passes the ball's distance to marker 3, which picks random
 * power and side ranges.
 */
using UnityEngine;

public class CPU : MonoBehaviour {
	GameObject _ball;
	Vector3[] _specialPosition;
	float _y=-1.1f;
	Vector3[] _looks;
	// Use this for initialization
	void Awake(){
		_ball=GameObject.Find ("BALL");
		_looks=new Vector3[7];
		for(int i=0;i<7;i++){
			_looks[i]=GameObject.Find("LOOK_"+i).transform.position;
		}


	}
	public Vector3 getLook(){
		Vector3 _ball_position=_ball.transform.position;//initial the ball
		if(_ball_position.x>=3 && _ball_position.x<=11 &&_ball_position.z<=-23){
			print("looks2...");
			return getComputerHitVector(-1.0f);
		}
		if(_ball_position.x>=11.0f && _ball_position.z<=-46){
			print("looks3...");
			return getComputerHitVector(0.0f);
		}
		if(_ball_position.x<=-13.0f && _ball_position.z<=-46){
			print("looks3...");
			return getComputerHitVector(0.0f);
		}
		if(_ball_position.x>=-9 && _ball_position.x<=-3 && _ball_position.z<=-27){//x:-9~-3,z:-31~-27
			print("looks4...");
			return getComputerHitVector(-1.0f);
		}

		float _d = Vector3.Distance (_ball_position, _looks [3]);
		print("else...");
		return getComputerHitVector(_d);
	}
	Vector3 getComputerHitVector(float _d){
		float _power = 0;
		float _side=0;
		// A negative code aims at marker 4, or at marker 2 when the ball is at positive x, with
		// side set to eight times the x gap; for example, a gap of 1.5 gives a side of 12.
		if (_d < 0) {
			Vector3 _t=_looks[4];
			if(_ball.transform.position.x>0){
				_t=_looks[2];
			}
			_power = Random.Range (100f, 150f);
			_side = (_t.x-_ball.transform.position.x) * 8;
			print("pppp=> "+_side);
		} 
		else if (_d==0){
			int _u=-1;
			if(_ball.transform.position.x>0){
				_u=1;
			}
			_side = Random.Range (200f, 400f);
			_side=_side*_u;
			_power = (_ball.transform.position.z-_looks[3].z) * 8;
			print("pppp=> "+_power);
		}
		else if (_d < 30) {
			_power = Random.Range (100f, 150f);
			_side = Random.Range (-50f, 50f);
		} else if (_d < 70) {
			_power = Random.Range (150f, 300f);
			_side = Random.Range (-150f, 150f);
		} else {
			_power = Random.Range (300f, 400f);
			_side = Random.Range (-300f, 300f);
		}
		print ("Power=> " + _power + " Side=> " + _side);
		return new Vector3 (_side, _power, 0);
	}
	public void findNearlyPin(){
		GameObject[] _pins=GameObject.FindGameObjectsWithTag("Finish");
		float _d=float.PositiveInfinity;
		float _t;
		GameObject _gameObject=null;

		int _index=0;
		foreach(GameObject _pin in _pins){
			_t=Vector3.Distance (_ball.transform.position, _pin.transform.position);
			if(_t<_d){
				if(_ball.transform.position.z>_pin.transform.position.z){
					_d=_t;
					_gameObject=_pin;
				}
			}
		}

	}
}
