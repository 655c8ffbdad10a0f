// The game's scenes as the editor would hold them, built in code: every object that a script reads, with its
// components, tags and wired fields. Sprites are blank placeholders.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LanlerelAnimations;
using LanlerelAnimations.Utilities;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Builds each scene in code; Host.Boot registers Splash as build index 0 and Scene01 as index 1.
/// Host.Load holds back waking while a build runs, so every field wired here is set before any
/// Awake or OnEnable, and components are then woken in the order they were added.
/// </summary>
public static class Scenes
{
	public static void Splash ()
	{
		Make ("Splash").AddComponent<Splash> ();
	}

	public static void Scene01 ()
	{
		// The only object tagged Player, so the go command and SmoothFollow find the dog by this
		// tag; their lookup takes the first active match in creation order.
		GameObject dog = Make ("Dog", x: 3, z: -5, tag: "Player");
		dog.AddComponent<Animal> ();
		dog.AddComponent<Animator> ();
		// Host.Contact hands each side the other's Collider, so without this one a script touched
		// by the dog would get null as its Collider argument.
		dog.AddComponent<BoxCollider> ();
		Player player = dog.AddComponent<Player> ();
		// Make sets the world position after the parent, so both dogs start at the origin rather
		// than at the dog; moving the dog later shifts them by the same step. Only Dog1 starts
		// active.
		GameObject[] dogs = { Make ("Dog1", dog), Make ("Dog2", dog, active: false) };

		Make ("GoogleAnalyticsV4").AddComponent<GoogleAnalyticsV4> ();
		Make ("AdsMobMangr").AddComponent<AdsMobMangr> ();
		Make ("InAppPurchaseScript").AddComponent<InAppPurchaseScript> ();
		Make ("tutorial").AddComponent<tutorial> ();
		Make ("Joystick", x: 100).AddComponent<Joystick> ();

		// Panel i is index i of gui.uiPanels. Only Panel0 starts active, and the objects below are
		// filed under Panel0, Panel1, Panel5 and Panel6.
		GameObject[] panels = Enumerable.Range (0, 10).Select (i => Make ("Panel" + i, active: i == 0)).ToArray ();
		// The range starts at 1, so LevelSelection i is pages[i - 1] and holds LevelButton i; only
		// the first page starts active.
		GameObject[] pages = Enumerable.Range (1, 3).Select (i => Make ("LevelSelection" + i, panels[5], active: i == 1)).ToArray ();
		Button[] levelButtons = Enumerable.Range (1, 3).Select (i => Make ("LevelButton" + i, pages[i - 1]).AddComponent<Button> ()).ToArray ();
		Make ("Banner", panels[5]).AddComponent<Banner> ().MyScreen = MyBannerScreen.OnTop;
		player.DogHealthSlider = Make ("DogHealth", panels[1]).AddComponent<Slider> ();

		GuiManager gui = Make ("GuiManager").AddComponent<GuiManager> ();
		gui.uiPanels = panels;
		gui.LevelSelectionScreen1 = pages[0];
		gui.LevelSelectionScreen2 = pages[1];
		gui.LevelSelectionScreen3 = pages[2];
		gui.LevelSelectionNextButton = Make ("Next", panels[5]);
		gui.LevelSelectionPreviousButton = Make ("Previous", panels[5], active: false);
		gui.rateuspnl = Make ("RateUs", active: false);
		gui.RunBarkButton = Make ("RunBark", panels[1]);
		gui.StayBarkButton = Make ("StayBark", panels[1]);
		gui.GameoverText = Make ("GameoverText").AddComponent<Text> ();
		gui.FinalPanelButtons = new[] { Make ("FinalButtons", panels[6], active: false) };
		gui.FinalLoadingAd = new[] { Make ("LoadingAd", panels[6]) };
		gui.BonesCollected = Make ("BonesCollected", panels[6]).AddComponent<Text> ();
		gui.ButtonSound = Make ("ButtonSound").AddComponent<AudioSource> ();
		gui.WorldDog = dogs;
		gui.helpImageOne = Make ("Help1", panels[0]);
		gui.helpImageTwo = Make ("Help2", panels[0], active: false);
		gui.nextButton = Make ("NextLevel", panels[6]);
		gui.DogShop = new[] { Make ("DogShop", active: false) };
		gui.doublebutton = Make ("DoubleButton", panels[6], active: false);
		gui.panelfreebones = Make ("FreeBones", active: false);

		MyInterstitialAd houseAd = Make ("HouseAd", panels[6]).AddComponent<MyInterstitialAd> ();
		houseAd.me = Make ("HouseAdImage", houseAd.gameObject);
		houseAd.Ad = houseAd.me.AddComponent<Image> ();
		houseAd.sprite = Enumerable.Range (1, 3).Select (i => new Sprite { name = "HouseAd" + i }).ToArray ();
		houseAd.URL = Enumerable.Range (1, 3).Select (i => "https://example.com/app" + i).ToArray ();
		Make ("Links").AddComponent<OpenURL> ();

		LevelManager levels = Make ("LevelManager").AddComponent<LevelManager> ();
		// levelsObjects, levelTextarray, levelButtons and levelTime each hold three entries, one
		// per level in the same order; all three level objects start inactive.
		levels.levelsObjects = Enumerable.Range (1, 3).Select (i => Make ("Level" + i, active: false)).ToArray ();
		levels.levelTextarray = Enumerable.Range (1, 3).Select (i => Make ("LevelText" + i, panels[1], active: false)).ToArray ();
		levels.levelButtons = levelButtons;
		levels.levelTime = new float[] { 12, 20, 30 };
		levels.timerText = Make ("TimerText", panels[1]).AddComponent<Text> ();
		levels.tutorialButton = Make ("TutorialButton", panels[1]);
		levels.normallevel = Make ("NormalLevel");
		levels.traillevel = Make ("TrialLevel", active: false);
		// DogShop is an inactive root, so DogCamera, as its child, is inactive in the hierarchy
		// though its own flag is on.
		levels.dogcamera = Make ("DogCamera", gui.DogShop[0]);
		levels.vidtrailbutton = Make ("VideoTrialButton", active: false);

		SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
		sound.soundOnButton = Make ("SoundOnButton", panels[0]);
		sound.musicOnButton = Make ("MusicOnButton", panels[0]);
		sound.musicAudioSource = Audio ("Music", sound);
		sound.bark = Audio ("Bark", sound);
		sound.herd = Audio ("Herd", sound);
		sound.growl = Audio ("Growl", sound);
		sound.dogRun = Audio ("DogRun", sound);
		sound.TireScreech = Audio ("TireScreech", sound);

		// DirectionalArrow's Update reads Bag.Instance, which is set only when the Bag made below
		// is woken; this works because waking waits until the whole build ends, and Update runs
		// only in frames.
		DirectionalArrow arrow = Make ("DirectionalArrow").AddComponent<DirectionalArrow> ();
		arrow.arrow = Make ("Arrow", arrow.gameObject);
		arrow.arrow.AddComponent<MeshRenderer> ();
		// SmoothFollow rewrites the camera's place in every LateUpdate, so z: -10 holds only until
		// the first frame.
		GameObject camera = Make ("Camera", z: -10);
		camera.AddComponent<Camera> ();
		camera.AddComponent<SmoothFollow> ();
		GameObject miniMap = Make ("MiniMap");
		miniMap.AddComponent<Camera> ();
		miniMap.AddComponent<MiniMap> ();
		Make ("Spawn", tag: "spawn");
		Make ("Try", x: 5, tag: "try");

		// The collider lets `go MissionStart` report a contact: the dog moves to (0, 0, 10), and
		// every component of both objects is sent OnTriggerEnter and OnCollisionEnter.
		GameObject start = Make ("MissionStart", z: 10);
		start.AddComponent<BoxCollider> ();
		MissionStart mission = start.AddComponent<MissionStart> ();
		mission.mission = Make ("Mission", start);
		mission.enemy = Make ("EnemyDog", start, z: 25);
		mission.enemy.AddComponent<NavMeshAgent> ();
		mission.enemy.AddComponent<Animator> ();
		mission.enemy.AddComponent<BoxCollider> ();
		Kangroo enemy = mission.enemy.AddComponent<Kangroo> ();
		enemy.HealthbarCanvas = Make ("EnemyHealthBar", mission.enemy, z: 25);
		enemy.HealthBar = enemy.HealthbarCanvas.AddComponent<Slider> ();

		Bag bag = Trigger (Make ("Bag", z: 40)).AddComponent<Bag> ();
		// `go Bag` sends the contact only to the dog and Bag, which switches this trigger on.
		// LevelCompleteCollider hears nothing until the dog is sent to LevelComplete itself,
		// because no physics reports the overlap.
		bag.levelCompleteTrigger = Trigger (Make ("LevelComplete", bag.gameObject, z: 40, tag: "LevelComplete"));
		bag.levelCompleteTrigger.AddComponent<LevelCompleteCollider> ();
		bag.extraMission = Make ("ExtraMission", x: 20, z: 40);

		Movement car = Trigger (Make ("Car", x: 30, z: -50)).AddComponent<Movement> ();
		car.goal = Make ("CarGoal", x: 30, z: 50).transform;
		car.Ismoving = true;
		// Spins 360 degrees a second about x; at the wait command's 1/30 s frames, that is 12
		// degrees a frame.
		Make ("Wheel", car.gameObject, x: 30, z: -50).AddComponent<AutoMoveAndRotate> ().rotateDegreesPerSecond = new Vector3 (360, 0, 0);

		prey prey = Make ("Prey", x: -40).AddComponent<prey> ();
		prey.gameObject.AddComponent<NavMeshAgent> ();
		prey.gameObject.AddComponent<Animator> ();
		// Integer division splits the five points into two rows: i 0 to 2 give z -8 at x -48, -40
		// and -32, and i 3 and 4 give z 8 at x -48 and -40.
		prey.destinations = Enumerable.Range (0, 5).Select (i => Make ("PreyDestination" + (i + 1), x: -40 + 8 * (i % 3 - 1), z: 8 * (i / 3 * 2 - 1))).ToArray ();

		AnimalCarry sheep = Trigger (Make ("Sheep", x: -40, z: 40)).AddComponent<AnimalCarry> ();
		sheep.gameObject.AddComponent<NavMeshAgent> ();
		sheep.gameObject.AddComponent<Animator> ();
		List<Transform> wayPoints = Enumerable.Range (1, 3).Select (i => Make ("SheepWaypoint" + i, x: -40, z: 40 + 5 * i)).Select (w => w.AddComponent<MWayPoint> ().transform).ToList ();
		// wayPoints is not public, so reflection sets it as a List<Transform>; if no field has
		// that name, GetField gives null and this line throws.
		typeof (AnimalCarry).GetField ("wayPoints", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (sheep, wayPoints);
		sheep.divert = Make ("Divert", x: -55, z: 40).transform;
		sheep.LookAt = Make ("LookAt", sheep.divert.gameObject, x: -55, z: 45);
		Trigger (Make ("HerdZone", x: -45, z: 40, tag: "herd"));

		PublicAnimation walker = Trigger (Make ("Walker", x: 40, z: 40)).AddComponent<PublicAnimation> ();
		walker.gameObject.AddComponent<Animator> ();
		walker.walk = true;
		walker.target = Trigger (Make ("WalkerTarget", x: 40, z: 50, tag: "target")).transform;
		Make ("HerdMover", x: 60).AddComponent<MoveCompleteHurd> ().target = Make ("HerdTarget", x: 60, z: 10).transform;
	}

	/// <summary>
	/// x and z are world coordinates because the position is set after the parent. y is always 0, a
	/// null tag keeps Untagged, and only active: false changes anything, since objects start
	/// active.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float z = 0, string tag = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = new Vector3 (x, 0, z);
		go.tag = tag ?? go.tag;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// The BoxCollider makes the go command send a contact when the dog is moved here, and gives
	/// touched scripts a non-null Collider for this object.
	/// </summary>
	static GameObject Trigger (GameObject go)
	{
		go.AddComponent<BoxCollider> ();
		return go;
	}

	static AudioSource Audio (string name, SoundManager sound)
	{
		return Make (name, sound.gameObject).AddComponent<AudioSource> ();
	}
}
