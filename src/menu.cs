/*
 * Main menu controller. On start it hides the loading panel, makes sure a device UUID exists,
 * loads the saved volumes and first-game flag from PlayerPrefs, and shows a top banner ad. Buttons
 * set gameEngine's mode and load the game scene, or open the leaderboard, settings or store pages.
 * Each button is ignored while _paused is set, and scene changes destroy the banner first. Its
 * static helpers supply the identity fields and MD5 key that the leaderboard sends.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class menu : MonoBehaviour {

	GameObject _soundEffect;
	GameObject _panelLoading;
	GameObject _panel;
	GameObject _panelUsername;
	bool _paused;
	
	public static int _firstGame;

	void Start () {
		
		_panel = GameObject.Find ("Panel");
		_soundEffect = GameObject.Find ("sound");
		_panelLoading = GameObject.Find ("loading");
		_panelUsername = GameObject.Find ("PanelUsername");
		_paused = false;

		hidePanel (_panelLoading);
		
		GetUniqueID ();
		
		initSound ();
		
		initFirstGame ();

		RequestBannerTop ();


	}

	void initSound() {
		settings._fSound = PlayerPrefs.GetFloat("SOUND", 1);
		settings._fMusic = PlayerPrefs.GetFloat("MUSIC", 1);
	}

	void initFirstGame() {
		_firstGame = PlayerPrefs.GetInt ("FIRSTGAME", 0);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void _btnOnline() {
		if (!_paused) {
			destroyBanner ();
			showPanel (_panelLoading);
			playClickSound ();
			gameEngine._gameMode = gameEngine.GAME_MODE.ONLINE;
			Application.LoadLevel (1);
		}
	}
	
	public void _btnSingle() {
		if (!_paused) {
			destroyBanner ();
			showPanel (_panelLoading);
			playClickSound ();
			gameEngine._gameMode = gameEngine.GAME_MODE.VSCOMPUTER;
			Application.LoadLevel (1);
		}
	}
	
	public void _btnLocal() {
		if (!_paused) {
			destroyBanner ();
			showPanel (_panelLoading);
			playClickSound ();
			gameEngine._gameMode = gameEngine.GAME_MODE.TWOPLAYER;
			Application.LoadLevel (1);
		}
	}
	
	public void _btnRate() {
		if (!_paused) {
			playClickSound ();
			Application.OpenURL ("market://details?id=" + GetBundle());
		}
	}

	public void _btnLeaderboard() {
		if (!_paused) {
			destroyBanner ();
			playClickSound ();
			Application.LoadLevel (3);
		}
	}
	
	public void _btnSettings() {
		if (!_paused) {
			destroyBanner ();
			playClickSound ();
			Application.LoadLevel (2);
		}
	}
	
	public void _btnTutorial() {
		if (!_paused) {
			playClickSound ();
			Application.OpenURL ("market://search?q=pub:ExampleStudio");
		}
	}

	void playClickSound() {
		_soundEffect.GetComponent<soundEffect> ().play ();
	}
	
	/// <summary>
	/// The first call generates a GUID and saves it under "UUID", so every later call and request
	/// reuses the same value.
	/// </summary>
	public static string GetUniqueID() {
		
		string _key = "UUID";
		string _uuid = string.Empty;
		
		if (PlayerPrefs.HasKey(_key))
			_uuid = PlayerPrefs.GetString(_key);
		else {
			_uuid = System.Guid.NewGuid().ToString();
			PlayerPrefs.SetString(_key, _uuid);
			PlayerPrefs.Save();
		}
		
		return _uuid;
	}

	public static string GetCountry()
	{
		// Returns the system language name, such as English, which the leaderboard sends as its
		// country field.
		return Application.systemLanguage.ToString ();
	}
	
	public static int GetOperation() {
		return 2;
	}

	public static string GetBundle() {
		return "com.example.moneysoccer";
	}

	void showPanel(GameObject _g) {
		_g.SetActive(true);
		_g.transform.localPosition = new Vector3 (0, 0);
	}

	void hidePanel(GameObject _g) {
		// Moves the panel off-screen as well as deactivating it.
		_g.transform.localPosition = new Vector3 (-1000, 0);
		_g.SetActive(false);
	}

	/// <summary>
	/// Produces lowercase hex of the MD5 of the input's ASCII bytes; 16 hash bytes become 32
	/// characters. Non-ASCII characters are encoded as '?' before hashing.
	/// </summary>
	static string CalculateMD5Hash(string input) {
		MD5 md5 = System.Security.Cryptography.MD5.Create ();
		byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes (input);
		byte[] hash = md5.ComputeHash (inputBytes);
		
		StringBuilder sb = new System.Text.StringBuilder ();
		for (int i = 0; i < hash.Length; i++) {
			sb.Append (hash [i].ToString ("X2"));
		}
		return sb.ToString ().ToLower ();
	}
	
	/// <summary>
	/// Hashes the UUID, a fixed literal, the bundle and the score, concatenated in that order.
	/// Changing any part or the order changes every key produced.
	/// </summary>
	public static string getSecurity(string _score) {
		return CalculateMD5Hash (GetUniqueID () + "sc.example" + menu.GetBundle () + _score);
	}
	
	private BannerView bannerViewTop;
	
	private void RequestBannerTop()
	{
		
		string adUnitIdTop = "ca-app-pub-YOU_APP_ID";
		
		// Creates a smart-size banner anchored to the top of the screen; it is loaded and shown
		// right away.
		bannerViewTop = new BannerView(adUnitIdTop, AdSize.SmartBanner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerViewTop.LoadAd(request);
		bannerViewTop.Show ();
	}
	
	/// <summary>
	/// Any exception from Hide or Destroy is swallowed, including when the banner was never created
	/// and the field is null.
	/// </summary>
	public void destroyBanner() {
		try {
			bannerViewTop.Hide();
			bannerViewTop.Destroy();
		}
		catch {
			//kein Fehler
		}
	}


}
