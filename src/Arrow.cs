using UnityEngine;

public class Arrow : MonoBehaviour {

	// The route's arrows are this object's children, in the order they are driven. The arrow
	// passed goes off and the next comes on; after the last one the parking spot is placed.
	public void ShowArrow (string name) {
		Transform passed = transform.Find (name);
		passed.gameObject.SetActive (false);
		int next = passed.GetSiblingIndex () + 1;
		if (next < transform.childCount) {
			transform.GetChild (next).gameObject.SetActive (true);
		} else {
			FindObjectOfType<CityLevel> ().SetParkingPosition ();
		}
	}
}
