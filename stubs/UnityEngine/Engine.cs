// Stand-in for the Unity engine: objects, components, behaviours, and the frame loop that runs
// them, loads scenes and counts scaled time for Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.Active ().SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();
		}

		public static void Destroy (Object o) { Engine.Destroy ((GameObject) o); }

		public static void DontDestroyOnLoad (Object o) { ((GameObject) o).kept = true; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new () {
			var c = new T { name = name, gameObject = this };
			components.Add (c);
			return c;
		}

		public static GameObject Find (string name) { return Engine.Active ().FirstOrDefault (g => g.name == name); }
		public static GameObject FindWithTag (string tag) { return Engine.Active ().FirstOrDefault (g => g.tag == tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) { Engine.StartCoroutine (this, Later (methodName, time)); }

		IEnumerator Later (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Engine.Send (this, methodName);
		}
	}

	public static class Engine {
		// The scenes in build order: the index is the build index.
		public static (string name, Action build) [] scenes;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static string pending;
		static List<Routine> routines = new List<Routine> ();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;
		}

		internal static IEnumerable<GameObject> Active () { return objects.Where (g => g.activeInHierarchy); }

		static List<MonoBehaviour> Behaviours () { return Active ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList (); }

		// A new launch: as Unity's domain reload does, the scripts' static fields start empty.
		public static void Reset () {
			objects.Clear ();
			routines.Clear ();
			pending = null;
			Time.timeScale = 1;
			PlayerPrefs.Load ();
			foreach (var t in typeof (Engine).Assembly.GetTypes ().Where (t => t.IsSubclassOf (typeof (MonoBehaviour))))
				foreach (var f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue (null, null);
		}

		// One frame: a scene asked for in the last one is loaded first, then Awake, Start and
		// Update run on the active behaviours, and then the coroutines whose wait is over.
		public static void Frame () {
			if (pending != null)
				Load ();
			Time.frameCount++;
			var live = Behaviours ();
			foreach (var b in live)
				Wake (b);
			foreach (var b in live.Where (b => !b.started)) {
				if (b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Send (b, "Start");
				}
			}
			foreach (var b in live.Where (b => b.enabled && b.gameObject.activeInHierarchy))
				Send (b, "Update");
			foreach (var r in routines.ToList ()) {
				if (r.owner.gameObject.destroyed)
					routines.Remove (r);
				else if ((r.wait -= Time.deltaTime) <= 0)
					Step (r);
			}
		}

		static void Load () {
			string name = pending;
			pending = null;
			foreach (var g in objects.Where (g => g.transform.parent == null && !g.kept).ToList ())
				Destroy (g);
			int index = Array.FindIndex (scenes, s => s.name == name);
			scenes [index].build ();
			Application.loadedLevelName = name;
			Console.WriteLine ("scene " + name);
			var live = Behaviours ();
			foreach (var b in live)
				Wake (b);
			foreach (var b in live)
				Send (b, "OnLevelWasLoaded", index);
		}

		static void Wake (MonoBehaviour b) {
			if (!b.awoken && b.gameObject.activeInHierarchy) {
				b.awoken = true;
				Send (b, "Awake");
			}
		}

		internal static void Destroy (GameObject g) {
			g.destroyed = true;
			objects.Remove (g);
			foreach (var child in objects.Where (c => c.transform.parent == g.transform).ToList ())
				Destroy (child);
		}

		// Calls a script's message by name, private or public; one that returns IEnumerator runs
		// as a coroutine. An exception is printed, as Unity's console does, and the game goes on.
		public static void Send (MonoBehaviour b, string message, params object [] args) {
			var m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			object result = Run (() => m.Invoke (b, m.GetParameters ().Length == 0 ? null : args));
			if (result is IEnumerator steps)
				StartCoroutine (b, steps);
		}

		// Sends a message to every behaviour of an active object, as physics and animation events do.
		public static void Send (GameObject g, string message, params object [] args) {
			if (g.activeInHierarchy)
				foreach (var b in g.components.OfType<MonoBehaviour> ().ToList ())
					Send (b, message, args);
		}

		public static object Run (Func<object> call) {
			try {
				return call ();
			} catch (Exception e) {
				e = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
				return null;
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps) {
			var r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r) {
			if (Run (() => r.steps.MoveNext ()) is true)
				r.wait = (r.steps.Current as WaitForSeconds)?.seconds ?? 0;
			else
				routines.Remove (r);
		}
	}
}
