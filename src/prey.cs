/*
 * Moves a prey animal among five destination points on a NavMesh, fleeing when the Player comes
 * within 10 units and wandering otherwise. While fleeing it picks a random destination each time
 * one is reached and loses health to a nearby attacking dog. It also freezes while the dog's
 * Action flag is set within 5 units. When calm it walks, and on arrival it idles ten seconds
 * through a coroutine before choosing again. At zero health preydead stops it, and the dead flag
 * skips all later movement logic.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class prey : MonoBehaviour {

	/// <summary>
	/// Random.Range(0, 5) yields indexes 0 to 4, so all five entries must be filled.
	/// </summary>
	public GameObject[] destinations = new GameObject[5];
	UnityEngine.AI.NavMeshAgent agent;
	public GameObject animalChasing;
	private bool reset = true;
	private Animator anim;
	private bool dead;
	public float preyHealth;
	public float runSpeed = 3f;
	public float walkSpeed = 1.3f;
	// Use this for initialization
	void Start ()
	{
		// At 30 per second, 50 health lasts about 1.7 seconds of close attack.
		preyHealth = 50f;
		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();

		anim = GetComponent<Animator> ();
		agent.destination = destinations [0].transform.position;
		animalChasing = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		//set prey health

		if (preyHealth <= 0) {

			preydead ();
		}
		//setting destinations and speed of prey depending on distance from player
		if (!dead ) {

			if (animalChasing != null) {
				if (Vector3.Distance (animalChasing.transform.position, transform.position) < 10) {

					anim.SetInteger ("preyanim", 1);

					// A remainingDistance of exactly 0 is treated as arrival and triggers a new
					// random destination.
					if (agent.remainingDistance == 0) {

						agent.destination = destinations [Random.Range (0, 5)].transform.position;



					}
					//prey health slow down from player attack
					if (Vector3.Distance (animalChasing.transform.position, transform.position) < 3 && GuiManager.Instance.PlayerAnimal.IsAttacking == true) {

								preyHealth -= 30f * Time.deltaTime;


						}
					//prey stops if player catch
					if (Vector3.Distance (animalChasing.transform.position, transform.position) < 5 && GuiManager.Instance.PlayerAnimal.Action == true) {
						// Speeds are zeroed while the dog acts within 5 units and restored to 3
						// and 1.3 once Action clears. The agent takes the run speed just below.
						runSpeed = 0f;
						
						walkSpeed = 0f;
						anim.SetInteger ("preyanim", 0);
					} else if (GuiManager.Instance.PlayerAnimal.Action == false) {
						anim.SetInteger ("preyanim", 1);
						runSpeed = 3f;
						walkSpeed = 1.3f;
					}

					agent.speed = runSpeed;

				} else if (agent.remainingDistance > 0) {

					agent.speed = walkSpeed;
					anim.SetInteger ("preyanim", 2);
				} else if (agent.remainingDistance == 0) {

					anim.SetInteger ("preyanim", 0);

					// The reset flag keeps only one coroutine pending, so the arrival frames
					// during the ten-second wait start no more.
					if (reset) {

						StartCoroutine (changeDestination ());
						reset = false;

					}
				}
			} else if (agent.remainingDistance > 0) {


				agent.speed = walkSpeed;
				anim.SetInteger ("preyanim", 2);

			} else if (agent.remainingDistance == 0) {

				anim.SetInteger ("preyanim", 0);

				if (reset) {

					StartCoroutine (changeDestination ());
					reset = false;

				}


			}
		}

	}

	IEnumerator changeDestination() {
     //new destintions assigned as this destination is reached
		yield return new WaitForSeconds (10);
		
		agent.destination = destinations [Random.Range (0, 5)].transform.position;
		
		// Re-arms the idle wait only after the new destination has been assigned.
		reset = true;

	}

	//dead state of prey

	public void preydead ()
	{

		
		dead = true;

		agent.speed = 0;

		anim.SetInteger ("preyanim", 3);

		

	}



}
