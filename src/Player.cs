/*
 * Tracks the player dog's health on a 150-point scale, resetting it whenever the object is enabled
 * and showing it as a 0–1 slider. Other scripts lower dogHealth through the static Instance. Once
 * it reaches zero, Update marks the character dead, logs the failure and calls GameOver after two
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using LanlerelAnimations;



public class Player : MonoBehaviour {

	private static Player instance;

	public float dogHealth;
	public Slider DogHealthSlider;
	public iLanlerelInputs character;
	 
	 
		public static Player Instance {
				get {
						return instance;
				}
		}

	void OnEnable()
	{
		dogHealth = 150;
		DogHealthSlider.value = 1f;
	}
		// Use this for initialization
		void Awake ()
		{
				instance = this;
		character = GetComponent<iLanlerelInputs>();
	}

		// Update is called once per frame
		void Update ()
		{

		DogHealthSlider.value = dogHealth/ 150f;
				// The Death check makes this fire once, because later frames see Death already
				// set.
				if (dogHealth <= 0 && !character.Death) 
				{
			GuiManager.Instance.GameoverText.text = "Killed by Enemy Dog"; 
			GoogleAnalyticsV4.instance.LogEvent ("Mission Status " + PlayerPrefs.GetInt ("GACurrentLevel"), "Fail - Dead", "status", 1);
						character.Death = true;
						Invoke ("GameOver", 2);
				
				}
		}

		void GameOver ()
		{

				GuiManager.Instance.OnGameOver ();


		}
}
