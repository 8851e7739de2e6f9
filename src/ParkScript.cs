/*
 * Pickup zone: while the player's vehicle stays in the trigger the slider drains at 60 per second,
 * and below 1 the vehicle is parked at afterParkTransform and frozen with SmoothFollow on. 0.5 s
 * later every listed passenger gets canISit and starts walking to the vehicle. Leaving the trigger
 * refills the slider to 100.
 */
using UnityEngine;
using UnityEngine.UI;
public class ParkScript : MonoBehaviour {
	public PassengerInRikshaw[] passengers;
	public GameObject parkGOB;
	public Slider parkSlider;
	public Transform afterParkTransform;
	/// <summary>
	/// Keeps the park sequence to a single run.
	/// </summary>
	bool check;
	GameObject player;
	// Use this for initialization
	void Start () {
		parkGOB.SetActive (false);
		player = GameObject.FindGameObjectWithTag ("Player");
	}
	void Update(){
		if (parkSlider.value < 1 && !check) {
			GetComponent<BoxCollider> ().enabled = false;
			player.transform.position = afterParkTransform.position;
			player.transform.rotation = afterParkTransform.localRotation;

			Camera.main.GetComponent<RCCCarCamera> ().enabled = false;
			Camera.main.GetComponent<SmoothFollow> ().enabled = true;
			player.GetComponent<Rigidbody> ().isKinematic = true;
			Invoke ("Method", 0.5f);
			parkGOB.SetActive (false);
			check = true;
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.transform.root.tag == "Player") {
			parkGOB.SetActive (true);
		}
	}
	void OnTriggerStay(Collider other){
		if (other.transform.root.tag == "Player") {
			parkSlider.value = parkSlider.value - (Time.deltaTime * 60);
		}
	}
	void OnTriggerExit(Collider other){
		if (other.transform.root.tag == "Player") {
			parkGOB.SetActive (false);
			parkSlider.value = 100;
		}
	}
	void Method(){
		foreach (PassengerInRikshaw passenger in passengers) {
			passenger.canISit = true;
		}
	}
}
