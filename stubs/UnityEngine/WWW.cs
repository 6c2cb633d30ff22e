// Stand-in for the Unity engine's web requests (UnityEngine.WWW and WWWForm): the form is posted with
// .NET's HttpClient and its default proxy, so http_proxy can point it at a server on this machine.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine {

	public class WWWForm {
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();

		public void AddField (string fieldName, string value) {
			fields.Add (new KeyValuePair<string, string> (fieldName, value));
		}

		public void AddField (string fieldName, int i) {
			AddField (fieldName, i.ToString ());
		}
	}

	// the request is done when the constructor returns
	public class WWW {
		public string error;
		public string data;

		public WWW (string url, WWWForm form) {
			try {
				using (HttpClient client = new HttpClient ()) {
					HttpResponseMessage answer = client.PostAsync (url, new FormUrlEncodedContent (form.fields)).GetAwaiter ().GetResult ();
					data = answer.Content.ReadAsStringAsync ().GetAwaiter ().GetResult ();
					if (!answer.IsSuccessStatusCode) {
						error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
					}
				}
			}
			catch (Exception e) {
				error = e.Message;
			}
		}
	}
}
