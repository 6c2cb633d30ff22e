/*
 * Scrolling the mouse wheel up sets the main camera's height to 20 and scrolling down sets it to
 * 0, keeping x and z, so the wheel jumps between these two heights.
 */
using UnityEngine;

public class cameraRole : MonoBehaviour {
	private float _max=4;
	private float _min=4;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetAxis ("Mouse ScrollWheel") > 0){
			Camera.main.transform.position=new Vector3(Camera.main.transform.position.x,20,Camera.main.transform.position.z);
		}
		
		if (Input.GetAxis ("Mouse ScrollWheel") < 0){
			Camera.main.transform.position=new Vector3(Camera.main.transform.position.x,0,Camera.main.transform.position.z);	
		}
		
	}
}
