/*
 * Walks a seated passenger out once DropScript enables this component, since Start only runs on
 * first enable. After the out animation and a delay it moves to Back, then on to BackBack. Two
 * seconds after reaching Back it calls Dia_Success on the Canvas UI.
 */
using UnityEngine;

public class PassengerOut: MonoBehaviour {
	Transform back;
	Transform backback;
	Animator anim;
	bool canIWalk;
	bool check;
	bool finalMove;
	// Use this for initialization
	void Start () {
		back = GameObject.FindGameObjectWithTag ("Back").transform;
		backback = GameObject.FindGameObjectWithTag ("BackBack").transform;
		anim = GetComponent<Animator> ();
		anim.SetTrigger ("out");
		// The int overload excludes the maximum, so the delay is 0 or 1 s.
		Invoke ("Method", Random.Range (0, 2));
	}
	void Method(){
		canIWalk = true;
	}
	// Update is called once per frame
	void Update () {
		if (canIWalk) {
			transform.position = Vector3.MoveTowards (transform.position, back.position, Time.deltaTime * 1.5f);
		}
		if (Vector3.Distance (transform.position, back.position) < 0.8f && !check) {
			canIWalk = false;
			finalMove = true;
			Invoke ("Method2", 2f);
			check = true;
		}
		if (finalMove) {
			transform.position = Vector3.MoveTowards (transform.position, backback.position, Time.deltaTime * 1.5f);
		}
	}
	void Method2(){
		GameObject.FindGameObjectWithTag ("Canvas").GetComponent<UIScript>().Dia_Success();
	}
}
