/*
 * Animates a bystander. Start turns it toward target and picks animation state 2 for angry, 1 for
 * walk and 0 otherwise, with angry taking priority. Walking bystanders move toward target at one
 * unit per second. Entering a trigger tagged target sets the animation to state 0.
 */
using UnityEngine;

public class PublicAnimation : MonoBehaviour {
	
	public bool angry;
	public bool walk;
	public bool idl;
	
	private Animator anim;
	public Transform target;
	
	// Use this for initialization
	void Start ()
	{
		transform.LookAt (target.transform.position);
		anim = GetComponent<Animator> ();
		if (angry == true) {
			
			anim.SetInteger ("publicanim", 2);
			
		} else if (walk == true) {
			
			anim.SetInteger ("publicanim", 1);
		} else {
			anim.SetInteger ("publicanim", 0);
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (walk == true) {
			transform.position = Vector3.MoveTowards (gameObject.transform.position, target.transform.position, Time.deltaTime);

		}
	} 
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "target") {
			
			anim.SetInteger ("publicanim", 0);
		}
	}
	
}
