using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one per process, so the tests play one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Launches the game through the console start with the given saved prefs, and types commands.
public class Game {

	readonly StringWriter output = new StringWriter ();
	public readonly string launched;

	public Game (string prefs = "") {
		File.WriteAllText ("PlayerPrefs.txt", prefs.Replace (' ', '\n'));
		Console.SetOut (output);
		Program.Launch ();
		launched = output.ToString ();
	}

	// A new game on level n, just after pressing it in the level selection.
	public static Game Level (int n, string prefs = "LevelInfo=7") {
		var game = new Game (prefs);
		game.Run ("press Play", "press Level_" + n);
		return game;
	}

	// Returns what the commands printed.
	public string Run (params string [] commands) {
		int start = output.GetStringBuilder ().Length;
		foreach (var command in commands)
			Program.Command (command);
		return output.ToString ().Substring (start);
	}

	public static bool Shown (string name) { return GameObject.Find (name) != null; }
	public static string Text (string name) { return GameObject.Find (name).GetComponent<Text> ().text; }
	public static float Fill (string name) { return GameObject.Find (name).GetComponent<Image> ().fillAmount; }
	public static int Count (string output, string line) { return output.Split (line).Length - 1; }
}
