/*
 * Starts a mission when the Player enters this trigger. It reveals the mission and enemy objects
 * hidden at Start, begins the level countdown, hides the directional arrow and disables the first
 * BoxCollider so the trigger fires once. Half a second later the game is paused by setting
 * timeScale to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionStart : MonoBehaviour 
{


	private static MissionStart instance;
	
	
	public static MissionStart Instance
	{
			get
			{
					return instance;
			}
	}
	public GameObject mission;
	public GameObject enemy;
	public bool followMission;
	// Use this for initialization
	
	void Awake()
	{
		instance = this;
	}

	void Start () 
	{
		mission.SetActive (false);
		enemy.SetActive (false);
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			SoundManager.Instance.growl.Stop();
			mission.SetActive (true);
			enemy.SetActive (true);
			followMission = true;
			LevelManager.Instance.istimerstart = true;
			DirectionalArrow.Instance.arrow.GetComponent<MeshRenderer> ().enabled = false;
			Invoke("TimeScaleIissue",0.5f);
			BoxCollider[] coll = gameObject.GetComponents<BoxCollider>();
			coll[0].enabled = false;
	     
		}
	}

	void TimeScaleIissue()
	{
		Time.timeScale = 0;

	}
}
