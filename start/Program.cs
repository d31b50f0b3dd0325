// The console start: does Unity's part of starting the game, then turns typed commands into
// button presses and physics events. Each command ends by running one frame.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	/// <summary>
	/// Reads commands until input ends or a trimmed line reads "quit". The game is launched once,
	/// before the first command.
	/// </summary>
	public static void Main () {
		Launch ();
		for (string line; (line = Console.ReadLine ()) != null && line.Trim () != "quit";)
			Command (line);
	}

	/// <summary>
	/// Engine.Reset clears objects, coroutines and script statics, and reloads the saved prefs, so
	/// each call starts a fresh game. LoadScene only marks a scene as pending, so a Frame must
	/// follow each load to build it.
	/// </summary>
	public static void Launch () {
		Engine.Reset ();
		Engine.scenes = Scenes.all;
		SceneManager.LoadScene ("SplashScene");
		Engine.Frame ();
		SceneManager.LoadScene ("MainMenu");
		Engine.Frame ();
	}

	public static void Command (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// The optional fourth word repeats hit and spray. "hit Car Zombie 3" runs three times,
		// with one frame each; a missing or unparsed count means once.
		int times = words.Length > 3 && int.TryParse (words [3], out int n) ? n : 1;
		switch (words [0]) {
		case "press":
		case "release":
			var target = Find (words, 1);
			var button = target?.GetComponent<Button> ();
			// Find has already reported a missing target. A locked button is ignored without a
			// message. The handler runs inside Engine.Run, so an exception is printed and the loop
			// goes on.
			if (target != null && button == null)
				Console.WriteLine (target.name + " is no button");
			else if (button != null && button.interactable)
				Engine.Run (() => { (words [0] == "press" ? button.onClick : button.onRelease)?.Invoke (); return null; });
			break;
		case "hit":
			Between (words, times, (a, b) => {
				var bodies = new [] { a, b }.Select (g => g.GetComponent<Rigidbody> ());
				// Collisions are skipped only when both objects have kinematic Rigidbodies. An
				// object without a Rigidbody still takes hits.
				if (!bodies.All (body => body != null && body.isKinematic)) {
					Engine.Send (a, "OnCollisionEnter", new Collision { gameObject = b });
					Engine.Send (b, "OnCollisionEnter", new Collision { gameObject = a });
				}
			});
			// Between already ran one frame per repeat, so the shared frame at the end is skipped.
			return;
		case "enter":
		case "exit":
			string message = words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
			// The second object, such as a zone, hears the trigger before the object that enters
			// it.
			Between (words, 1, (a, b) => {
				Engine.Send (b, message, new Collider { gameObject = a });
				Engine.Send (a, message, new Collider { gameObject = b });
			});
			return;
		case "spray":
			Between (words, times, (a, b) => {
				if (a.GetComponent<ParticleSystem> ()?.isPlaying == true) {
					Engine.Send (a, "OnParticleCollision", b);
					Engine.Send (b, "OnParticleCollision", a);
				}
			});
			return;
		case "wait":
			if (words.Length == 2 && float.TryParse (words [1], out float seconds)) {
				// Frames stand for real time at 60 per second, so "wait 2" runs 120 frames. Game
				// time advances by timeScale/60 per frame, so a paused game barely moves.
				for (int frame = 0; frame < seconds * 60; frame++)
					Engine.Frame ();
				return;
			}
			Console.WriteLine ("wait takes seconds");
			break;
		case "show":
			Console.WriteLine ("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale);
			Console.WriteLine ("prefs " + string.Join (" ", PlayerPrefs.prefs.Select (p => p.Key + "=" + p.Value)));
			Tree (null, "");
			break;
		default:
			Console.WriteLine ("unknown command " + words [0] + ": press, release, hit, enter, exit, spray, wait, show, quit");
			break;
		}
		// Commands that leave the switch end with one frame. A press's scene load or Updates then
		// happen before the next command.
		Engine.Frame ();
	}

	static GameObject Find (string [] words, int index) {
		var found = words.Length > index ? GameObject.Find (words [index]) : null;
		if (found == null)
			Console.WriteLine ("no active object " + words.ElementAtOrDefault (index));
		return found;
	}

	// Sends an event between two active objects, each time followed by one frame.
	static void Between (string [] words, int times, Action<GameObject, GameObject> send) {
		// Both objects are looked up once, before the loop. A destroyed one turns false here. A
		// deactivated one passes, but Engine.Send delivers nothing to it.
		GameObject a = Find (words, 1), b = Find (words, 2);
		for (int i = 0; i < times; i++) {
			if (a && b)
				send (a, b);
			Engine.Frame ();
		}
	}

	static void Tree (Transform parent, string indent) {
		// Walks down from the root objects and recurses only into active children, so a hidden
		// parent hides its whole subtree.
		foreach (var g in Engine.objects.Where (g => g.activeSelf && g.transform.parent == parent)) {
			string line = indent + g.name;
			var text = g.GetComponent<Text> ();
			var image = g.GetComponent<Image> ();
			var button = g.GetComponent<Button> ();
			var particles = g.GetComponent<ParticleSystem> ();
			if (text != null)
				line += " \"" + text.text + "\"";
			if (image != null && image.fillAmount < 1)
				line += " fill " + image.fillAmount.ToString ("0.###");
			if (button != null && !button.interactable)
				line += " locked";
			if (particles != null && particles.isPlaying)
				line += " playing";
			if (!g.transform.position.Equals (default (Vector3)))
				line += " at " + g.transform.position;
			Console.WriteLine (line);
			Tree (g.transform, indent + "  ");
		}
	}
}
