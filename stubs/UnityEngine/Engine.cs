// Stand-in for Unity's player loop and runtime services (UnityEngine): scene loading through
// builders that the host registers, Awake/Start/Update/LateUpdate/OnGUI by reflection, coroutines on
// scaled time, Time, Application, Screen, Debug, PlayerPrefs and Resources. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> destroyQueue = new List<Object> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static int pendingLevel = -1;
		static bool building;
		static Collider pressed;
		public static bool quit;

		public static void Register (int level, Action build) { builders [level] = build; }

		// Takes a built object out of the scene, as a prefab asset that Instantiate copies.
		public static GameObject Asset (GameObject prefab)
		{
			foreach (Transform t in All (prefab.transform))
				objects.Remove (t.gameObject);
			return prefab;
		}

		static IEnumerable<Transform> All (Transform t)
		{
			return new[] { t }.Concat (t.children.ToList ().SelectMany (All));
		}

		public static void Load (int level)
		{
			foreach (GameObject o in objects)
				o.destroyed = true;
			objects.Clear ();
			coroutines.Clear ();
			destroyQueue.Clear ();
			GUI.drawn.Clear ();
			pressed = null;
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevel = level;
			building = true;
			builders [level] ();
			building = false;
			Console.WriteLine ("[scene] " + level);
			foreach (GameObject o in objects.ToList ())
				if (o.transform.parent == null && o.activeInHierarchy)
					Awake (o);
		}

		internal static void Awake (GameObject root)
		{
			if (building)
				return;
			foreach (Transform t in All (root.transform))
				foreach (Component c in t.gameObject.components.ToList ())
					if (!c.awoken && t.gameObject.activeInHierarchy) {
						c.awoken = true;
						Call (c, "Awake", null);
					}
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			return objects.ToList ().SelectMany (o => o.components.OfType<MonoBehaviour> ().ToList ());
		}

		static bool Runs (MonoBehaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		public static void Frame ()
		{
			Time.frameCount++;
			// Every frame is exactly 1/60 second times timeScale, unlike Unity, where deltaTime
			// follows the real time of each frame.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			MouseEvents ();
			foreach (MonoBehaviour b in Live ())
				if (Runs (b) && !b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
			foreach (MonoBehaviour b in Live ())
				if (Runs (b) && b.started)
					Call (b, "Update", null);
			foreach (Coroutine c in coroutines.ToList ())
				if (!c.owner.gameObject.activeInHierarchy || c.owner.destroyed)
					coroutines.Remove (c);
				else if (Time.frameCount > c.frame && Time.time >= c.until - 1e-4f)
					Step (c);
			foreach (MonoBehaviour b in Live ())
				if (Runs (b) && b.started)
					Call (b, "LateUpdate", null);
			GUI.drawn.Clear ();
			foreach (MonoBehaviour b in Live ())
				if (Runs (b) && b.started) {
					GUIUtility.angle = 0;
					Call (b, "OnGUI", null);
				}
			foreach (Object o in destroyQueue.ToList ()) {
				if (o is GameObject) {
					var go = (GameObject)o;
					foreach (Transform t in All (go.transform)) {
						t.gameObject.destroyed = true;
						objects.Remove (t.gameObject);
					}
					go.transform.SetParent (null);
				} else if (o is Component) {
					o.destroyed = true;
					((Component)o).gameObject.components.Remove ((Component)o);
				}
			}
			destroyQueue.Clear ();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load (level);
			}
		}

		// A press sends OnMouseDown to the collider under the pointer, camera by camera from the top;
		// a release on the same collider sends OnMouseUpAsButton.
		static void MouseEvents ()
		{
			if (Input.GetMouseButtonDown (0)) {
				pressed = Pick (Input.mousePosition);
				if (pressed)
					Send (pressed.gameObject, "OnMouseDown", null);
			}
			if (Input.GetMouseButtonUp (0)) {
				if (pressed && Pick (Input.mousePosition) == pressed)
					Send (pressed.gameObject, "OnMouseUpAsButton", null);
				pressed = null;
			}
		}

		public static Collider Pick (Vector3 screenPoint)
		{
			RaycastHit hit;
			foreach (Camera cam in Cameras ())
				if (cam.pixelRect.Contains (screenPoint) && Physics.Raycast (cam.ScreenPointToRay (screenPoint), out hit))
					return hit.collider;
			return null;
		}

		public static IEnumerable<Camera> Cameras ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Camera> ()).Where (c => c.enabled).OrderByDescending (c => c.depth);
		}

		internal static MethodInfo Method (Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length <= 1);
				methods [key] = m;
			}
			return m;
		}

		// Calls a message on a component if its script has it; a returned IEnumerator runs as a coroutine.
		static bool Call (Component c, string name, object value)
		{
			MethodInfo m = Method (c.GetType (), name);
			if (m == null)
				return false;
			try {
				object result = m.Invoke (c, m.GetParameters ().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator && c is MonoBehaviour)
					StartCoroutine ((MonoBehaviour)c, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message + " (" + c.GetType ().Name + "." + name + ")");
			}
			return true;
		}

		// Sends a message to every script on an active object; returns how many had it.
		public static int Send (GameObject target, string name, object value)
		{
			if (!target.activeInHierarchy)
				return 0;
			return target.components.OfType<MonoBehaviour> ().ToList ().Count (b => Call (b, name, value));
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			if (Step (c))
				coroutines.Add (c);
			return c;
		}

		static bool Step (Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Console.WriteLine (e.GetType ().Name + ": " + e.Message + " (" + c.owner.GetType ().Name + " coroutine)");
				more = false;
			}
			if (!more) {
				coroutines.Remove (c);
				return false;
			}
			// Any yielded value other than WaitForSeconds resumes on the next frame, unlike Unity,
			// where yielding a Coroutine waits for it to finish.
			var wait = c.routine.Current as WaitForSeconds;
			c.frame = Time.frameCount;
			c.until = Time.time + (wait != null ? wait.seconds : 0);
			return true;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal float until;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime, time, timeSinceLevelLoad;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;

		public static void LoadLevel (int index)
		{
			if (Engine.builders.ContainsKey (index))
				Engine.pendingLevel = index;
			else
				Debug.LogError ("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
		}

		public static void Quit ()
		{
			Console.WriteLine ("[quit]");
			Engine.quit = true;
		}

		public static void OpenURL (string url) { Console.WriteLine ("[url] " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen is fixed at 800 by 480, where Unity reports the real display size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.WriteLine (message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints are kept, in memory for the process; Unity also stores floats and strings and
		/// keeps them on disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) { int v; return ints.TryGetValue (key, out v) ? v : defaultValue; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Resources
	{
		// A PNG in the Resources folder beside the game's assembly: a texture of its size.
		public static Object Load (string path, Type systemTypeInstance)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return null;
			byte[] png = File.ReadAllBytes (file);
			// Only the PNG's width and height are read, big-endian at bytes 16 and 20 of its
			// header, and the requested type is ignored; Unity loads the whole asset as that type.
			Func<int, int> at = i => png [i] << 24 | png [i + 1] << 16 | png [i + 2] << 8 | png [i + 3];
			return new Texture2D (at (16), at (20)) { name = path };
		}
	}
}
