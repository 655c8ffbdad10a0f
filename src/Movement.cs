/*
 * Drives a vehicle toward goal while Ismoving is set, turning smoothly and moving along its own
 * forward axis each frame. Hitting the Player stops the car and marks the player character dead.
 * It also reports the accident to analytics, plays a tire screech, switches off AutoMoveAndRotate
 * on direct children, and calls game over two seconds later.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class Movement : MonoBehaviour
{

		public Transform goal;

		public float smooth = 2;
		public float speed = 3;
		private float accuracy = 3;
		private float rotSpeed = 3;
		public bool Ismoving;
		private AutoMoveAndRotate automoveandrotate;

		private static Movement instance;

		public static Movement Instance {
			get {
				return instance;
			}
		}

		void Awake()
		{
			instance = this;
		}
		void Update ()
		{

			if (Ismoving == true) {

					// Replacing the goal's height with the car's own keeps the rotation to a turn
					// about the vertical axis, with no tilt toward a higher or lower goal.
					Vector3 lookAtLocation = new Vector3 (goal.position.x, transform.position.y, goal.position.z);
					Vector3 direction = lookAtLocation - transform.position;
					// Each frame Slerp covers deltaTime times 3 of the remaining angle, about 5%
					// at 60 fps, so turns ease in rather than snap.
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), Time.deltaTime * rotSpeed);
					transform.Translate (0, 0, speed * Time.deltaTime);
				
			}
	
		}

		void OnCollisionEnter (Collision obj)
		{


				if (obj.gameObject.tag == "Player") {
						Ismoving = false;

					obj.transform.GetComponent<Player> ().character.Death = true;
					GuiManager.Instance.GameoverText.text = "Your dog met a road accident"; 
					GoogleAnalyticsV4.instance.LogEvent ("Mission Status " + PlayerPrefs.GetInt ("GACurrentLevel"), "Fail - Accident", "status", 1);
					SoundManager.Instance.PlayTireScreech ();
					foreach (Transform child in transform) {
							if (child.GetComponent<AutoMoveAndRotate> ()) {
							automoveandrotate = child.GetComponent<AutoMoveAndRotate> ();
			 				automoveandrotate.enabled = false;
							}
					}
			
						Invoke ("GameOver", 2);

				}
		}

		void GameOver ()
		{
				GuiManager.Instance.OnGameOver ();
				

		}
}
