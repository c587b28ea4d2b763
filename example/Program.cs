// The start: plays the host's part that Unity would play. It builds the menu and the round in code,
// runs frames, and delivers the player's taps, driving and contacts, one command a line from
// standard input ('#' starts a comment). See README.md for the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using DigitalRuby.WeatherMaker;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main () {
		// Makes the invariant culture the default for the program's threads, so the numbers and
		// vectors that Show and Pref format without naming a culture print with a point.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		string line;
		// ReadLine gives null at the end of input, which ends the program; every other line, blank
		// ones included, goes to Host.Command.
		while ((line = Console.ReadLine ()) != null) {
			Host.Command (line);
		}
	}
}

/// <summary>
/// Builds each scene from code, then drives it only through what a player or the platform could do:
/// component lookups, reflection, SendMessage and the plugin calls marked as the host's.
/// </summary>
public static class Host {

	public static void Command (string line) {
		// Everything from the first '#' on is dropped, even inside quotes, so a blank or
		// comment-only line is skipped before it is echoed.
		line = line.Split ('#') [0].Trim ();
		if (line.Length == 0) return;
		Console.WriteLine ("> " + line);
		// Tokens are quoted runs or runs of non-space; for pref Name "12 km", w keeps the quotes
		// so Pref can tell the value is a string, while words holds 12 km for the other commands.
		string[] w = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value).ToArray ();
		string[] words = w.Select (x => x.Trim ('"')).ToArray ();
		try {
			// A missing word, as in "wait" alone, throws IndexOutOfRangeException, which the catch
			// below prints like any other failure.
			switch (words [0]) {
			case "pref":
				Pref (words [1], w [2]);
				break;
			case "load":
				// The old scene goes before either builder runs, and any word but menu builds the
				// round.
				Engine.UnloadScene ();
				if (words [1] == "menu") {
					Menu ();
				} else {
					Round ();
				}
				break;
			case "wait":
				Engine.Run (Number (words [1]));
				break;
			case "tap":
				// Only a public method with no parameters is found; the optional fourth word picks
				// the object when several carry that script, e.g. tap PlayArea Right_IndiClick.
				MonoBehaviour target = Find (words [1], words.Length > 3 ? words [3] : null);
				MethodInfo method = target.GetType ().GetMethod (words [2], Type.EmptyTypes);
				if (method == null) throw new Exception (words [1] + " has no method " + words [2]);
				method.Invoke (target, null);
				break;
			case "set":
				MonoBehaviour holder = Find (words [1], null);
				// GetField sees public fields only; Convert.ChangeType makes primitives and
				// strings from the word, and a field of any other type, such as GameObject, ends
				// in an error line.
				FieldInfo field = holder.GetType ().GetField (words [2]);
				if (field == null) throw new Exception (words [1] + " has no field " + words [2]);
				field.SetValue (holder, Convert.ChangeType (words [3], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "drive":
				Drive (Number (words [1]), Number (words [2]), words.Length > 3 ? Number (words [3]) : (float?)null);
				break;
			case "touch":
				Touch (words [1], words [2], words.Length > 3 ? GameObject.Find (words [3]) : Vehicle ());
				break;
			case "bump":
				// The second object is passed as the thing hit and the message goes to the first;
				// a name that finds no object leaves a null that throws and is printed as an
				// error.
				Collision collision = new Collision (GameObject.Find (words [2]));
				GameObject.Find (words [1]).SendMessage ("OnCollisionEnter", collision);
				break;
			case "answer":
				// A Facebook dialog hides the game, so it is the one that the player answers.
				if (!FB.Answer (words [1] == "yes")) {
					AndroidDialog.Answer (words [1] == "yes" ? AndroidDialogResult.YES : AndroidDialogResult.NO);
				}
				break;
			case "pick":
				// Each choice takes effect only while the saved-games screen is shown, as
				// GooglePlaySavedGamesManager.Choose checks.
				if (words [1] == "new") {
					GooglePlaySavedGamesManager.Instance.PickNew ();
				} else if (words [1] == "close") {
					GooglePlaySavedGamesManager.Instance.CloseUI ();
				} else {
					GooglePlaySavedGamesManager.Instance.PickSnapshot (words [1]);
				}
				break;
			case "facebook":
				if (words [1] == "out") {
					FB.LogInAs (null, null);
				} else if (words [1] == "link") {
					FB.OpenFrom (words [2]);
				} else {
					FB.LogInAs (words [1], words [2]);
				}
				break;
			case "gift":
				// The request waits in GooglePlayManager and is announced the next time a Google
				// Play connection succeeds.
				GooglePlayManager.Instance.AddGameRequest (words [1]);
				break;
			case "network":
				if (words [1] == "on") {
					// Any word other than on cuts the network; GooglePlayConnection checks this
					// when it answers a Connect, so a connection asked for while off fails with a
					// network error.
					Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				} else {
					Application.internetReachability = NetworkReachability.NotReachable;
				}
				break;
			case "show":
				Show ();
				break;
			default:
				// An unknown word is reported, not thrown, so it never reaches the catch.
				Console.WriteLine ("unknown command: " + words [0]);
				break;
			}
		} catch (Exception e) {
			// Methods called through reflection throw a wrapper, so the inner exception's message
			// is printed when there is one, and the loop goes on with the next line.
			Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
		}
	}

	// A whole number is an int, one with a point a float, anything else (or quoted) a string.
	static void Pref (string key, string value) {
		// Parsing runs on the raw word with its quotes, so "\"5\"" fails and is stored as the
		// string 5, while 5 is stored as an int and 2.5 as a float.
		bool number = float.TryParse (value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f);
		if (value.StartsWith ("\"") || !number) {
			PlayerPrefs.SetString (key, value.Trim ('"'));
		} else if (value.Contains (".")) {
			PlayerPrefs.SetFloat (key, f);
		} else {
			// A whole number beyond int's range passes the float test but makes int.Parse throw,
			// which Command prints as an error.
			PlayerPrefs.SetInt (key, int.Parse (value));
		}
	}

	/// <summary>
	/// A word that is not a number throws, and Command prints it.
	/// </summary>
	static float Number (string word) { return float.Parse (word, CultureInfo.InvariantCulture); }

	// The scene's component of that class, on the named object if one is given.
	static MonoBehaviour Find (string type, string name) {
		// Matches the class's short name and takes the first hit in FindObjectsOfType's order when
		// several fit; the exception's text is what Command prints.
		MonoBehaviour found = UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ()
			.FirstOrDefault (b => b.GetType ().Name == type && (name == null || b.name == name));
		if (found == null) throw new Exception ("no " + type + (name == null ? "" : " on " + name) + " in the scene");
		return found;
	}

	// The menu: Splash and PlayServiceExample on one object, FBscript, and one widget for each
	// Tween_* helper. The FacebookManager is made once, on its own object, and kept across loads.
	public static void Menu () {
		// Built inactive so that, as in Unity, the scripts' Awake waits for SetActive(true) below,
		// after every field they read is wired; Splash's Start then fills its labels from the
		// prefs.
		GameObject menu = new GameObject ("Menu");
		menu.SetActive (false);
		Splash splash = menu.AddComponent<Splash> ();
		splash.XP_Text = Add<UILabel> ("XP_Text");
		splash.Coins_Text = Add<UILabel> ("Coins_Text");
		splash.KM_Text = Add<UILabel> ("KM_Text");
		splash.HR_Text = Add<UILabel> ("HR_Text");
		splash.VehiclePages = new [] { Inactive ("AutoPage"), Inactive ("TruckPage"), Inactive ("BusPage") };
		PlayServiceExample play = menu.AddComponent<PlayServiceExample> ();
		play.GameSaved = Notice ("GameSaved");
		play.GameLoaded = Notice ("GameLoaded");
		play.Loading = Notice ("Loading");
		play.GameSaved_1 = Add<TweenScale> ("GameSaved_1");
		play.GameLoaded_1 = Add<TweenScale> ("GameLoaded_1");
		play.Round = Add<TweenRotation> ("Round");
		// The spinner starts hidden; Show reports round on or off by whether its object is active.
		play.Round.gameObject.SetActive (false);
		play.Icon = new Texture2D (64, 64);
		menu.SetActive (true);
		_ = FacebookManager.Instance;
		// Show reports this image's sprite as none until a picture is put there.
		Add<FBscript> ("FBscript").DialogProfilePic = Add<Image> ("DialogProfilePic");

		// The sprites sit at mirrored points, (-300, 40) and (300, -40), and are the SpriteUi
		// targets of the helpers below.
		UISprite left = Add<UISprite> ("LeftSprite"), right = Add<UISprite> ("RightSprite");
		left.transform.localPosition = new Vector3 (-300, 40, 0);
		right.transform.localPosition = new Vector3 (300, -40, 0);
		// Each helper sits on an object from Tween, with a TweenPosition whose to is (100, 100,
		// 0); Show reads that component for every Tween_ script it finds.
		Tween ("Tween_Both", new Vector3 (10, 20, 0)).AddComponent<Tween_Both> ().change = Tween_Both.Position.y;
		Tween_To to = Tween ("Tween_To", Vector3.zero).AddComponent<Tween_To> ();
		to.SpriteUi = right;
		to.change = Tween_To.Position.x;
		Tween_From from = Tween ("Tween_From", Vector3.zero).AddComponent<Tween_From> ();
		from.SpriteUi = left;
		from.change = Tween_From.Position.y;
		Tween_Copy copy = Tween ("Tween_Copy", Vector3.zero).AddComponent<Tween_Copy> ();
		// Tween_Copy gets the TweenPosition of the Tween_To object, not one of its own.
		copy.Copypos = to.GetComponent<TweenPosition> ();
		copy.change = Tween_Copy.Position.x;
		Tween_To_From toFrom = Tween ("Tween_To_From", Vector3.zero).AddComponent<Tween_To_From> ();
		toFrom.SpriteUi_To = right;
		toFrom.SpriteUi_From = left;
	}

	// The round: the level object with PlayArea and CityLevel, the weather rig, the route, a
	// traffic light, a deer crossing and a detector.
	public static void Round () {
		// Inactive for the same reason as the menu: the weather scripts wake only once their
		// fields are set.
		GameObject rig = new GameObject ("WeatherMaker");
		rig.SetActive (false);
		rig.AddComponent<WeatherMakerSkySphereScript> ().Moon = new GameObject ("Moon");
		rig.AddComponent<WeatherMakerConfigurationScript> ().CloudDropdown = Add<Dropdown> ("CloudDropdown");
		rig.AddComponent<WeatherMakerDayNightCycleScript> ();
		rig.AddComponent<WeatherMakerLightningScript> ();
		rig.AddComponent<WeatherMakerScript> ();
		rig.SetActive (true);
		Add<Night_Tex> ("Night_Tex").Night_Texture = new Texture2D (512, 512);

		// The parking-place prefab sits under an inactive holder, out of the running scene.
		GameObject prefabs = Inactive ("Prefabs");
		GameObject parkPlace = new GameObject ("ParkPlace");
		parkPlace.transform.SetParent (prefabs.transform, false);
		// Show looks for a clone of this prefab named ParkPlace(Clone) to report the parking spot,
		// and prints none until one exists.
		Trigger ("ParkingPlace", parkPlace);

		GameObject level = Inactive ("Level");
		PlayArea area = level.AddComponent<PlayArea> ();
		area.TurnAround = Add<TweenScale> ("TurnAround");
		// The hint starts at scale zero with its tween aiming at one, so Show's turn-around scale
		// reads 0.00 until it grows.
		area.TurnAround.transform.localScale = Vector3.zero;
		area.TurnAround.to = Vector3.one;
		area.PlayAreaMenu = new GameObject ("PlayAreaMenu");
		// Thirty hands and thirteen messages; MspPrintMethod indexes Messages directly, so message
		// numbers run from 0 to 12 and any other throws.
		area.Hands = Enumerable.Range (0, 30).Select (i => Inactive ("Hand_" + i)).ToArray ();
		area.Messages = Enumerable.Range (0, 13).Select (i => Inactive ("Message_" + i)).ToArray ();
		area.WinPanel = Inactive ("WinPanel");
		area.LossPanel = Inactive ("LossPanel");
		CityLevel city = level.AddComponent<CityLevel> ();
		city.ParkPlace = parkPlace;
		// Show reads _WaterColor and _CausticColor from this material.
		city.Water = new Material ();
		city.Rain = Inactive ("Rain");
		city.Snow = Inactive ("Snow");
		level.SetActive (true);

		// In Modes 1 and 3 the spawned arrows object gets a short route: one arrow on at a time.
		int mode = PlayerPrefs.GetInt ("Mode");
		// In Mode 1 the name comes from the level stored under the city's key, e.g. City 2 with
		// 2LevelNo 5 gives Level_5; any other mode uses the Challenge pref, e.g. Challenge_3.
		string arrowsName = mode == 1 ? "Level_" + PlayerPrefs.GetInt (PlayerPrefs.GetInt ("City") + "LevelNo")
			: "Challenge_" + PlayerPrefs.GetInt ("Challenge");
		GameObject arrows = GameObject.Find (arrowsName + "(Clone)");
		if ((mode == 1 || mode == 3) && arrows != null) {
			arrows.AddComponent<Arrow> ();
			string[] tags = { "Arrow", "ArrowBlinker", "Arrow" };
			// The children Arrow_1 to Arrow_3 are tagged Arrow, ArrowBlinker and Arrow, and only
			// Arrow_1 starts on; Arrow.ShowArrow steps along them by sibling index and places the
			// parking spot after Arrow_3.
			for (int i = 0; i < tags.Length; i++) {
				Trigger (tags [i], arrows, "Arrow_" + (i + 1)).SetActive (i == 0);
			}
		}

		TSTrafficLight light = Add<TSTrafficLight> ("TrafficLight");
		// One cycle of red 10, green 10 and yellow 2, in whatever unit TSTrafficLight reads
		// lightTime in.
		light.lights = new [] {
			new TSTrafficLight.TSLight { lightType = TSTrafficLight.LightType.Red, lightTime = 10 },
			new TSTrafficLight.TSLight { lightType = TSTrafficLight.LightType.Green, lightTime = 10 },
			new TSTrafficLight.TSLight { lightType = TSTrafficLight.LightType.Yellow, lightTime = 2 }
		};
		Trigger ("BrakeSignal", light.gameObject);
		Trigger ("TrafficLight", light.gameObject);

		DeerRun deer = Add<DeerRun> ("Deer");
		// Show reports which of the Run and Idle clips this Animation plays.
		deer.gameObject.AddComponent<Animation> ();
		deer.speed = 5;
		// The Deer trigger sits at the scene root, not under the deer, and its DeerTrigger holds
		// the one deer.
		Trigger ("Deer", null).AddComponent<DeerTrigger> ().Deers = new [] { deer };
		GameObject rock = Trigger ("Untagged", null, "Rock");
		// With the detector at the origin, the rock's centre is on LeftRay's x of -1, ten units
		// along +z.
		rock.transform.position = new Vector3 (-1, 0, 10);
		rock.transform.localScale = new Vector3 (2, 2, 2);

		Detector detector = Add<Detector> ("Detector");
		detector.LeftRay = new GameObject ("LeftRay").transform;
		detector.LeftRay.SetParent (detector.transform, false);
		detector.LeftRay.localPosition = new Vector3 (-1, 0, 0);
		detector.RightRay = new GameObject ("RightRay").transform;
		detector.RightRay.SetParent (detector.transform, false);
		detector.RightRay.localPosition = new Vector3 (1, 0, 0);
	}

	static T Add<T> (string name) where T : Component { return new GameObject (name).AddComponent<T> (); }

	static GameObject Inactive (string name) {
		GameObject g = new GameObject (name);
		g.SetActive (false);
		return g;
	}

	// A notice fades in from nothing.
	static TweenAlpha Notice (string name) {
		TweenAlpha tween = Add<TweenAlpha> (name);
		// Only to is set; On compares the tween's value with 0.5.
		tween.to = 1;
		return tween;
	}

	static GameObject Tween (string name, Vector3 at) {
		TweenPosition tween = Add<TweenPosition> (name);
		tween.transform.localPosition = at;
		tween.to = new Vector3 (100, 100, 0);
		return tween.gameObject;
	}

	// A trigger collider with that tag, under the parent if one is given.
	static GameObject Trigger (string tag, GameObject parent, string name = null) {
		GameObject g = new GameObject (name ?? tag);
		g.tag = tag;
		g.AddComponent<Collider> ();
		// With worldPositionStays false the child keeps its zero local position, so it sits on the
		// parent.
		if (parent != null) g.transform.SetParent (parent.transform, false);
		return g;
	}

	public static GameObject Vehicle () {
		CityLevel city = UnityEngine.Object.FindObjectOfType<CityLevel> ();
		// Null outside a round or before CityLevel has a Player; Drive then throws and Command
		// prints the error, while Show skips the vehicle line.
		return city == null ? null : city.Player;
	}

	// A string in quotes, else the float or the int stored.
	static string Pref (string key) {
		// The order decides the reading: a non-empty string wins, then a non-zero float, else the
		// int, so an empty string or a zero float prints as the int lookup.
		if (PlayerPrefs.GetString (key) != "") {
			return "\"" + PlayerPrefs.GetString (key) + "\"";
		} else if (PlayerPrefs.GetFloat (key) != 0) {
			return PlayerPrefs.GetFloat (key).ToString ();
		}
		return PlayerPrefs.GetInt (key).ToString ();
	}

	// A notice or the spinner is on once it has faded more than half in.
	static string On (TweenAlpha tween) { return tween.value > 0.5f ? "on" : "off"; }

	static void Drive (float speed, float steer, float? yaw) {
		// The values go straight into the controller; VehicleDrive copies speed into Current_Speed
		// each frame.
		RCC_CarControllerV3 car = Vehicle ().GetComponent<RCC_CarControllerV3> ();
		car.speed = speed;
		car.steerInput = steer;
		// Euler(0, yaw, 0) replaces the whole rotation, so 90 turns the car to face +x whatever
		// its tilt was.
		if (yaw != null) car.transform.rotation = Quaternion.Euler (0, yaw.Value, 0);
	}

	// A stay is delivered frame after frame by the Contacts script, until the exit.
	static void Touch (string kind, string tag, GameObject who) {
		// The first collider with the tag is used; if there is none, a new root trigger with that
		// tag is made.
		Collider other = UnityEngine.Object.FindObjectsOfType<Collider> ().FirstOrDefault (c => c.CompareTag (tag))
			?? Trigger (tag, null).GetComponent<Collider> ();
		if (kind == "stay") {
			// A second stay for the same pair adds another entry, so OnTriggerStay then arrives
			// twice a frame.
			Contacts.Stay (who, other);
			return;
		}
		// Only the word exit removes stays, all of that pair's at once, before OnTriggerExit is
		// sent; any other word but enter also sends OnTriggerExit but leaves the stays running.
		if (kind == "exit") Contacts.stays.RemoveAll (s => s.Key == who && s.Value == other);
		who.SendMessage (kind == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
	}

	// Prints the parts that the scene has, then the prefs.
	static void Show () {
		GameObject car = Vehicle ();
		// Each section prints only if its part exists, so the menu and the round print different
		// lines.
		if (car != null) {
			Console.WriteLine ("vehicle: at {0} heading {1:F0}", car.transform.position, car.transform.eulerAngles.y);
		}
		PlayArea area = PlayArea.instance;
		if (area != null) {
			string on = string.Join (" ", area.Messages.Where (m => m.activeSelf).Select (m => m.name));
			Console.WriteLine ("round: mistakes {0} of {1}, score {2}, hud {3}, win {4}, loss {5}, message {6}",
				area.Mistakes, area.TargetMistakes, area.Score, area.PlayAreaMenu.activeSelf, area.WinPanel.activeSelf,
				area.LossPanel.activeSelf, on == "" ? "none" : on);
			GameObject spot = GameObject.Find ("ParkPlace(Clone)");
			if (spot == null) {
				Console.WriteLine ("parking: none");
			} else {
				Console.WriteLine ("parking: at {0} heading {1:F0}", spot.transform.position,
					spot.transform.eulerAngles.y);
			}
			Console.WriteLine ("turn-around hint: scale {0:F2}", area.TurnAround.transform.localScale.x);
		}
		DeerRun deer = UnityEngine.Object.FindObjectOfType<DeerRun> ();
		if (deer != null) {
			Animation clips = deer.GetComponent<Animation> ();
			// Run is checked first, so a deer playing both clips reads Run.
			string clip = clips.IsPlaying ("Run") ? "Run" : clips.IsPlaying ("Idle") ? "Idle" : "none";
			Console.WriteLine ("deer: at {0}, running {1}, clip {2}", deer.transform.position, deer.Run, clip);
		}
		WeatherMakerScript weather = WeatherMakerScript.instance;
		if (weather != null) {
			WeatherMakerSkySphereScript sky = weather.SkySphereScript;
			// In Unity, GameObject.Find sees only active objects, so the Snow holder that Round
			// builds inactive reads false until it is switched on.
			Console.WriteLine ("weather: time {0}, clouds {1}, ambient {2} {3}, cloud colour {4}, fog {5} {6}, snow {7}, "
				+ "rain {8}, strikes {9}", weather.DayNightScript.TimeOfDay, sky.Clouds, sky.DayAmbientIntensity,
				sky.DayAmbientColor, sky.CloudColor, RenderSettings.fog, RenderSettings.fogColor, GameObject.Find ("Snow") != null,
				weather.ConfigurationScript.Rain, weather.LightningScript.Strikes);
			// Taken from the scene's CityLevel, which Round builds together with the weather rig.
			Material water = UnityEngine.Object.FindObjectOfType<CityLevel> ().Water;
			Console.WriteLine ("water: {0}, caustic {1}", water.GetColor ("_WaterColor"), water.GetColor ("_CausticColor"));
		}
		Splash splash = UnityEngine.Object.FindObjectOfType<Splash> ();
		if (splash != null) {
			GameObject page = splash.VehiclePages.FirstOrDefault (p => p.activeSelf);
			Console.WriteLine ("menu: xp {0}, coins {1}, km {2}, hours {3}, page {4}", splash.XP_Text.text,
				splash.Coins_Text.text, splash.KM_Text.text, splash.HR_Text.text, page == null ? "none" : page.name);
		}
		PlayServiceExample play = PlayServiceExample.instance;
		if (play != null) {
			Console.WriteLine ("cloud: loading {0}, round {1}, saved {2}, loaded {3}", On (play.Loading),
				play.Round.gameObject.activeSelf ? "on" : "off", On (play.GameSaved), On (play.GameLoaded));
		}
		FacebookManager facebook = UnityEngine.Object.FindObjectOfType<FacebookManager> ();
		if (facebook != null) {
			string picture = facebook.ProfilePic == null ? "none" : facebook.ProfilePic.texture.width + " px";
			Console.WriteLine ("facebook: signed in {0}, name {1} {2}, picture {3}, app link {4}", facebook.IsLoggedIn,
				facebook.ProfileName, facebook.LastName, picture, facebook.AppLinkURL ?? "none");
		}
		FBscript image = UnityEngine.Object.FindObjectOfType<FBscript> ();
		if (image != null) {
			Console.WriteLine ("FBscript: picture {0}", image.DialogProfilePic.sprite == null ? "none" : "shown");
		}
		IEnumerable<MonoBehaviour> scripts = UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ();
		foreach (MonoBehaviour helper in scripts.Where (b => b.GetType ().Name.StartsWith ("Tween_"))) {
			TweenPosition tween = helper.GetComponent<TweenPosition> ();
			Console.WriteLine ("{0}: from {1} to {2}, at {3}", helper.name, tween.from, tween.to, tween.transform.localPosition);
		}
		string keys = "Mode City Challenge UserVehicle Vehicle_No Weather ShareFB FBShareBus1 Indian_Total_XP "
			+ "Indian_Total_Coins Indian_Total_KM Indian_Total_HR Indian_Level_XP Indian_TotalKMSubmit Indian_TotalHoursSubmit "
			+ "Auto_0Lock Auto_1Lock Truck_0Lock Truck_1Lock Bus_0Lock Bus_1Lock Bus_2Lock Bus_3Lock";
		// The fixed keys plus three per city from 1 to 8, e.g. 1LevelNo, 1_UnlockLevel and
		// 1Achievement; only keys present are printed, as key=value.
		IEnumerable<string> all = keys.Split (' ')
			.Concat (Enumerable.Range (1, 8).SelectMany (i => new [] { i + "LevelNo", i + "_UnlockLevel", i + "Achievement" }));
		Console.WriteLine ("prefs: " + string.Join (" ", all.Where (PlayerPrefs.HasKey).Select (k => k + "=" + Pref (k))));
	}
}

// The host's contacts: sends OnTriggerStay every frame for each stay until its exit.
public class Contacts : MonoBehaviour {
	/// <summary>
	/// Pairs of receiving object and collider, in the order the stays arrived; duplicates are
	/// allowed.
	/// </summary>
	public static readonly List<KeyValuePair<GameObject, Collider>> stays =
		new List<KeyValuePair<GameObject, Collider>> ();
	/// <summary>
	/// Made on the first Stay; a destroyed pump compares equal to null under Unity's equality, so
	/// the next Stay makes a new one.
	/// </summary>
	static Contacts pump;

	public static void Stay (GameObject who, Collider other) {
		if (pump == null) pump = new GameObject ("Contacts").AddComponent<Contacts> ();
		stays.Add (new KeyValuePair<GameObject, Collider> (who, other));
	}

	void Update () {
		// Pairs whose object or collider has been destroyed drop out before any message is sent.
		stays.RemoveAll (s => s.Key == null || s.Value == null);
		// Iterates a copy, because a receiver's OnTriggerStay may add or remove stays, which would
		// break a foreach over the live list.
		foreach (var s in stays.ToArray ()) s.Key.SendMessage ("OnTriggerStay", s.Value);
	}
}
