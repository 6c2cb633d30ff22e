using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LeaderboardTests {
	List<string> _forms = new List<string> ();
	string _answer = "{\"_message\":[{\"playerName\":\"Ann\",\"score\":50},{\"playerName\":\"Bo\",\"score\":40}]}";

	// answers each post on loopback with _answer and keeps the posted form
	void serve (TcpListener listener) {
		while (true) {
			using (TcpClient client = listener.AcceptTcpClient ()) {
				NetworkStream stream = client.GetStream ();
				StreamReader reader = new StreamReader (stream, Encoding.ASCII);
				int length = 0;
				// Headers are read up to the blank line; Content-Length says how many form
				// characters follow.
				for (string line = reader.ReadLine (); line != ""; line = reader.ReadLine ()) {
					if (line.StartsWith ("Content-Length:")) {
						length = int.Parse (line.Substring (15));
					}
				}
				char[] form = new char[length];
				reader.ReadBlock (form, 0, length);
				_forms.Add (new string (form));
				byte[] body = Encoding.UTF8.GetBytes (_answer);
				stream.Write (Encoding.ASCII.GetBytes ("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
				stream.Write (body);
			}
		}
	}

	static string[] row (int i) {
		return GameObject.Find ("rowImage_" + i).GetComponentsInChildren<Text> ().Select (t => t.text).ToArray ();
	}

	static bool shown (string name) {
		return GameObject.Find (name) != null;
	}

	[Fact]
	public void LeaderboardFillsRowsPagesAndTurnsGameTypes () {
		TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		Task.Run (() => serve (listener));
		// Port 0 takes a free port. The default proxy sends every HttpClient request to this
		// listener, whatever host it names.
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);

		SceneTests.run ("load 3");
		Assert.Equal (new[] { "1.", "Ann", "50" }, row (1));
		Assert.Equal (new[] { "2.", "Bo", "40" }, row (2));
		Assert.False (shown ("rowImage_3") || shown ("TextLoading") || shown ("TextEmpty") || shown ("TextNo"));
		Assert.Contains ("sbType=0&", _forms [0]);
		Assert.Contains ("page=0&", _forms [0]);

		// On page 1, back changes nothing and posts no request.
		SceneTests.run ("send Leaderboard _btnBackPage");
		Assert.Equal ("1", SceneTests.text ("TextPage"));
		Assert.Single (_forms);
		SceneTests.run ("send Leaderboard _btnNextPage");
		// Page 2 numbers its rows from 11.
		Assert.Equal (new[] { "11.", "Ann", "50" }, row (1));
		for (int i = 0; i < 9; i++) {
			SceneTests.run ("send Leaderboard _btnNextPage");
		}
		// Nine more nexts from page 2 would reach 11, but the page stops at 10. Ten forms are one
		// per page, with page 10 posted as the zero-based "page=9".
		Assert.Equal ("10", SceneTests.text ("TextPage"));
		Assert.Equal (10, _forms.Count);
		Assert.Contains ("page=9&", _forms [9]);

		// Back from the first type wraps to All-Stars and resets the page to 1. Next then cycles
		// sbType 0 to 3 and wraps back to All-Stars.
		string[] types = { "All-Stars", "Arcade", "Time Attack", "Single Ball", "All-Stars" };
		SceneTests.run ("send Leaderboard _btnBackGameType");
		Assert.Equal (types [0], SceneTests.text ("TextGameType"));
		Assert.Equal ("1", SceneTests.text ("TextPage"));
		for (int i = 1; i < types.Length; i++) {
			SceneTests.run ("send Leaderboard _btnNextGameType");
			Assert.Equal (types [i], SceneTests.text ("TextGameType"));
			Assert.Contains ("sbType=" + (i - 1) % 4 + "&", _forms.Last ());
		}

		// An empty list hides the rows and shows TextEmpty.
		_answer = "{\"_message\":[]}";
		SceneTests.run ("send Leaderboard _btnNextGameType");
		Assert.True (shown ("TextEmpty"));
		Assert.False (shown ("rowImage_1"));

		// With the listener stopped the request fails, and only TextNo shows.
		listener.Stop ();
		SceneTests.run ("load 3");
		Assert.True (shown ("TextNo"));
		Assert.False (shown ("TextLoading") || shown ("TextEmpty"));
	}
}
