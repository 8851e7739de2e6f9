// The start: does the engine's part on the stand-in engine and plays the game from the splash.
using UnityEngine;
using UnityEngine.SceneManagement;

Host.Start (Scenes.BuildOrder);
// Run (2.1) is 105 frames of 0.02 seconds, which passes the splash's time of 2 set in Scenes.
Host.Run (2.1f);
Show ("the splash ran for 2 seconds");
Object.FindObjectOfType<MainMenu> ().Play ();
// A scene load stays pending until the next Frame, so each button press is followed by one frame
// before Show.
Host.Frame (0.02f);
Show ("Play");
LevelSelection selection = Object.FindObjectOfType<LevelSelection> ();
selection.Time ();
selection.LoadLevel (3);
Host.Frame (0.02f);
Show ("Time mode, LoadLevel (3)");
LevelsSceneScript menu = Object.FindObjectOfType<LevelsSceneScript> ();
menu.RedirectLevel (5);
Show ("RedirectLevel (5) on a locked level: rewarded panel open " + menu.rewardedPanel.activeSelf);
menu.ShowRewardedLevel ();
Host.Frame (0.02f);
Show ("ShowRewardedLevel, the ad watched");
Object.FindObjectOfType<LevelsSceneScript> ().RedirectLevel (5);
Host.Frame (0.02f);
Show ("RedirectLevel (5)");
UIScript ui = Object.FindObjectOfType<UIScript> ();
ui.BtnOk ();
Scenes.Park ("PickUp", 8);
Show ("parked at the pick-up: drop-off open " + (GameObject.Find ("DropOff") != null));
Scenes.Park ("DropOff", 6);
Show ("parked at the drop-off: success panel open " + ui.dia_success.activeSelf);
ui.Btn_Next ();
Host.Frame (0.02f);
Show ("Btn_Next");

static void Show (string step) {
	Debug.Log ("== " + step + " | scene " + SceneManager.GetActiveScene ().name + ", LockLevels "
		+ PlayerPrefs.GetInt ("LockLevels") + ", TotalScore " + PlayerPrefs.GetInt ("TotalScore"));
}
