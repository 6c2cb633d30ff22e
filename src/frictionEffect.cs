/*
 * Plays the attached AudioSource once per play call, at the volume read from settings._fSound in
 * Start.
 */
using UnityEngine;

public class frictionEffect : MonoBehaviour {
	AudioSource audio;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
		audio.volume = settings._fSound;
		audio.loop = false;
	}

	public void play(){
		audio.Play ();
	}
}
