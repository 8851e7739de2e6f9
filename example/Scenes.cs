/*
 * Builds every scene of the game in code, as the engine's scenes would. Each BuildOrder entry
 * pairs a scene name with a method that creates the GameObjects, tags, children and component
 * fields that the scripts look up. Host.Start and SceneManager.LoadScene pick an index into that
 * array, and the Host clears the old objects before it calls the method. Make is the shared
 * builder, and Panel makes objects that start hidden. The level scene wires the rickshaw, camera,
 * music, canvas UI, the pick-up stop and the hidden drop-off stop together. Park moves the
 * rickshaw onto a stop and sends it trigger messages frame by frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The build order that the scripts imply, each scene a method that creates the objects, tags,
/// children and fields they look up, as the engine's scenes would. Missing art is a blank placeholder.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The position in this array is the build index. LoadScene (3) opens Levels, and indices 4 to
	/// 6 all reuse LevelScene, so the three levels are built the same way.
	/// </summary>
	public static readonly (string, System.Action)[] BuildOrder = {
		("Splash", SplashScene), ("MainMenu", MainMenuScene), ("LevelSelection", LevelSelectionScene),
		("Levels", LevelsScene), ("Level1", LevelScene), ("Level2", LevelScene), ("Level3", LevelScene)
	};

	static GameObject Make (string name, Transform parent = null, string tag = "Untagged", float x = 0, float y = 0, float z = 0) {
		// The constructor registers the object with Host.objects, so nothing else is needed for
		// Find and the frame loop to see it.
		GameObject g = new GameObject (name);
		g.tag = tag;
		g.transform.parent = parent;
		// This is set after the parent, so the coordinates are local to that parent. For example,
		// Back becomes z -1 relative to the rickshaw.
		g.transform.localPosition = new Vector3 (x, y, z);
		return g;
	}
	static GameObject Panel (string name) {
		GameObject panel = Make (name);
		// A hidden panel is skipped by Find, FindObjectOfType, Awake and the frame loop until a
		// script shows it.
		panel.SetActive (false);
		return panel;
	}
	static AudioClip Clip (string name) {
		// Only the name matters: AudioSource.Play logs it, and the tests look for lines such as
		// "Plays GameEnd".
		return new AudioClip { name = name };
	}
	static Slider ParkSlider (GameObject parkGOB) {
		Slider slider = parkGOB.AddComponent<Slider> ();
		// The slider starts full at 100, the value that the leaving-early test expects to find
		// again after the rickshaw exits.
		slider.value = 100;
		return slider;
	}

	static void SplashScene () {
		// AddComponent runs Awake before time is set. The value is in place by the first Frame,
		// when Start runs.
		Make ("Splash").AddComponent<SplashScreen> ().time = 2;
	}
	static void MainMenuScene () {
		MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
		menu.loading = Panel ("Loading");
		menu.nativeAD = Make ("NativeAD");
		Make ("Admob", null, "Admob").AddComponent<AdmobAds> ();
	}
	static void LevelSelectionScene () {
		LevelSelection selection = Make ("LevelSelection").AddComponent<LevelSelection> ();
		selection.modeBG = Make ("ModeBG");
		selection.loading = Panel ("Loading");
		Make ("Admob", null, "Admob").AddComponent<AdmobAds> ();
		Make ("InterstitialAdTest").AddComponent<InterstitialAdTest> ();
	}
	static void LevelsScene () {
		LevelsSceneScript menu = Make ("LevelsMenu").AddComponent<LevelsSceneScript> ();
		menu.Loading = Panel ("Loading");
		menu.rewardedPanel = Panel ("RewardedPanel");
		menu.noAdsPanel = Panel ("NoAdsPanel");
		menu.levels = new GameObject [3];
		for (int i = 0; i < 3; i++) {
			menu.levels [i] = Make ("LevelButton" + (i + 1));
			// The buttons get CurrValue 4, 5 and 6. With LockLevels 5, the tests expect the second
			// button's Lock to be hidden and the third's to be shown.
			menu.levels [i].AddComponent<LevelLockingCheck> ().CurrValue = i + 4;
			// Label is made first, so Lock becomes child 1, the index the tests read.
			Make ("Label", menu.levels [i].transform);
			Make ("Lock", menu.levels [i].transform);
		}
		Make ("RewardedVideo").AddComponent<RewardedVideoAdTest> ();
		// This source has no clip, so Play logs the object's name, "Plays ButtonSound".
		Make ("ButtonSound").AddComponent<AudioSource> ();
	}
	static void LevelScene () {
		// Park and the tests find the rickshaw by the Player tag.
		GameObject rickshaw = Make ("Rickshaw", null, "Player");
		rickshaw.AddComponent<Rigidbody> ();
		rickshaw.AddComponent<BoxCollider> ();
		rickshaw.AddComponent<RCCCarControllerV2> ();
		Transform r = rickshaw.transform;
		Make ("PassengerSit", r, "PassengerSit");
		Make ("Back", r, "Back", 0, 0, -1);
		Make ("BackBack", r, "BackBack", 0, 0, -3);
		Make ("Seat", r, "Seat");
		for (int i = 1; i <= 3; i++)
			Make ("Seat" + i, r, i.ToString (), i * 0.6f - 1.2f, 0.6f, -0.2f);
		Make ("TyreLeft", r).AddComponent<TyreRotation> ();
		Make ("TyreRight", r).AddComponent<TyreRotation> ();

		GameObject camera = Make ("Camera", null, "MainCamera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<RCCCarCamera> ();
		// SmoothFollow starts disabled; the pick-up test expects it to be enabled once the
		// rickshaw parks.
		camera.AddComponent<SmoothFollow> ().enabled = false;

		GameObject music = Make ("SoundManager", null, "SoundManager");
		music.AddComponent<AudioSource> ();
		SoundManager sound = music.AddComponent<SoundManager> ();
		sound.clips = new [] { Clip ("Music1"), Clip ("Music2"), Clip ("Music3"), Clip ("Music4") };
		sound.gameEnd = Clip ("GameEnd");

		GameObject canvas = Make ("Canvas", null, "Canvas");
		UIScript ui = canvas.AddComponent<UIScript> ();
		// TimeText is a child of Timer, and the free-mode test checks that this parent is hidden.
		ui.mainTimeText = Make ("TimeText", Make ("Timer").transform).AddComponent<Text> ();
		ui.objective = Panel ("Objective");
		ui.dia_pause = Panel ("Pause");
		ui.dia_success = Panel ("Success");
		ui.dia_failed = Panel ("Failed");
		ui.loading = Panel ("Loading");
		ui.timebar = Make ("TimeBar");
		ui.btn_pause = Make ("PauseButton");
		// The controls panel starts off-screen at x -300, and ChangeControlls slides it between
		// there and 0.
		ui.dia_controls = Make ("Controls", null, "Untagged", -300);
		ui.arrowButton = Make ("Arrow").AddComponent<Image> ();
		ui.left = new Sprite { name = "Left" };
		ui.right = new Sprite { name = "Right" };
		// A drop-off adds this score to TotalScore: 50 saved becomes 150 in the test.
		ui.score = 100;
		GameOverRewarded over = canvas.AddComponent<GameOverRewarded> ();
		over.rewardedPanel = Panel ("GameOverRewardedPanel");
		over.noAdsPanel = Panel ("NoAdsPanel");
		// These share UIScript's own success and failed dialogs, so a rewarded ad on the game-over
		// screen swaps the same panels.
		over.levelComplete = ui.dia_success;
		over.levelFail = ui.dia_failed;
		Make ("RewardedVideo").AddComponent<RewardedVideoAdTest> ();

		// The pick-up stop is at z 20 and the passengers wait at z 16, so they have to walk to the
		// parked rickshaw.
		GameObject pickUp = Make ("PickUp", null, "Untagged", 0, 0, 20);
		pickUp.AddComponent<BoxCollider> ();
		ParkScript park = pickUp.AddComponent<ParkScript> ();
		park.parkGOB = Make ("PickUpPark");
		park.parkSlider = ParkSlider (park.parkGOB);
		park.afterParkTransform = Make ("PickUpPlace", pickUp.transform).transform;
		PassengerManager manager = Make ("Passengers").AddComponent<PassengerManager> ();
		park.passengers = new PassengerInRikshaw [3];
		for (int i = 0; i < 3; i++) {
			GameObject passenger = Make ("Passenger" + (i + 1), manager.transform, "Untagged", i * 2 - 2, 0, 16);
			passenger.AddComponent<Animator> ();
			park.passengers [i] = passenger.AddComponent<PassengerInRikshaw> ();
			park.passengers [i].seatNum = i + 1;
			park.passengers [i].speed = 2;
			// PassengerOut stays off until a drop-off needs it.
			passenger.AddComponent<PassengerOut> ().enabled = false;
		}

		GameObject dropOff = Make ("DropOff", null, "Untagged", 0, 0, 60);
		// The stop is hidden before its components are added, so DropScript is not woken and
		// GameObject.Find misses the stop until the pick-up shows it.
		dropOff.SetActive (false);
		dropOff.AddComponent<BoxCollider> ();
		DropScript drop = dropOff.AddComponent<DropScript> ();
		drop.parkGOB = Make ("DropOffPark");
		drop.parkSlider = ParkSlider (drop.parkGOB);
		drop.afterParkTransform = Make ("DropOffPlace", dropOff.transform).transform;
		// This is the object the pick-up test expects to become active once everyone is seated.
		manager.nextDestination = dropOff;
	}

	/// <summary>
	/// The physics' part: the rickshaw drives into the stop, which gets OnTriggerEnter, then
	/// OnTriggerStay each frame while its collider is enabled, for that many seconds of frames.
	/// </summary>
	public static void Park (string stopName, float seconds) {
		// Find sees only active objects, so the stop must already be shown. DropOff is hidden
		// until the pick-up ends.
		GameObject stop = GameObject.Find (stopName);
		GameObject rickshaw = GameObject.FindGameObjectWithTag ("Player");
		rickshaw.transform.position = stop.transform.position;
		// SendMessage calls OnTriggerEnter on every component of the stop that has it, passing the
		// rickshaw's collider.
		stop.SendMessage ("OnTriggerEnter", rickshaw.GetComponent<BoxCollider> ());
		// There is one 0.02-second frame per step. For example, 8 seconds gives 400 frames.
		for (int i = 0; i < seconds * 50; i++) {
			// The check runs each frame, so once a script disables the stop's collider,
			// OnTriggerStay stops as it would in physics.
			if (stop.GetComponent<BoxCollider> ().enabled)
				stop.SendMessage ("OnTriggerStay", rickshaw.GetComponent<BoxCollider> ());
			Host.Frame (0.02f);
		}
	}
}
