/*
 * Each frame turns the arrow child toward the bag, or else toward its extra mission, as the bag's
 * two look flags choose.
 */
using UnityEngine;

public class DirectionalArrow : MonoBehaviour {

	private static DirectionalArrow instance;

	public static DirectionalArrow Instance {
		get {
			return instance;
		}
	}

	public GameObject arrow;

	void Awake ()
	{
		instance = this;
	}

	void Update ()
	{
		if (Bag.Instance.lookAtTargetBag) {
			arrow.transform.LookAt (Bag.Instance.transform);
		} else if (Bag.Instance.lookAtExtraMission) {
			arrow.transform.LookAt (Bag.Instance.extraMission.transform);
		}
	}
}
