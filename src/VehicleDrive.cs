using UnityEngine;

public class VehicleDrive : MonoBehaviour {

public float Current_Speed;
private RCC_CarControllerV3 RCCV3;

	void Start () {
		RCCV3 = GetComponent<RCC_CarControllerV3> ();
	}

	// GameWin judges the drive by this speed, taken from the car controller every frame.
	void Update () {
		Current_Speed = RCCV3.speed;
	}
}
