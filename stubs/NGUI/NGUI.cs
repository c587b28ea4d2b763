// Stand-in for the NGUI asset: tweens that move a value frame by frame, a sprite and a label.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	// seconds from one end to the other
	const float duration = 1f;
	float factor;
	int direction;

	public void PlayForward () {
		direction = 1;
	}

	public void PlayReverse () {
		direction = -1;
	}

	void Update () {
		if (direction == 0)
			return;
		factor = Mathf.Clamp01 (factor + direction * Time.deltaTime / duration);
		Apply (factor);
		// stops at the end it played toward
		if (factor == 0f || factor == 1f)
			direction = 0;
	}

	protected abstract void Apply (float f);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void Apply (float f) {
		transform.localPosition = Vector3.Lerp (from, to, f);
	}
}

public class TweenScale : UITweener {
	public Vector3 from, to;
	protected override void Apply (float f) {
		transform.localScale = Vector3.Lerp (from, to, f);
	}
}

public class TweenRotation : UITweener {
	public Vector3 from, to;
	protected override void Apply (float f) {
		transform.localEulerAngles = Vector3.Lerp (from, to, f);
	}
}

public class TweenAlpha : UITweener {
	// value: the alpha it stands at
	public float from, to, value;
	protected override void Apply (float f) {
		value = Mathf.Lerp (from, to, f);
	}
}

public class UISprite : MonoBehaviour {}

public class UILabel : MonoBehaviour {
	public string text;
}
