// Stand-in for the Unity engine: only the members the game's scripts call, plus Host, which does the
// engine's part (scenes by build index, frames, scaled time, messages, Invoke, key presses).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		public static T FindObjectOfType<T> () {
			return Host.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform = new Transform ();
		public bool activeSelf = true;
		internal List<Component> components = new List<Component> ();
		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			components.Add (transform);
			Host.objects.Add (this);
		}
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) {
			activeSelf = value;
			Host.Wake ();
		}
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			Host.Wake ();
			return component;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault (g => g.activeInHierarchy && g.name == name);
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.objects.FirstOrDefault (g => g.activeInHierarchy && g.tag == tag);
		}
		/// <summary>
		/// A method that no component has is skipped silently here. Unity's SendMessage, by
		/// default, logs an error when there is no receiver.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ())
				Host.Call (c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void Invoke (string methodName, float time) {
			Host.invokes.Add (Tuple.Create (this, methodName, Time.time + time));
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation, localRotation;
		/// <summary>
		/// World position here is the parent's position plus localPosition and ignores rotation and
		/// scale, unlike Unity.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform parent {
			get { return parentTransform; }
			set {
				if (value == parentTransform) return;
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
				position = world;
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) {
			return children [index];
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		/// <summary>
		/// Angles are summed as plain numbers, with no wrap to 0 to 360 and no quaternion math,
		/// unlike Unity's Transform.Rotate.
		/// </summary>
		public void Rotate (Vector3 eulers) {
			rotation.eulerAngles = rotation.eulerAngles + eulers;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			Vector3 d = target - current;
			float k = maxDistanceDelta / distance;
			return new Vector3 (current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public static class Time {
		public static float deltaTime, time, timeScale = 1;
	}

	/// <summary>
	/// Values live only in memory for this process and hold integers only, unlike Unity's
	/// PlayerPrefs, which are saved to disk.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) {
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Random {
		static System.Random random = new System.Random ();
		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public enum KeyCode { None, R }

	public static class Input {
		internal static KeyCode down;
		public static bool GetKeyDown (KeyCode key) { return key == down; }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class Application {
		public static void OpenURL (string url) { Debug.Log ("Opens " + url); }
		public static void Quit () { Debug.Log ("Quits"); }
		public static void LoadLevel (int index) { SceneManagement.SceneManager.LoadScene (index); }
		public static int loadedLevel { get { return Host.active; } }
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera> ();
			}
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	/// <summary>
	/// Colliders here have no shape and raise no trigger events. OnTriggerEnter and OnTriggerStay
	/// reach scripts only through SendMessage, as Scenes.Park sends them, whereas Unity's physics
	/// raises them.
	/// </summary>
	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		List<string> triggers = new List<string> ();
		public void SetBool (string name, bool value) { bools [name] = value; }
		public void SetTrigger (string name) { triggers.Add (name); }
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void Play () { Debug.Log ("Plays " + (clip == null ? name : clip.name)); }
	}

	/// <summary>
	/// Not Unity API: the host that the example and the tests drive in place of the engine.
	/// </summary>
	public static class Host {
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>> ();
		internal static (string name, Action create)[] scenes;
		internal static int active, pending = -1;
		static KeyCode pressed;

		public static void Start (params (string name, Action create)[] buildOrder) {
			scenes = buildOrder;
			Open (0);
		}
		static void Open (int index) {
			objects.Clear ();
			invokes.Clear ();
			active = index;
			scenes [index].create ();
		}
		public static void Press (KeyCode key) { pressed = key; }
		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds * 50); i++) Frame (0.02f);
		}
		public static void Frame (float seconds) {
			if (pending >= 0) {
				int index = pending;
				pending = -1;
				Open (index);
			}
			Input.down = pressed;
			pressed = KeyCode.None;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live ().Where (b => !b.started).ToArray ()) {
				if (!Live (b)) continue;
				b.started = true;
				Call (b, "Start", null);
			}
			foreach (MonoBehaviour b in Live ().Where (b => b.started).ToArray ())
				if (Live (b)) Call (b, "Update", null);
			foreach (var invoke in invokes.Where (i => i.Item3 <= Time.time).ToArray ()) {
				if (!invokes.Remove (invoke)) continue;
				Call (invoke.Item1, invoke.Item2, null);
			}
			Input.down = KeyCode.None;
		}
		static IEnumerable<MonoBehaviour> Live () {
			return objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().Where (Live);
		}
		static bool Live (MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy && objects.Contains (b.gameObject);
		}
		internal static void Wake () {
			foreach (MonoBehaviour b in objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<MonoBehaviour> ().Where (b => !b.awoken).ToArray ()) {
				b.awoken = true;
				Call (b, "Awake", null);
			}
		}
		internal static void Call (object target, string method, object value) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new [] { value }, null);
		}
	}
}

namespace UnityEngine.UI {
	public class Slider : Behaviour {
		public float value;
	}

	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
		public string name;
	}

	public static class SceneManager {
		public static void LoadScene (int buildIndex) { Host.pending = buildIndex; }
		public static void LoadScene (string name) {
			// An unknown name gives -1 and leaves no load pending, silently. Unity logs an error
			// for a scene that is not in the build.
			Host.pending = Array.FindIndex (Host.scenes, s => s.name == name);
		}
		public static Scene GetActiveScene () {
			return new Scene { buildIndex = Host.active, name = Host.scenes [Host.active].name };
		}
	}
}
