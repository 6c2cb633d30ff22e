/*
 * Settings screen. Its sliders edit the static sound and music volumes shared with the audio
 * scripts, and these are written to PlayerPrefs only when leaving through the back button. The
 * graphics slider snaps to 0, 0.5 or 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class settings : MonoBehaviour {

	public Slider _sSound, _sMusic, _sGraphics;
	public Toggle _toggle;
	int _currentlvl;

	public static float _fSound, _fMusic;

	GameObject _soundEffect;
	
	void Start () {
		_currentlvl = 2;
		_sSound.value = _fSound;
		_sMusic.value = _fMusic;
		_soundEffect = GameObject.Find ("sound");
	}

	void playClickSound() {
		// The click is muted when the effect volume is 0.1 or lower.
		if (_fSound > 0.1f) {
			_soundEffect.GetComponent<soundEffect> ().play ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void _btnBack () {
		
		PlayerPrefs.SetFloat("SOUND", _fSound);
		PlayerPrefs.SetFloat("MUSIC", _fMusic);
		PlayerPrefs.Save();
		playClickSound ();
		Application.LoadLevel (0);
	}

	public void _changeSoundEffect() {
		_fSound = _sSound.value;
	}

	public void _changeMusic() {
		_fMusic = _sMusic.value;
	}

	public void _changeQuality() {
		// For example, 0.7 snaps to 0.5 with level 1, and 0.3 snaps to 0 with level 0.
		if (_sGraphics.value < 0.5f) {
			_sGraphics.value = 0;
			_currentlvl = 0;
		}
		else if (_sGraphics.value < 1) {
			_sGraphics.value = 0.5f;
			_currentlvl = 1;
		}
		else {
			_sGraphics.value = 1;
			_currentlvl = 2;
		}
	}

}
