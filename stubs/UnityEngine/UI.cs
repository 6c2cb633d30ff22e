// Stand-in for the Unity engine's UI controls (UnityEngine.UI): they hold their value and draw nothing.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Slider : Component {
		public float value;
	}

	public class Toggle : Component {
	}

	public class Button : Component {
	}
}
