using UnityEngine;

/// <summary>
/// The camera keeps behind and above the dog, looking at it; while the pan button is held it turns
/// around the dog instead.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	private static SmoothFollow instance;

	public static SmoothFollow Instance {
		get {
			return instance;
		}
	}

	public float distance = 10;
	public float height = 5;
	public float panSpeed = 90;
	private float panAngle;

	void Awake ()
	{
		instance = this;
	}

	void LateUpdate ()
	{
		Transform target = GameObject.FindGameObjectWithTag ("Player").transform;
		if (GuiManager.Instance.isCameraPanning) {
			panAngle += panSpeed * Time.deltaTime;
		} else {
			panAngle = 0;
		}
		transform.position = target.position + Quaternion.Euler (0, panAngle, 0) * (target.rotation * new Vector3 (0, height, -distance));
		transform.LookAt (target);
	}
}
