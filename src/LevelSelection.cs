/*
 * Level-selection screen: each visit shows one interstitial, rotating the ad network through a
 * static counter. Its buttons load a level by build index, go back one scene after an ad, or store
 * the chosen mode in the TimeMode preference that UIScript reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class LevelSelection : MonoBehaviour {
	int unlockLevels;
	public GameObject[] Buttons;
	public GameObject modeBG;
	public Sprite Empty;
	public GameObject loading;
	/// <summary>
	/// Static, so it survives scene loads and steps 0, 1, 2, 3, then 0 again on each visit: 0 tries
	/// Unity Ads, then AdMob, then Chartboost; 1 uses AdMob, 2 Chartboost, 3 the InterstitialAdTest
	/// object.
	/// </summary>
	public static int adsCounter;
	InterstitialAdTest iAdTest;
	void Awake(){
		// Caches the Chartboost interstitial in Awake, ahead of the Start and BckBtn calls that
		// show it.
		Chartboost.cacheInterstitial (CBLocation.locationFromName ("LevelSelection"));
	}
	// Use this for initialization
	void Start () {
		iAdTest = FindObjectOfType<InterstitialAdTest> ();
		iAdTest.LoadInterstitial ();
		if (adsCounter == 0) {
			
			adsCounter = 1;
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (!Advertisement.IsReady ()) {
				if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
					GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
				} else {
					Chartboost.showInterstitial (CBLocation.locationFromName ("LevelSelection"));
				}
			}

		} else if (adsCounter == 1) {

			adsCounter = 2;
			GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
		} else if (adsCounter == 2) {
			
			adsCounter = 3;
			Chartboost.showInterstitial (CBLocation.locationFromName ("LevelSelection"));
		} else if (adsCounter == 3) {
			
			adsCounter = 0;
			iAdTest.ShowInterstitial ();
			iAdTest.LoadInterstitial ();
		}
	}

	public void LoadLevel(int a){
		
		SceneManager.LoadScene (a);
		loading.SetActive (true);
	}
	public void BckBtn(){
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else if (!Advertisement.IsReady ()) {
			if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			} else {
				Chartboost.showInterstitial (CBLocation.locationFromName ("LevelSelection"));
			}
		}
		// Goes back to the previous scene in build order.
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex - 1);
		loading.SetActive (true);
	}
	public void Time()
	{
		PlayerPrefs.SetInt ("TimeMode", 1);
		modeBG.SetActive (false);
	}
	public void Free()
	{
		PlayerPrefs.SetInt ("TimeMode", 0);
		modeBG.SetActive (false);
	}
}
