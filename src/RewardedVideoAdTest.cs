using UnityEngine;
using UnityEngine.Advertisements;

public class RewardedVideoAdTest : MonoBehaviour {
	public static RewardedVideoAdTest instance;
	public bool isLoaded;
	// Set when the last ad was watched to the end, so a reward is owed.
	public bool isADLoaded;
	void Awake () {
		instance = this;
	}
	// The first ad is requested as soon as the scene starts.
	void Start () {
		LoadRewardedVideo ();
	}
	public void LoadRewardedVideo () {
		isLoaded = Advertisement.IsReady ("rewardedVideo");
	}
	public void ShowRewardedVideo () {
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		Advertisement.Show ("rewardedVideo", options);
	}
	void HandleShowResult (ShowResult result) {
		isADLoaded = result == ShowResult.Finished;
		if (Constants.rewardValue == 2) {
			FindObjectOfType<LevelsSceneScript> ().GiveRewardLevel ();
		} else if (Constants.rewardValue == 3) {
			FindObjectOfType<GameOverRewarded> ().GiveRewardLevel ();
		}
	}
}
