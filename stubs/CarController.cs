// Stand-in for the car-controller asset: only the fields the game's scripts use. The host sets speed.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public float speed;
	public bool mobileController, useAccelerometerForSteer, steeringWheelControl;
}

public class RCCCarCamera : MonoBehaviour { }

public class SmoothFollow : MonoBehaviour { }
