/*
 * Sets up a driving level from selections saved in PlayerPrefs. It spawns the chosen vehicle
 * prefab, moves it to a hard-coded start pose, loads a route prefab, sets a mistake limit on the
 * PlayArea component of this GameObject, and a moment later applies one of six weather presets.
 * Awake reads four int fields that every later method branches on, so they must be filled before
 * any Set method runs. Start hands the spawned vehicle to PlayArea, SetWeather runs 0.2 seconds
 * after Awake through Invoke, and two coroutines handle a delayed cloud colour and repeating
 * lightning. The public SetParkingPosition spawns the parking target from the same fields whenever
 * it is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DigitalRuby.WeatherMaker;


public class CityLevel : MonoBehaviour {

	/// <summary>
	/// Filled once in Awake and not changed afterwards. Mode picks the branch family in each method
	/// below: 1 uses City and Level, 2 uses City only, and 3 uses the saved Challenge key instead.
	/// A missing PlayerPrefs key reads as 0. That matches no Mode, City or Level branch, but
	/// UserVehicle 0 still selects the Auto prefab.
	/// </summary>
	int Mode,City,Level,UserVehicle;

	/// <summary>
	/// Public, but Awake overwrites any value set in the Inspector with the spawned vehicle. The
	/// cast uses as, so this is null when the loaded resource is not a GameObject.
	/// </summary>
	public GameObject Player;

	/// <summary>
	/// Prefab cloned by SetParkingPosition, which makes a new copy on every call.
	/// </summary>
	public GameObject ParkPlace;

	/// <summary>
	/// Snow is activated only by weather preset 4, and nothing in this class deactivates it again.
	/// </summary>
	public GameObject Rain,Snow;

	/// <summary>
	/// Every weather preset rewrites _WaterColor and _CausticColor on this material. Each renderer
	/// that shares the material shows the new colours.
	/// </summary>
	public Material Water;

	/// <summary>
	/// Scratch colour reused by every TryParseHtmlString call. Each parse result is consumed on the
	/// next line, so the value is only meaningful right after a parse.
	/// </summary>
	private Color myColor;

	/// <summary>
	/// Hands a colour string from SetWeather to ChangeCloudColor, which reads it five seconds
	/// later. It must be set before that coroutine starts.
	/// </summary>
	private string hexcode;

	/// <summary>
	/// Awake runs before any Start in the scene, so Player already exists when Start passes it to
	/// PlayArea. The selection fields are read first because the position, route and mistake code
	/// all branch on them.
	/// </summary>
	void Awake()
	{
		// Get Data From PlayerPrefs............
		Mode = PlayerPrefs.GetInt ("Mode");

		City = PlayerPrefs.GetInt ("City");

		// Builds a per-city key by concatenation, so each city keeps its own level number. For
		// example, City 3 reads "3LevelNo".
		Level = PlayerPrefs.GetInt (City + "LevelNo");

		// Selects the vehicle type: 0 is Auto, 1 is Truck, and every other value is Bus.
		UserVehicle = PlayerPrefs.GetInt ("UserVehicle");

		// Use Preferd Vehicle............
		if (UserVehicle == 0) {
			// One Vehicle_No key serves all three vehicle types. With vehicle number 2, the path
			// becomes "Auto/Auto_2" under a Resources folder.
			int vehicleNo = PlayerPrefs.GetInt ("Vehicle_No");
			// Instantiate keeps the prefab's own pose. The position call on the next line
			// overwrites that pose only when one of its branches matches.
			Player = Instantiate (Resources.Load ("Auto/Auto_" + vehicleNo)) as GameObject;
			// Must run after Player is assigned, because the position methods write straight to
			// Player.transform.
			SetAutoPosition ();
		} else if (UserVehicle == 1) {
			int vehicleNo = PlayerPrefs.GetInt ("Vehicle_No");
			// For example, vehicle number 1 loads "Truck/Truck_1".
			Player = Instantiate (Resources.Load ("Truck/Truck_" + vehicleNo)) as GameObject;
			SetTruckPosition ();
		} else {
			int vehicleNo = PlayerPrefs.GetInt ("Vehicle_No");
			// Fallback branch: any UserVehicle other than 0 or 1 loads a bus.
			Player = Instantiate (Resources.Load ("Bus/Bus_" + vehicleNo)) as GameObject;
			SetBusPosition ();

		}

		// Use Arrows according to Mode Activity , Level & Challenge ................
		if (Mode == 1) {
			// Loads a route prefab per city and level. For example, City 2 Level 4 loads
			// "Arrows/City_2/Level_4". Mode 2 loads no route prefab at all.
			Instantiate (Resources.Load ("Arrows/City_" + City + "/Level_" + Level));
		} 
		else if(Mode == 3) {
			// Challenge routes ignore City and Level. Challenge 5 loads
			// "Arrows/Challenges/Challenge_5".
			Instantiate (Resources.Load ("Arrows/Challenges/Challenge_" + PlayerPrefs.GetInt("Challenge")));
		}

		// Get Target Mistakes.........
		SetTargetMistakes ();

		// Set Weather Target............
		Invoke ("SetWeather", 0.2F);
	
	}

	/// <summary>
	/// Applies the preset chosen by the Weather key, 1 to 6. Any other value, including 0 from a
	/// missing key, leaves water, sky and fog as the scene set them. Each preset writes water
	/// colours, hides the moon, picks a cloud dropdown index and a TimeOfDay value, and sets
	/// ambient intensity and fog. The method runs through Invoke, so the WeatherMaker singleton is
	/// first read 0.2 seconds after Awake rather than during it.
	/// </summary>
	void SetWeather()
	{
		// Clear Weather 
		if (PlayerPrefs.GetInt ("Weather") == 1) {
			
			// The parse result is ignored. Presets 1, 3, 4 and 5 write the same water and caustic
			// pair. Preset 2 changes only the water colour, and preset 6 changes both colours.
			ColorUtility.TryParseHtmlString ("#304963FF", out myColor);
			Water.SetColor ("_WaterColor", myColor);

			ColorUtility.TryParseHtmlString ("#182D3AFF", out myColor);
			Water.SetColor ("_CausticColor", myColor);

			// Every preset hides the moon object, and none re-enables it.
			WeatherMakerScript.instance.SkySphereScript.Moon.SetActive (false);

			// The dropdown index is assigned first and CloudToggleChanged is called after it. The
			// indices per preset are 1→2, 2→0, 3→2, 4→1, 5→3 and 6→4.
			WeatherMakerScript.instance.ConfigurationScript.CloudDropdown.value = 2;
			WeatherMakerScript.instance.ConfigurationScript.CloudToggleChanged ();

			// TimeOfDay differs per preset: 43200, 82800, 28800, 32400, 50400 and 59400 for
			// presets 1 to 6.
			WeatherMakerScript.instance.DayNightScript.TimeOfDay = 43200;

			// Ambient intensity per preset is 0.3, 0.1, 0.2, 0.2, 0.6 and 0.15. Fog is switched on
			// only for presets 3, 4 and 6.
			WeatherMakerScript.instance.SkySphereScript.DayAmbientIntensity = 0.3F;
			RenderSettings.fog = false;

		}

		// Night Weather................
		else if (PlayerPrefs.GetInt ("Weather") == 2) {

			ColorUtility.TryParseHtmlString ("#0E1F33FF", out myColor);
			Water.SetColor ("_WaterColor", myColor);

			ColorUtility.TryParseHtmlString ("#182D3AFF", out myColor);
			Water.SetColor ("_CausticColor", myColor);

			// A Night_Tex instance must exist when this runs, or this line throws. Only this
			// preset replaces the sky sphere's night texture.
			WeatherMakerScript.instance.SkySphereScript.NightTexture = Night_Tex.instance.Night_Texture;

			WeatherMakerScript.instance.SkySphereScript.Moon.SetActive (false);

			WeatherMakerScript.instance.ConfigurationScript.CloudDropdown.value = 0;
			WeatherMakerScript.instance.ConfigurationScript.CloudToggleChanged ();

			WeatherMakerScript.instance.DayNightScript.TimeOfDay = 82800;

			WeatherMakerScript.instance.SkySphereScript.DayAmbientIntensity = 0.1F;
			RenderSettings.fog = false;

		}

		// Morning Weather................
		else if (PlayerPrefs.GetInt ("Weather") == 3) {
			
			// Preset 3 matches preset 1 in water colours, moon and cloud index. It differs only in
			// TimeOfDay, a lower ambient intensity, and fog being on.
			ColorUtility.TryParseHtmlString ("#304963FF", out myColor);
			Water.SetColor ("_WaterColor", myColor);

			ColorUtility.TryParseHtmlString ("#182D3AFF", out myColor);
			Water.SetColor ("_CausticColor", myColor);

			WeatherMakerScript.instance.SkySphereScript.Moon.SetActive (false);

			WeatherMakerScript.instance.ConfigurationScript.CloudDropdown.value = 2;
			WeatherMakerScript.instance.ConfigurationScript.CloudToggleChanged ();

			WeatherMakerScript.instance.DayNightScript.TimeOfDay = 28800;

			WeatherMakerScript.instance.SkySphereScript.DayAmbientIntensity = 0.2F;
			// Fog is turned on without a colour here, so the scene's current fog colour is kept.
			// Preset 6 does the same.
			RenderSettings.fog = true;

		}


		// Snow Weather................
		else if (PlayerPrefs.GetInt ("Weather") == 4) {
			
			// Preset 4 changes the most state: cloud index 1, a delayed cloud colour, the noise
			// multiplier, the Snow object, and a fog colour.
			ColorUtility.TryParseHtmlString ("#304963FF", out myColor);
			Water.SetColor ("_WaterColor", myColor);
			ColorUtility.TryParseHtmlString ("#182D3AFF", out myColor);
			Water.SetColor ("_CausticColor", myColor);

			WeatherMakerScript.instance.SkySphereScript.Moon.SetActive (false);

			WeatherMakerScript.instance.ConfigurationScript.CloudDropdown.value = 1;
			WeatherMakerScript.instance.ConfigurationScript.CloudToggleChanged ();

			WeatherMakerScript.instance.SkySphereScript.DayAmbientIntensity = 0.2F;
			WeatherMakerScript.instance.DayNightScript.TimeOfDay = 32400;

			// Stored for ChangeCloudColor, which applies it five seconds after the coroutine
			// starts.
			hexcode = "#E1E1E1FF";

			// Started by name on this component. The coroutine ends early if this GameObject is
			// destroyed or deactivated within the five-second wait.
			StartCoroutine ("ChangeCloudColor");

			WeatherMakerScript.instance.SkySphereScript.CloudNoiseMultiplier = 1.2F;

			Snow.SetActive (true);
			// The parsed colour feeds the fog lines below. Only this preset sets a fog colour.
			ColorUtility.TryParseHtmlString ("#FFFFFF", out myColor);
			RenderSettings.fog = true;
			RenderSettings.fogColor = myColor;
		}

		// Cloudy Weather................
		else if (PlayerPrefs.GetInt ("Weather") == 5) {
			
			// Preset 5 keeps fog off but changes ambient lighting with its own colour and the
			// highest intensity of all presets.
			ColorUtility.TryParseHtmlString ("#304963FF", out myColor);
			Water.SetColor ("_WaterColor", myColor);
			ColorUtility.TryParseHtmlString ("#182D3AFF", out myColor);
			Water.SetColor ("_CausticColor", myColor);

			WeatherMakerScript.instance.SkySphereScript.Moon.SetActive (false);

			hexcode = "#FFF163FF";

			WeatherMakerScript.instance.ConfigurationScript.CloudDropdown.value = 3;
			WeatherMakerScript.instance.ConfigurationScript.CloudToggleChanged ();


			WeatherMakerScript.instance.DayNightScript.TimeOfDay = 50400;

			// Only this preset overrides DayAmbientColor, and it uses the same string that is
			// stored in hexcode above.
			ColorUtility.TryParseHtmlString ("#FFF163FF", out myColor);
			WeatherMakerScript.instance.SkySphereScript.DayAmbientColor = myColor;
			WeatherMakerScript.instance.SkySphereScript.DayAmbientIntensity = 0.6F;
			// Only presets 4 (1.2) and 5 (0.88) change CloudNoiseMultiplier. The other presets
			// keep its current value.
			WeatherMakerScript.instance.SkySphereScript.CloudNoiseMultiplier = 0.88F;
			RenderSettings.fog = false;

		}

		// Rainy Weather................
		else if (PlayerPrefs.GetInt ("Weather") == 6) {
			ColorUtility.TryParseHtmlString ("#040404FF", out myColor);
			Water.SetColor ("_WaterColor", myColor);
			ColorUtility.TryParseHtmlString ("#181818FF", out myColor);
			Water.SetColor ("_CausticColor", myColor);

			WeatherMakerScript.instance.SkySphereScript.Moon.SetActive (false);

			// Preset 6 uses the highest cloud index, 4, and is the only preset that enables rain
			// and starts lightning.
			WeatherMakerScript.instance.ConfigurationScript.CloudDropdown.value = 4;
			WeatherMakerScript.instance.ConfigurationScript.CloudToggleChanged ();

			WeatherMakerScript.instance.DayNightScript.TimeOfDay = 59400;

			// Rain is enabled through the configuration handler with true. No preset calls it with
			// false.
			WeatherMakerScript.instance.ConfigurationScript.RainToggleChanged (true);

			WeatherMakerScript.instance.SkySphereScript.DayAmbientIntensity = 0.15F;
			RenderSettings.fog = true;

			// Starts the endless lightning loop. See LightingRain for its timing.
			StartCoroutine ("LightingRain");
		}

	}

	/// <summary>
	/// Waits five seconds, then applies hexcode as the sky sphere's cloud colour once and finishes.
	/// hexcode is read only after the wait, so whatever value it holds at that moment is the one
	/// applied.
	/// </summary>
	IEnumerator ChangeCloudColor()
	{
		yield return new WaitForSeconds (5);

		ColorUtility.TryParseHtmlString (hexcode, out myColor);
		WeatherMakerScript.instance.SkySphereScript.CloudColor = myColor;
		StopCoroutine ("ChangeCloudColor");
	}

	/// <summary>
	/// Keeps running while this component's GameObject stays active. The first strike comes 20
	/// seconds after the start (a 5-second wait plus 15), and later strikes follow every 15
	/// seconds, at 35 seconds, 50 seconds and so on.
	/// </summary>
	IEnumerator LightingRain()
	{
		yield return new WaitForSeconds (5);
		// There is no exit condition. Only stopping the coroutine, or disabling or destroying the
		// object, ends the loop.
		while (true) {
			yield return new WaitForSeconds (15);

			WeatherMakerScript.instance.LightningScript.CallIntenseLightning ();


		}
	}

	/// <summary>
	/// Writes PlayArea.TargetMistakes from the selection fields. PlayArea must be on this
	/// GameObject. The value is left untouched in Mode 2 and for any unmatched city, level or
	/// challenge. Every city uses the same level table: levels 1 to 6 get 15, 12, 10, 8, 6 and 3.
	/// </summary>
	void SetTargetMistakes()
	{
		if(Mode == 1)
		{

			// The City 1 to 6 blocks hold identical numbers, so a per-level change has to be
			// repeated in all six blocks.
			if (City == 1) {
				if (Level == 1) {
					// GetComponent is looked up again on each assignment. If no PlayArea is
					// attached it returns null, and the property write throws.
					GetComponent<PlayArea> ().TargetMistakes = 15;
				} else if (Level == 2) {
					GetComponent<PlayArea> ().TargetMistakes = 12;
				}
				else if (Level == 3) {
					GetComponent<PlayArea> ().TargetMistakes = 10;
				}
				else if (Level == 4) {
					GetComponent<PlayArea> ().TargetMistakes = 8;
				}
				else if (Level == 5) {
					GetComponent<PlayArea> ().TargetMistakes = 6;
				}
				else if (Level == 6) {
					GetComponent<PlayArea> ().TargetMistakes = 3;
				}
			}

			else if (City == 2) {
				if (Level == 1) {
					GetComponent<PlayArea> ().TargetMistakes = 15;
				} else if (Level == 2) {
					GetComponent<PlayArea> ().TargetMistakes = 12;
				}
				else if (Level == 3) {
					GetComponent<PlayArea> ().TargetMistakes = 10;
				}
				else if (Level == 4) {
					GetComponent<PlayArea> ().TargetMistakes = 8;
				}
				else if (Level == 5) {
					GetComponent<PlayArea> ().TargetMistakes = 6;
				}
				else if (Level == 6) {
					GetComponent<PlayArea> ().TargetMistakes = 3;
				}
			}

			else if (City == 3) {
				if (Level == 1) {
					GetComponent<PlayArea> ().TargetMistakes = 15;
				} else if (Level == 2) {
					GetComponent<PlayArea> ().TargetMistakes = 12;
				}
				else if (Level == 3) {
					GetComponent<PlayArea> ().TargetMistakes = 10;
				}
				else if (Level == 4) {
					GetComponent<PlayArea> ().TargetMistakes = 8;
				}
				else if (Level == 5) {
					GetComponent<PlayArea> ().TargetMistakes = 6;
				}
				else if (Level == 6) {
					GetComponent<PlayArea> ().TargetMistakes = 3;
				}
			}

			else if (City == 4) {
				if (Level == 1) {
					GetComponent<PlayArea> ().TargetMistakes = 15;
				} else if (Level == 2) {
					GetComponent<PlayArea> ().TargetMistakes = 12;
				}
				else if (Level == 3) {
					GetComponent<PlayArea> ().TargetMistakes = 10;
				}
				else if (Level == 4) {
					GetComponent<PlayArea> ().TargetMistakes = 8;
				}
				else if (Level == 5) {
					GetComponent<PlayArea> ().TargetMistakes = 6;
				}
				else if (Level == 6) {
					GetComponent<PlayArea> ().TargetMistakes = 3;
				}
			}

			else if (City == 5) {
				if (Level == 1) {
					GetComponent<PlayArea> ().TargetMistakes = 15;
				} else if (Level == 2) {
					GetComponent<PlayArea> ().TargetMistakes = 12;
				}
				else if (Level == 3) {
					GetComponent<PlayArea> ().TargetMistakes = 10;
				}
				else if (Level == 4) {
					GetComponent<PlayArea> ().TargetMistakes = 8;
				}
				else if (Level == 5) {
					GetComponent<PlayArea> ().TargetMistakes = 6;
				}
				else if (Level == 6) {
					GetComponent<PlayArea> ().TargetMistakes = 3;
				}
			}

			else if (City == 6) {
				if (Level == 1) {
					GetComponent<PlayArea> ().TargetMistakes = 15;
				} else if (Level == 2) {
					GetComponent<PlayArea> ().TargetMistakes = 12;
				}
				else if (Level == 3) {
					GetComponent<PlayArea> ().TargetMistakes = 10;
				}
				else if (Level == 4) {
					GetComponent<PlayArea> ().TargetMistakes = 8;
				}
				else if (Level == 5) {
					GetComponent<PlayArea> ().TargetMistakes = 6;
				}
				else if (Level == 6) {
					GetComponent<PlayArea> ().TargetMistakes = 3;
				}
			}


		} 
		else if (Mode == 3) {
			// The Challenge key is read again here rather than stored. Limits per challenge are
			// 1→5, 2→15, 3→15, 4→2, 5→10, 6→10, 7→10 and 8→1.
			int chlngNo = PlayerPrefs.GetInt ("Challenge");

			if (chlngNo == 1) {
				GetComponent<PlayArea> ().TargetMistakes = 5;
			}
			else if (chlngNo == 2) {
				GetComponent<PlayArea> ().TargetMistakes = 15;
			}
			else if (chlngNo == 3) {
				GetComponent<PlayArea> ().TargetMistakes = 15;
			}
			else if (chlngNo == 4) {
				GetComponent<PlayArea> ().TargetMistakes = 2;
			}
			else if (chlngNo == 5) {
				GetComponent<PlayArea> ().TargetMistakes = 10;
			}
			else if (chlngNo == 6) {
				GetComponent<PlayArea> ().TargetMistakes = 10;
			}
			else if (chlngNo == 7) {
				GetComponent<PlayArea> ().TargetMistakes = 10;
			}
			else if (chlngNo == 8) {
				GetComponent<PlayArea> ().TargetMistakes = 1;
			}
		

		}
	}

	/// <summary>
	/// Start runs after every Awake, so Player has already been spawned and positioned when
	/// PlayArea receives it.
	/// </summary>
	void Start () {

		GetComponent<PlayArea> ().SetScripts (Player);
	}


	#region Auto Position

	/// <summary>
	/// Places the Auto prefab. Mode 1 picks the pose by City and Level, Mode 2 by City only, and
	/// Mode 3 by the Challenge key. Only the Y rotation is ever set. A selection with no branch
	/// leaves the vehicle at the prefab's own pose.
	/// </summary>
	void SetAutoPosition()
	{
		if (Mode == 1) {

			// The Y values follow the city. They are about 1.5 in City 1 and about -35.4 in City
			// 2. They are about -251.9 in Cities 3, 4 and 6. City 5 sits at about 23 to 31, except
			// Level 5 at -372.76.
			if (City == 1) {
				if (Level == 1) {
					// For example, Mode 1, City 1, Level 1 puts an auto at (53.93, 1.6, 27) with
					// yaw 180.
					Player.transform.position = new Vector3(53.93F, 1.6F, 27);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(-204, 1.5F, 155);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(-224.3F, 1.52F, 37.0F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(-77.4F, 1.51F, 127);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(-373F, 1.487f, 196.0F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(-253.49f, 1.59f, 33.5F );
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
			}

			else if (City == 2) {
				if (Level == 1) {
					// A yaw of 270 here and -90 elsewhere give the same heading.
					Player.transform.position = new Vector3(101, -35.408F, -848.45F);
					Player.transform.rotation = Quaternion.Euler (0, 270, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(-272.7f, -35.41f, -458.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(329.9F, -35.33F, -921);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(-256.95F, -35.44F, -617.4768F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(253, -35.36f, -54);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(-228.17f, -35.46f, -617.38f);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
			}

			else if (City == 3) {
				if (Level == 1) {
					Player.transform.position = new Vector3(298, -251.9F, 354);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(431.0F, -251.89F, -598.2F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(330.8349F, -251.898F, -598.2957f);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(575F, -251.99F, 315.54f);
					Player.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(667.296F, -251.89F, -229.183F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(727.39F, -251.84F, -290.16F);
					Player.transform.rotation = Quaternion.Euler (0, 270, 0);
				}
			}
			else if (City == 4) {
				// City 6 repeats the City 4 positions except at Level 4, and City 3 Level 5 equals
				// City 4 Level 5. Editing one copy does not change the others.
				if (Level == 1) {
					Player.transform.position = new Vector3(184.9681F, -251.917F, 204.4426F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(629.4947F, -251.9F, -524.2045F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(283.2694F, -251.894F, -391.4695F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(485.0545F, -251.88F, 360.1148F);
					Player.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(667.296F, -251.89F, -229.183F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(510.358F, -251.845F, -572.411F);
					Player.transform.rotation = Quaternion.Euler (0, -10, 0);
				}
			}

			else if (City == 5) {
				if (Level == 1) {
					Player.transform.position = new Vector3(427.7618F, 23.191F, 427.9171F);
					Player.transform.rotation = Quaternion.Euler (0, 270, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(353.7473F, 30.96F, 618.0959F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(-235.9F, 23.175F, 510.0F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(300.7F, 23.18F, 442.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(-210.2F, -372.76F, -8.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(267.4F, 30.93F, 585.7F);
					Player.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
			}

			else if (City == 6) {
				if (Level == 1) {
					Player.transform.position = new Vector3(184.9681F, -251.917F, 204.4426F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(629.4947F, -251.9F, -524.2045F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(283.2694F, -251.894F, -391.4695F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(755.16F, -244.89F, -373.0F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(667.296F, -251.89F, -229.183F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(510.358F, -251.845F, -572.411F);
					Player.transform.rotation = Quaternion.Euler (0, -10, 0);
				}
			}

		} 
		else if (Mode == 2) {
			// Mode 2 has one start per city, and Cities 3 and 4 share the same point.
			if (City == 1) {
				Player.transform.position = new Vector3(53F, 1.54F, 30F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 2) {
				Player.transform.position = new Vector3(159.73f, -35.52f, -814.7f);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (City == 3) {
				Player.transform.position = new Vector3(565.8668F, -251.42F, 336.34F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 4) {
				Player.transform.position = new Vector3(565.8668F, -251.42F, 336.34F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 5) {
				Player.transform.position = new Vector3(353.08f, 30.87f, 622F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 6) {
				Player.transform.position = new Vector3(317.61f, -251.96f, 350.48f);
				Player.transform.rotation = Quaternion.Euler (0, 270, 0);
			}
		}
		else if(Mode == 3)
		{
			// Each challenge reuses one of this vehicle's level starts. Challenge 1 is City 1
			// Level 3, 2 is City 2 Level 2, 3 is City 2 Level 3, and 4 is City 1 Level 4.
			// Challenge 5 is City 2 Level 5, 6 is City 4 Level 4, 7 is City 1 Level 5, and 8 is
			// City 2 Level 6.
			int chlngNo = PlayerPrefs.GetInt ("Challenge");

			if (chlngNo == 1) {
				Player.transform.position = new Vector3(-224.3F, 1.52F, 37.0F);
				Player.transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (chlngNo == 2) {
				Player.transform.position = new Vector3(-272.7f, -35.41f, -458.4F);
				Player.transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (chlngNo == 3) {
				Player.transform.position = new Vector3(329.9F, -35.33F, -921);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (chlngNo == 4) {
				Player.transform.position = new Vector3(-77.4F, 1.51F, 127);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (chlngNo == 5) {
				Player.transform.position = new Vector3(253, -35.36f, -54);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (chlngNo == 6) {
				Player.transform.position = new Vector3(485.0545F, -251.88F, 360.1148F);
				Player.transform.rotation = Quaternion.Euler (0, -90, 0);
			}
			else if (chlngNo == 7) {
				Player.transform.position = new Vector3(-373F, 1.487f, 196.0F);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (chlngNo == 8) {
				Player.transform.position = new Vector3(-228.17f, -35.46f, -617.38f);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}

		}
	}

	#endregion

	/// <summary>
	/// Uses the same branch layout as SetAutoPosition, with truck coordinates. At shared spots the
	/// Y values sit higher: City 1 Level 3 is Y 1.93 here, against 1.52 for the auto and 2.15 for
	/// the bus. An unmatched selection leaves the truck at its prefab pose.
	/// </summary>
	void SetTruckPosition()
	{
		if (Mode == 1) {

			if (City == 1) {
				if (Level == 1) {
					Player.transform.position = new Vector3(55.91F, 2.01F, 43.28491F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(-204.53F, 1.92F, 153.17F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(-222.4F, 1.93F, 36.98F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				} 
				else if (Level == 4) {
					Player.transform.position = new Vector3(-74F, 1.87F, 128.5F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(-372.86F, 1.9F, 198.95F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(-252.0F, 1.94F, 33.35F );
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
			}

			else if (City == 2) {
				if (Level == 1) {
					Player.transform.position = new Vector3(101F, -34.98F, -848.45F);
					Player.transform.rotation = Quaternion.Euler (0, 270, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(-272.23f, -34.98F, -458.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(329.9F, -34.97F, -921);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(-256.95F, -35.02F, -618.58F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(253, -34.97F, -54);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(-228.17f, -35.07f, -618.37f);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
			}

			else if (City == 3) {
				if (Level == 1) {
					Player.transform.position = new Vector3(298.1127F, -251.52F, 354.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(432.0F, -251.45F, -598.77F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(330.8349F, -251.48F, -598.2957f);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(575F, -251.61F, 315.54f);
					Player.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(667.296F, -251.51F, -229.183F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(727.39F, -251.48F, -290.16F);
					Player.transform.rotation = Quaternion.Euler (0, 270, 0);
				}
			}
			else if (City == 4) {
				if (Level == 1) {
					Player.transform.position = new Vector3(184.9681F, -251.5F, 204.4426F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(629.4947F, -251.44F, -524.2045F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(283.2694F, -251.46F, -391.4695F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(485.0545F, -251.47F, 360.1148F);
					Player.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(667.296F, -251.51F, -229.183F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(510.358F, -251.52F, -572.411F);
					Player.transform.rotation = Quaternion.Euler (0, -10, 0);
				}
			}

			else if (City == 5) {
				if (Level == 1) {
					Player.transform.position = new Vector3(427.7618F, 23.57F, 427.9171F);
					Player.transform.rotation = Quaternion.Euler (0, 270, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(353.7473F, 31.33F, 618.0959F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(-235.9F, 23.57F, 510.0F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(300.7F, 23.55F, 442.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(-210.2F, -372.39F, -8.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(267.4F, 31.3F, 585.7F);
					Player.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
			}

			else if (City == 6) {
				if (Level == 1) {
					Player.transform.position = new Vector3(184.9681F, -251.5F, 204.4426F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(629.4947F, -251.44F, -524.2045F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(283.2694F, -251.46F, -391.4695F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(755.1598F, -244.57F, -372.9F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(667.296F, -251.51F, -229.183F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(510.358F, -251.52F, -572.411F);
					Player.transform.rotation = Quaternion.Euler (0, -10, 0);
				}
			}

		} 
		else if (Mode == 2) {
			// Truck and bus Mode 2 starts share most coordinates. For example, City 2 uses
			// (345.01, -34.84, -892.11) at yaw 270 for both.
			if (City == 1) {
				Player.transform.position = new Vector3(53F, 2.22F, 30F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 2) {
				Player.transform.position = new Vector3(345.01F, -34.84F, -892.11F);
				Player.transform.rotation = Quaternion.Euler (0, 270, 0);
			}
			else if (City == 3) {
				Player.transform.position = new Vector3(565.8668F, -250.69F, 336.34F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 4) {
				Player.transform.position = new Vector3(565.8668F, -250.97F, 332.47F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 5) {
				Player.transform.position = new Vector3(353.19f, 31.56f, 622F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 6) {
				Player.transform.position = new Vector3(663.66F, -251.36F, -229.75F);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
		}
		else if(Mode == 3)
		{
			// Challenges 1 to 3 and 5 to 8 reuse this method's own level starts, with the same
			// challenge-to-level mapping as the auto.
			int chlngNo = PlayerPrefs.GetInt ("Challenge");

			if (chlngNo == 1) {
				Player.transform.position = new Vector3(-222.4F, 1.93F, 36.98F);
				Player.transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (chlngNo == 2) {
				Player.transform.position = new Vector3(-272.23f, -34.98F, -458.4F);
				Player.transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (chlngNo == 3) {
				Player.transform.position = new Vector3(329.9F, -34.97F, -921);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (chlngNo == 4) {
				Player.transform.position = new Vector3(-80.7F, 1.902545F, 129F);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (chlngNo == 5) {
				Player.transform.position = new Vector3(253, -34.97F, -54);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (chlngNo == 6) {
				Player.transform.position = new Vector3(485.0545F, -251.47F, 360.1148F);
				Player.transform.rotation = Quaternion.Euler (0, -90, 0);
			}
			else if (chlngNo == 7) {
				Player.transform.position = new Vector3(-372.86F, 1.9F, 198.95F);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (chlngNo == 8) {
				Player.transform.position = new Vector3(-228.17f, -35.07f, -618.37f);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
		}
	}

	/// <summary>
	/// Bus version of the two position methods, with the same Mode, City, Level and Challenge
	/// branches and bus coordinates. Bus City 4 Level 1 and City 6 Level 1 both use the City 3
	/// Level 1 coordinates.
	/// </summary>
	void SetBusPosition()
	{
		if (Mode == 1) {

			if (City == 1) {
				if (Level == 1) {
					Player.transform.position = new Vector3(55.91F, 2.23F, 43.28491F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(-204.51F, 2.1F, 152.91F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(-221.87F, 2.15F, 37.08F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(-80.7F, 2.08F, 129.0F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(-373F, 2.16f, 200.0F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 6) {
					
					Player.transform.position = new Vector3(-251.52F, 2.22F, 33.4F );
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
			}

			else if (City == 2) {
				if (Level == 1) {
					Player.transform.position = new Vector3(101F, -34.8F, -848.45F);
					Player.transform.rotation = Quaternion.Euler (0, -90, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(-271.66f, -34.78f, -458.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(329.9F, -34.78F, -921);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(-256.95F, -34.88F, -618.79F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(253, -34.77f, -54);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(-228.17f, -34.87f, -618.79f);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
			}

			else if (City == 3) {
				if (Level == 1) {
					Player.transform.position = new Vector3(298.1127F, -251.27F, 354.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(432.0F, -251.28F, -598.77F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(330.8349F, -251.28F, -598.2957f);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(575F, -251.36F, 315.54f);
					Player.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(667.296F, -251.31F, -229.183F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(727.39F, -251.29F, -290.16F);
					Player.transform.rotation = Quaternion.Euler (0, 270, 0);
				}
			}
			else if (City == 4) {
				if (Level == 1) {
					Player.transform.position = new Vector3(298.1127F, -251.27F, 354.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(629.4947F, -251.28F, -524.2045F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(283.2694F, -251.26F, -391.4695F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(485.0545F, -251.24F, 360.1148F);
					Player.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(667.296F, -251.31F, -229.183F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(510.358F, -251.26F, -572.411F);
					Player.transform.rotation = Quaternion.Euler (0, -10, 0);
				}
			}

			else if (City == 5) {
				if (Level == 1) {
					Player.transform.position = new Vector3(427.7618F, 23.81F, 427.9171F);
					Player.transform.rotation = Quaternion.Euler (0, 270, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(353.7473F, 31.54F, 618.0959F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(-235.9F, 23.75F, 510.0F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(300.7F, 23.85F, 442.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(-210.2F, -372.2F, -8.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(267.4F, 31.54F, 585.7F);
					Player.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
			}

			else if (City == 6) {
				if (Level == 1) {
					Player.transform.position = new Vector3(298.1127F, -251.27F, 354.4F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				} else if (Level == 2) {
					Player.transform.position = new Vector3(629.4947F, -251.28F, -524.2045F);
					Player.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					Player.transform.position = new Vector3(283.2694F, -251.31F, -391.4695F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 4) {
					Player.transform.position = new Vector3(755.1598F, -244.31F, -372.87F);
					Player.transform.rotation = Quaternion.Euler (0, 0, 0);
				}
				else if (Level == 5) {
					Player.transform.position = new Vector3(667.296F, -251.31F, -229.183F);
					Player.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 6) {
					Player.transform.position = new Vector3(510.358F, -251.3F, -572.411F);
					Player.transform.rotation = Quaternion.Euler (0, -10, 0);
				}
			}

		} 
		else if (Mode == 2) {
			if (City == 1) {
				Player.transform.position = new Vector3(53F, 2.22F, 30F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 2) {
				Player.transform.position = new Vector3(345.01F, -34.84F, -892.11F);
				Player.transform.rotation = Quaternion.Euler (0, 270, 0);
			}
			else if (City == 3) {
				Player.transform.position = new Vector3(565.8668F, -250.69F, 336.34F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 4) {
				Player.transform.position = new Vector3(565.8668F, -250.69F, 332.47F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 5) {
				Player.transform.position = new Vector3(353.39f, 31.56f, 622F);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (City == 6) {
				Player.transform.position = new Vector3(663.57F, -251.36F, -229.75F);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
		}
		else if(Mode == 3)
		{
			// Challenge starts mirror this method's level starts with the auto's mapping. For
			// example, Challenge 4 equals City 1 Level 4 at (-80.7, 2.08, 129).
			int chlngNo = PlayerPrefs.GetInt ("Challenge");

			if (chlngNo == 1) {
				Player.transform.position = new Vector3(-221.87F, 2.15F, 37.08F);
				Player.transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (chlngNo == 2) {
				Player.transform.position = new Vector3(-271.66f, -34.78f, -458.4F);
				Player.transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (chlngNo == 3) {
				Player.transform.position = new Vector3(329.9F, -34.78F, -921);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (chlngNo == 4) {
				Player.transform.position = new Vector3(-80.7F, 2.08F, 129.0F);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (chlngNo == 5) {
				Player.transform.position = new Vector3(253, -34.77f, -54);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (chlngNo == 6) {
				Player.transform.position = new Vector3(485.0545F, -251.24F, 360.1148F);
				Player.transform.rotation = Quaternion.Euler (0, -90, 0);
			}
			else if (chlngNo == 7) {
				Player.transform.position = new Vector3(-373F, 2.16f, 200.0F);
				Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			}
			else if (chlngNo == 8) {
				Player.transform.position = new Vector3(-228.17f, -34.87f, -618.79f);
				Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
		}
	}


	/// <summary>
	/// Spawns one copy of ParkPlace and poses it for the current selection. Each call adds another
	/// copy. Mode 2, or any unmatched selection, keeps the prefab's own pose. It reads the fields
	/// that Awake filled, so it gives meaningful results only after Awake.
	/// </summary>
	public void SetParkingPosition()
	{

		GameObject parking = Instantiate(ParkPlace) as GameObject;

		// An auto's target gets the scale (1, 1, 0.7), which is 70% length along local Z for an
		// unscaled prefab. Trucks and buses keep the prefab scale.
		if (UserVehicle == 0) {
			parking.transform.localScale = new Vector3 (1.0F, 1.0F, 0.7F);
		}

		// Mode 1 branches by City and then Level. Mode 2 has no branch here.
		if (Mode == 1) {

			if (City == 1) {
				if (Level == 1) {
					// In City 1, Levels 1 and 2 share the same target pose.
					parking.transform.position = new Vector3 (-253.13F, 1.44F, 33.42F);
					parking.transform.rotation = Quaternion.Euler (0, 270, 0);
				} else if (Level == 2) {
					parking.transform.position = new Vector3 (-253.13F, 1.44F, 33.42F);
					parking.transform.rotation = Quaternion.Euler (0, 270, 0);
				} else if (Level == 3) {
					parking.transform.position = new Vector3 (-223.58F, 1.41F, 65.35F);
					parking.transform.rotation = Quaternion.Euler (0, -90, 0);
				}
				else if (Level == 4) {
					parking.transform.position = new Vector3 (-385.85F, 1.4F, 140.63F);
					parking.transform.rotation = Quaternion.Euler (0, 90, 0);
					// Finds one active object tagged ParkingPlace and sets its local yaw to 180.
					// With no such object this line throws. With several, for example copies from
					// earlier calls, Unity does not specify which one is returned.
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
				else if (Level == 5) {
					parking.transform.position = new Vector3 (-230.35F, 1.44F, 54.43488F);
					parking.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 6) {
					parking.transform.position = new Vector3 (-386.0F, 1.43F, 107.84F);
					parking.transform.rotation = Quaternion.Euler (0, 90, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
			}

			else if (City == 2) {
				if (Level == 1) {
					parking.transform.position = new Vector3 (-146.83F, -35.53F, -444.1F);
					parking.transform.rotation = Quaternion.Euler (0, 0, 0);
				} else if (Level == 2) {
					parking.transform.position = new Vector3 (346.38F, -35.51F, -888.4485F);
					parking.transform.rotation = Quaternion.Euler (0, 90, 0);
				}
				else if (Level == 3) {
					parking.transform.position = new Vector3 (-139.67F, -35.54F, -474.16F);
					parking.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 4) {
					parking.transform.position = new Vector3 (-305.47F, -35.54F, -576.34F);
					parking.transform.rotation = Quaternion.Euler (0, 90, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
				else if (Level == 5) {
					parking.transform.position = new Vector3 (315.5F, -35.56F, -822.54F);
					parking.transform.rotation = Quaternion.Euler (0, 270, 0);
				}
				else if (Level == 6) {
					parking.transform.position = new Vector3 (315.84F, -35.57F, -800.38F);
					parking.transform.rotation = Quaternion.Euler (0, 270, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
			}

			else if (City == 3) {
				// Cities 3, 4 and 6 use identical parking poses for all six levels, including the
				// tagged-object flip at Levels 5 and 6.
				if (Level == 1) {
					parking.transform.position = new Vector3 (682.3F, -252.12F, -190.96F);
					parking.transform.rotation = Quaternion.Euler (0, -175, 0);
				} else if (Level == 2) {
					parking.transform.position = new Vector3 (584.233F, -252.12F, 307.783F);
					parking.transform.rotation = Quaternion.Euler (0, -97.35916F, 0);
				}
				else if (Level == 3) {
					parking.transform.position = new Vector3 (685.5464F, -252.22F, -166.6271F);
					parking.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 4) {
					parking.transform.position = new Vector3 (354.57F, -252.16F, -591.37F);
					parking.transform.rotation = Quaternion.Euler (0, 86, 0);
				}
				else if (Level == 5) {
					parking.transform.position = new Vector3 (420.7743F, -252.13F, -590.1597F);
					parking.transform.rotation = Quaternion.Euler (0, 85, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
				else if (Level == 6) {
					parking.transform.position = new Vector3 (432.0434F, -252.23F, -611.908F);
					parking.transform.rotation = Quaternion.Euler (0, -95, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
			}

			else if (City == 4) {
				if (Level == 1) {
					parking.transform.position = new Vector3 (682.3F, -252.12F, -190.96F);
					parking.transform.rotation = Quaternion.Euler (0, -175, 0);
				} else if (Level == 2) {
					parking.transform.position = new Vector3 (584.233F, -252.12F, 307.783F);
					parking.transform.rotation = Quaternion.Euler (0, -97.35916F, 0);
				}
				else if (Level == 3) {
					parking.transform.position = new Vector3 (685.5464F, -252.22F, -166.6271F);
					parking.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 4) {
					parking.transform.position = new Vector3 (354.57F, -252.16F, -591.37F);
					parking.transform.rotation = Quaternion.Euler (0, 86, 0);
				}
				else if (Level == 5) {
					parking.transform.position = new Vector3 (420.7743F, -252.13F, -590.1597F);
					parking.transform.rotation = Quaternion.Euler (0, 85, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
				else if (Level == 6) {
					parking.transform.position = new Vector3 (432.0434F, -252.23F, -611.908F);
					parking.transform.rotation = Quaternion.Euler (0, -95, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
			}

			else if (City == 5) {
				if (Level == 1) {
					parking.transform.position = new Vector3 (-16.3009F, 22.99F, 583.53F);
					parking.transform.rotation = Quaternion.Euler (0, -90, 0);
				} else if (Level == 2) {
					parking.transform.position = new Vector3 (-537.6265F, 22.99F, 206.351F);
					parking.transform.rotation = Quaternion.Euler (0, 180, 0);
				}
				else if (Level == 3) {
					parking.transform.position = new Vector3 (-473.3863F, 22.94F, 573.11F);
					parking.transform.rotation = Quaternion.Euler (0, 85.93979F, 0);
				}
				else if (Level == 4) {
					parking.transform.position = new Vector3 (354.57F, -252.16F, -591.37F);
					parking.transform.rotation = Quaternion.Euler (0, 86, 0);
				}
				else if (Level == 5) {
					parking.transform.position = new Vector3 (-535.58F, 22.91F, 205.92F);
					parking.transform.rotation = Quaternion.Euler (0, -6.163818F, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
				else if (Level == 6) {
					parking.transform.position = new Vector3 (247.47F, -368.97F, -296.4227F);
					parking.transform.rotation = Quaternion.Euler (0, 0, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
				}
			}

			else if (City == 6) {
			if (Level == 1) {
				parking.transform.position = new Vector3 (682.3F, -252.12F, -190.96F);
				parking.transform.rotation = Quaternion.Euler (0, -175, 0);
			} else if (Level == 2) {
				parking.transform.position = new Vector3 (584.233F, -252.12F, 307.783F);
				parking.transform.rotation = Quaternion.Euler (0, -97.35916F, 0);
			}
			else if (Level == 3) {
				parking.transform.position = new Vector3 (685.5464F, -252.22F, -166.6271F);
				parking.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (Level == 4) {
				parking.transform.position = new Vector3 (354.57F, -252.16F, -591.37F);
				parking.transform.rotation = Quaternion.Euler (0, 86, 0);
			}
			else if (Level == 5) {
				parking.transform.position = new Vector3 (420.7743F, -252.13F, -590.1597F);
				parking.transform.rotation = Quaternion.Euler (0, 85, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
			}
			else if (Level == 6) {
				parking.transform.position = new Vector3 (432.0434F, -252.23F, -611.908F);
				parking.transform.rotation = Quaternion.Euler (0, -95, 0);
					GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
			}
			}
		} 
		else if (Mode == 3) {
			// Each challenge parking pose equals a level pose. Challenge 1 is City 1 Level 3, 2 is
			// City 2 Level 2, 3 is City 2 Level 3, and 4 is City 1 Level 4 with the flip.
			// Challenge 5 is City 2 Level 5, 6 is City 3 or 4 Level 4, 7 is City 1 Level 5, and 8
			// is City 2 Level 6 with the flip.
			int chlngNo = PlayerPrefs.GetInt ("Challenge");

			if (chlngNo == 1) {
				parking.transform.position = new Vector3(-223.58F, 1.41F, 65.35F);
				parking.transform.rotation = Quaternion.Euler (0, -90, 0);
			}
			else if (chlngNo == 2) {
				parking.transform.position = new Vector3(346.38F, -35.51F, -888.4485F);
				parking.transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (chlngNo == 3) {
				parking.transform.position = new Vector3(-139.67F, -35.54F, -474.16F);
				parking.transform.rotation = Quaternion.Euler (0, 180, 0);
			}
			else if (chlngNo == 4) {
				parking.transform.position = new Vector3(-385.85F, 1.4F, 140.63F);
				parking.transform.rotation = Quaternion.Euler (0, 90, 0);
				GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
			}
			else if (chlngNo == 5) {
				parking.transform.position = new Vector3(315.5F, -35.56F, -822.54F);
				parking.transform.rotation = Quaternion.Euler (0, 270, 0);
			}
			else if (chlngNo == 6) {
				parking.transform.position = new Vector3(354.57F, -252.16F, -591.37F);
				parking.transform.rotation = Quaternion.Euler (0, 86, 0);
			}
			else if (chlngNo == 7) {
				parking.transform.position = new Vector3(-230.35F, 1.44F, 54.43488F);
				parking.transform.rotation = Quaternion.Euler (0, 90, 0);
			}
			else if (chlngNo == 8) {
				parking.transform.position = new Vector3(315.84F, -35.57F, -800.38F);
				parking.transform.rotation = Quaternion.Euler (0, 270, 0);
				GameObject.FindGameObjectWithTag ("ParkingPlace").transform.localEulerAngles = new Vector3 (0, 180, 0);
			}

		}
	}

}
