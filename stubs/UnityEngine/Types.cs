// Stand-in for the Unity engine: time, saved preferences, scenes, and the plain physics,
// particle, audio, animation and UI types that the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
	}

	public static class Time {
		public static float timeScale = 1;
		public static int frameCount;
		// The engine runs 60 frames per second of real time.
		public static float deltaTime { get { return timeScale / 60; } }
	}

	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		internal static SortedDictionary<string, int> prefs;

		internal static void Load () {
			prefs = new SortedDictionary<string, int> ();
			if (File.Exists (file))
				foreach (var pair in File.ReadAllLines (file).Select (l => l.Split ('=')))
					prefs [pair [0]] = int.Parse (pair [1]);
		}

		public static int GetInt (string key) { return prefs.GetValueOrDefault (key); }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }

		public static void SetInt (string key, int value) {
			prefs [key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		public static string loadedLevelName;

		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Collider : Component {
	}

	public class ParticleSystem : Component {
		public float startLifetime = 5;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	// A named blank placeholder: there is no sound to play.
	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;

		public void Play () { Console.WriteLine ("music " + clip.name); }
		public void PlayOneShot (AudioClip sound) { Console.WriteLine ("sound " + sound.name); }
	}

	// An animation clip of `length` seconds that, once its object has been shown that long,
	// fires the clip's event on that object. Hiding the object restarts it.
	public class Animation : MonoBehaviour {
		public float length;
		public string functionName;
		float shown;
		int lastFrame;

		void Update () {
			if (lastFrame != Time.frameCount - 1)
				shown = 0;
			lastFrame = Time.frameCount;
			if (shown < length && (shown += Time.deltaTime) >= length)
				Engine.Send (gameObject, functionName);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		// The scene is loaded at the start of the next frame.
		public static void LoadScene (string sceneName) { Engine.pending = sceneName; }
	}
}

namespace UnityEngine.UI {

	public class Image : Component {
		float fill = 1;

		public float fillAmount { get { return fill; } set { fill = Math.Clamp (value, 0, 1); } }
	}

	public class Text : Component {
		public string text = "";
	}

	// What the scene wires to the button: a press and, for a button that is held, a release.
	public class Button : Component {
		public bool interactable = true;
		public Action onClick, onRelease;
	}
}
