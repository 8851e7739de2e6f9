/*
 * Drop-off zone: while the player's vehicle stays in the trigger a slider drains. Below 1 the
 * vehicle is snapped to afterParkTransform and frozen, and the camera swaps to SmoothFollow. 0.2 s
 * later the seated passengers get PassengerOut enabled so they walk off. Leaving the trigger
 * refills the slider to 100.
 */
using UnityEngine;
using UnityEngine.UI;
public class DropScript : MonoBehaviour {
	public GameObject parkGOB;
	public Slider parkSlider;
	public Transform afterParkTransform;
	/// <summary>
	/// Set when the park sequence runs, so Update performs it only once.
	/// </summary>
	bool check;
	GameObject player;
	Transform afterSit;
	int childCounter;
	// Use this for initialization
	void Start () {
		parkGOB.SetActive (false);
		player = GameObject.FindGameObjectWithTag ("Player");
		afterSit = GameObject.FindGameObjectWithTag ("PassengerSit").transform;
		// Counted once in Start; Method enables PassengerOut on only this many children.
		childCounter = afterSit.childCount;
	}
	void Update(){
		if (parkSlider.value < 1 && !check) {
			GetComponent<BoxCollider> ().enabled = false;
			player.transform.position = afterParkTransform.position;
			player.transform.rotation = afterParkTransform.localRotation;

			Camera.main.GetComponent<RCCCarCamera> ().enabled = false;
			Camera.main.GetComponent<SmoothFollow> ().enabled = true;
			player.GetComponent<Rigidbody> ().isKinematic = true;
			parkGOB.SetActive (false);
			Invoke("Method",0.2f);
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
			// Drains 60 per second, so from 100 it falls below 1 after about 1.65 s.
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
		for (int i = 0; i < childCounter; i++) {
			afterSit.GetChild (i).GetComponent<PassengerOut> ().enabled = true;
		}
	}
}
