// Stand-in for the Unity engine's scene objects (UnityEngine): GameObjects with a name, tag, active
// flag, parent and components, and no rendering, physics or sound. The host (example/) builds the
// scene into GameObject.scene and calls the scripts' methods through SendMessage, as Unity does.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		// the loaded scene's objects, in the order the host built them
		public static List<GameObject> scene = new List<GameObject> ();

		public string name;
		public string tag = "Untagged";
		public Transform transform;
		bool _active = true;
		List<Component> _components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			scene.Add (this);
		}

		public bool activeInHierarchy {
			get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			_active = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			_components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in _components) {
				if (c is T t) {
					return t;
				}
			}
			return default (T);
		}

		// this object's components and its children's, in the scene's order
		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T> ();
			foreach (GameObject g in scene) {
				for (Transform t = g.transform; t != null; t = t.parent) {
					if (t == transform) {
						foreach (Component c in g._components) {
							if (c is T x) {
								found.Add (x);
							}
						}
						break;
					}
				}
			}
			return found.ToArray ();
		}

		// calls the method on each component that has it; false when none has
		public bool SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (Component c in _components) {
				MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) {
					received = true;
					m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new object[] { value }, null);
				}
			}
			return received;
		}

		public static GameObject Find (string name) {
			foreach (GameObject g in scene) {
				if (g.name == name && g.activeInHierarchy) {
					return g;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.FindAll (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		Vector3 _forward = new Vector3 (0, 0, 1);

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void LookAt (Transform target) {
			Vector3 d = target.position - position;
			if (d.magnitude > 0) {
				_forward = d * (1 / d.magnitude);
			}
		}

		// turns a direction in this transform's own axes (x right, y up, z forward) into the scene's
		public Vector3 TransformDirection (Vector3 direction) {
			Vector3 right = cross (new Vector3 (0, 1, 0), _forward);
			right = right.magnitude > 0 ? right * (1 / right.magnitude) : new Vector3 (1, 0, 0);
			return right * direction.x + cross (_forward, right) * direction.y + _forward * direction.z;
		}

		static Vector3 cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public class MonoBehaviour : Component {
		public static void print (object message) {
			Debug.Log (message);
		}

		// runs the coroutine through at once: no frame or time passes here
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext ()) {
			}
		}

		public void StartCoroutine (string methodName) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine ((IEnumerator)m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null));
		}
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;

		public Collision (GameObject gameObject) {
			this.gameObject = gameObject;
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60;
		public float orthographicSize = 5;
		public int pixelHeight;

		// the camera of the first active object tagged MainCamera
		public static Camera main {
			get {
				GameObject[] g = GameObject.FindGameObjectsWithTag ("MainCamera");
				return g.Length == 0 ? null : g [0].GetComponent<Camera> ();
			}
		}
	}

	public class AudioSource : Component {
		public float volume = 1;
		public bool loop;

		public void Play () {
			Debug.Log (name + " plays at volume " + volume);
		}
	}
}
