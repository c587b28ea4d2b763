/*
 * Runs a deer forward at speed after RunDeer is called; colliding with an object named Rock stops
 * it.
 */
using UnityEngine;

public class DeerRun : MonoBehaviour {

public float speed;
public bool Run;
private Animation anim;

private Vector3 loc;
private Quaternion rot;

void Start(){

	anim = GetComponent<Animation>();

	// Start pose in local space, restored when the deer hits Rock.
	loc = transform.localPosition;
	rot = transform.localRotation;

}

public void RunDeer(){
anim.CrossFade("Run");
Run = true;
}

void Update(){
if (Run) {
	transform.position += transform.forward * Time.deltaTime * speed;
		}
}

void OnCollisionEnter(Collision other){

if (other.gameObject.name.Equals ("Rock")) {
		transform.localPosition = loc;
		transform.localRotation = rot;
		anim.CrossFade ("Idle");
		Run = false;
	}
}
}
