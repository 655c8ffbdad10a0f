using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Caches the Animator and CharacterController, but Update is empty, so nothing moves.
/// </summary>
public class playerMove : MonoBehaviour {
	
	
	private Animator anim;
	private CharacterController cc;
	
	private Vector3 direction;
	private Vector3   rotation;

	// Use this for initialization
	void Start () {
	
		anim = GetComponent<Animator> ();
		cc = GetComponent<CharacterController> ();
		
	}
	
	// Update is called once per frame
	
	void Update () {

	}
}
