// Stand-in for the Unity engine, the host that can't run here: only the members the scripts call,
// plus GameObject.all, AddComponent, MonoBehaviour.runFrame, Application.build, Input.down/up,
// Animator.GetInteger and PlayerPrefs.DeleteAll, which let the example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool dead;
		public static implicit operator bool (Object o) { return o != null && !o.dead; }
		/// <summary>
		/// Marks the object dead at once and removes it from GameObject.all, where Unity waits
		/// until the end of the frame. Its child objects stay alive, unlike in Unity, which
		/// destroys them with it.
		/// </summary>
		public static void Destroy (Object o) {
			o.dead = true;
			if (o is GameObject g) { GameObject.all.Remove (g); g.parts.ForEach (c => c.dead = true); }
		}
		public static void DontDestroyOnLoad (Object o) { ((GameObject)o).kept = true; }
	}
	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }

	// The phone camera's live picture, a device: it only says when it starts and stops
	public class WebCamTexture : Texture {
		public bool isPlaying;
		public void Play () { isPlaying = true; Console.WriteLine ("camera: on"); }
		public void Stop () { isPlaying = false; Console.WriteLine ("camera: off"); }
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	public class Transform {
		public Vector3 position;
		public Transform parent;
		public GameObject gameObject;
	}
	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject> ();
		internal List<Component> parts = new List<Component> ();
		internal bool kept;
		public bool activeSelf = true;
		public Transform transform = new Transform ();
		public GameObject (string name) { this.name = name; transform.gameObject = this; all.Add (this); }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool on) { activeSelf = on; }
		/// <summary>
		/// Adds the component without calling Awake or OnEnable, which Unity calls at once. Here a
		/// script's first call is Start, at the next runFrame in which it is shown.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () { var c = new T { gameObject = this, name = name }; parts.Add (c); return c; }
		public T[] GetComponents<T> () { return parts.OfType<T> ().ToArray (); }
		public T GetComponent<T> () { return GetComponents<T> ().FirstOrDefault (); }
		// The object and its shown children only
		public T GetComponentInChildren<T> () {
			if (!activeInHierarchy) return default;
			return GetComponent<T> () ?? all.Where (g => g.transform.parent == transform).Select (g => g.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}
		public static GameObject Find (string name) { return all.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
	}
	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator steps;
		internal double until;
		// Runs up to the next yield; false once the coroutine is over
		internal bool next () {
			if (!steps.MoveNext ()) return false;
			until = Time.now + (steps.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		}
	}
	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class MonoBehaviour : Component {
		static List<Coroutine> running = new List<Coroutine> ();
		bool started;
		public static void print (object message) { Console.WriteLine (message); }
		object call (string method) {
			return GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
		public Coroutine StartCoroutine (string method) { return StartCoroutine ((IEnumerator)call (method)); }
		public Coroutine StartCoroutine (IEnumerator routine) {
			var c = new Coroutine { owner = this, steps = routine };
			if (c.next ()) running.Add (c);
			return c;
		}
		// One frame of 1/50 s: Start of newly shown scripts, Update of shown ones, due coroutines, then a scene load
		public static void runFrame () {
			Time.now += 0.02 * Time.timeScale;
			var shown = GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToList ();
			foreach (var b in shown) if (!b.started && !b.dead) { b.started = true; b.call ("Start"); }
			foreach (var b in shown) if (!b.dead) b.call ("Update");
			// A coroutine is dropped only when its owner is destroyed, so one whose object is
			// hidden keeps running, whereas Unity stops it.
			foreach (var c in running.ToList ()) if (c.owner.dead || Time.now >= c.until - 1e-9 && !c.next ()) running.Remove (c);
			Application.endFrame ();
		}
	}
	public static class Application {
		public static string loadedLevelName;
		public static Action<string> build;
		public static bool quit;
		static string next;
		public static void LoadLevel (string name) { next = name; }
		public static void Quit () { quit = true; }
		internal static void endFrame () {
			if (next == null) return;
			foreach (var g in GameObject.all.ToList ()) if (!g.kept) Object.Destroy (g);
			loadedLevelName = next;
			next = null;
			build (loadedLevelName);
		}
	}
	public static class Time {
		public static float timeScale = 1;
		internal static double now;
	}
	public static class Input {
		public static bool down, up;
		public static bool GetMouseButtonDown (int button) { return down; }
		public static bool GetMouseButtonUp (int button) { return up; }
	}
	public static class Random {
		static System.Random draw = new System.Random ();
		public static int Range (int min, int max) { return draw.Next (min, max); }
	}
	public enum ScreenOrientation { Portrait, LandscapeLeft }
	public static class Screen {
		public static ScreenOrientation orientation;
	}
	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory for this run only, whereas Unity saves them on the device.
		/// </summary>
		static Dictionary<string, int> saved = new Dictionary<string, int> ();
		public static bool HasKey (string key) { return saved.ContainsKey (key); }
		public static int GetInt (string key) { return saved.GetValueOrDefault (key); }
		public static void SetInt (string key, int value) { saved[key] = value; }
		public static void DeleteAll () { saved.Clear (); }
	}
	public class Camera : Component {
		/// <summary>
		/// Found by the name Main Camera, not by Unity's MainCamera tag.
		/// </summary>
		public static Camera main { get { return GameObject.Find ("Main Camera").GetComponent<Camera> (); } }
	}
	public class Animator : Component {
		Dictionary<string, int> values = new Dictionary<string, int> ();
		public void SetInteger (string name, int value) { values[name] = value; }
		public int GetInteger (string name) { return values.GetValueOrDefault (name); }
	}
	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying;
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Console.WriteLine ("sound: " + clip.name); }
		public void Play () { isPlaying = true; Console.WriteLine ("music: " + clip.name); }
		public void Pause () { isPlaying = false; Console.WriteLine ("music: paused"); }
	}
}

namespace UnityEngine.UI {
	public class Image : Component { public Sprite sprite; }
	public class RawImage : Component { public Texture texture; }
	public class Text : Component { public string text; }
}
