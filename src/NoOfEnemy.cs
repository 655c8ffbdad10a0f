using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds only an array of enemies; Start and Update do nothing.
/// </summary>
public class NoOfEnemy : MonoBehaviour {

	// Use this for initialization
	public GameObject[] enemy;
	void Start ()
	{

	
	}
	
	// Update is called once per frame
	void Update () 
	{
	

	}
}
