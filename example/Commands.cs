// The start's commands: a finger, keys and tilt fed to the engine stand-in frame by frame, physics
// reports, and what is on screen. One command a line; see the README.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Commands
{
	// A new run: empty PlayerPrefs, no input, then the scene and its first frame.
	public static void Start (int level)
	{
		// Clearing saved prefs, time scale, touches and tilt keeps one run's state from reaching
		// the next, and resetting quit lets the loop in Main go on reading commands.
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Input.touches.Clear ();
		Input.acceleration = Vector3.zero;
		Engine.quit = false;
		Engine.Load (level);
		// One frame right after loading runs Start on the new scene's scripts, so the first
		// command already meets started scripts.
		Engine.Frame ();
	}

	public static void Run (string line)
	{
		// Runs of spaces give no empty words, so a[0] is always the command and the arguments
		// follow it.
		string[] a = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		Func<int, float> num = i => float.Parse (a [i], CultureInfo.InvariantCulture);
		// Seconds become frames at 60 a second, rounded, at least one: "wait 0.5" gives 30 frames,
		// "wait 0.001" gives 1, and a missing argument gives 1.
		Func<int, int> frames = i => a.Length > i ? Math.Max (1, (int)Math.Round (num (i) * 60)) : 1;
		switch (a [0]) {
		case "tap":
			float seconds;
			// The last word counts as a duration only when it parses as a number and a name comes
			// before it, so "tap play 0.5" holds the object "play" for 30 frames.
			bool timed = a.Length > 2 && float.TryParse (a [a.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
			// The name is every word between the command and the optional duration, joined with
			// single spaces, so names with spaces work.
			string name = string.Join (" ", a.Skip (1).Take (a.Length - (timed ? 2 : 1)));
			GameObject target = Find (name);
			// Only an object some camera shows can be tapped, and the finger goes down at the
			// screen point OnScreen gives.
			Vector3? p = target ? OnScreen (target) : null;
			if (p == null)
				Console.WriteLine ("tap: " + name + " is not on screen");
			else
				Finger (p.Value, p.Value, timed ? frames (a.Length - 1) : 1, TouchPhase.Stationary);
			break;
		case "touch":
			Finger (new Vector2 (num (1), num (2)), new Vector2 (num (1), num (2)), frames (3), TouchPhase.Stationary);
			break;
		case "drag":
			// The finger moves in a straight line from the first point to the second; with no time
			// given it is down and lifted within one frame.
			Finger (new Vector2 (num (1), num (2)), new Vector2 (num (3), num (4)), frames (5), TouchPhase.Moved);
			break;
		case "key":
			// The key name is matched case-insensitively, and a press always takes two frames:
			// down in the first, up in the second.
			var key = (KeyCode)Enum.Parse (typeof(KeyCode), a [1], true);
			Input.keysDown.Add (key);
			Engine.Frame ();
			Input.keysDown.Clear ();
			Input.keysUp.Add (key);
			Engine.Frame ();
			Input.keysUp.Clear ();
			break;
		case "tilt":
			// Tilt only sets the acceleration; it lasts until the next tilt or a new run.
			Input.acceleration = new Vector3 (num (1), num (2), num (3));
			break;
		case "wait":
			for (int i = frames (1); i > 0; i--)
				Engine.Frame ();
			break;
		case "enter":
			// Both objects must exist; each gets OnTriggerEnter with the other's collider, then
			// one frame runs so scripts can react.
			if (Need (a [1]) && Need (a [2])) {
				Engine.Send (Find (a [1]), "OnTriggerEnter", Find (a [2]).collider);
				Engine.Send (Find (a [2]), "OnTriggerEnter", Find (a [1]).collider);
				Engine.Frame ();
			}
			break;
		case "hit":
			if (Need (a [1]) && Need (a [2])) {
				// A hit is a collision one frame long: enter to both sides, one frame, then exit
				// to both.
				Collide (Find (a [1]), Find (a [2]), "OnCollisionEnter");
				Engine.Frame ();
				Collide (Find (a [1]), Find (a [2]), "OnCollisionExit");
			}
			break;
		case "velocity":
			var velocity = new Vector3 (num (2), num (3), num (4));
			// An existing object without a rigidbody is reported here; a missing one was already
			// reported by Need.
			if (Need (a [1]) && Find (a [1]).rigidbody)
				Find (a [1]).rigidbody.velocity = velocity;
			else if (Find (a [1]))
				Console.WriteLine (a [1] + " has no rigidbody");
			break;
		case "show":
			if (a.Length == 1)
				Show ();
			else if (Need (line.Substring (5).Trim ()))
				Inspect (Find (line.Substring (5).Trim ()));
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	static bool Need (string name)
	{
		// Reports a missing object and returns whether it exists, so callers can test and report
		// in one step.
		if (!Find (name))
			Console.WriteLine ("no object " + name);
		return Find (name);
	}

	static void Collide (GameObject a, GameObject b, string message)
	{
		// Each side receives a Collision that names the other side's collider.
		Engine.Send (a, message, new Collision { collider = b.collider });
		Engine.Send (b, message, new Collision { collider = a.collider });
	}

	// One finger: down at from, held or moving to to over the frames, then lifted at to.
	static void Finger (Vector2 from, Vector2 to, int count, TouchPhase held)
	{
		// The loop runs count + 1 frames: Began at from, held phases, Ended on the last. With
		// count 3 the position fractions are 0, 0.5, 1, 1 and the phases Began, held, held, Ended.
		for (int i = 0; i <= count; i++) {
			Input.touches.Clear ();
			Input.touches.Add (new Touch {
				position = from + (to - from) * Math.Min (1f, (float)i / Math.Max (1, count - 1)),
				phase = i == 0 ? TouchPhase.Began : i == count ? TouchPhase.Ended : held
			});
			Engine.Frame ();
		}
		// Clearing after the last frame keeps the Ended touch from being seen again.
		Input.touches.Clear ();
	}

	// Any object of the scene, active or not, by name or parent/child path.
	public static GameObject Find (string path)
	{
		// An active match wins; an inactive one is returned only when no active object matches,
		// and null when nothing does.
		return Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.IsAt (path)) ?? Engine.objects.FirstOrDefault (o => o.IsAt (path));
	}

	// Where the first camera that shows the object puts it on the screen.
	public static Vector3? OnScreen (GameObject o)
	{
		// Cameras come in order of falling depth, so a HUD camera is tried before the main camera.
		foreach (Camera cam in Engine.Cameras ()) {
			Vector3 p = cam.WorldToScreenPoint (o.transform.position);
			// A point counts only when it lies in front of the camera and inside its pixel
			// rectangle; its depth is dropped from the result.
			if (p.z > 0 && cam.pixelRect.Contains (p))
				return new Vector3 (p.x, p.y);
		}
		return null;
	}

	static void Show ()
	{
		foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
			var sprite = o.GetComponent<SpriteRenderer> ();
			var text = o.GetComponent<TextMesh> ();
			// An object is listed by the first that applies: an enabled sprite renderer with a
			// sprite, an enabled renderer with a main texture, or a text mesh. Objects with none
			// of these are skipped.
			string what = sprite && sprite.enabled && sprite.sprite ? "sprite " + sprite.sprite.name
				: o.renderer && o.renderer.enabled && o.renderer.material.mainTexture ? "texture " + o.renderer.material.mainTexture.name
				: text ? "text \"" + text.text + "\"" : null;
			if (what != null)
				Console.WriteLine (o.name + ": " + what + " at " + o.transform.position + (OnScreen (o) != null ? " screen " + (Vector2)OnScreen (o).Value : ""));
		}
		// GUI.drawn holds what OnGUI drew in the last frame.
		foreach (GUI.Drawn d in GUI.drawn)
			Console.WriteLine ("gui: " + d.texture.name + " " + d.rect + (d.angle != 0 ? " rotated " + d.angle : ""));
	}

	static void Inspect (GameObject o)
	{
		Console.WriteLine (o.name + ": active " + o.activeInHierarchy + " position " + o.transform.position + " rotation " + o.transform.eulerAngles + " tag " + o.tag);
		// Each component's public fields are read by reflection, so whatever a script exposes in
		// the editor is listed.
		foreach (Component c in o.GetComponents<Component> ())
			Console.WriteLine ("  " + c.GetType ().Name + ": " + string.Join (", ", c.GetType ().GetFields ().Select (f => f.Name + " " + Format (f.GetValue (c)))));
	}

	static string Format (object v)
	{
		// Strings and non-collections print as they are, and a Unity object that tests false
		// prints null. Collections print as a bracketed list with each element formatted the same
		// way.
		if (v is string || !(v is IEnumerable))
			return v is UnityEngine.Object && !(UnityEngine.Object)v ? "null" : v == null ? "null" : v.ToString ();
		return "[" + string.Join (", ", ((IEnumerable)v).Cast<object> ().Select (Format)) + "]";
	}
}
