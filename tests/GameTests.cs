using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {
	StringWriter log;

	// Opens a scene of the example's build order with fresh saved data, as the game would load it.
	T Open<T> (int scene, int lockLevels = 4, int timeMode = 1, bool adReady = true) {
		// A new writer per call means the log holds only what Debug.Log printed since this Open.
		Console.SetOut (log = new StringWriter ());
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("LockLevels", lockLevels);
		PlayerPrefs.SetInt ("TimeMode", timeMode);
		// This decides what IsReady returns in the stub and whether Show reports Finished or
		// Failed.
		Advertisement.isInitialized = adReady;
		Time.timeScale = 1;
		Host.Start (Scenes.BuildOrder);
		// Host.Start has just built the splash at index 0. This only marks the wanted scene
		// pending, and the Frame below replaces the splash with it and runs Start and Update once.
		SceneManager.LoadScene (scene);
		Host.Frame (0.02f);
		return Find<T> ();
	}
	/// <summary>
	/// Hidden objects are skipped, so a component on a hidden panel gives null.
	/// </summary>
	static T Find<T> () {
		return UnityEngine.Object.FindObjectOfType<T> ();
	}
	static string Scene () {
		Host.Frame (0.02f);
		return SceneManager.GetActiveScene ().name;
	}
	/// <summary>
	/// The result is false both for an object that is absent and for one that is hidden.
	/// </summary>
	static bool Active (string name) {
		return GameObject.Find (name) != null;
	}
	static Transform Player () {
		return GameObject.FindGameObjectWithTag ("Player").transform;
	}

	[Fact]
	public void SplashInitialisesAdsKeepsLocksAndOpensMainMenu () {
		// Ads start uninitialised here, so the assertion shows that the splash itself initialised
		// them. The saved LockLevels of 9 is expected to stay.
		Open<SplashScreen> (0, 9, adReady: false);
		Assert.True (Advertisement.isInitialized);
		Assert.Equal (9, PlayerPrefs.GetInt ("LockLevels"));
		// After the saved data is wiped and the splash reloaded, LockLevels is expected to come
		// back as 4.
		PlayerPrefs.DeleteAll ();
		SceneManager.LoadScene (0);
		Host.Frame (0.02f);
		Assert.Equal (4, PlayerPrefs.GetInt ("LockLevels"));
		// The splash's time is 2. After 1.9 seconds of frames it still shows, and 0.2 more passes
		// 2 and gives the pending load a frame to open MainMenu.
		Host.Run (1.9f);
		Assert.Equal ("Splash", SceneManager.GetActiveScene ().name);
		Host.Run (0.2f);
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void MainMenuKeepsScreenAwakeShowsBannerAndButtonsWork () {
		// The value is set to 0 first, so the assertion proves that the main menu set NeverSleep.
		Screen.sleepTimeout = 0;
		MainMenu menu = Open<MainMenu> (1);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		menu.More ();
		menu.Exit ();
		Assert.Contains ("AdMob shows a banner", log.ToString ());
		Assert.Contains ("Opens https://", log.ToString ());
		Assert.Contains ("Quits", log.ToString ());
		menu.Play ();
		Assert.Equal ("LevelSelection", Scene ());
	}

	[Fact]
	public void LevelSelectionRotatesInterstitialsAndBckBtnGoesBack () {
		LevelSelection.adsCounter = 0;
		// adsCounter is static and survives each Open. Five loads in a row are expected to show
		// the networks in this order, with the fifth wrapping back to Unity Ads.
		foreach (string ad in new [] { "Unity Ads shows", "AdMob shows an interstitial", "Chartboost shows", "InterstitialAdTest shows", "Unity Ads shows" }) {
			Open<LevelSelection> (2);
			Assert.Contains (ad, log.ToString ());
		}
		LevelSelection.adsCounter = 0;
		Open<LevelSelection> (2, adReady: false).BckBtn ();
		Assert.Contains ("Chartboost shows", log.ToString ());
		Assert.DoesNotContain ("AdMob shows an interstitial", log.ToString ());
		Assert.Equal ("MainMenu", Scene ());
	}

	[Fact]
	public void ModeButtonsSetTimeModeAndLoadLevelOpensScene () {
		LevelSelection selection = Open<LevelSelection> (2);
		selection.Free ();
		// The default of 5 tells a TimeMode written as 0 apart from a missing key.
		Assert.Equal (0, PlayerPrefs.GetInt ("TimeMode", 5));
		Assert.False (selection.modeBG.activeSelf);
		selection.Time ();
		Assert.Equal (1, PlayerPrefs.GetInt ("TimeMode"));
		selection.LoadLevel (3);
		Assert.True (selection.loading.activeSelf);
		Assert.Equal ("Levels", Scene ());
	}

	[Fact]
	public void LevelIsOpenAtItsCurrValueAndLockedBelow () {
		// LockLevels 5 opens the button with CurrValue 5 (index 1) and keeps the one with 6 (index
		// 2) locked.
		LevelsSceneScript menu = Open<LevelsSceneScript> (3, 5);
		Assert.False (menu.levels [1].transform.GetChild (1).gameObject.activeSelf);
		Assert.True (menu.levels [2].transform.GetChild (1).gameObject.activeSelf);
	}

	[Fact]
	public void LevelsMenuResetsTimeScaleAndOpensUnlockedLevels () {
		LevelsSceneScript menu = Open<LevelsSceneScript> (3);
		// The time scale is forced to 0 before the reload, to prove that the levels menu sets it
		// back to 1. The frame itself then has a deltaTime of 0.
		Time.timeScale = 0;
		SceneManager.LoadScene (3);
		Host.Frame (0.02f);
		Assert.Equal (1, Time.timeScale);
		menu = Find<LevelsSceneScript> ();
		// The argument is a build index: 4 opens Level1 and 5 opens Level2. With LockLevels 4,
		// level 5 opens the rewarded panel instead.
		menu.RedirectLevel (5);
		Assert.True (menu.rewardedPanel.activeSelf);
		menu.RedirectLevel (4);
		Assert.True (menu.Loading.activeSelf);
		Assert.Equal ("Level1", Scene ());
		// The fresh Open resets the log, so the ButtonSound line can only come from Level2.
		Open<LevelsSceneScript> (3).Level2 ();
		Assert.Contains ("Plays ButtonSound", log.ToString ());
		Assert.Equal ("LevelSelection", Scene ());
	}

	[Fact]
	public void WatchedRewardedAdUnlocksTheNextLevel () {
		LevelsSceneScript menu = Open<LevelsSceneScript> (3);
		menu.RedirectLevel (5);
		menu.HideRewarded ();
		Assert.False (menu.rewardedPanel.activeSelf);
		// The stub's Show calls back at once with Finished, so LockLevels is already 5 with no
		// frame run.
		menu.ShowRewardedLevel ();
		Assert.Equal (5, PlayerPrefs.GetInt ("LockLevels"));
		Host.Frame (0.02f);
		Find<LevelsSceneScript> ().RedirectLevel (5);
		Assert.Equal ("Level2", Scene ());
	}

	[Fact]
	public void RewardedAdNotReadyOrNotFinishedPaysNothing () {
		LevelsSceneScript menu = Open<LevelsSceneScript> (3, adReady: false);
		menu.ShowRewardedLevel ();
		Assert.True (menu.noAdsPanel.activeSelf);
		menu.DisableNoAds ();
		Assert.False (menu.noAdsPanel.activeSelf);
		// Forcing isLoaded makes the script try the ad, but the stub's Show then reports Failed
		// because ads are not initialised. The no-ads panel is expected again, and no reward is
		// paid.
		RewardedVideoAdTest.instance.isLoaded = true;
		menu.ShowRewardedLevel ();
		Assert.True (menu.noAdsPanel.activeSelf);
		// Scene 4 checks the same path on the game-over screen, and LockLevels must stay at 4.
		GameOverRewarded over = Open<GameOverRewarded> (4, adReady: false);
		over.ShowRewardedLevel ();
		Assert.True (over.noAdsPanel.activeSelf);
		over.DisableNoAds ();
		RewardedVideoAdTest.instance.isLoaded = true;
		over.ShowRewardedLevel ();
		Assert.True (over.noAdsPanel.activeSelf);
		Assert.False (over.levelComplete.activeSelf);
		Assert.Equal (4, PlayerPrefs.GetInt ("LockLevels"));
	}

	[Fact]
	public void KeyRDeletesSavedData () {
		Open<LevelsSceneScript> (3);
		// The press lasts one frame only: Frame moves it into Input.down and clears both.
		Host.Press (KeyCode.R);
		Host.Frame (0.02f);
		// The default of -1 tells a deleted key apart from a stored 0.
		Assert.Equal (-1, PlayerPrefs.GetInt ("LockLevels", -1));
		Assert.Equal (-1, PlayerPrefs.GetInt ("TimeMode", -1));
	}

	[Fact]
	public void LevelWaitsForOkAndTimerFailsOnlyInTimeMode () {
		UIScript ui = Open<UIScript> (4);
		// A level opens frozen with the objective shown, until BtnOk.
		Assert.Equal (0, Time.timeScale);
		Assert.True (ui.objective.activeSelf);
		ui.BtnOk ();
		Assert.False (ui.objective.activeSelf);
		// With Run rounding to 1745 frames, this checks that time mode has not failed just before
		// 35 seconds after OK but has failed just after.
		Host.Run (34.9f);
		Assert.False (ui.dia_failed.activeSelf);
		Host.Run (0.2f);
		Assert.True (ui.dia_failed.activeSelf);
		Assert.Equal (0, Time.timeScale);
		// In free mode the timer's parent is hidden, and even 40 seconds brings no failure.
		ui = Open<UIScript> (4, timeMode: 0);
		ui.BtnOk ();
		Host.Run (40);
		Assert.False (ui.mainTimeText.transform.parent.gameObject.activeSelf);
		Assert.False (ui.dia_failed.activeSelf);
	}

	[Fact]
	public void PauseResumeAndEndButtons () {
		UIScript ui = Open<UIScript> (4);
		ui.BtnOk ();
		ui.Btn_Paused ();
		Assert.True (ui.dia_pause.activeSelf);
		Assert.Equal (0, Time.timeScale);
		ui.Btn_Resume ();
		Assert.False (ui.dia_pause.activeSelf);
		Assert.Equal (1, Time.timeScale);
		// Each end button is tried on a fresh, paused level, since pressing one leaves the scene.
		foreach (Action<UIScript> button in new Action<UIScript> [] { u => u.Btn_MainMenu (), u => u.BtnLevels (), u => u.Btn_Restart (), u => u.Btn_Next () }) {
			ui = Open<UIScript> (4);
			ui.BtnOk ();
			ui.Btn_Paused ();
			button (ui);
			Assert.True (ui.loading.activeSelf);
			Assert.Equal ("LevelSelection", Scene ());
			Assert.Equal (1, Time.timeScale);
		}
	}

	[Fact]
	public void PausedOrEndedLevelCannotFailOrSucceedAgain () {
		UIScript ui = Open<UIScript> (4);
		ui.BtnOk ();
		ui.Btn_Paused ();
		// While paused, neither dialog opens and LockLevels stays at 4.
		ui.Dia_Failed ();
		ui.Dia_Success ();
		Assert.False (ui.dia_failed.activeSelf || ui.dia_success.activeSelf);
		Assert.Equal (4, PlayerPrefs.GetInt ("LockLevels"));
		ui.Btn_Resume ();
		ui.Dia_Success ();
		// A second success after the first must not unlock again (LockLevels stays 5), and a later
		// failure must not show.
		ui.Dia_Success ();
		ui.Dia_Failed ();
		Assert.Equal (5, PlayerPrefs.GetInt ("LockLevels"));
		Assert.False (ui.dia_failed.activeSelf);
	}

	[Fact]
	public void ControlsPanelSlidesAndOptionsSetSteering () {
		UIScript ui = Open<UIScript> (4);
		// The first call slides the panel from -300 to 0 and shows the right arrow. The second
		// slides it back and shows the left.
		ui.ChangeControlls ();
		Assert.Equal (0, ui.dia_controls.transform.position.x);
		Assert.Same (ui.right, ui.arrowButton.sprite);
		ui.ChangeControlls ();
		Assert.Equal (-300, ui.dia_controls.transform.position.x);
		Assert.Same (ui.left, ui.arrowButton.sprite);
		RCCCarControllerV2 car = Player ().GetComponent<RCCCarControllerV2> ();
		ui.OnTilt ();
		Assert.True (car.mobileController && car.useAccelerometerForSteer && !car.steeringWheelControl);
		ui.OnSteer ();
		Assert.True (car.mobileController && !car.useAccelerometerForSteer && car.steeringWheelControl);
		ui.OnTouch ();
		Assert.True (car.mobileController && !car.useAccelerometerForSteer && !car.steeringWheelControl);
	}

	[Fact]
	public void PickUpHoldsRickshawUntilPassengersAreSeated () {
		Open<UIScript> (4).BtnOk ();
		ParkScript park = Find<ParkScript> ();
		// Slowed from the scene's speed of 2, the passengers are still boarding after 2 seconds of
		// parking, which leaves the drop-off hidden. 9 more seconds of frames let them reach their
		// seats.
		foreach (PassengerInRikshaw passenger in park.passengers) passenger.speed = 1;
		Scenes.Park ("PickUp", 2);
		Assert.Equal (20, Player ().position.z);
		Assert.True (Player ().GetComponent<Rigidbody> ().isKinematic);
		Assert.True (Camera.main.GetComponent<SmoothFollow> ().enabled);
		Assert.False (Active ("DropOff"));
		Host.Run (9);
		foreach (PassengerInRikshaw passenger in park.passengers) {
			Assert.Same (GameObject.FindGameObjectWithTag ("PassengerSit").transform, passenger.transform.parent);
			// Each seat is found by the tag equal to seatNum; seat 1 is at world (-0.6, 0.6, 19.8)
			// with the rickshaw at z 20.
			Assert.True (Vector3.Distance (passenger.transform.position, GameObject.FindGameObjectWithTag (passenger.seatNum.ToString ()).transform.position) < 0.01f);
		}
		Assert.False (Player ().GetComponent<Rigidbody> ().isKinematic);
		Assert.True (Camera.main.GetComponent<RCCCarCamera> ().enabled);
		Assert.True (Active ("DropOff"));
	}

	[Fact]
	public void LeavingStopEarlyResetsSliderAndNobodyBoards () {
		Open<UIScript> (4).BtnOk ();
		ParkScript park = Find<ParkScript> ();
		Scenes.Park ("PickUp", 1);
		// Park sends only Enter and Stay, so the exit is sent by hand after 1 second at the stop.
		park.gameObject.SendMessage ("OnTriggerExit", Player ().GetComponent<BoxCollider> ());
		Host.Run (3);
		Assert.Equal (100, park.parkSlider.value);
		Assert.False (park.passengers [0].canISit);
		Assert.False (Player ().GetComponent<Rigidbody> ().isKinematic);
	}

	[Fact]
	public void DropOffLetsPassengersOutAndLevelSucceeds () {
		UIScript ui = Open<UIScript> (4);
		// TotalScore is set after Open, which wiped the saved data, so the drop-off adds the
		// level's score of 100 to give 150.
		PlayerPrefs.SetInt ("TotalScore", 50);
		ui.BtnOk ();
		Scenes.Park ("PickUp", 8);
		Scenes.Park ("DropOff", 6);
		Assert.True (ui.dia_success.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("Plays GameEnd", log.ToString ());
		Assert.Equal (5, PlayerPrefs.GetInt ("LockLevels"));
		Assert.Equal (150, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void GameOverRewardedAdTurnsFailIntoComplete () {
		UIScript ui = Open<UIScript> (4);
		ui.BtnOk ();
		ui.Dia_Failed ();
		// The stub's Show finishes at once, so the failed dialog turns into the success dialog and
		// level 5 unlocks within this call.
		ui.GetComponent<GameOverRewarded> ().ShowRewardedLevel ();
		Assert.False (ui.dia_failed.activeSelf);
		Assert.True (ui.dia_success.activeSelf);
		Assert.Equal (5, PlayerPrefs.GetInt ("LockLevels"));
	}

	[Fact]
	public void MusicPlaysNextClipEachLoadAndWraps () {
		Open<SoundManager> (4);
		Func<string> reload = () => {
			SceneManager.LoadScene (4);
			Host.Frame (0.02f);
			return Find<SoundManager> ().GetComponent<AudioSource> ().clip.name;
		};
		Assert.Equal ("Music2", reload ());
		PlayerPrefs.SetInt ("Sound", 3);
		// A saved Sound of 3 gives the fourth clip, Music4, on the next load, and the load after
		// that wraps to Music1.
		Assert.Equal ("Music4", reload ());
		Assert.Equal ("Music1", reload ());
		Find<UIScript> ().Dia_Failed ();
		Assert.Equal ("GameEnd", Find<SoundManager> ().GetComponent<AudioSource> ().clip.name);
	}

	[Fact]
	public void TyreTurnsByCarSpeedEachFrame () {
		TyreRotation tyre = Open<TyreRotation> (4);
		// Open's own frame ran with speed 0. Two frames at speed 12 give 24 degrees, so the tyre
		// turns by the speed once per frame and not per second; 0.02-second frames would otherwise
		// give 0.48.
		Player ().GetComponent<RCCCarControllerV2> ().speed = 12;
		Host.Frame (0.02f);
		Host.Frame (0.02f);
		Assert.Equal (24, tyre.transform.rotation.eulerAngles.y);
	}
}
