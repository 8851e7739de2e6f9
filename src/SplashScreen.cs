using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class SplashScreen : MonoBehaviour {
	public int time;
	// Use this for initialization
	void Start () {
		// After time seconds, the next scene in build order loads.
		Invoke ("Method", time);
		// LockLevels starts at 4 on the first launch and keeps the levels unlocked since.
		PlayerPrefs.SetInt ("LockLevels", PlayerPrefs.GetInt ("LockLevels", 4));
		Advertisement.Initialize ("YOUR_GAME_ID", false);
	}
	void Method(){
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
	}
}
