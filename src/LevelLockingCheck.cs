/*
 * Locks or unlocks a level button once at start, using its second child as the lock overlay.
 */
using UnityEngine;

public class LevelLockingCheck : MonoBehaviour {
    public int CurrValue;
	public bool isCurrentLevelLocked;
	// Use this for initialization
	void Start () {
        // Levels up to the saved count are open; with nothing saved the count reads 0.
        if (PlayerPrefs.GetInt("LockLevels") >= CurrValue)
        {
            Debug.Log("True");
            this.transform.GetChild(1).gameObject.SetActive(false);
			isCurrentLevelLocked=false;
        }
        else
        {
            Debug.Log("Its greater");
			isCurrentLevelLocked=true;
            this.transform.GetChild(1).gameObject.SetActive(true);
        }

    }

      

}
