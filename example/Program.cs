// The start: does Unity's part for the game's scripts. It registers the scene builders, loads the
// main menu on Android and runs the engine loop on the commands read from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Scenes.Register ();
		Application.platform = RuntimePlatform.Android;
		Commands.Start (0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line == "quit")
				break;
			try {
				if (line.Length > 0 && !line.StartsWith ("#"))
					Commands.Run (line);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine ("bad command: " + line);
			}
		}
	}
}
