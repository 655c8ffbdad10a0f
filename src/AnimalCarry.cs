using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Prey that follows wayPoints and flees once the player is within 10 units. preyanim 0 is idle and
/// 3 is dead.
/// </summary>
public class AnimalCarry : MonoBehaviour {
	
	//The transform of points which the prey will follow 
	[SerializeField] List<Transform> wayPoints;
	
	//The transform of target to which agent is going
	private Transform target;

	//changing transform to next waypoint's transform
	private int waypointIndex;

	//for accessing the Nav Mesh Agent Component
	private UnityEngine.AI.NavMeshAgent agent;

	public GameObject animalChasing;
	//For giving animations to the prey
	private Animator anim;
	
	//prey movement speed
	public float speed = 1;
	private bool dead;
	
	
	public float preyHealth;
	public Transform divert;
	public GameObject LookAt;
	private bool onHerd = false;
	private bool moveon;
	public bool herd;

	private int index;
	
	/// <summary>
	/// Needs at least one waypoint and an object tagged Player, or Start and Update throw.
	/// </summary>
	void Start () 
	{	
		//Making the agent to move to first waypoint
		target = wayPoints [0];
		transform.LookAt (target);
		index = 0;
		preyHealth = 50;

		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();
		anim = GetComponent<Animator> ();
		//Getting player
		animalChasing = GameObject.FindGameObjectWithTag ("Player");
	}



	private bool reset = true;
	// speed of the prey to be changed accordingly
	public float runSpeed = 3;
	public float walkSpeed = 1.3f;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "herd") {
			herd = true;
			onHerd = false;
		}

		//If the trigger is the LevelComplete, the prey stops and goes idle
		if (other.gameObject.tag == "LevelComplete")
		{
			GetComponent<AnimalCarry> ().enabled = false;

			anim.SetInteger ("preyanim",0);
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "herd") {
			herd = false;
		}
	}



	void Update () 
	{
		if (dead) return;

		// moveon stays true, so prey that fled outside a herd keeps walking the route after the
		// player leaves. Herd prey drifts toward divert instead.
		if (Vector3.Distance (animalChasing.transform.position, this.transform.position) < 10) {

			if (herd) {
				
				speed = 1;
				anim.SetInteger ("preyanim", 2);

				onHerd = false; 
			} else {
				onHerd = true;
				speed = 2;
				anim.SetInteger ("preyanim", 1);

			}
			moveon = true;

			Quaternion rot2 = Quaternion.LookRotation (target.position - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot2, Time.deltaTime);	

			//Method which will take care of making prey move off the chase
			this.Movement ();

		} else if (!onHerd)
		{	
			Quaternion rot2 = Quaternion.LookRotation (divert.position - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot2, Time.deltaTime);
			// Moves at a fixed 1 unit per second, ignoring speed.
			transform.position = Vector3.MoveTowards(transform.position,divert.transform.position,Time.deltaTime);

			anim.SetInteger ("preyanim", 2);
			speed = 1;

		}

		else if (moveon) {
			Quaternion rot2 = Quaternion.LookRotation (target.position - transform.position, Vector3.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot2, Time.deltaTime);	

			//Method which will take care of making prey move off the chase
			this.Movement ();
		}
		
		//If the prey health is less than or equal to 0 then the prey dies
		
		if (preyHealth <= 0)
		{
			// Runs once: from the next frame, Update stops at the dead prey.
			preydead ();
		}
		
	}
	
	
	public void preydead()
	{
		//Prey is dead
		dead = true;
		agent.speed = 0;

		//Dead Animation is played
		anim.SetInteger ("preyanim", 3);
	}


	/// <summary>
	/// Movement with waypoints by Prey
	/// </summary>
	private void Movement ()
	{
		//To get direction towards target waypoint			
		Vector3 dir = target.position - transform.position;			
		transform.Translate (dir.normalized * speed * Time.deltaTime, Space.World);		

		// At speed 2 and 60 fps, a step is about 0.033 units, well inside the 0.2 arrival radius.
		if (Vector3.Distance (transform.position, target.position) <= 0.2f) {		
			GetNextWayPoint ();
		}	
	}


	private void GetNextWayPoint ()
	{
		// At the last waypoint the index stops advancing, so the prey faces LookAt and idles
		// there.
		if (waypointIndex >= wayPoints.Count - 1) {

			transform.LookAt (LookAt.transform.position);
			anim.SetInteger ("preyanim", 0);

		} else
			waypointIndex++;

		target = wayPoints [waypointIndex];
		Quaternion rot = Quaternion.LookRotation (target.position - transform.position, Vector3.up);
		// Turns only a fraction per call, and Update keeps turning the prey toward the new target.
		transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime);

	}
}
