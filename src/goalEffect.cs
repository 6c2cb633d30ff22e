/*
 * Plays this object's AudioSource once per play call, at the volume read from settings._fSound in
 * Start.
 */
using UnityEngine;

public class goalEffect : MonoBehaviour {
    private new AudioSource audio;

	void Start () {
        audio = GetComponent<AudioSource>();
        audio.volume = settings._fSound;
        audio.loop = false;
    }

    public void play() { 
        audio.Play();
    }
}
