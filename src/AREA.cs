/*
 * While the object named BALL stays in this trigger, the position of marker LOOK_n is published in
 * the static _lookAt, where n is the number at the end of this object's name.
 */
using UnityEngine;

public class AREA : MonoBehaviour {
	public static Vector3 _lookAt;
	public static string _lookAtName;
	GameObject[] _looks;
	// Use this for initialization
	void Start () {
		_lookAt = new Vector3 (0, 0, 0);
		_looks=new GameObject[7];
		for(int i=0;i<7;i++){
			_looks[i]=GameObject.Find("LOOK_"+i);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerStay(Collider other){
		if (other.name.Equals ("BALL")) {
			_lookAt=_looks[(getNumber(this.transform.name))].transform.position;
			print("vector=> "+_lookAt);
		}
		print("transform trigger => "+this.transform.name);
		print("ball trigger => "+other.name);
	}
	int getNumber(string _s){
		string[] _tmp=_s.Split('_');
		// For a name like AREA_3 this parses 3 and sets _lookAtName to LOOK_3; n must be 0 to 6 to
		// index _looks.
		int t=int.Parse(_tmp[_tmp.Length-1]);
		print ("getNumber=> "+t);
		_lookAtName="LOOK_"+t;
		return t;
	}
}
