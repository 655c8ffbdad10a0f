/*
 * Drives the game's menus and in-level UI by switching one panel at a time in uiPanels through
 * UiState, and reacts to level outcomes with bone rewards, ads, analytics and a rating prompt.
 * PlayerPrefs carries state across scene reloads: the restart, next-level and back-to-menu buttons
 * write a flag and reload build scene 0, and Start reads that flag, picks the panel and level,
 * then clears it. Awake runs first to activate the chosen dog model and find the player animal.
 * Game over and pause freeze time after a 0.4 second Invoke, which OnResume cancels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using System;

///
/// GuiManager.cs
/// This handles all the Gui interactions in the game
///
public class GuiManager :  MonoBehaviour {

	/// <summary>
	/// Three pages of level buttons; the next and previous methods move one page at a time and hide
	/// the arrow that has no page beyond it.
	/// </summary>
	public GameObject LevelSelectionScreen1;
    public GameObject LevelSelectionScreen2;
    public GameObject LevelSelectionScreen3;

    public GameObject LevelSelectionPreviousButton;
    public GameObject LevelSelectionNextButton;
	public GameObject rateuspnl;
	/// <summary>
	/// Static values mirrored from PlayerPrefs: hasrateus from "haserateus", where 2 means the
	/// rating page was already opened, and rts from the "rts" count of completed levels.
	/// </summary>
	public static int hasrateus=1;
	public static int rts;


	public GameObject MiniMap;


	public GameObject RunBarkButton;
	public GameObject StayBarkButton;

	public Text GameoverText;
	public GameObject[] FinalPanelButtons;
	public GameObject[] FinalLoadingAd;

	List<LanlerelAnimations.Animal> theAnimals;
	[HideInInspector]
	public LanlerelAnimations.Animal PlayerAnimal;

	/// <summary>
	/// Set by every Awake with no duplicate check, so the most recent GuiManager is the one
	/// Instance returns.
	/// </summary>
	static GuiManager instance;

	public Text BonesCollected;
	/// <summary>
	/// Bones paid for the current level, kept so doublebones can pay the same amount again.
	/// </summary>
	int BonesRewarded = 0;

	/// <summary>
	/// Set once the level is completed; it blocks a second payout and makes OnGameOver return
	/// early.
	/// </summary>
	bool isLevelCompleted = false;

	public float dogHealth;
	public Slider DogHealthSlider;

	[Header("Gameover Buttons")]
	public Button[] GameoverButtons;

	private GameObject player;


	public AudioSource ButtonSound;

	public GameObject[] WorldDog;

	public GameObject[] uiPanels;

    //player health bar
    public Image playerHelth;

	public GameObject helpImageOne;
	public GameObject helpImageTwo;

	/// <summary>
	/// Index of the last panel passed to UiState.
	/// </summary>
	public int currentUiState;

    public GameObject levelParent;
	//restart and nextLevelLoader
	public bool reload;
    public Scene currentScene;
    public string sceneName;
    public  bool nextload;


    public GameObject nextButton;
    public static GuiManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// Raised on game over and on first level completion, and lowered when UiState reaches panel 6.
    /// </summary>
    private bool ShowAd;

	void Awake()
	{
        instance = this;

        // Time scale is global and survives scene loads, so a freeze from a pause or game over is
        // lifted here.
        Time.timeScale = 1;

        player = GameObject.FindGameObjectWithTag("Player");

        // CurrentDog is stored one-based, so a saved 3 activates WorldDog[2]; with no key yet, as
        // on the first run before Start seeds it, the first dog is used.
        if (PlayerPrefs.HasKey("CurrentDog"))
        {
            ReferencePlayerDog(PlayerPrefs.GetInt("CurrentDog") - 1);
        }
        else
        {
            ReferencePlayerDog(0);
        }
        
	}

	public void ReferencePlayerDog(int index)
	{
		
		// All dog models are hidden first so only the chosen one stays active; the index must fall
		// within WorldDog.
		foreach(GameObject dogModel in WorldDog)
		{
			dogModel.SetActive(false);
		}
		WorldDog[index].SetActive(true);

		// Takes the animal tagged Player from the shared animal collection; if several carry the
		// tag, the last one found is kept.
		theAnimals= LanlerelAnimations.Animal.Animals;
		foreach(LanlerelAnimations.Animal animal in theAnimals)
		{
			if(animal.CompareTag("Player"))
			{
				PlayerAnimal = animal;
			}
		}
	}

    public void NextLevelSelectionScreen()
    {
        // Forward paging: page 1 goes to 2, page 2 goes to 3, and on page 3 nothing changes.
        if (LevelSelectionScreen1.activeSelf)
        {
            LevelSelectionScreen1.SetActive(false);
            LevelSelectionScreen2.SetActive(true);
            LevelSelectionScreen3.SetActive(false);

            LevelSelectionNextButton.SetActive(true);
            LevelSelectionPreviousButton.SetActive(true);
        }
        else if (LevelSelectionScreen2.activeSelf)
        {
            LevelSelectionScreen1.SetActive(false);
            LevelSelectionScreen2.SetActive(false);
            LevelSelectionScreen3.SetActive(true);

            LevelSelectionNextButton.SetActive(false);
            LevelSelectionPreviousButton.SetActive(true);
        }
    }

    public void PreviousLevelSelectionScreen()
    {
        // Backward paging: page 2 goes to 1, page 3 goes to 2, and on page 1 nothing changes.
        if (LevelSelectionScreen2.activeSelf)
        {
            LevelSelectionPreviousButton.SetActive(false);
            LevelSelectionNextButton.SetActive(true);
            LevelSelectionScreen1.SetActive(true);
            LevelSelectionScreen2.SetActive(false);
            LevelSelectionScreen3.SetActive(false);
        }

        else if(LevelSelectionScreen3.activeSelf)
        {
            LevelSelectionPreviousButton.SetActive(true);
            LevelSelectionNextButton.SetActive(true);
            LevelSelectionScreen1.SetActive(false);
            LevelSelectionScreen2.SetActive(true);
            LevelSelectionScreen3.SetActive(false);
        }
    }

    void Start ()
	{
		// Resets the static trial mode, which LoadToMenu checks for the value 2.
		LevelManager.trail = 0;
		// A first run is detected by none of these keys existing; only then are the defaults
		// written, with just the first dog unlocked.
		if(!PlayerPrefs.HasKey("Dog1")&&!PlayerPrefs.HasKey("Dog2")
			&&!PlayerPrefs.HasKey("Dog3")&&!PlayerPrefs.HasKey("Dog4")&&!PlayerPrefs.HasKey("Dog5")
			&&!PlayerPrefs.HasKey("Dog6")&&!PlayerPrefs.HasKey("Dog7")&&!PlayerPrefs.HasKey("Dog8")
			&&!PlayerPrefs.HasKey("backtomainmenu")&&!PlayerPrefs.HasKey("levelAttempts"))
		{
			PlayerPrefs.SetInt("Dog1",1);
			PlayerPrefs.SetInt("Dog2",0);
			PlayerPrefs.SetInt("Dog3",0);
			PlayerPrefs.SetInt("Dog4",0);
			PlayerPrefs.SetInt("Dog5",0);
			PlayerPrefs.SetInt("Dog6",0);
			PlayerPrefs.SetInt("Dog7",0);
			PlayerPrefs.SetInt("Dog8",0);
			PlayerPrefs.SetInt("CurrentDog",1);
			PlayerPrefs.SetInt("levelAttempts",0);
			PlayerPrefs.SetInt("backtomainmenu", 0);
		}
		
        // Flags are checked in priority order: back-to-menu, restart, next level, then the scene
        // name. Each flag is cleared after use so it only affects the load that follows its button
        // press.
        currentScene= SceneManager.GetActiveScene();
        sceneName= currentScene.name;
        if (PlayerPrefs.GetInt("backtomainmenu") == 1)
        {
            UiState(5);
            PlayerPrefs.SetInt("backtomainmenu", 0);
            Time.timeScale = 1;
        }
        else if (PlayerPrefs.GetInt("reload") == 1)
        {
            UiState(1);
            // Restart selects the level read from "Reload" plus one, so a stored 4 selects level
            // 5.
            LevelManager.Instance.SelectLevel(PlayerPrefs.GetInt("Reload")+1);

            reload = false;
            PlayerPrefs.SetInt("reload", 0);
            Time.timeScale = 1;

        }
        else if (PlayerPrefs.GetInt("nextload")==1)
        {
            // A stored NextLevel of -1, written by OnNextLevel for GACurrentLevel 12, selects
            // level 1 here.
            LevelManager.Instance.SelectLevel(PlayerPrefs.GetInt("NextLevel") + 2);

            UiState(1);
			nextload = false;
			PlayerPrefs.SetInt("nextload", 0);
            Time.timeScale = 1;
      }
       
        else if (sceneName== "level1")
        {
            // The level1 scene opens on panel 0 with time frozen until a button starts it again.
            UiState(0);
            Time.timeScale =0;
          

        }
        else if (sceneName == "level2")
        {
            UiState(1);
            Time.timeScale = 1;
        }
		
	
	}



	void Update()
	{
        // Any exception from the tutorial or joystick lookups is swallowed so the Escape handling
        // below still runs every frame.
        try
        {
            if (tutorial.Instance.isTutorialStart == false || PlayerPrefs.GetInt("titorial") == 1)
            {
                if (Joystick.Instance != null)
                {
                    // A joystick at rest, with zero squared length, shows the stay bark button;
                    // any movement shows the run bark button instead.
                    if (Joystick.Instance.inputVector.sqrMagnitude == 0)
                    {
                        RunBarkButton.SetActive(false);
                        StayBarkButton.SetActive(true);
                    }
                    else
                    {
                        RunBarkButton.SetActive(true);
                        StayBarkButton.SetActive(false);
                    }
                }
            }
        }
        catch (Exception)
        {
        }

        // Escape steps back through the panels: 0 goes to 4 as OnQuit does, 4 goes to 0 through
        // OnMenu, 1 pauses to 2, and 2 resumes to 1.
        if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (uiPanels [0].activeSelf) {
				UiState (4);
			} else if (uiPanels [4].activeSelf) {
				OnMenu ();
			} else if (uiPanels [1].activeSelf) {
				OnPause ();
			} else if (uiPanels [2].activeSelf) {
				OnResume ();
			}
		}
    }
		
	/// <summary>
	/// The C# remainder keeps the sign, so -3 % 2 is -1; that is still nonzero and -3 counts as
	/// odd.
	/// </summary>
	public static bool IsOdd(int value)
	{
		return !(value % 2 == 0);
	}

    public void OnGameOver()
    {

        // A completed level can no longer be lost.
        if (isLevelCompleted)
        { return; }
		// Only the first game over of this instance counts an attempt; later calls just repeat the
		// panel switch.
		if (isGameover == false) {
			ShowAd = true;

				
			PlayerPrefs.SetInt ("levelAttempts", PlayerPrefs.GetInt ("levelAttempts") + 1);
		}
		isGameover = true;

        SoundManager.Instance.bark.Stop();
        SoundManager.Instance.growl.Stop();

        // The panel appears 0.4 s later; Invoke runs on scaled time, so it only fires while time
        // is not frozen.
        Invoke("GameOverInvoke", 0.4f);
    }

	void GameOverInvoke()
	{
		// A timer at or below zero means time ran out and shows panel 8; any other loss shows
		// panel 3.
		if (LevelManager.Instance.gameTimer <= 0)
		{
			UiState (8);
		}
		else
		{
			UiState(3);
		}

		Time.timeScale = 0;
	}

    public void OnPlay()
    {
        UiState(1);
        Time.timeScale = 1;
    }

    public void OnQuit()
    {
        UiState(4);
    }

    public GameObject[] DogShop;

    /// <summary>
    /// Shop items replace every main panel; OnClickDogShopBack reverses this and then leaves only
    /// panel 0 visible.
    /// </summary>
    public void OnClickDogShop()
    {
        foreach (GameObject item in DogShop)
        {
            item.SetActive(true);
        }

        foreach (GameObject item in uiPanels)
        {
            item.SetActive(false);
        }

    }

    public void OnClickDogShopBack()
    {
        foreach (GameObject item in DogShop)
        {
            item.SetActive(false);
        }

        foreach (GameObject item in uiPanels)
        {
            item.SetActive(true);
        }

        UiState(0);
    }

	public GameObject doublebutton;
    public void OnLevelComplete()
    {
		// The interstitial is requested on every call, including repeats after the level was
		// already completed.
		AdsMobMangr.Instance.ShowInterstitial ();
        if (!isLevelCompleted)
        {
			// The double-bones button only appears when a rewarded video is ready to play.
			if (AdsMobMangr.Instance.isrewardedVideoAvailable ()) {
				doublebutton.SetActive (true);
			} else {
				doublebutton.SetActive (false);
			}

            // The remaining timer is truncated before scaling: 12.7 s left gives 12 * 5 = 60
            // bones.
            BonesRewarded = (int)LevelManager.Instance.gameTimer * 5;
            PlayerPrefs.SetInt("TotalBones", PlayerPrefs.GetInt("TotalBones") + BonesRewarded);
            BonesCollected.text = "= " + BonesRewarded.ToString();

            GoogleAnalyticsV4.instance.LogEvent("Mission Status " + PlayerPrefs.GetInt("GACurrentLevel"), "Pass", "status", 1); //Google Analytics Event

            Debug.Log("Mission Status " + PlayerPrefs.GetInt("GACurrentLevel") + " Pass");
            ShowAd = true;
			PlayerPrefs.SetInt ("levelAttempts", PlayerPrefs.GetInt ("levelAttempts") + 1);
			// rts counts completed levels across sessions; the prompt shows on every fifth one (5,
			// 10, 15) unless haserateus is 2, which RateUS sets. On all other counts the prompt is
			// hidden.
			rts = PlayerPrefs.GetInt ("rts");
				rts++;
			PlayerPrefs.SetInt ("rts", rts);
			if (rts == 5 || rts % 5 == 0) {
				hasrateus = PlayerPrefs.GetInt ("haserateus");
				
				if (rts > 1 && hasrateus != 2) {
					
					rateuspnl.SetActive (true);
				} 

					

			}
			else{
				rateuspnl.SetActive (false);
			}
        }

        
        // Set even on repeat calls; the unlock and panel 6 still run every time.
        isLevelCompleted = true;
        SoundManager.Instance.bark.Stop();
        SoundManager.Instance.growl.Stop();
        LevelManager.Instance.UnlockNextLevel();

        UiState(6);
    }

	/// <summary>
	/// Called by the rewarded video handler in AdsMobMangr for case 3 after a finished video; the
	/// button is hidden so the extra payout is offered once.
	/// </summary>
	public void doublebones(){
		// With 60 bones earned, the level pays its 60 once more and BonesRewarded becomes 120.
		PlayerPrefs.SetInt("TotalBones", PlayerPrefs.GetInt("TotalBones") + BonesRewarded);
		BonesRewarded += BonesRewarded;
		print ("these are the bones now" + BonesCollected);
		BonesCollected.text = "= " + BonesRewarded.ToString();
		doublebutton.SetActive (false);
	}

	/// <summary>
	/// Stores which reward a finished video grants, read by the switch in AdsMobMangr (1 extra
	/// time, 2 free bones, 3 double bones, 4 trial), then shows the rewarded video.
	/// </summary>
	public void videoebones(int a)
	{
		
		InAppPurchaseScript.Instance.RewaredVideoCase = a;

		// Show the ad:
		AdsMobMangr.Instance.showVideo();
	}
    void LevelCOmpleteInvoke()
    {
        Time.timeScale = 0;
    }

    public void OnPause()
    {
        SoundManager.Instance.bark.Stop();
        SoundManager.Instance.growl.Stop();

        UiState(2);
        // Panel 2 shows at once, but time stops 0.4 s later through PauseInvoke.
        Invoke("PauseInvoke", 0.4f);

    }
	public void Closerts()
	{
		 rateuspnl.SetActive (false);
	}
    public void PauseInvoke()
    {
        Time.timeScale = 0;
    }

    public void OnResume()
    {
        // Cancels a pending PauseInvoke, so a quick resume is not followed by a freeze.
        CancelInvoke();
        DirectionalArrow.Instance.arrow.GetComponent<MeshRenderer>().enabled = true;
        MissionStart.Instance.mission.SetActive(false);
        Time.timeScale = 1;
        UiState(1);
    }

	public void reconfirm(){
        // Reloads build scene 0 without writing any flag.
        SceneManager.LoadScene(0);


    }
  


    /// <summary>
    /// IDs 1 to 6 map to the bone packs; any other ID does nothing.
    /// </summary>
    public void OnClickBuyItem(int ID)
    {
        switch (ID)
        {
            case 1:
                InAppPurchaseScript.Instance.Buy2000Bones();
                break;
            case 2:
                InAppPurchaseScript.Instance.Buy5000Bones();
                break;
            case 3:
                InAppPurchaseScript.Instance.Buy10000Bones();
                break;
            case 4:
                InAppPurchaseScript.Instance.Buy15000Bones();
                break;
            case 5:
                InAppPurchaseScript.Instance.Buy40000Bones();
                break;
            case 6:
                InAppPurchaseScript.Instance.Buy100000Bones();
                break;
        }
    }

    #region Button Clicks

    public void OnNextLevel()
    {

        // At GACurrentLevel 36 or above there is no next level and the button does nothing.
        if (PlayerPrefs.GetInt("GACurrentLevel") >= 36)
        {
            return;
        }

        // For GACurrentLevel 12 to 23 the stored value is the level minus 13, so 17 stores 4 and
        // Start then selects 6; other levels store the current level number, which Start raises by
        // two.
        if (PlayerPrefs.GetInt("GACurrentLevel") >= 12 && PlayerPrefs.GetInt("GACurrentLevel") < 24)
        {
            switch (PlayerPrefs.GetInt("GACurrentLevel"))
            {
                case 12: PlayerPrefs.SetInt("NextLevel", -1); break;
                case 13: PlayerPrefs.SetInt("NextLevel", 0); break;
                case 14: PlayerPrefs.SetInt("NextLevel", 1); break;
                case 15: PlayerPrefs.SetInt("NextLevel", 2); break;
                case 16: PlayerPrefs.SetInt("NextLevel", 3); break;
                case 17: PlayerPrefs.SetInt("NextLevel", 4); break;
                case 18: PlayerPrefs.SetInt("NextLevel", 5); break;
                case 19: PlayerPrefs.SetInt("NextLevel", 6); break;
                case 20: PlayerPrefs.SetInt("NextLevel", 7); break;
                case 21: PlayerPrefs.SetInt("NextLevel", 8); break;
                case 22: PlayerPrefs.SetInt("NextLevel", 9); break;
                case 23: PlayerPrefs.SetInt("NextLevel", 10); break;
                    
            }

            
        }
        else
        {
            PlayerPrefs.SetInt("NextLevel", LevelManager.Instance.currentLevelNo);
        }
		
		// LoadScene takes effect at the next frame, so the lines after it still run and the flag
		// is saved before the new scene's Start reads it.
		SceneManager.LoadScene(0);
        UiState(5);
        nextload = true;
        PlayerPrefs.SetInt("nextload", 1);
    }

    public void OnLevelPanel()
    {
        PlayerPrefs.SetInt("MenuTapped", 0);
        ButtonSound.Play();
        UiState(5);
    }

	public void OnRestart()
	{
        // As in OnNextLevel, the reload flag written below is in place before the reloaded scene's
        // Start runs.
        SceneManager.LoadScene(0);

        UiState (1);
        GoogleAnalyticsV4.instance.LogEvent("Mission Status " + PlayerPrefs.GetInt("GACurrentLevel"), "Restart", "status", 1); //Google Analytics Event
		reload = true;
		PlayerPrefs.SetInt("reload", 1);
    }

    public void LoadToMenu()
    {
		// In trial mode (trail 2) the level manager ends the trial and no scene is loaded;
		// otherwise the menu flag makes Start open panel 5 after the reload.
		if (LevelManager.trail == 2) {
            
			LevelManager.Instance.exittrail ();
			reload = false;
        }
        else {
			PlayerPrefs.SetInt("MenuTapped", 1);
			reload = false;
			PlayerPrefs.SetInt("backtomainmenu",1);
	
			SceneManager.LoadScene(0);
			
			
		}
    }

     public void OnMenu()
    {
		reload=false;
        UiState(0);
    }



	public void HelpNext()
	{
		helpImageOne.SetActive(false);
		helpImageTwo.SetActive(true);
	}

	public void HelpPrevious()
	{
		helpImageOne.SetActive(true);
		helpImageTwo.SetActive(false);
	}

    public void CloseHelp()
    {
        UiState(0);
    }

    #endregion
    #region QuitPanel

    /// <summary>
    /// Button for quit application and back rest 
    /// app is logically connecting with 
    /// MenuButton & QuitPanelButton
    /// </summary>

    public void QuitYes()
    {
        Application.Quit();
    }

    public void QuitNo()
    {
        UiState(0);
    }


    #endregion

    #region More Apps and RateUS

    public void MoreApps()
    {
        // Opens a market search for apps published under Application.companyName.
        Application.OpenURL("market://search?q=pub:" + Application.companyName);

    }

    public void RateUS()
    {
        // Value 2 stops OnLevelComplete from showing the rating prompt again.
        PlayerPrefs.SetInt("haserateus", 2);
        rateuspnl.SetActive(false);
        Application.OpenURL("market://details?id=" + Application.identifier);

    }
   #endregion

 public GameObject panelfreebones;


   public void BackfromShop()
    {
        // The free bones offer only appears while a rewarded video is ready.
        if(AdsMobMangr.Instance.isrewardedVideoAvailable())
        
        {
            panelfreebones.SetActive(true);
        }
        else
        {
            panelfreebones.SetActive(false);
        }

        
    }
    //claim yess from panlefrebone
    public void panlfreboneYES()
    {
        panelfreebones.SetActive(false);
    }

    /// <summary>
    ///    UI MANAGER PART
    /// </summary>
    public void UiState(int value)
    {
		currentUiState = value;
        // Exactly one panel is left active; a value outside the array leaves all of them hidden.
        for (int i = 0; i <= uiPanels.Length - 1; i++)
        {
            if (i == value)
            {
                uiPanels[i].SetActive(true);
            }
            else
            {
                uiPanels[i].SetActive(false);
            }
        }

        print(" this is state" + value);
        // Reaching panel 6 consumes a pending ad flag; no ad is shown here.
        if (ShowAd)
        {
            if (value == 6)
            {
                ShowAd = false;
            }

        }
    }

    /// <summary>
    /// Latched by the first OnGameOver so repeat calls don't count another attempt.
    /// </summary>
    bool isGameover;

	/// <summary>
	/// Swaps the final panel's buttons for its loading-ad objects; EnableButtons swaps them back.
	/// </summary>
	void DisableButtons(){
		foreach (GameObject GO in FinalLoadingAd) {
			GO.SetActive (true);
		}
		foreach (GameObject BT in FinalPanelButtons) {
			BT.SetActive (false);
		}
	}
	public void Showadds(){
		AdsMobMangr.Instance.ShowInterstitial();
	}
	public void EnableButtons(){
		// Ends with time frozen at 0, whatever it was before.
		Time.timeScale = 1;
		foreach (GameObject GO in FinalLoadingAd) {
			GO.SetActive (false);
		}
		foreach (GameObject BT in FinalPanelButtons) {
			BT.SetActive (true);
		}
		Time.timeScale = 0;
	}

	/// <summary>
	/// True only while the camera pan button is held down.
	/// </summary>
	public bool isCameraPanning;
        
           
    public void CameraPanButtonDown()
    {
        isCameraPanning = true;
    }

    public void CameraPanButtonUp()
    {
        isCameraPanning = false;
    }

   /// <summary>
   /// Restores the main panels and then shows only panel 9.
   /// </summary>
   public  void OnClickYesNotEnoughCoins()
    {
        OnClickDogShopBack();
        UiState(9);
    }

    /// <summary>
    /// Hides every main panel, leaving none active.
    /// </summary>
    public void OnClickNoNotEnoughCoins()
    {
        foreach (GameObject item in uiPanels)
        {
            item.SetActive(false);
        }
    }


}
