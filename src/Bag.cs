using UnityEngine;

public class Bag : MonoBehaviour {

	private static Bag instance;

	public static Bag Instance {
		get {
			return instance;
		}
	}

	public GameObject levelCompleteTrigger;
	public GameObject extraMission;
	public bool extraQuest;
	public bool lookAtTargetBag = true;
	public bool lookAtExtraMission;

	void Awake ()
	{
		instance = this;
	}

	// SelectLevel switches the trigger off; the dog reaching the bag switches it on.
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			levelCompleteTrigger.SetActive (true);
		}
	}
}
