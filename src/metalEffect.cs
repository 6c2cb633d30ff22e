/*
 * Plays its AudioSource once per call at a fifth of the saved effect volume.
 */
using UnityEngine;

public class metalEffect : MonoBehaviour {

	AudioSource audio;
	
	void Start () {
		audio = GetComponent<AudioSource>();
		audio.volume = settings._fSound / 5;
		audio.loop = false;
	}
	
	public void play () {
		audio.Play ();
	}
}
