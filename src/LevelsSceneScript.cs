/*
 * Drives the level-select scene: a button loads its scene by build index with the loading screen
 * shown, or opens the rewarded panel if its LevelLockingCheck reports it locked. A finished
 * rewarded video raises the saved "LockLevels" count and reloads this scene so every lock check
 * runs again.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class LevelsSceneScript : MonoBehaviour {
	public static int Counter;
	public bool isLevelLocked;
	public GameObject[] levels;
	public GameObject Loading;
	public GameObject rewardedPanel;
	public GameObject noAdsPanel;
	// Use this for initialization
	void Start () {
	     // Time.timeScale carries over between scenes, so a value of 0 left by a level would
	     // otherwise freeze this one.
	     Time.timeScale = 1f;
		 RewardedVideoAdTest.instance.LoadRewardedVideo();
	}
	
	// Update is called once per frame
	void Update () {
     
	 // Logs the saved count every frame; pressing R deletes all saved preferences, relocking
	 // levels the next time this scene starts.
	 Debug.Log("Current level is  " + PlayerPrefs.GetInt("LockLevels"));

     if (Input.GetKeyDown(KeyCode.R))
     {
         PlayerPrefs.DeleteAll();
     }
	}

    public void RedirectLevel(int levelValue)
    {
		// levels starts at level 4, so levelValue 5 checks levels[1]; a value below 4 or past the
		// array end throws.
		if(!levels[levelValue-4].GetComponent<LevelLockingCheck>().isCurrentLevelLocked)
		{
       Application.LoadLevel(levelValue);
	   Loading.SetActive(true);
		}
		else
		{
			rewardedPanel.SetActive(true);
		}
	}

    public void HideRewarded(){
        rewardedPanel.SetActive(false);


    }

    public void Level1()
    {
        // Each LevelN plays the ButtonSound object's audio and loads build index N without
        // checking lock state.
        GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(1);
		Loading.SetActive(true);
    }

    public void Level2()
    {
		 GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(2);
		Loading.SetActive(true);
    }

     public void Level3()
    {
		 GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(3);
		Loading.SetActive(true);
    }
    public void Level4()
    {
		 GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(4);
		Loading.SetActive(true);
    }
    public void Level5()
    {
		 GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(5);
		Loading.SetActive(true);
    }
    public void Level6()
    {
		 GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(6);
		Loading.SetActive(true);
    }
    public void Level7()
    {
		 GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(7);
		Loading.SetActive(true);
    }
    public void Level8()
    {
		 GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(8);
		Loading.SetActive(true);
    }
     public void Level9()
    {
		 GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(9);
		Loading.SetActive(true);
    }
    public void Level10()
    {
		 GameObject.Find("ButtonSound").GetComponent<AudioSource>().Play();
        Application.LoadLevel(10);
		Loading.SetActive(true);
    }


      public void ShowRewardedLevel()
    {

if (RewardedVideoAdTest.instance.isLoaded) {
		// Same flow as the game-over screen's ShowRewardedLevel, but it stores rewardValue 2
		// instead of 3.
		Constants.rewardValue = 2;
				RewardedVideoAdTest.instance.ShowRewardedVideo ();

		RewardedVideoAdTest.instance.LoadRewardedVideo ();
			RewardedVideoAdTest.instance.isLoaded = false;

		}else{
				noAdsPanel.SetActive(true);
		}
    }
	public void GiveRewardLevel(){

				if (RewardedVideoAdTest.instance.isADLoaded) {
					PlayerPrefs.SetInt ("LockLevels", PlayerPrefs.GetInt ("LockLevels", 4) + 1);

					RewardedVideoAdTest.instance.isADLoaded=false;

				// Reloading the current scene reruns every LevelLockingCheck.Start, so the newly
				// unlocked button updates.
				Application.LoadLevel (Application.loadedLevel);

			}
			else
			{
				noAdsPanel.SetActive(true);
			}
	}

	public void DisableNoAds()
	{
		noAdsPanel.SetActive(false);
	}
}
