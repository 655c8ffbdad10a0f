/*
 * Holds one tutorial flag, reached through the static instance that Awake sets.
 */
using UnityEngine;

public class tutorial : MonoBehaviour {

	private static tutorial instance;

	public static tutorial Instance {
		get {
			return instance;
		}
	}

	public bool isTutorialStart;

	void Awake ()
	{
		instance = this;
	}
}
