// A plain stand-in for the Unity engine, which can't be had here: the members the scripts and the example
// call, and Engine, which holds the world and runs a frame as the engine does. No physics, rendering or sound.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public static Object FindObjectOfType (System.Type type) {
			// Components of inactive objects are found too in this stub, unlike Unity, whose
			// FindObjectOfType skips inactive objects.
			return Engine.components.FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		public string name;
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.components.OfType<T> ().FirstOrDefault (); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public static void print (object message) { System.Console.Error.WriteLine (message); }
		public void StartCoroutine (IEnumerator routine) { Engine.Step (routine); }
	}

	public class Transform : Component {
		public Vector3 position, forward;
		public void LookAt (Transform target) {
			float length = Vector3.Distance (target.position, position);
			if (length > 0) forward = (target.position - position) * (1 / length);
		}
		/// <summary>
		/// Moves along world axes here, while Unity's Translate without a Space argument moves
		/// along the object's own axes.
		/// </summary>
		public void Translate (Vector3 translation) { position += translation; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y) : this (x, y, 0) {}
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 left { get { return new Vector3 (-1, 0); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + -b; }
		public static Vector3 operator - (Vector3 a) { return a * -1; }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return System.MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public void Normalize () {
			float length = System.MathF.Sqrt (x * x + y * y);
			if (length > 0) { x /= length; y /= length; }
		}
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public class WaitForSeconds {
		internal float left;
		public WaitForSeconds (float seconds) { left = seconds; }
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Touch[] touches = new Touch [0];
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static Touch GetTouch (int index) { return touches [index]; }
		/// <summary>
		/// Only the left button is tracked here; other buttons always report false, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> ints = new ();
		public static int GetInt (string key) { return ints.GetValueOrDefault (key); }
		public static void SetInt (string key, int value) { ints [key] = value; }
	}

	public static class Application {
		public static string loadedLevelName;
		/// <summary>
		/// Only records the name in this stub; Unity loads the scene.
		/// </summary>
		public static void LoadLevel (string name) { loadedLevelName = name; }
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public List<(AudioClip clip, float volume)> shots = new ();
		/// <summary>
		/// Only records the clip and volume here; nothing is played.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale) { shots.Add ((clip, volumeScale)); }
	}

	public class Animator : Component {
		Dictionary<string, bool> bools = new ();
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.GetValueOrDefault (name); }
	}

	public static class Engine {
		internal static List<GameObject> objects = new ();
		static List<IEnumerator> routines = new ();
		internal static IEnumerable<Component> components { get { return objects.SelectMany (o => o.components); } }

		public static void Clear () {
			objects.Clear ();
			routines.Clear ();
			PlayerPrefs.ints.Clear ();
			Application.loadedLevelName = null;
			Time.timeScale = 1;
		}

		// Start on each new MonoBehaviour, Update on each, the coroutines whose wait is over; then input is cleared.
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			List<IEnumerator> waiting = new List<IEnumerator> (routines);
			// Start and Update reach behaviours on inactive objects too, unlike Unity, which skips
			// them.
			List<MonoBehaviour> behaviours = components.OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour behaviour in behaviours.Where (b => !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
				Call (behaviour, "Update");
			foreach (IEnumerator routine in waiting) {
				// Float sums of frame times fall just short; under a microsecond left is over.
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if (wait != null && (wait.left -= Time.deltaTime) > 1e-6f) continue;
				routines.Remove (routine);
				Step (routine);
			}
			Input.touches = new Touch [0];
			Input.mouseDown = Input.mouseUp = false;
		}

		internal static void Step (IEnumerator routine) {
			if (routine.MoveNext ()) routines.Add (routine);
		}

		static void Call (MonoBehaviour behaviour, string name) {
			MethodInfo method = behaviour.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke (behaviour, null);
		}
	}
}
