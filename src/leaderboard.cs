/*
 * Shows a paged online score table. A game type (0 to 3, shown by name) and a page (1 to 10) are
 * chosen with buttons, and each change starts the webservice coroutine. That coroutine posts the
 * selection with device identity fields and a hash key, parses the JSON reply and fills up to ten
 * pre-placed rows. _running stays true while a request is in flight, and the paging and game-type
 * buttons ignore presses until the reply or error arrives. initUI must run before any request,
 * because it finds the status texts and caches the rows.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class leaderboard : MonoBehaviour {

	int _page;
	int _gameType;

	Text textPage;
	Text textGameType;
	GameObject textLoading;
	GameObject textEmpty, textNo;
	Button btnNextPage, btnBackPage;
	Button btnNextGameType, btnBackGameType;
	GameObject[] _objectRow;
	GameObject[] _objectRowCount;
	GameObject[] _objectRowPlayer;
	GameObject[] _objectRowScore;
	bool _running;

	GameObject _soundEffect;
	
	void Start () {
		_page = 1;
		_gameType = 0;
		_running = false;
		_soundEffect = GameObject.Find ("sound");
		initUI ();
		// Called for its side effect of storing a device UUID if none exists yet; the return value
		// is discarded here.
		menu.GetUniqueID ();
	}

	void playClickSound() {
		_soundEffect.GetComponent<soundEffect> ().play ();
	}

	void initUI () {

		// btn
		textPage = GameObject.Find ("TextPage").GetComponent<Text>();
		btnNextPage = GameObject.Find ("ButtonNextPage").GetComponent<Button>();
		btnBackPage = GameObject.Find ("ButtonBackPage").GetComponent<Button>();
		btnNextGameType = GameObject.Find ("ButtonNextGameType").GetComponent<Button>();
		btnBackGameType = GameObject.Find ("ButtonBackGameType").GetComponent<Button>();
		textGameType = GameObject.Find ("TextGameType").GetComponent<Text>();

		textGameType.text = getGameTypeName ();
		textLoading = GameObject.Find ("TextLoading");
		textEmpty = GameObject.Find ("TextEmpty");
		textEmpty.SetActive (false);
		textNo = GameObject.Find ("TextNo");
		textNo.SetActive (false);

		hideRow ();
		StartCoroutine ("webservice");
	}

	/// <summary>
	/// Values outside 0..3 give an empty label.
	/// </summary>
	string getGameTypeName() {
		if (_gameType == 0) {
			return "Arcade";
		}
		else if (_gameType == 1) {
			return "Time Attack";
		}
		else if (_gameType == 2) {
			return "Single Ball";
		}
		else if (_gameType == 3) {
			return "All-Stars";
		}
		return string.Empty;
	}
	
	void Update () {
	
	}

	public void _btnBack () {
		playClickSound ();
		Application.LoadLevel (0);
	}
	
	/// <summary>
	/// At page 10 the page stays at 10 and no new request starts; only the label is rewritten.
	/// </summary>
	public void _btnNextPage() {
		if (!_running) {
			playClickSound ();
			_page++;
			if (_page > 10) {
				_page = 10;
			}
			else {
				StartCoroutine ("webservice");
			}
			textPage.text = _page.ToString ();
		}
	}
	
	/// <summary>
	/// At page 1 the page stays at 1 and no new request starts.
	/// </summary>
	public void _btnBackPage() {
		if (!_running) {
			playClickSound ();
			_page--;
			if (_page < 1) {
				_page = 1;
			}
			else {
				StartCoroutine ("webservice");
			}
			textPage.text = _page.ToString ();
		}
	}
	
	/// <summary>
	/// Changing the game type resets to page 1 and always refetches; 3 wraps around to 0.
	/// </summary>
	public void _btnNextGameType() {
		if (!_running) {
			playClickSound ();
			_page = 1;
			textPage.text = _page.ToString ();
			_gameType++;
			if (_gameType > 3) {
				_gameType = 0;
			}
			textGameType.text = getGameTypeName ();
			StartCoroutine ("webservice");
		}
	}
	
	public void _btnBackGameType() {
		if (!_running) {
			playClickSound ();
			_page = 1;
			textPage.text = _page.ToString ();
			_gameType--;
			if (_gameType < 0) {
				_gameType = 3;
			}
			textGameType.text = getGameTypeName ();
			StartCoroutine ("webservice");
		}
	}
	
	/// <summary>
	/// Fills the row's child texts by matching name substrings: rank with a trailing dot, player
	/// name and score. The trailing wait does not delay the caller, which starts this as a separate
	/// coroutine.
	/// </summary>
	IEnumerator fillRow(int row, int count, string name, int score) {
		_objectRow[row].SetActive (true);

		Text[] ts = _objectRow[row].GetComponentsInChildren<Text> ();
		
		foreach (Text t in ts) {
			if (t.name.Contains("TextCount")) {
				t.text = count + ".";
			}
			else if (t.name.Contains("TextPlayer")) {
				t.text = name;
			}
			else if (t.name.Contains("TextScore")) {
				t.text = score.ToString();
			}
		}
		yield return new WaitForSeconds (0.1f);
	}
	
	/// <summary>
	/// Must run while the rows are still active, because GameObject.Find skips inactive objects.
	/// The cached array is what hideAll and fillRow use later.
	/// </summary>
	void hideRow () {
		_objectRow = new GameObject[10];
		for (int i=0; i<10; i++) {
			_objectRow [i] = GameObject.Find ("rowImage_" + (i + 1));
			_objectRow [i].SetActive (false);
		}
	}

	void hideAll () {
		foreach (GameObject go in _objectRow) {
			go.SetActive (false);
		}
	}

	IEnumerator webservice() {
		// Raised before any wait so that button presses during the delay and the request are
		// ignored.
		_running = true;
		textEmpty.SetActive (false);
		textNo.SetActive (false);
		textLoading.SetActive (true);
		hideAll ();
		yield return new WaitForSeconds (2);
		
		string _uri = "http://scoreboard.example/webservice1.asmx/getScoreBoard";
		WWWForm form = new WWWForm();
		form.AddField("uuid", menu.GetUniqueID());
		form.AddField("bundle", menu.GetBundle());
		form.AddField("sbType", _gameType);
		form.AddField("country", menu.GetCountry());
		form.AddField("op", menu.GetOperation());
		// The server's pages are zero-based, so page 1 is sent as 0.
		form.AddField("page", _page - 1);
		// The key is built with an empty score string; see menu.getSecurity.
		form.AddField("key", menu.getSecurity(string.Empty));
		
		WWW www = new WWW (_uri, form);
		
		yield return www;
		if (www.error == null) {
			Debug.Log("WWW Ok!: " + www.data);

			JSONObject _obj = new JSONObject(www.data);

			// Rank offset: page 3 gives _p = 20, so its first entry is ranked 21.
			int _p = (_page - 1) * 10;
			textLoading.SetActive (false);
			for (int i=0; i<_obj["_message"].Count; i++) {
				int _c = _p + i + 1;
				string _player = _obj["_message"][i]["playerName"].ToString();
				int _s = int.Parse(_obj["_message"][i]["score"].ToString());
				yield return new WaitForSeconds (0.05f);
				// Only the first ten entries get a row; later entries are still parsed and waited
				// on but not shown.
				if (i < 10) {
					StartCoroutine (fillRow (i, _c, _player, _s));
				}
			}
			if (_obj["_message"].Count == 0) {
				textEmpty.SetActive (true);
			}
			_running = false;
		} else {
			Debug.Log("WWW Error: "+ www.error);
			textLoading.SetActive (false);
			textNo.SetActive (true);
			_running = false;
		}
	}
}
