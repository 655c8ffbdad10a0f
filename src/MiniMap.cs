using UnityEngine;

public class MiniMap : MonoBehaviour
{
		private GameObject Player;

		// Use this for initialization
		void Start ()
		{
				Player = GameObject.FindGameObjectWithTag ("Player");
		}
	
		// Update is called once per frame
		void LateUpdate ()
		{
				// Follows the player in x and z but keeps its own height. LateUpdate runs after
				// the player has moved this frame.
				this.transform.position = new Vector3 (Player.transform.position.x, transform.position.y, Player.transform.position.z);
	
		}
}
