/*
 * While an Untagged collider stays in this trigger, casts a forward ray beside LeftRay, logging
 * any hit point and drawing the ray.
 */
using UnityEngine;

public class Detector : MonoBehaviour {

	public int range=80;
	public Transform Player;
	public Collider Player_Col;
	double Distance;
	Vector3 tmpDirection;
	Vector3 tmpContactPoint;
	public Transform LeftRay;
	public Transform RightRay;
	RaycastHit hit;

	void OnTriggerStay(Collider Other){

		if (Other.CompareTag ("Untagged")) {

			// The ray starts one unit ahead of LeftRay, along this object's forward.
			if (Physics.Raycast (LeftRay.position + transform.forward, transform.forward, out hit)) {
				Debug.Log (hit.point);
			}
			// The ray is drawn twenty units long, while the cast above has no length limit.
			Debug.DrawRay (LeftRay.position + transform.forward, transform.forward * 20, Color.red);


		}
	}

void Calculate(){
		 
		Distance -= 4.05f;


}

	
}
