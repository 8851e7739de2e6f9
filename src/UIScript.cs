/*
 * Runs the in-level UI: the scene starts frozen behind the objective panel until BtnOk restores
 * time. An optional countdown ends the level with failure, while success or failure freezes time,
 * switches the music and shows its dialog. Static flags guard each dialog so only the first
 * outcome counts, and each scene-leaving button restores the time scale before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class UIScript : MonoBehaviour
{
	public int score;
	int gameTime;

	public Text mainTimeText;
	public GameObject objective;
	public GameObject dia_pause;
	public GameObject dia_success;
	public GameObject dia_failed;

	public GameObject loading;
	public GameObject timebar;
	public GameObject btn_pause;

	/// <summary>
	/// Static fields outlive scene loads, so Start resets all three.
	/// </summary>
	public static bool isGameStart;
	public static bool isGameOver;
	public static bool isGamePaused;
	bool timeCheck;
	bool controlCheck;
	public GameObject dia_controls;
	public Image arrowButton;
	public Sprite left;
	public Sprite right;
	Vector3 hidePosition;
	RCCCarControllerV2 carScript;
	SoundManager soundManager;
	public float gametime = 35f;
	// Use this for initialization
	void Start ()
	{
		loading.SetActive (false);
		// The countdown uses scaled deltaTime, so it stands still until BtnOk sets the time scale
		// back to 1.
		Time.timeScale = 0;
		isGamePaused = false;
		isGameOver = false;
		isGameStart = true;
		objective.SetActive (true);
		hidePosition = dia_controls.transform.position;
		carScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ();
		soundManager = GameObject.FindGameObjectWithTag ("SoundManager").GetComponent<SoundManager> ();
		// TimeMode 0, also the value when unset, hides the timer and turns the countdown off.
		if (PlayerPrefs.GetInt ("TimeMode") == 0) {
			timeCheck = false;
			mainTimeText.transform.parent.gameObject.SetActive (false);
		} else {
			timeCheck = true;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		mainTimeText.text = gameTime.ToString ();
		// Truncates toward zero, so 34.7 shows as 34 and -0.3 as 0.
		gameTime = (int)gametime;
		if (!isGamePaused && !isGameOver && isGameStart && timeCheck) {
			// With the default 35 s, failure comes on the first frame below zero; Dia_Failed then
			// sets isGameOver, so it is called once.
			if (gametime >= 0) {
				gametime -= Time.deltaTime;
			} else {
				Dia_Failed ();
			}
		}
	}

	public void Dia_Success ()
	{
		// PassengerOut on each passenger calls this, and only the first call passes the isGameOver
		// guard.
		if (!isGamePaused && !isGameOver && isGameStart) {
			// One success raises LockLevels by one, starting from 4 if unset.
			PlayerPrefs.SetInt ("LockLevels", PlayerPrefs.GetInt ("LockLevels", 4) + 1);
			soundManager.ChangeSound ();
			Time.timeScale = 0;
			dia_success.SetActive (true);
			isGameOver = true;
			PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + score);

		}
	}

	public void Dia_Failed ()
	{
		if (!isGamePaused && !isGameOver && isGameStart) {
			soundManager.ChangeSound ();
			Time.timeScale = 0;
			isGameOver = true;
			dia_failed.SetActive (true);
		}
	}

	public void Dia_Paused ()
	{
		if (!isGamePaused && !isGameOver && isGameStart) {
			isGamePaused = true;
			Time.timeScale = 0;
			dia_pause.SetActive (true);
		}
	}

	public void Btn_MainMenu ()
	{
		loading.SetActive (true);
		// Time.timeScale is global and persists across scene loads, so it is reset before leaving.
		Time.timeScale = 1;
		SceneManager.LoadScene ("LevelSelection");
	}

	public void Btn_Paused ()
	{
		Dia_Paused ();
	}

	public void Btn_Restart ()
	{
		loading.SetActive (true);
		Time.timeScale = 1;
		SceneManager.LoadScene ("LevelSelection");
	}

	public void Btn_Resume ()
	{
		isGamePaused = false;
		Time.timeScale = 1;
		dia_pause.SetActive (false);
	}

	public void Btn_Next ()
	{
		loading.SetActive (true);
		Time.timeScale = 1;
		SceneManager.LoadScene ("LevelSelection");
	}
	public void BtnOk(){
		Time.timeScale = 1;
		objective.SetActive (false);
		isGameStart = true;
	}
	public void BtnLevels(){
		loading.SetActive (true);
		Time.timeScale = 1;
		SceneManager.LoadScene ("LevelSelection");
	}
	public void ChangeControlls(){
		if (!controlCheck) {
			// Toggles the controls panel between x = 0 and its starting position, with the arrow
			// sprite matching.
			dia_controls.transform.position = new Vector3 (0, hidePosition.y, hidePosition.z);
			arrowButton.sprite = right;
			controlCheck = true;
		} else if (controlCheck) {
			dia_controls.transform.position = hidePosition;
			arrowButton.sprite = left;
			controlCheck = false;
		}
	}
	public void OnTouch(){
		// These three handlers each pick one steering mode on the car controller: touch,
		// accelerometer or steering wheel.
		carScript.mobileController = true;
		carScript.useAccelerometerForSteer = false;
		carScript.steeringWheelControl = false;
	}
	public void OnTilt(){
		carScript.mobileController = true;
		carScript.useAccelerometerForSteer = true;
		carScript.steeringWheelControl = false;
	}
	public void OnSteer(){
		carScript.mobileController = true;
		carScript.useAccelerometerForSteer = false;
		carScript.steeringWheelControl = true;
	}
}
