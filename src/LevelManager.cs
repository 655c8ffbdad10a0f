/*
 * Manages level selection, unlocking, the per-level countdown and trial-mode switching, and
 * reports mission progress to Google Analytics. Level numbers arrive 1-based from the UI and are
 * kept 0-based in currentLevelNo. PlayerPrefs carries progress across sessions under
 * GACurrentLevel, unlocklevel, Reload and TotalBones. The static trail value selects normal (1) or
 * trial (2) mode, which steers both the spawn point and the menu objects shown. Rewarded-video
 * entry points store a case number in InAppPurchaseScript.RewaredVideoCase before asking
 * AdsMobMangr to show a video.
 */
using UnityEngine;
using UnityEngine.UI;
using LanlerelAnimations;

public class LevelManager : MonoBehaviour
{
	public void ReportLevelStart(int currentLevelNo) {
		PlayerPrefs.SetInt ("GACurrentLevel", currentLevelNo);
		GoogleAnalyticsV4.instance.LogEvent ("Mission Status " + currentLevelNo, "status", "Start",1);
	}
	
	public void NextLevelReportLevelStart() {
		// Logs the stored level, increments GACurrentLevel and logs a start for the new number;
		// for example, 4 becomes 5.
		GoogleAnalyticsV4.instance.LogEvent ("Mission Status " + PlayerPrefs.GetInt ("GACurrentLevel"), "Next", "status", 1);	
		PlayerPrefs.SetInt ("GACurrentLevel", (PlayerPrefs.GetInt ("GACurrentLevel") + 1));
		GoogleAnalyticsV4.instance.LogEvent ("Mission Status " + PlayerPrefs.GetInt ("GACurrentLevel"), "Start", "status", 1);	
	}
	
	//timer related
	private static LevelManager instance;

	public static LevelManager Instance {
			get {
				return instance;
			}
	}
	/// <summary>
	/// Because the field is static, the mode is shared by every instance and outlives scene loads.
	/// </summary>
	public static int trail=1;
	public GameObject[] levelsObjects;
	public Button[] levelButtons;
	public float[] levelTime;
	public GameObject[] levelTextarray;
	public float gameTimer;
	public Text timerText;
	public bool istimerstart;
	public GameObject currentLevelObect;
	public int currentLevelNo;
	public GameObject Player;
	public Camera minimap;
	public int[] minimapSize;
	public Text levelText;
	public bool levelStart;
	public GameObject tutorialButton;
	public GameObject normallevel;
	public GameObject traillevel;
	public GameObject dogcamera;
	public GameObject vidtrailbutton;
	
	void Awake ()
	{
		instance = this;


		Player = GameObject.FindGameObjectWithTag ("Player");
		// Button interactivity is set from saved progress as soon as the manager wakes.
		lockLevelButton ();
		Init ();
	}
	
	public void Init ()
	{
		Player = GameObject.FindGameObjectWithTag ("Player");
	}
	
	public void SelectLevel (int levelNo)
	{
		Init ();
		
		// UI passes 1-based numbers, so after this decrement level 1 maps to index 0 of
		// levelsObjects, levelTime and levelTextarray.
		levelNo--;
		currentLevelNo = levelNo;
		// Only index 0 has a trial layout; every other level uses the normal layout even when
		// trail is 2.
		if (currentLevelNo == 0 && trail==2) {
			dogcamera.SetActive(false);
			traillevel.SetActive(true);
			normallevel.SetActive(false);
			GuiManager.Instance.OnClickDogShopBack();
		} else {
			traillevel.SetActive(false);
			normallevel.SetActive(true);
		}
		if (currentLevelNo == 0) {
			tutorialButton.SetActive (true);
		} else {
			tutorialButton.SetActive (false);
		}
		PlayerPrefs.SetInt ("Reload", currentLevelNo);
		// Rebind resets the player animal's Animator to its default state before the level begins.
		GuiManager.Instance.PlayerAnimal.GetComponent<Animator>().Rebind();
		for (int i=0; i<levelsObjects.Length; i++) {
			
			if (levelNo == i) {
				currentLevelObect = levelsObjects [i];
				levelsObjects [i].SetActive (true);
				levelTextarray [i].SetActive (true);
				
				// On the last level, where the index equals the button count minus one, the Next
				// button is hidden.
				if (currentLevelNo >= (levelButtons.Length - 1)) 
				{
					GuiManager.Instance.nextButton.SetActive(false);
				}
				// The countdown starts from this level's levelTime entry, so that array needs at
				// least as many entries as levelsObjects.
				gameTimer = levelTime [i];
				if(trail == 2)
				{
					// Trial mode spawns at the object tagged try and normal mode at the one tagged
					// spawn. In both cases the player then faces MissionStart.
					Player.transform.position = GameObject.FindGameObjectWithTag ("try").transform.position;
				}
				else
				{

				Player.transform.position = GameObject.FindGameObjectWithTag ("spawn").transform.position;
				}
				
				Player.transform.LookAt (MissionStart.Instance.gameObject.transform.position);
				Bag.Instance.levelCompleteTrigger.SetActive (false);
				Time.timeScale = 1;
				GuiManager.Instance.UiState (1);	
				levelStart = true;
				
			} else {
				levelsObjects [i].SetActive (false);
				
			}
		}
	}



	public void videofortrial()
	{
		dogcamera.SetActive(false);
		traillevel.SetActive(false);
		normallevel.SetActive(true);
		GuiManager.Instance.OnClickDogShopBack();

		GuiManager.Instance.OnLevelPanel();
	}

	public void watchvideoetial(int a)
	{
		InAppPurchaseScript.Instance.RewaredVideoCase = a;
		AdsMobMangr.Instance.showVideo();
	}

	/// <summary>
	/// Sets trail from the argument, then shows the trial layout and its video button and hides the
	/// dog camera.
	/// </summary>
	public void TurnOntrial(int a)
	{
		trail = 2;
		trail = a;
		vidtrailbutton.SetActive (true);
		dogcamera.SetActive (false);
		traillevel.SetActive(true);
		normallevel.SetActive(false);
		print (traillevel.activeInHierarchy);

	}

	public void exittrail()
	{
		trail = 1;
		dogcamera.SetActive (true);
		traillevel.SetActive(false);
		vidtrailbutton.SetActive (false);
		normallevel.SetActive(true);
		GuiManager.Instance.OnClickDogShop();
	}
	public void UnlockNextLevel ()
	{
		// For GACurrentLevel 12 through 23, unlocklevel advances to GACurrentLevel only when it is
		// exactly one behind: for example, 14 becomes 15. Outside that range it advances by one
		// only if it equals the level just played, so replaying an older level unlocks nothing.
		if (PlayerPrefs.GetInt ("GACurrentLevel") >= 12 && PlayerPrefs.GetInt ("GACurrentLevel") < 24) 
		{
			if (PlayerPrefs.GetInt ("unlocklevel") == PlayerPrefs.GetInt ("GACurrentLevel") - 1) {
				PlayerPrefs.SetInt ("unlocklevel", PlayerPrefs.GetInt ("GACurrentLevel"));
			}
		}
		else if (PlayerPrefs.GetInt ("unlocklevel") == currentLevelNo) {
			PlayerPrefs.SetInt ("unlocklevel", PlayerPrefs.GetInt ("unlocklevel") + 1);
	   }
		lockLevelButton();
	}
	
	public void lockLevelButton ()
	{
		for (int i =0; i<levelButtons.Length; i++) {
			// Button i is enabled when i is at most unlocklevel. With nothing saved, GetInt
			// returns 0, so only the first button is usable.
			if (i <= PlayerPrefs.GetInt ("unlocklevel")) {
				levelButtons [i].interactable = true;
			} else {
				levelButtons [i].interactable = false;
			}
		}

	}
	
	public void RestartLevel ()
	{
		// SelectLevel expects the 1-based number, hence the +1.
		SelectLevel (currentLevelNo + 1);


	}
	public void Extratime()
	{
		
		GuiManager.Instance.OnResume();

	// Extra time sets the countdown to 59 seconds rather than adding to what is left, and restarts
	// counting.
	gameTimer = 59;


	int timeInt = (int)gameTimer;

	timerText.text = timeInt.ToString();

	istimerstart = true;


	}

	public void videoextratime(int a)
	{
		InAppPurchaseScript.Instance.RewaredVideoCase = a;
		AdsMobMangr.Instance.showVideo();
	}

	public void Freebones()
	{
	PlayerPrefs.SetInt("TotalBones", PlayerPrefs.GetInt("TotalBones") + 200);
}

	public void videoebones(int a)
	{
		InAppPurchaseScript.Instance.RewaredVideoCase = a;
		AdsMobMangr.Instance.showVideo();
	}



	public void Update()
	{

		// The countdown runs only when GACurrentLevel is above 1, so levels numbered 1 or lower
		// are untimed.
		if (istimerstart == true && PlayerPrefs.GetInt ("GACurrentLevel") > 1) {

			gameTimer -= Time.deltaTime;

			int timeInt = (int)gameTimer;
			timerText.text = timeInt.ToString();

			// The whole-second text written just above is replaced here by mm:ss. For example,
			// 125.7 seconds gives 2 minutes and 5 seconds, shown as 02:05.
			int minutes = Mathf.FloorToInt (gameTimer / 60F);
			int seconds = Mathf.FloorToInt (gameTimer - minutes * 60);
			string niceTime = string.Format ("{0:00}:{1:00}", minutes, seconds);
			timerText.text = niceTime;
		
			// Clearing istimerstart stops the countdown, so the timeout is logged and game over is
			// raised only once.
			if (gameTimer <= 0) {
				GuiManager.Instance.GameoverText.text = "Timeout"; 
				GoogleAnalyticsV4.instance.LogEvent ("Mission Status " + PlayerPrefs.GetInt ("GACurrentLevel"), "Fail - Timeout", "status", 1);
				GuiManager.Instance.OnGameOver ();
				istimerstart = false;

			}
		}

		
	}
}
