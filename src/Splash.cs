using UnityEngine;

public class Splash : MonoBehaviour {

public UILabel XP_Text, Coins_Text, KM_Text, HR_Text;

// One vehicle page for each type: 0 auto, 1 truck, 2 bus.
public GameObject[] VehiclePages;

	void Start () {
		Display_text ();
	}

	public void Display_text () {
		XP_Text.text = PlayerPrefs.GetInt ("Indian_Total_XP").ToString ();
		Coins_Text.text = PlayerPrefs.GetInt ("Indian_Total_Coins").ToString ();
		KM_Text.text = PlayerPrefs.GetInt ("Indian_Total_KM").ToString ();
		HR_Text.text = PlayerPrefs.GetFloat ("Indian_Total_HR").ToString ();
	}

	// Opens the page of the vehicle type that was just unlocked.
	public void ShowBus (int type) {
		for (int i = 0; i < VehiclePages.Length; i++) {
			VehiclePages [i].SetActive (i == type);
		}
	}
}
