/*
 * Ends the level when the Player enters this trigger, unless Bag reports an extra quest. In that
 * case it shows the extra mission, hides the bag and this trigger, switches to UI state 7 and
 * pauses time.
 */
using UnityEngine;

public class LevelCompleteCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if (Bag.Instance.extraMission != null) 
		{
			Bag.Instance.extraMission.SetActive (false);
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{

		if (other.gameObject.tag == "Player")
		{
			if (!Bag.Instance.extraQuest)
			{
	
				GuiManager.Instance.OnLevelComplete();
				
			}
			
			else
			{
		
				Bag.Instance.extraMission.SetActive(true);
				Bag.Instance.lookAtTargetBag = false;
				Bag.Instance.lookAtExtraMission = true;
				Bag.Instance.gameObject.SetActive(false);
				gameObject.SetActive(false);
				GuiManager.Instance.UiState(7);
				Time.timeScale = 0;
				
			}
			
		}
	}
}
