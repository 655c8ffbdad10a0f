using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen stick: a drag gives the offset from the stick over its radius, at most length 1.
/// </summary>
public class Joystick : MonoBehaviour, IDragHandler, IPointerUpHandler {

	private static Joystick instance;

	public static Joystick Instance {
		get {
			return instance;
		}
	}

	public float radius = 100;
	public Vector3 inputVector;

	void Awake ()
	{
		instance = this;
	}

	public void OnDrag (PointerEventData ped)
	{
		inputVector = Vector3.ClampMagnitude ((ped.position - transform.position) / radius, 1);
	}

	public void OnPointerUp (PointerEventData ped)
	{
		inputVector = Vector3.zero;
	}
}
