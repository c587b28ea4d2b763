/*
 * Publishes the last awakened instance, with its night texture, through a static field.
 */
using UnityEngine;

public class Night_Tex : MonoBehaviour {

public static Night_Tex instance;
public Texture2D Night_Texture;

	void Awake () {
		instance = this;
	}
}
