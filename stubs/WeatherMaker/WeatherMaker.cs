// Stand-in for the WeatherMaker asset: a rig that keeps the sky, clouds, rain, time of day and lightning as plain values.
using UnityEngine;
using UnityEngine.UI;

namespace DigitalRuby.WeatherMaker {
	public class WeatherMakerScript : MonoBehaviour {
		public static WeatherMakerScript instance;
		public WeatherMakerSkySphereScript SkySphereScript;
		public WeatherMakerConfigurationScript ConfigurationScript;
		public WeatherMakerDayNightCycleScript DayNightScript;
		public WeatherMakerLightningScript LightningScript;

		void Awake () {
			instance = this;
			// parts left unset are taken from this object
			if (SkySphereScript == null)
				SkySphereScript = GetComponent<WeatherMakerSkySphereScript> ();
			if (ConfigurationScript == null)
				ConfigurationScript = GetComponent<WeatherMakerConfigurationScript> ();
			if (DayNightScript == null)
				DayNightScript = GetComponent<WeatherMakerDayNightCycleScript> ();
			if (LightningScript == null)
				LightningScript = GetComponent<WeatherMakerLightningScript> ();
		}
	}

	public class WeatherMakerSkySphereScript : MonoBehaviour {
		public GameObject Moon;
		public Texture2D NightTexture;
		public float DayAmbientIntensity;
		public Color DayAmbientColor;
		public float CloudNoiseMultiplier;
		public Color CloudColor;
		// the cloud setting last chosen
		public int Clouds;
	}

	public class WeatherMakerConfigurationScript : MonoBehaviour {
		public Dropdown CloudDropdown;
		// whether it rains
		public bool Rain;

		public void CloudToggleChanged () {
			WeatherMakerScript.instance.SkySphereScript.Clouds = CloudDropdown.value;
		}

		public void RainToggleChanged (bool isOn) {
			Rain = isOn;
		}
	}

	public class WeatherMakerDayNightCycleScript : MonoBehaviour {
		// seconds since midnight
		public float TimeOfDay;
	}

	public class WeatherMakerLightningScript : MonoBehaviour {
		// strikes so far
		public int Strikes;

		public void CallIntenseLightning () {
			Strikes++;
			Debug.Log ("Lightning strike " + Strikes);
		}
	}
}
