/*
 * Shows a rewarded video from the game-over screen, then swaps the fail panel for the complete
 * panel and raises the saved "LockLevels" count by one; noAdsPanel appears when an ad flag is
 * false.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverRewarded : MonoBehaviour
{
    public GameObject rewardedPanel;
	public GameObject noAdsPanel;
	public GameObject levelComplete;
	public GameObject levelFail;

    // Use this for initialization
    void Start()
    {
      
    }

    public void HideRewarded(){
        rewardedPanel.SetActive(false);

    }
	 public void ShowRewardedLevel()
    {

// The video is shown, another is requested and isLoaded is cleared, so pressing again before the
// next load opens noAdsPanel.
if (RewardedVideoAdTest.instance.isLoaded) {
         
		 Constants.rewardValue = 3;
				RewardedVideoAdTest.instance.ShowRewardedVideo ();
		RewardedVideoAdTest.instance.LoadRewardedVideo ();
			RewardedVideoAdTest.instance.isLoaded = false;
		}else{
				noAdsPanel.SetActive(true);
		}
    }
	public void GiveRewardLevel(){

				if (RewardedVideoAdTest.instance.isADLoaded) {
					 levelFail.SetActive(false);
					 levelComplete.SetActive(true);
					// With nothing saved the default 4 is read, so the first reward stores 5.
					PlayerPrefs.SetInt ("LockLevels", PlayerPrefs.GetInt ("LockLevels", 4) + 1);

					// Clearing the flag keeps one finished view to a single reward.
					RewardedVideoAdTest.instance.isADLoaded=false;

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
