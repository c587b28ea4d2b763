using UnityEngine;
using UnityEngine.UI;

public class FBscript : MonoBehaviour {

// FacebookManager puts the profile picture here.
public Image DialogProfilePic;

}
