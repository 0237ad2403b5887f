using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game as the start does: the example's scenes, driven by its commands.
public abstract class Play
{
	static StringWriter output;

	static Play () { Scenes.Register (); }

	protected static void Start (int level, RuntimePlatform platform = RuntimePlatform.Android)
	{
		output = new StringWriter ();
		Console.SetOut (output);
		Application.platform = platform;
		Commands.Start (level);
	}

	protected static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run (line);
	}

	protected static string Out { get { return output.ToString (); } }
	protected static int Count (string line) { return Out.Split ('\n').Count (l => l.TrimEnd () == line); }
	protected static GameObject Find (string path) { return Commands.Find (path); }
	protected static T Get<T> (string path) where T : Component { return Find (path).GetComponent<T> (); }
	protected static WheelCollider Wheel (string vehicle, int i) { return Get<WheelCollider> (vehicle + "/wheel" + i); }

	// A finger that stays down at x, y after the frame it lands, until Lift.
	protected static void Hold (float x, float y, int frames = 5)
	{
		Input.touches.Add (new Touch { position = new Vector2 (x, y), phase = TouchPhase.Began });
		Engine.Frame ();
		Input.touches [0] = new Touch { position = new Vector2 (x, y), phase = TouchPhase.Stationary };
		for (int i = 1; i < frames; i++)
			Engine.Frame ();
	}

	protected static void Lift ()
	{
		Input.touches [0] = new Touch { position = Input.touches [0].position, phase = TouchPhase.Ended };
		Engine.Frame ();
		Input.touches.Clear ();
		Engine.Frame ();
	}

	// From the vehicle selection to the first level, as a player goes there.
	protected static void FromSelection (params string[] picks)
	{
		Start (1);
		Run (picks);
		Run ("tap select", "wait 0.1", "tap oneway", "wait 0.1");
	}

	protected static void Near (Vector3 expected, Vector3 actual)
	{
		Assert.True (Vector3.Distance (expected, actual) < 1e-3f, expected + " != " + actual);
	}

	// Loads the truck with the one scoop of the level, so the dumper is driven.
	protected static void Load ()
	{
		Run ("tap joystick", "wait 3.1");
	}
}
