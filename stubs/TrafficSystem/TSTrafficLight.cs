// Stand-in for the traffic system asset's traffic light: a cycle of lights, each shown for its time.
using UnityEngine;

public class TSTrafficLight : MonoBehaviour {
	public enum LightType { Red, Yellow, Green }

	public class TSLight {
		public LightType lightType;
		// seconds this light shows
		public float lightTime;
	}

	public TSLight[] lights;
	public int lightToPlay;
	float timer;

	void Update () {
		timer += Time.deltaTime;
		// steps to the next light (wrapping) once this one's time runs out
		if (timer >= lights [lightToPlay].lightTime) {
			timer -= lights [lightToPlay].lightTime;
			lightToPlay = (lightToPlay + 1) % lights.Length;
		}
	}
}
