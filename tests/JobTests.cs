/*
 * Drives the game through each job a player meets, from the splash screen through menus, levels,
 * fights, ads, shop and settings, checking panels, timers, saved prefs and printed output. Every
 * test inherits Play, whose constructor captures console output and boots the game through
 * Commands.Boot, so each case begins on the splash scene. Steps are text commands passed to Run,
 * which returns what was printed meanwhile. The Level, Mission and Complete helpers build on one
 * another: Level waits past the splash and selects a level, Mission adds the mission start and
 * resume, and Complete adds the bag and the finish.
 */
using LanlerelAnimations;
using LanlerelAnimations.Utilities;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

// One test a job that the game does, in the order a player meets them.
public class JobTests : Play
{
	[Fact]
	public void SplashLoadsScene01AfterThreeSeconds ()
	{
		// Together 2.9 and 0.2 make 3.1 s, the same wait as Menu, so the scene switch falls
		// between the two asserts.
		Run ("wait 2.9");
		Assert.Equal ("Splash", SceneManager.GetActiveScene ().name);
		Run ("wait 0.2");
		Assert.Equal ("Scene01", SceneManager.GetActiveScene ().name);
		Assert.True (On ("Panel0"));
	}

	[Fact]
	public void MenuPanelsPauseAndQuit ()
	{
		Run (Menu, "GuiManager OnQuit");
		Assert.True (On ("Panel4"));
		// Declining the quit returns to Panel0, and HelpNext swaps the first help page for the
		// second.
		Run ("GuiManager QuitNo", "GuiManager HelpNext");
		Assert.True (On ("Panel0") && On ("Help2") && !On ("Help1"));
		// Pausing shows Panel2 at once, but time runs on briefly, so after 0.3 s the scale is
		// still 1 and 0.2 s later it is 0.
		Run ("GuiManager OnPlay", "GuiManager OnPause", "wait 0.3");
		Assert.True (On ("Panel2"));
		Assert.Equal (1, Time.timeScale);
		Run ("wait 0.2");
		Assert.Equal (0, Time.timeScale);
		Run ("GuiManager OnResume", "wait 0.5");
		Assert.True (On ("Panel1"));
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("Application.Quit", Run ("GuiManager QuitYes"));
	}

	[Fact]
	public void LevelSelectionPages ()
	{
		// Two steps forward reach the third and last page, where Next hides; two steps back reach
		// the first, where Previous hides.
		Run (Menu, "GuiManager OnLevelPanel", "GuiManager NextLevelSelectionScreen", "GuiManager NextLevelSelectionScreen");
		Assert.True (On ("Panel5") && On ("LevelSelection3") && !On ("LevelSelection2") && !On ("Next") && On ("Previous"));
		Run ("GuiManager PreviousLevelSelectionScreen", "GuiManager PreviousLevelSelectionScreen");
		Assert.True (On ("LevelSelection1") && !On ("LevelSelection2") && On ("Next") && !On ("Previous"));
	}

	[Fact]
	public void LevelStartsAtSpawnFacingTheMission ()
	{
		Level (2);
		// Only Level2 shows, the dog stands on the spawn facing +z, the timer starts at 20, and
		// only the first level button is interactable.
		Assert.True (On ("Level2") && !On ("Level1") && !On ("Level3") && On ("Panel1"));
		Assert.Equal (Host.Find ("Spawn").transform.position, Host.Find ("Dog").transform.position);
		Assert.Equal ("(0.00, 0.00, 1.00)", Forward ("Dog"));
		Assert.Equal (20, Get<LevelManager> ("LevelManager").gameTimer);
		Assert.True (Get<Button> ("LevelButton1").interactable);
		Assert.False (Get<Button> ("LevelButton2").interactable);
	}

	[Fact]
	public void MissionStartShowsTheEnemyAndFreezesTime ()
	{
		Level (2);
		// The mission start shows the mission and enemy, starts the timer and hides the guide
		// arrow; 0.6 s later time freezes until OnResume.
		Run ("go MissionStart");
		Assert.True (On ("Mission") && On ("EnemyDog") && Get<LevelManager> ("LevelManager").istimerstart);
		Assert.False (Get<MeshRenderer> ("Arrow").enabled);
		Run ("wait 0.6");
		Assert.Equal (0, Time.timeScale);
		Run ("GuiManager OnResume");
		Assert.True (!On ("Mission") && Get<MeshRenderer> ("Arrow").enabled && On ("Panel1"));
	}

	[Fact]
	public void TimerRunsOutToTimeout ()
	{
		// Mission(2) leaves the 20-second timer running; 5 more seconds show 00:14, and 15 further
		// seconds run it out, counted as one attempt.
		Mission (2);
		Run ("wait 5");
		Assert.Equal ("00:14", Text ("TimerText"));
		Run ("wait 15");
		Assert.Equal ("Timeout", Text ("GameoverText"));
		Assert.True (On ("Panel8"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Pref ("levelAttempts"));
	}

	[Fact]
	public void EnemyDogBitesIsHaltedAndDies ()
	{
		Mission (1);
		Run ("wait 4");
		Player dog = Get<Player> ("Dog");
		// After four seconds near the enemy, health lies between 100 and 149 and the health bar
		// between 0.67 and 0.99.
		Assert.InRange (dog.dogHealth, 100, 149);
		Assert.InRange (dog.DogHealthSlider.value, 0.67f, 0.99f);
		Kangroo enemyDog = Get<Kangroo> ("EnemyDog");
		Run ("set Dog IsAttacking true");
		float health = dog.dogHealth, enemy = enemyDog.kangrooHealth;
		// Sixty frames of 1/60 s make exactly one second, so the losses below are per-second rates
		// while attacking: 6 for the dog, 24 for the enemy.
		for (int i = 0; i < 60; i++) Host.Frame (1 / 60f);
		Assert.Equal (6, health - dog.dogHealth, 1);
		Assert.Equal (24, enemy - enemyDog.kangrooHealth, 1);
		// With Action set the dog takes no damage, so health read 0.1 s in must still hold a
		// second later.
		Run ("set Dog IsAttacking false", "set Dog Action true", "wait 0.1");
		float halted = dog.dogHealth;
		Run ("wait 1");
		Assert.Equal (halted, dog.dogHealth);
		// Five more seconds of attacking kill the enemy, setting its animator to 3, hiding its
		// health bar and turning its collider off.
		Run ("set Dog Action false", "set Dog IsAttacking true", "wait 5");
		Assert.True (enemyDog.isDead);
		Assert.Equal ("preyanim=3", Get<Animator> ("EnemyDog").ToString ());
		Assert.False (On ("EnemyHealthBar") || Get<BoxCollider> ("EnemyDog").enabled);
	}

	[Fact]
	public void CarHitsTheDog ()
	{
		Level (1);
		Run ("wait 1");
		Assert.True (Host.Find ("Car").transform.position.z > -50);
		// Touching the car stops it and its wheel spin, plays the screech at full volume and shows
		// the accident game over on Panel3.
		string said = Run ("go Car", "wait 2.5");
		Assert.False (Get<Movement> ("Car").Ismoving || Get<AutoMoveAndRotate> ("Wheel").enabled);
		Assert.Contains ("TireScreech plays at volume 1", said);
		Assert.Equal ("Your dog met a road accident", Text ("GameoverText"));
		Assert.True (On ("Panel3"));
	}

	[Fact]
	public void PreyFleesAndDiesHerdAndPeopleMove ()
	{
		Level (1);
		Vector3 sheep = Host.Find ("Sheep").transform.position, walker = Host.Find ("Walker").transform.position;
		Run ("set Dog IsAttacking true");
		// Four touches half a second apart, with the dog attacking, move the prey off its start
		// and into animator state 3.
		for (int i = 0; i < 4; i++) Run ("go Prey", "wait 0.5");
		Assert.NotEqual (new Vector3 (-40, 0, 0), Host.Find ("Prey").transform.position);
		Assert.Equal ("preyanim=3", Get<Animator> ("Prey").ToString ());
		Assert.True (Host.Find ("Sheep").transform.position.x < sheep.x);
		Run ("go Sheep", "wait 1");
		Assert.True (Host.Find ("Sheep").transform.position.z > sheep.z);
		Run ("touch Sheep HerdZone");
		Assert.True (Get<AnimalCarry> ("Sheep").herd);
		// At zero health the sheep stays put: the position taken 0.1 s later must not change over
		// the next second.
		Run ("set Sheep preyHealth 0", "wait 0.1");
		Vector3 dead = Host.Find ("Sheep").transform.position;
		Run ("wait 1");
		Assert.Equal (dead, Host.Find ("Sheep").transform.position);
		// At the finish the sheep loses its carry behaviour and idles, and the walker idles at its
		// target after moving forward.
		Run ("touch Sheep LevelComplete", "touch Walker WalkerTarget");
		Assert.False (Get<AnimalCarry> ("Sheep").enabled);
		Assert.Equal ("preyanim=0", Get<Animator> ("Sheep").ToString ());
		Assert.Equal ("publicanim=0", Get<Animator> ("Walker").ToString ());
		Assert.True (Host.Find ("Walker").transform.position.z > walker.z && Host.Find ("HerdMover").transform.position.z > 0);
		Vector3 dog = Host.Find ("Dog").transform.position;
		// The minimap sits over the dog at ground height; the camera follows 5 above and 10 behind
		// on z.
		Assert.Equal (new Vector3 (dog.x, 0, dog.z), Host.Find ("MiniMap").transform.position);
		Assert.Equal (new Vector3 (dog.x, 5, dog.z - 10), Host.Find ("Camera").transform.position);
	}

	[Fact]
	public void BagOpensLevelComplete ()
	{
		Level (1);
		Assert.Equal ("(0.00, 0.00, 1.00)", Forward ("Arrow"));
		// Without the bag, touching the finish does not open Panel6.
		Run ("go LevelComplete");
		Assert.False (On ("Panel6"));
		string said = Run ("go Bag", "go LevelComplete");
		Assert.True (On ("Panel6") && On ("DoubleButton"));
		// Level 1 completes with 60 bones, saved as the total, and an interstitial ad is printed.
		Assert.Equal ("= 60", Text ("BonesCollected"));
		Assert.Equal (60, Pref ("TotalBones"));
		Assert.Contains ("AdMob: interstitial shown", said);
	}

	[Fact]
	public void ExtraQuestTurnsToTheExtraMission ()
	{
		Level (1);
		// With extraQuest set, the finish opens the extra mission on Panel7 instead of Panel6,
		// freezes time and turns the arrow to (0.45, 0, 0.89), the unit vector along (1, 0, 2).
		Run ("set Bag extraQuest true", "go Bag", "go LevelComplete", "wait 0.1");
		Assert.True (On ("ExtraMission") && On ("Panel7") && !On ("Bag") && !On ("Panel6"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("(0.45, 0.00, 0.89)", Forward ("Arrow"));
	}

	[Theory]
	[InlineData ("GuiManager OnRestart", "Level1")]
	[InlineData ("GuiManager OnNextLevel", "Level2")]
	[InlineData ("GuiManager LoadToMenu", "Panel5")]
	[InlineData ("GuiManager reconfirm", "Panel0")]
	public void AfterALevelTheSplashLeadsBack (string button, string shown)
	{
		// Each completion button first goes back to the splash; after the Menu wait its target
		// shows, and Panel1 is on only when a level loads again.
		Complete (1);
		Run ("LevelManager NextLevelReportLevelStart", button);
		Assert.Equal ("Splash", SceneManager.GetActiveScene ().name);
		Run (Menu);
		Assert.True (On (shown));
		Assert.Equal (shown.StartsWith ("Level"), On ("Panel1"));
	}

	[Theory]
	[InlineData ("LevelManager videoextratime 1", 0)]
	[InlineData ("LevelManager videoebones 2", 260)]
	[InlineData ("GuiManager videoebones 3", 120)]
	[InlineData ("LevelManager watchvideoetial 4", 60)]
	public void RewardedVideosPay (string button, int bones)
	{
		// After level 1 with 60 bones: extra time sets the timer to 59 and resumes play; case 2
		// raises the total to 260; case 3 doubles the shown bones to 120 and hides the double
		// button; case 4 opens the level panel and adds nothing.
		Complete (1);
		string said = Run (button);
		Assert.Contains ("Unity Ads: rewardedVideo shown to the end", said);
		Assert.Equal (bones == 0 ? 59 : 12, Get<LevelManager> ("LevelManager").gameTimer);
		Assert.True (On (bones == 0 ? "Panel1" : bones == 60 ? "Panel5" : "Panel6"));
		Assert.Equal (bones == 0 ? 60 : bones, Pref ("TotalBones"));
		Assert.Equal (bones == 120 ? "= 120" : "= 60", Text ("BonesCollected"));
		Assert.Equal (bones != 120, On ("DoubleButton"));
	}

	[Fact]
	public void AdsBannerInterstitialAndHouseAd ()
	{
		string said = Run (Menu, "GuiManager OnLevelPanel");
		Assert.Contains ("AdMob: banner shown at Top", said);
		Assert.Contains ("AdMob: banner hidden", Run ("GuiManager OnPlay"));
		Assert.Contains ("AdMob: interstitial shown", Run ("GuiManager Showadds"));
		// Each showing of state 6 moves to the next house ad image, so the second showing gives
		// HouseAd3.
		Run ("GuiManager UiState 6");
		Assert.Equal ("HouseAd2", Get<Image> ("HouseAdImage").sprite.name);
		Run ("GuiManager UiState 1", "GuiManager UiState 6");
		Assert.Equal ("HouseAd3", Get<Image> ("HouseAdImage").sprite.name);
		Assert.Contains ("Application.OpenURL: https://example.com/app3", Run ("HouseAd OnClick"));
		Run ("GuiManager EnableButtons");
		Assert.True (On ("FinalButtons") && !On ("LoadingAd"));
		// Clearing the ad singleton and rebooting with Panel5 active checks that a new manager
		// still shows the top banner when the level panel is open at load.
		AdsMobMangr.Instance = null;
		Host.Boot (("Splash", Scenes.Splash), ("Scene01", () => { Scenes.Scene01 (); Host.Find ("Panel5").SetActive (true); }));
		Assert.Contains ("AdMob: banner shown at Top", Run (Menu));
	}

	[Fact]
	public void DogShopChosenDogAndTrial ()
	{
		PlayerPrefs.SetInt ("CurrentDog", 2);
		Run (Menu);
		Assert.True (On ("Dog2") && !On ("Dog1"));
		Run ("GuiManager OnClickDogShop");
		Assert.True (On ("DogShop") && !On ("Panel0"));
		// A trial of dog 2 loads the trial level at the Try point; leaving it returns to the dog
		// shop instead of the menu.
		Run ("LevelManager TurnOntrial 2", "LevelManager SelectLevel 1");
		Assert.True (On ("TrialLevel") && !On ("NormalLevel") && On ("Panel1"));
		Assert.Equal (Host.Find ("Try").transform.position, Host.Find ("Dog").transform.position);
		Run ("GuiManager LoadToMenu");
		Assert.True (On ("DogShop") && !On ("TrialLevel") && !On ("Panel1"));
		Run ("GuiManager OnClickDogShopBack");
		Assert.True (!On ("DogShop") && On ("Panel0"));
		Run ("GuiManager OnClickYesNotEnoughCoins");
		Assert.True (On ("Panel9"));
		Run ("GuiManager OnClickNoNotEnoughCoins");
		Assert.False (On ("Panel9") || On ("Panel0"));
	}

	[Fact]
	public void BonesStoreAnswersUnpaid ()
	{
		// An unpaid purchase of item 3 adds no bones; leaving the shop then offers free bones, and
		// accepting closes that offer.
		string said = Run (Menu, "GuiManager OnClickBuyItem 3");
		Assert.Contains ("Store: com.unity3d.allavia.police.dog.simulator2017.10000bones not paid", said);
		Assert.Equal (0, Pref ("TotalBones"));
		Run ("GuiManager BackfromShop");
		Assert.True (On ("FreeBones"));
		Run ("GuiManager panlfreboneYES");
		Assert.False (On ("FreeBones"));
	}

	[Fact]
	public void SoundAndMusicSwitchesAreKept ()
	{
		// Switching off silences effects and music and shows the On buttons, and the settings
		// persist across a return to the splash and menu.
		Run (Menu, "SoundManager SoundOff", "SoundManager MusicOff");
		Assert.Equal (0, Get<AudioSource> ("TireScreech").volume + Get<AudioSource> ("Bark").volume + Get<AudioSource> ("Music").volume);
		Assert.True (On ("SoundOnButton") && On ("MusicOnButton"));
		Run ("GuiManager reconfirm", Menu);
		Assert.Equal (0, Get<AudioSource> ("TireScreech").volume + Get<AudioSource> ("Music").volume);
		Run ("SoundManager SoundOn", "SoundManager MusicOn");
		// Switched back on, screech and music return to volume 1, and music stopped by hand
		// restarts within 0.1 s.
		Assert.Equal (2, Get<AudioSource> ("TireScreech").volume + Get<AudioSource> ("Music").volume);
		Assert.False (On ("SoundOnButton") || On ("MusicOnButton"));
		Get<AudioSource> ("Music").Stop ();
		Run ("wait 0.1");
		Assert.True (Get<AudioSource> ("Music").isPlaying);
	}

	[Fact]
	public void RateUsAndLinks ()
	{
		Run (Menu);
		Host.Find ("RateUs").SetActive (true);
		// Closing or rating hides the prompt; rating opens the store page and saves haserateus as
		// 2.
		Run ("GuiManager Closerts");
		Assert.False (On ("RateUs"));
		Host.Find ("RateUs").SetActive (true);
		Assert.Contains ("Application.OpenURL: market://details?id=com.example.dog", Run ("GuiManager RateUS"));
		Assert.False (On ("RateUs"));
		Assert.Equal (2, Pref ("haserateus"));
		Assert.Contains ("Application.OpenURL: market://search?q=pub:Example Studio", Run ("GuiManager MoreApps"));
		Assert.Contains ("Application.OpenURL: https://example.com/page", Run ("Links OpenTab https://example.com/page"));
	}

	[Fact]
	public void BarkButtonsFollowTheJoystick ()
	{
		// Dragging the joystick 150 to the right shows the running bark button; releasing shows
		// the standing one.
		Run (Menu, "GuiManager OnPlay", "drag 150 0", "wait 0.1");
		Assert.True (On ("RunBark") && !On ("StayBark"));
		Run ("release", "wait 0.1");
		Assert.True (!On ("RunBark") && On ("StayBark"));
	}

	[Fact]
	public void CameraTurnsAroundTheDogWhilePanning ()
	{
		Level (1);
		// Holding the pan button for a second swings the camera a quarter turn around the dog,
		// from 10 behind to 10 on the -x side at the same height; releasing returns it behind.
		Run ("wait 0.1", "GuiManager CameraPanButtonDown", "wait 1");
		Assert.Equal ("(-10.00, 5.00, 0.00)", Host.Find ("Camera").transform.position.ToString ());
		Run ("GuiManager CameraPanButtonUp", "wait 0.1");
		Assert.Equal ("(0.00, 5.00, -10.00)", Host.Find ("Camera").transform.position.ToString ());
	}

	[Fact]
	public void PublicHelpers ()
	{
		// IsOdd holds for negative numbers too, and the waypoint list counts only active
		// waypoints.
		Assert.True (GuiManager.IsOdd (-3) && !GuiManager.IsOdd (4));
		Run (Menu);
		Assert.Equal (3, MWayPoint.WayPoints.Count);
		Host.Find ("SheepWaypoint2").SetActive (false);
		Assert.Equal (2, MWayPoint.WayPoints.Count);
	}
}
