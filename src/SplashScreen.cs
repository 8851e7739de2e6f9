using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class SplashScreen : MonoBehaviour {
	public int time;
	// Use this for initialization
	void Start () {
		// After time seconds, the next scene in build order loads.
		Invoke ("Method", time);
		// LockLevels goes back to 4 on every launch.
		PlayerPrefs.SetInt ("LockLevels", 4);
		Advertisement.Initialize ("YOUR_GAME_ID", false);
	}
	void Method(){
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
	}
}
