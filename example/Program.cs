// The example start: it does the engine's part for the game. It builds the scenes (Scenes.cs), starts on
// scene 0 as a phone would, and reads one command a line from standard input until the input ends or the
// game quits; frames run only on `wait`.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Commands
{
	static bool quit;

	static Commands () { Application.quitting += () => quit = true; }

	public static void Main ()
	{
		Boot ();
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) Run (line);
	}

	public static void Boot ()
	{
		quit = false;
		Application.identifier = "com.example.dog";
		Application.companyName = "Example Studio";
		Host.Boot (("Splash", Scenes.Splash), ("Scene01", Scenes.Scene01));
	}

	public static void Run (string line)
	{
		string[] w = line.Split ('#')[0].Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || quit) return;
		try {
			Do (w);
		} catch (Exception e) {
			Console.WriteLine ("cannot do '" + line.Trim () + "': " + e.Message);
		}
	}

	static void Do (string[] w)
	{
		switch (w[0]) {
		case "wait":
			for (int i = (int)Math.Round (float.Parse (w[1], CultureInfo.InvariantCulture) * 30); i > 0 && !quit; i--) Host.Frame (1 / 30f);
			return;
		case "key":
			Host.Press (Enum.Parse<KeyCode> (w[1]));
			return;
		case "go":
			GameObject place = Find (w[1]), dog = GameObject.FindGameObjectWithTag ("Player");
			dog.transform.position = place.transform.position;
			Collider collider = place.GetComponent<Collider> ();
			if (place.activeInHierarchy && collider && collider.enabled) Host.Contact (dog, place, true);
			return;
		case "touch":
		case "untouch":
			Host.Contact (Find (w[1]), Find (w[2]), w[0] == "touch");
			return;
		case "drag":
			Host.Call (() => Joystick.Instance.OnDrag (new PointerEventData { position = new Vector3 (float.Parse (w[1], CultureInfo.InvariantCulture), float.Parse (w[2], CultureInfo.InvariantCulture), 0) }));
			return;
		case "release":
			Host.Call (() => Joystick.Instance.OnPointerUp (new PointerEventData ()));
			return;
		case "pref":
			Console.WriteLine (w[1] + " = " + PlayerPrefs.GetInt (w[1]));
			return;
		case "set":
		case "get":
			var (owner, member) = Member (Find (w[1]), w[2]);
			FieldInfo field = member as FieldInfo;
			PropertyInfo property = member as PropertyInfo;
			if (w[0] == "get")
				Console.WriteLine (w[1] + "." + w[2] + " = " + (member == null ? owner : field != null ? field.GetValue (owner) : property.GetValue (owner)));
			else if (field != null)
				Host.Call (() => field.SetValue (owner, Convert.ChangeType (w[3], field.FieldType, CultureInfo.InvariantCulture)));
			else
				Host.Call (() => property.SetValue (owner, Convert.ChangeType (w[3], property.PropertyType, CultureInfo.InvariantCulture)));
			return;
		}
		// A tap on a button wired to that method: every component of the object that has it gets it.
		GameObject target = Find (w[0]);
		object[] args = w.Length < 3 ? new object[0] : new object[] { int.TryParse (w[2], out int n) ? n : (object)string.Join (" ", w.Skip (2)) };
		bool heard = false;
		Host.Call (() => { foreach (MonoBehaviour c in target.GetComponents<MonoBehaviour> ()) heard |= Host.Send (c, w[1], args); });
		if (!heard) Console.WriteLine (w[0] + " has no " + w[1]);
	}

	static GameObject Find (string name)
	{
		GameObject go = Host.Find (name);
		if (go == null) throw new ArgumentException ("no object " + name);
		return go;
	}

	// A public field or property of the object, else of the first of its components that has it; "Type.member"
	// names the component, and "Type" alone the component itself (an Animator shows its parameters).
	static (object, MemberInfo) Member (GameObject go, string name)
	{
		string[] part = name.Split ('.');
		foreach (object o in go.GetComponents<Component> ().Prepend<object> (go)) {
			if (part.Length > 1 && o.GetType ().Name != part[0]) continue;
			if (part.Length == 1 && o.GetType ().Name == name) return (o, null);
			MemberInfo m = o.GetType ().GetMember (part[part.Length - 1]).FirstOrDefault (x => x is FieldInfo || x is PropertyInfo);
			if (m != null) return (o, m);
		}
		throw new ArgumentException (go.name + " has no " + name);
	}
}
