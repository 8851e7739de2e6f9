/*
 * Plays one of four clips per scene load, stepping the Sound preference 0, 1, 2, 3 and back to 0
 * so each load picks the next clip. ChangeSound swaps in the game-end clip; UIScript calls it on
 * success or failure.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip[] clips;
	public AudioClip gameEnd;
	AudioSource source;

	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource> ();
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			source.clip = clips [0];
			PlayerPrefs.SetInt ("Sound", 1);
		} else if (PlayerPrefs.GetInt ("Sound") == 1) {
			source.clip = clips [1];
			PlayerPrefs.SetInt ("Sound", 2);
		}else if (PlayerPrefs.GetInt ("Sound") == 2) {
			source.clip = clips [2];
			PlayerPrefs.SetInt ("Sound", 3);
		}else if (PlayerPrefs.GetInt ("Sound") == 3) {
			source.clip = clips [3];
			PlayerPrefs.SetInt ("Sound", 0);
		}
		Invoke ("Method", 0.1f);
	}
	void Method(){
		source.Play ();
	}
	public void ChangeSound(){
		source.clip = gameEnd;
		source.Play ();
	}
}
