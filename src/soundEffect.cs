/*
 * Plays its AudioSource once per call at the effect volume, read once in Start.
 */
using UnityEngine;

public class soundEffect : MonoBehaviour {

	AudioSource audio;
	
	void Start () {
		audio = GetComponent<AudioSource>();
		audio.volume = settings._fSound;
		audio.loop = false;
	}
	
	public void play () {
		audio.Play ();
	}
}
