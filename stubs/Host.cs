// Stand-in for the Unity engine's player loop: not the engine. It loads the scenes that the start registers,
// wakes and enables components, runs frames (Start, Update, invokes, coroutines, LateUpdate), and passes on
// the messages that the start reports: taps, keys and contacts (there is no physics).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)> ();
		static List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)> ();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		internal static double clock;
		internal static int? pending;
		internal static string sceneName;
		internal static KeyCode? keyDown;
		static KeyCode? keyNext;
		static bool loading;

		// Starts the game afresh, as a phone would: nothing kept, no saved prefs, scene 0 loaded.
		public static void Boot (params (string name, Action build)[] buildList)
		{
			foreach (GameObject go in objects.ToList ()) Destroy (go);
			invokes.Clear ();
			routines.Clear ();
			PlayerPrefs.values.Clear ();
			Time.timeScale = 1;
			clock = 0;
			scenes = buildList.ToList ();
			Call (() => pending = 0);
		}

		public static GameObject Find (string name) { return objects.FirstOrDefault (o => o.name == name); }

		// A key pressed now is down during the next frame.
		public static void Press (KeyCode key) { keyNext = key; }

		// Runs what the start asks for outside a frame (a tap, a drag); a scene it loads comes when it ends.
		public static void Call (Action action)
		{
			action ();
			while (pending != null) Load (pending.Value);
		}

		public static void Frame (float length)
		{
			keyDown = keyNext;
			keyNext = null;
			Time.deltaTime = length * Time.timeScale;
			clock += Time.deltaTime;
			Call (() => {
				Each ("Start");
				Each ("Update");
				foreach (var i in invokes.Where (i => i.at <= clock).ToList ())
					if (invokes.Remove (i) && !i.owner.destroyed) Send (i.owner, i.method);
				foreach (var r in routines.Where (r => r.at <= clock).ToList ())
					if (routines.Remove (r) && !r.owner.destroyed && r.owner.gameObject.activeInHierarchy) Step (r.owner, r.routine);
				Each ("LateUpdate");
			});
			keyDown = null;
		}

		// Reports a contact to both objects, as physics would: trigger and collision messages alike.
		public static void Contact (GameObject a, GameObject b, bool enter)
		{
			Call (() => {
				foreach (var (self, other) in new[] { (a, b), (b, a) })
					foreach (Component c in self.components.ToList ()) {
						Send (c, enter ? "OnTriggerEnter" : "OnTriggerExit", other.GetComponent<Collider> ());
						if (enter) Send (c, "OnCollisionEnter", new Collision (other));
					}
			});
		}

		// Calls a component's method by name, as the engine sends its messages; false when it has none.
		public static bool Send (Component c, string method, params object[] args)
		{
			var key = (c.GetType (), method, args.Length);
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods[key] = m = c.GetType ().GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
					.FirstOrDefault (x => x.Name == method && x.GetParameters ().Length == args.Length);
			if (m == null) return false;
			ParameterInfo[] p = m.GetParameters ();
			try {
				for (int i = 0; i < args.Length; i++)
					if (args[i] != null && !p[i].ParameterType.IsInstanceOfType (args[i]))
						args[i] = Convert.ChangeType (args[i], p[i].ParameterType);
				m.Invoke (c, args);
			} catch (Exception e) {
				Exception cause = e is TargetInvocationException ? e.InnerException : e;
				Console.WriteLine (cause.GetType ().Name + ": " + cause.Message + " in " + c.GetType ().Name + "." + method);
			}
			return true;
		}

		static void Each (string message)
		{
			foreach (Behaviour b in objects.SelectMany (o => o.components).OfType<Behaviour> ().ToList ()) {
				if (!b.live || b.started != (message != "Start")) continue;
				b.started = true;
				Send (b, message);
			}
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext ()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines.Add ((owner, routine, clock + (wait == null ? 0 : wait.seconds)));
		}

		static void Load (int index)
		{
			pending = null;
			foreach (GameObject go in objects.Where (o => o.transform.parent == null && !o.kept).ToList ()) Destroy (go);
			sceneName = scenes[index].name;
			int first = objects.Count;
			loading = true;
			try { scenes[index].build (); } finally { loading = false; }
			foreach (GameObject go in objects.Skip (first).ToList ())
				foreach (Component c in go.components.ToList ()) Wake (c);
		}

		// Awake when its object is first active; OnEnable and OnDisable as it goes live or not.
		internal static void Wake (Component c)
		{
			if (loading || c.destroyed) return;
			bool active = c.gameObject.activeInHierarchy;
			if (active && !c.awake) {
				c.awake = true;
				Send (c, "Awake");
			}
			Behaviour b = c as Behaviour;
			if (b == null || b.live == (active && b.enabled)) return;
			b.live = !b.live;
			Send (b, b.live ? "OnEnable" : "OnDisable");
		}

		internal static void Refresh (GameObject go)
		{
			foreach (Component c in go.components.ToList ()) Wake (c);
			foreach (Transform child in go.transform) Refresh (child.gameObject);
		}

		internal static void Destroy (GameObject go)
		{
			foreach (Transform child in go.transform) Destroy (child.gameObject);
			foreach (Behaviour b in go.components.OfType<Behaviour> ().Where (b => b.live)) {
				b.live = false;
				Send (b, "OnDisable");
			}
			go.destroyed = true;
			go.components.ForEach (c => c.destroyed = true);
			objects.Remove (go);
		}
	}
}
