// Stand-in for the ads plugin's demo script, the game's ad and analytics service: events printed.
using UnityEngine;

public class GoogleMobileAdsDemoScript {
	public static readonly GoogleMobileAdsDemoScript Instance = new GoogleMobileAdsDemoScript ();

	GoogleMobileAdsDemoScript () {}

	public void LogEvent (string category, string action, string label, long value) {
		Debug.Log ("Event: " + category + " / " + action + " / " + label + " / " + value);
	}
}
