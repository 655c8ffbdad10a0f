using UnityEngine;

public class MoveCompleteHurd : MonoBehaviour {

	public Transform target;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Moves one unit per second and stops on the target without overshooting.
		transform.position = Vector3.MoveTowards (transform.position,target.position, Time.deltaTime);
		
	}
}
