// Stand-in for Unity's UI components that the menu and the weather use: an image with a sprite and
// a dropdown with its value.
namespace UnityEngine.UI {

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Dropdown : MonoBehaviour {
		public int value;
	}
}
