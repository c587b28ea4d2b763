/*
 * One second after Start, copies the chosen axis of another tween's end point (Copypos.to) into
 * this object's tween end point, leaving the other axes unchanged.
 */
using UnityEngine;

public class Tween_Copy : MonoBehaviour {

	public TweenPosition Tweenpos;
	public TweenPosition Copypos;
	public Position change;
	public enum Position { x, y, z };

	// Use this for initialization
	void Start () {
		Tweenpos = GetComponent<TweenPosition> ();
		// Copypos is read when Change_Pos runs, not in Start.
		Invoke ("Change_Pos", 1f);
	}

	void Change_Pos(){
		if (change == Position.x) {
			Tweenpos.to.x = Copypos.to.x;
		} else if (change == Position.y) {
			Tweenpos.to.y = Copypos.to.y;
		} else if (change == Position.z) {
			Tweenpos.to.z = Copypos.to.z;
		}
	}
	

}
