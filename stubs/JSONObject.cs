// Stand-in for the JSONObject parser, with the members the leaderboard calls: the parsing is handed on
// to System.Text.Json.
using System.Text.Json;

public class JSONObject {
	JsonElement _element;

	public JSONObject (string text) {
		_element = JsonSerializer.Deserialize<JsonElement> (text);
	}

	JSONObject (JsonElement element) {
		_element = element;
	}

	public JSONObject this [string key] { get { return new JSONObject (_element.GetProperty (key)); } }
	public JSONObject this [int index] { get { return new JSONObject (_element [index]); } }
	public int Count { get { return _element.GetArrayLength (); } }

	// a string's text without quotes, else the value as written
	public override string ToString () {
		return _element.ValueKind == JsonValueKind.String ? _element.GetString () : _element.GetRawText ();
	}
}
