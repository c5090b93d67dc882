// Stand-in for the Unity engine (UnityEngine), which runs only inside Unity's player: the members
// the scripts call, plus what the host needs to build scenes and run frames (see SceneManager).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		bool active = true;
		readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			SceneManager.objects.Add (this);
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public bool activeSelf { get { return active; } }
		public void SetActive (bool value) { active = value; }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		internal IEnumerable<T> GetComponents<T> () { return components.OfType<T> (); }

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		// Like Unity's, it finds active objects only.
		public static GameObject Find (string name)
		{
			return SceneManager.objects.FirstOrDefault (o => o.active && o.name == name);
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	}

	public class Transform : Component {
		public Vector3 position;

		// Turns the position about the axis through point, by Rodrigues' formula.
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			var k = axis.normalized;
			var v = position - point;
			float rad = angle * MathF.PI / 180f, cos = MathF.Cos (rad), sin = MathF.Sin (rad);
			var cross = new Vector3 (k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
			position = point + v * cos + cross * sin + k * ((k.x * v.x + k.y * v.y + k.z * v.z) * (1 - cos));
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time)
		{
			SceneManager.Later (time, () => Call (methodName));
		}

		// Runs to the first yield at once, then resumes when its WaitForSeconds is over (next frame otherwise).
		public void StartCoroutine (System.Collections.IEnumerator routine)
		{
			if (routine.MoveNext ())
				SceneManager.Later ((routine.Current as WaitForSeconds)?.seconds ?? 0f, () => StartCoroutine (routine));
		}

		// Messages are private methods found by name, as Unity finds Awake, Start and Update.
		internal bool Call (string methodName, object value = null)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			method.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
			return true;
		}
	}

	public class Light : Behaviour {
		public float range = 10f;
	}

	public class Animation : Behaviour {
		public void Play (string animation) { Debug.Log ("Animation " + animation); }
	}

	public class Collision {
		public Transform transform;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3 (0f, 1f, 0f); } }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1f / magnitude) : new Vector3 (); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var gap = target - current;
			var distance = gap.magnitude;
			return distance <= maxDistanceDelta ? target : current + gap * (maxDistanceDelta / distance);
		}

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public static class Time {
		public static float timeScale = 1f;
		// Both in scaled time: deltaTime is the frame's seconds times timeScale.
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	// Kept in memory for the run; a key never set reads 0.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { return ints.TryGetValue (key, out var value) ? value : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		public static int loadedLevel { get { return Array.IndexOf (SceneManager.scenes, SceneManager.loaded); } }
		public static void LoadLevel (int index) { LoadLevel (SceneManager.scenes [index]); }
		public static void LoadLevel (string name) { SceneManager.loading = name; }

		// No renderer here: it says what it would write.
		public static void CaptureScreenshot (string filename, int superSize)
		{
			Debug.Log ("Screenshot " + filename + " at " + superSize + "x");
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement {

	// The player's loop: the host sets the build order and how to build each scene, then runs frames.
	public static class SceneManager {
		public static string[] scenes;
		public static Action<string> build;
		internal static string loaded;
		internal static string loading;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<(float due, Action action)> timers = new List<(float, Action)> ();

		internal static void Later (float delay, Action action) { timers.Add ((Time.time + delay, action)); }

		static List<MonoBehaviour> Behaviours () { return objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList (); }

		public static void Frame (float seconds)
		{
			// A load asked for in the last frame completes before this one: the old scene and its timers go.
			if (loading != null) {
				loaded = loading;
				loading = null;
				objects.Clear ();
				timers.Clear ();
				build (loaded);
			}
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Objects turned on by another's Start get their Awake and Start in the same frame.
			for (bool again = true; again;) {
				again = false;
				foreach (var b in Behaviours ())
					if (b.gameObject.activeSelf && !b.awoken) { b.awoken = true; b.Call ("Awake"); }
				foreach (var b in Behaviours ())
					if (b.gameObject.activeSelf && b.enabled && b.awoken && !b.started) { b.started = again = true; b.Call ("Start"); }
			}
			foreach (var b in Behaviours ())
				if (b.gameObject.activeSelf && b.enabled && b.started)
					b.Call ("Update");
			foreach (var timer in timers.Where (t => t.due <= Time.time).ToList ()) {
				timers.Remove (timer);
				timer.action ();
			}
		}

		// A button click or a collision: the message goes to every script on an active object.
		public static void Broadcast (string methodName, object value = null)
		{
			bool received = false;
			foreach (var b in Behaviours ())
				if (b.gameObject.activeSelf)
					received |= b.Call (methodName, value);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}
}
