// Stand-in for the Unity engine (UnityEngine): not the engine, only the objects, components, math and
// services that the game's scripts call, kept plain. Host (Host.cs) plays the engine's loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only the bool test sees destruction here: with no == overload, a destroyed object
		/// compared to null with == gives false, unlike Unity, where it gives true.
		/// </summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public override string ToString () { return name; }
		/// <summary>
		/// Casts to GameObject, so a component passed here throws InvalidCastException, unlike
		/// Unity, which destroys just that component.
		/// </summary>
		public static void DestroyImmediate (Object obj) { Host.Destroy ((GameObject)obj); }
		/// <summary>
		/// Also casts to GameObject and throws for a component, which Unity accepts, keeping that
		/// component's object.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }

		public static T FindObjectOfType<T> () where T : Object
		{
			return Host.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			Host.objects.Add (this);
			AddComponent<Transform> ();
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { name = name };
			component.gameObject = this;
			components.Add (component);
			Host.Wake (component);
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		public bool CompareTag (string value) { return tag == value; }

		public void SetActive (bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			Host.Refresh (this);
		}

		public static GameObject FindGameObjectWithTag (string value)
		{
			// An undefined tag gives null here, unlike Unity, which throws; the first active match
			// in creation order wins.
			return Host.objects.FirstOrDefault (o => o.tag == value && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal bool awake;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public bool CompareTag (string value) { return gameObject.CompareTag (value); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool live, started;

		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; Host.Wake (this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { Host.invokes.Add ((this, methodName, Host.clock + time)); }
		public void CancelInvoke () { Host.invokes.RemoveAll (i => i.owner == this); }
		public void StartCoroutine (IEnumerator routine) { Host.Step (this, routine); }
		public static void print (object message) { Console.WriteLine (message); }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Vector3 place;
		Transform up;
		List<Transform> children = new List<Transform> ();
		/// <summary>
		/// Setting rotation never moves or turns the children here, unlike Unity, where children
		/// turn with their parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return up; }
			set { if (up != null) up.children.Remove (this); up = value; if (up != null) up.children.Add (this); }
		}

		// Children keep their place relative to the parent when it moves.
		public Vector3 position
		{
			get { return place; }
			set { Vector3 step = value - place; place = value; foreach (Transform child in children) child.position += step; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void LookAt (Vector3 worldPosition) { rotation = Quaternion.LookRotation (worldPosition - place, Vector3.up); }
		public void LookAt (Transform target) { LookAt (target.position); }
		public void Translate (Vector3 translation, Space relativeTo) { position += relativeTo == Space.World ? translation : rotation * translation; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z), Space.Self); }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3 (N.Vector3 v) : this (v.X, v.Y, v.Z) { }
		internal N.Vector3 n { get { return new N.Vector3 (x, y, z); } }

		public static Vector3 zero { get { return new Vector3 (); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public float magnitude { get { return n.Length (); } }
		public float sqrMagnitude { get { return n.LengthSquared (); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.n + b.n); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.n - b.n); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.n * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.n / d); }

		public static float Distance (Vector3 a, Vector3 b) { return N.Vector3.Distance (a.n, b.n); }
		public static Vector3 ClampMagnitude (Vector3 v, float maxLength) { return v.magnitude > maxLength ? v.normalized * maxLength : v; }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 way = target - current;
			return way.magnitude <= maxDistanceDelta ? target : current + way.normalized * maxDistanceDelta;
		}

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		N.Quaternion q;

		Quaternion (N.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion (N.Quaternion.Identity); } }
		public static Vector3 operator * (Quaternion r, Vector3 v) { return new Vector3 (N.Vector3.Transform (v.n, r.q)); }
		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion (a.q * b.q); }
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) { return new Quaternion (N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1))); }

		public static Quaternion Euler (float x, float y, float z)
		{
			const float toRadians = MathF.PI / 180;
			return new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * toRadians, x * toRadians, z * toRadians));
		}

		public static Quaternion LookRotation (Vector3 forward) { return LookRotation (forward, Vector3.up); }

		// Turns +z to forward, with the right hand (+x) square to up.
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			if (forward.sqrMagnitude < 1e-10f) return identity;
			N.Vector3 z = N.Vector3.Normalize (forward.n), x = N.Vector3.Cross (upwards.n, z);
			x = x.LengthSquared () < 1e-10f ? N.Vector3.UnitX : N.Vector3.Normalize (x);
			N.Vector3 y = N.Vector3.Cross (z, x);
			return new Quaternion (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)));
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
	}

	public static class Random
	{
		internal static System.Random source = new System.Random ();
		public static int Range (int min, int max) { return source.Next (min, max); }
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int> ();
		/// <summary>
		/// Values live only in memory, hold ints only, and Host.Boot clears them, unlike Unity,
		/// which saves them between runs.
		/// </summary>
		public static int GetInt (string key) { int value; return values.TryGetValue (key, out value) ? value : 0; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return Host.keyDown == key; }
	}

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static event Action quitting;
		/// <summary>
		/// Always Android in this stub, whatever machine runs it.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		// Settings of the build; the start sets them.
		public static string identifier { get; set; }
		public static string companyName { get; set; }

		/// <summary>
		/// Unity ends the player; this stub only prints and raises quitting, which stops the
		/// command loop in Commands.
		/// </summary>
		public static void Quit () { Console.WriteLine ("Application.Quit"); if (quitting != null) quitting (); }
		public static void OpenURL (string url) { Console.WriteLine ("Application.OpenURL: " + url); }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int> ();
		public void SetInteger (string name, int value) { integers[name] = value; }
		public void Rebind () { integers.Clear (); }
		public override string ToString () { return string.Join (", ", integers.Select (i => i.Key + "=" + i.Value)); }
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class CharacterController : Collider { }
	public class MeshRenderer : Behaviour { }
	public class Camera : Behaviour { }
	public class AudioClip : Object { }
	public class PhysicMaterial : Object { }
	public class Sprite : Object { }

	public class Collision
	{
		internal Collision (GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; Console.WriteLine ("Audio: " + gameObject.name + " plays at volume " + volume); }
		public void Stop () { isPlaying = false; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text; }
	public class Slider : MonoBehaviour { public float value; }
	/// <summary>
	/// No onClick event here, unlike Unity's Button; Commands calls a method by name on an object's
	/// components instead.
	/// </summary>
	public class Button : MonoBehaviour { public bool interactable = true; }
	public class Image : MonoBehaviour { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name { get; internal set; } }

	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex) { Host.pending = sceneBuildIndex; }
		public static void LoadScene (string sceneName) { Host.pending = Host.scenes.FindIndex (s => s.name == sceneName); }
		public static Scene GetActiveScene () { return new Scene { name = Host.sceneName }; }
	}
}

namespace UnityEngine.AI
{
	// Walks straight toward its destination at speed; there is no navigation mesh.
	public class NavMeshAgent : Behaviour
	{
		Vector3? goal;
		public float speed = 3.5f;
		public Vector3 destination { get { return goal ?? transform.position; } set { goal = value; } }
		public float remainingDistance { get { return Vector3.Distance (transform.position, destination); } }

		void Update ()
		{
			if (goal == null || remainingDistance == 0) return;
			transform.rotation = Quaternion.LookRotation (destination - transform.position);
			transform.position = Vector3.MoveTowards (transform.position, destination, speed * Time.deltaTime);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { public Vector3 position; }
	public interface IDragHandler { void OnDrag (PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp (PointerEventData eventData); }
}
