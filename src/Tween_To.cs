/*
 * Sets the chosen axis of this object's tween end point to a UISprite's local position, so on that
 * axis the tween ends level with the sprite. The start point is left as it was.
 */
using UnityEngine;

public class Tween_To : MonoBehaviour {

	public TweenPosition Tweenpos;
	public UISprite SpriteUi;
	public Position change;
	public enum Position { x, y, z };

	// Use this for initialization
	void Start () {
		
		Tweenpos = GetComponent<TweenPosition> ();

		Vector3 currentPos = SpriteUi.transform.localPosition;
		
		if (change == Position.x) {
			Tweenpos.to.x = currentPos.x;
		} else if (change == Position.y) {
			Tweenpos.to.y = currentPos.y;
		} else if (change == Position.z) {
			Tweenpos.to.z = currentPos.z;
		}	
	}
}
