// Stand-in for the RCC car controller asset: the car's speed, steering and indicators as plain values.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
	public enum IndicatorsOn { Off, Right, Left }
	public float maxspeed;
	// what the player's driving sets
	public float speed;
	public float steerInput;
	public IndicatorsOn indicatorsOn;
}

// Stand-in for the RCC settings asset: one shared settings object, made on first use.
public class RCC_Settings {
	static RCC_Settings instance;

	public static RCC_Settings Instance {
		get {
			if (instance == null)
				instance = new RCC_Settings ();
			return instance;
		}
	}
}
