/*
 * Walks one passenger into the vehicle: once ParkScript sets canISit it moves to the Back point.
 * Then it heads for the object tagged with its seatNum, such as tag 2 for seatNum 2, sitting and
 * parented under PassengerSit. Three seconds after reaching Back it adds one to the Passengers
 * preference that PassengerManager counts, and a second later disables itself, which stops the
 * seat movement.
 */
using UnityEngine;

public class PassengerInRikshaw : MonoBehaviour
{
	public bool canISit;
	public int seatNum;
	public int speed;
	bool seatCheck;
	bool check;
	Animator anim;
	Transform seatDestination;
	Transform back;
	Transform seat;
	Transform afterSit;
	bool fromBack;
	GameObject myself;
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator> ();
		seatDestination = GameObject.FindGameObjectWithTag (seatNum.ToString ()).transform;
		back = GameObject.FindGameObjectWithTag ("Back").transform;
		seat = GameObject.FindGameObjectWithTag ("Seat").transform;
		afterSit = GameObject.FindGameObjectWithTag ("PassengerSit").transform;
		myself = gameObject;
		if (seatNum > 3) {
			fromBack = true;
		} else {
			fromBack = false;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (canISit) {
			myself.transform.position = Vector3.MoveTowards (transform.position, back.position, Time.deltaTime * speed);
			anim.SetBool ("walk", true);
		}
		// Runs whether or not canISit is set; check limits it to the first frame within 0.5 of
		// Back.
		if(Vector3.Distance(transform.position,back.position)<0.5f && !check){
			canISit = false;
			check = true;
			Invoke ("Method", 3);
			seatCheck = true;
		}
		if (seatCheck) {
			// The walk to the seat goes at half the speed.
			myself.transform.position = Vector3.MoveTowards (transform.position, seatDestination.position, Time.deltaTime * (speed/2f));
			anim.SetBool ("walk", false);
			anim.SetBool ("sitting", true);
			transform.parent = afterSit.transform;
			transform.localRotation = back.localRotation;
		}
	}
	void Method(){
		PlayerPrefs.SetInt ("Passengers", PlayerPrefs.GetInt ("Passengers") + 1);
		Invoke ("Method2", 1);
	}
	void Method2(){
		GetComponent<PassengerInRikshaw> ().enabled = false;
	}
}
