using UnityEngine;

public class TyreRotation : MonoBehaviour {
	RCCCarControllerV2 chingchi;
	// Use this for initialization
	void Start () {
		chingchi = GameObject.FindGameObjectWithTag ("Player").GetComponent<RCCCarControllerV2> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The tyre turns by the car's speed in degrees each frame, so the spin rate depends on the
		// frame rate as well.
		transform.Rotate (new Vector3 (0, chingchi.speed, 0));
	}
}
