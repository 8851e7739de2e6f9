/*
 * Waits for every passenger to be seated, taking its child count as the target. When the
 * Passengers preference reaches it, the RCC camera and vehicle physics return, the counter resets
 * and nextDestination is shown.
 */
using UnityEngine;

public class PassengerManager : MonoBehaviour {
	int numberOfPassengers;
	GameObject player;
	bool check;
	public GameObject nextDestination;
	// Use this for initialization
	void Awake () {
		// Zeroed in Awake so a count left from an earlier run cannot end the pickup.
		PlayerPrefs.SetInt ("Passengers", 0);
	}
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		check = false;
		numberOfPassengers = this.transform.childCount;
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("Passengers") == numberOfPassengers && !check) {
			
			Camera.main.GetComponent<SmoothFollow> ().enabled = false;
			Camera.main.GetComponent<RCCCarCamera> ().enabled = true;
			player.GetComponent<Rigidbody> ().isKinematic = false;
			PlayerPrefs.SetInt ("Passengers", 0);
			nextDestination.SetActive (true);
			check = true;

		}
	}
}
