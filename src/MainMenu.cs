/*
 * Main menu: keeps the screen awake and shows the AdMob banner through the object tagged Admob.
 * Its buttons load the next scene in build order, open a store page or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {
	public GameObject loading;
	public GameObject nativeAD;
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		loading.SetActive (false);

		GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowBanner ();
	}
	public void Play(){
		nativeAD.SetActive (false);
		loading.SetActive (true);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
	}
	public void More(){
		Application.OpenURL ("https://store.example/developer/sample-studio");
	}
	public void Exit(){
		Application.Quit();
	}
}
