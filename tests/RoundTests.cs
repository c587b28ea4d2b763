/*
 * Plays the round scene through host commands and checks where the vehicle starts, how weather is
 * applied, and how route arrows, rule triggers, indicators, parking, the tutorial, the deer and
 * the detector change PlayArea's score, mistakes, messages and panels. Each test sets mode, city
 * or challenge, level and vehicle as prefs before loading, then moves the car with touch, drive,
 * tap and wait commands. Timed rules are checked just before and just after their moment, so
 * shifting any delay by more than a tenth or two fails a test.
 */
using System.Linq;
using DigitalRuby.WeatherMaker;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest {

	static GameObject Car { get { return Host.Vehicle (); } }
	static PlayArea Area { get { return PlayArea.instance; } }

	// Sets the menu's choices, loads the round and runs its first frames.
	static void Round (params string[] prefs) {
		foreach (string pref in prefs) Run ("pref " + pref);
		Run ("load round", "wait 0.1");
	}

	static void Level (int level, params string[] prefs) {
		// Extra prefs are run after the city-mode defaults, so one with the same key wins; Level
		// (1, "Mode 2") ends in mode 2.
		Round (new [] { "Mode 1", "City 1", "1LevelNo " + level }.Concat (prefs).ToArray ());
	}

	// Round set-up

	[Fact]
	public void RoundSpawnsTheChosenVehicleAtItsStartWithRouteLimitAndDrivingScripts () {
		// Vehicle type 0 with Vehicle_No 1 spawns Auto_1; level 1 of city 1 starts it facing 180
		// degrees and allows 15 mistakes.
		Level (1, "UserVehicle 0", "Vehicle_No 1");
		Assert.Equal ("Auto_1(Clone)", Car.name);
		Near (53.93f, 1.6f, 27, Car.transform.position);
		Assert.Equal (180, Car.transform.eulerAngles.y, 2);
		Assert.NotNull (GameObject.Find ("Level_1(Clone)"));
		Assert.Equal (15, Area.TargetMistakes);
		Assert.NotNull (Car.GetComponent<RCC_CarControllerV3> ());
		Assert.NotNull (Car.GetComponent<VehicleDrive> ());
		Assert.NotNull (Car.GetComponent<GameWin> ());
	}

	/// <summary>
	/// In these rows UserVehicle 0, 1, 2 gives Auto, Truck, Bus and Vehicle_No defaults to 0; mode
	/// 3 takes its start and limit of 1 from the challenge, mode 2 has a limit of 0, and city 7 in
	/// mode 2 leaves the car at the origin.
	/// </summary>
	[Theory]
	[InlineData ("Mode 1|City 2|2LevelNo 3|UserVehicle 1", "Truck_0", 329.9f, -34.97f, -921, 0, 10)]
	[InlineData ("Mode 3|Challenge 8|UserVehicle 2|Vehicle_No 3", "Bus_3", -228.17f, -34.87f, -618.79f, 180, 1)]
	[InlineData ("Mode 2|City 5|UserVehicle 2", "Bus_0", 353.39f, 31.56f, 622, 180, 0)]
	[InlineData ("Mode 2|City 7", "Auto_0", 0, 0, 0, 0, 0)]
	public void StartPointAndMistakeLimitFollowModeCityLevelAndChallenge (string prefs, string vehicle, float x, float y, float z, float yaw, int limit) {
		Round (prefs.Split ('|'));
		Assert.Equal (vehicle + "(Clone)", Car.name);
		Near (x, y, z, Car.transform.position);
		Assert.Equal (yaw, Car.transform.eulerAngles.y, 2);
		Assert.Equal (limit, Area.TargetMistakes);
	}

	// Weather

	[Theory]
	[InlineData (1, 43200, 2, false, 0.3f)]
	[InlineData (2, 82800, 0, false, 0.1f)]
	[InlineData (3, 28800, 2, true, 0.2f)]
	[InlineData (4, 32400, 1, true, 0.2f)]
	[InlineData (5, 50400, 3, false, 0.6f)]
	[InlineData (6, 59400, 4, true, 0.15f)]
	public void WeatherSetsTimeCloudsFogAmbientAndWater (int weather, float time, int clouds, bool fog, float ambient) {
		// Times are seconds since midnight: weather 1 is noon, 2 is 23:00, 3 is 08:00, 4 is 09:00,
		// 5 is 14:00 and 6 is 16:30.
		Level (1, "Weather " + weather);
		WeatherMakerScript sky = WeatherMakerScript.instance;
		// After the first 0.1 seconds the time of day is still 0; the weather has been applied by
		// 0.3 seconds.
		Assert.Equal (0, sky.DayNightScript.TimeOfDay);
		Run ("wait 0.2");
		Assert.Equal (time, sky.DayNightScript.TimeOfDay);
		Assert.Equal (clouds, sky.SkySphereScript.Clouds);
		Assert.Equal (fog, RenderSettings.fog);
		Assert.Equal (ambient, sky.SkySphereScript.DayAmbientIntensity);
		Assert.False (sky.SkySphereScript.Moon.activeSelf);
		float red = (weather == 2 ? 0x0E : weather == 6 ? 0x04 : 0x30) / 255f;
		Assert.Equal (red, Object.FindObjectOfType<CityLevel> ().Water.GetColor ("_WaterColor").r, 3);
		Assert.Equal (weather == 2, sky.SkySphereScript.NightTexture == Night_Tex.instance.Night_Texture);
		Assert.Equal (weather == 4, GameObject.Find ("Snow") != null);
		Assert.Equal (weather == 6, sky.ConfigurationScript.Rain);
	}

	[Fact]
	public void SnowTurnsTheCloudsGreyFiveSecondsLater () {
		Level (1, "Weather 4");
		// Cloud red stays 0 through five seconds of snow and changes within the next 0.2 seconds;
		// fog red is already 1.
		Run ("wait 5");
		Assert.Equal (0, WeatherMakerScript.instance.SkySphereScript.CloudColor.r);
		Assert.Equal (1, RenderSettings.fogColor.r);
		Run ("wait 0.2");
		Assert.Equal (0xE1 / 255f, WeatherMakerScript.instance.SkySphereScript.CloudColor.r, 3);
	}

	[Fact]
	public void RainStrikesLightningFromTwentySecondsThenEveryFifteen () {
		Level (1, "Weather 6");
		WeatherMakerLightningScript lightning = WeatherMakerScript.instance.LightningScript;
		// Counting the 0.1-second load wait, the first strike falls between 20.1 and 20.3 seconds
		// of round time and the second by 35.3.
		Run ("wait 20");
		Assert.Equal (0, lightning.Strikes);
		Run ("wait 0.2");
		Assert.Equal (1, lightning.Strikes);
		Run ("wait 15");
		Assert.Equal (2, lightning.Strikes);
	}

	// Route and parking

	[Fact]
	public void ArrowsArePassedOneByOneAndTheLastPlacesTheParkingSpot () {
		Level (1);
		// Leaving an arrow removes it and reveals the next; the spot appears only after the last
		// one, here Arrow, ArrowBlinker and Arrow again.
		Run ("touch exit Arrow");
		Assert.Null (GameObject.Find ("Arrow_1"));
		Assert.NotNull (GameObject.Find ("Arrow_2"));
		Assert.Null (GameObject.Find ("ParkPlace(Clone)"));
		Run ("touch exit ArrowBlinker", "touch exit Arrow");
		GameObject spot = GameObject.Find ("ParkPlace(Clone)");
		Near (-253.13f, 1.44f, 33.42f, spot.transform.position);
		Assert.Equal (270, spot.transform.eulerAngles.y, 2);
		Assert.Equal (0.7f, spot.transform.localScale.z);
	}

	[Fact]
	public void SpotsChildIsTurnedRoundWhereTheLevelSaysSo () {
		// In level 4 the spot faces 90 degrees while its ParkingPlace-tagged child is turned half
		// round to 270.
		Level (4);
		Run ("touch exit Arrow", "touch exit ArrowBlinker", "touch exit Arrow");
		Assert.Equal (90, GameObject.Find ("ParkPlace(Clone)").transform.eulerAngles.y, 2);
		Assert.Equal (270, GameObject.FindGameObjectWithTag ("ParkingPlace").transform.eulerAngles.y, 2);
	}

	// Driving rules

	[Fact]
	public void OffRoadShowsItsMessageAndCostsPoints () {
		Level (1);
		Run ("touch enter OffRoad");
		Assert.True (Area.Messages [12].activeSelf);
		Assert.Equal (-200, Area.Score);
		Assert.Equal (1, Area.Mistakes);
	}

	[Fact]
	public void OneMistakePastTheLimitLosesTheRound () {
		// Level 6 of city 1 allows three mistakes: the third off-road keeps the round going and
		// the fourth shows the loss panel and hides the play menu.
		Level (6);
		Run ("touch enter OffRoad", "touch enter OffRoad", "touch enter OffRoad");
		Assert.False (Area.LossPanel.activeSelf);
		Run ("touch enter OffRoad");
		Assert.True (Area.LossPanel.activeSelf);
		Assert.False (Area.PlayAreaMenu.activeSelf);
	}

	[Fact]
	public void WaterLosesTheRoundAtOnce () {
		Level (1);
		Run ("touch enter Water");
		Assert.True (Area.LossPanel.activeSelf);
	}

	[Theory]
	[InlineData ("Limit30", 50, 8)]
	[InlineData ("Limit45", 65, 9)]
	[InlineData ("Limit60", 80, 10)]
	public void SpeedingPastALimitForTwoAndAHalfSecondsIsPenalised (string limit, float speed, int message) {
		Level (1);
		// Each speed is 20 over its limit; the penalty lands between 2.4 and 2.6 seconds of
		// speeding.
		Run ("touch enter " + limit, "drive " + speed + " 0", "wait 2.4");
		Assert.Equal (0, Area.Mistakes);
		Run ("wait 0.2");
		Assert.True (Area.Messages [message].activeSelf);
		Assert.Equal (-30, Area.Score);
	}

	[Fact]
	public void RedLightAtTheBrakeLineIsPenalisedAndGreenRewarded () {
		Level (1);
		// Right after loading the light is red, giving message 3; ten seconds later it is green,
		// giving message 4, and the score after both passes is 100.
		Run ("touch enter TrafficLight", "touch enter BrakeSignal");
		Assert.True (Area.Messages [3].activeSelf);
		Run ("wait 10", "touch enter TrafficLight", "touch enter BrakeSignal");
		Assert.True (Area.Messages [4].activeSelf);
		Assert.Equal (100, Area.Score);
	}

	[Fact]
	public void SolidLineCrossedAgainstItCostsOncePerCrossing () {
		Level (1);
		// The third drive value is the heading: 0 crosses without a mistake, 90 counts once even
		// on two touches in a row, and a further mistake needs a crossing at 270 in between.
		Run ("drive 10 0 0", "touch enter \"Solid Line\"");
		Assert.Equal (0, Area.Mistakes);
		Run ("drive 10 0 90", "touch enter \"Solid Line\"", "touch enter \"Solid Line\"");
		Assert.Equal (1, Area.Mistakes);
		Assert.True (Area.Messages [2].activeSelf);
		Run ("drive 10 0 270", "touch enter \"Solid Line\"", "drive 10 0 90", "touch enter \"Solid Line\"");
		Assert.Equal (2, Area.Mistakes);
	}

	// Indicators

	[Fact]
	public void IndicatorButtonLightsTheIndicatorAndScoresTheTurn () {
		Level (1);
		// Inside the Blinker zone the button lights the right indicator; after the turn and 1.1
		// seconds message 6 shows, 100 points are added and the indicators switch off.
		Run ("touch enter Blinker", "tap PlayArea Right_IndiClick");
		Assert.Equal (RCC_CarControllerV3.IndicatorsOn.Right, Car.GetComponent<RCC_CarControllerV3> ().indicatorsOn);
		Run ("drive 10 1", "wait 1.1");
		Assert.True (Area.Messages [6].activeSelf);
		Assert.Equal (100, Area.Score);
		Assert.Equal (RCC_CarControllerV3.IndicatorsOn.Off, Car.GetComponent<RCC_CarControllerV3> ().indicatorsOn);
	}

	/// <summary>
	/// No indicator or the left one costs 20, a right indicator pressed over two seconds before
	/// entering scores 100, and one pressed on entry scores nothing.
	/// </summary>
	[Theory]
	[InlineData ("touch enter Blinker", -20)]
	[InlineData ("tap PlayArea Left_IndiClick|wait 2.1|touch enter Blinker", -20)]
	[InlineData ("tap PlayArea Right_IndiClick|wait 2.1|touch enter Blinker", 100)]
	[InlineData ("tap PlayArea Right_IndiClick|touch enter Blinker", 0)]
	public void RightTurnIsJudgedByTheIndicatorUnlessPressedWithinTwoSecondsOfTheZone (string commands, int score) {
		Level (1);
		Run (commands.Split ('|'));
		Run ("drive 10 1", "wait 1.1");
		Assert.Equal (score, Area.Score);
	}

	// Parking and win

	[Fact]
	public void ParkingFacingTheSpotForTwoSecondsWinsTheRound () {
		Level (1);
		// Heading 274 counts as facing the spot; turning to 300 for 0.1 seconds restarts the
		// two-second hold, so the win comes between 1.9 and 2.1 seconds after turning back.
		Run ("touch exit Arrow", "touch exit ArrowBlinker", "touch exit Arrow", "drive 0 0 274", "touch stay ParkingPlace", "wait 1.5",
			"drive 0 0 300", "wait 0.1", "drive 0 0 274", "wait 1.9");
		Assert.False (Area.WinPanel.activeSelf);
		Run ("wait 0.2");
		Assert.True (Area.WinPanel.activeSelf);
		Assert.False (Area.PlayAreaMenu.activeSelf);
		// Winning removes the ParkingPlace-tagged spot.
		Assert.Null (GameObject.FindGameObjectWithTag ("ParkingPlace"));
	}

	[Fact]
	public void ParkingSixDegreesOffNeverWinsAndFacingBackShowsTheTurnAroundHint () {
		Level (1);
		// 276 is six degrees off the 270 spot and never wins, while 274 does, so the tolerance
		// lies between four and six degrees.
		Run ("touch exit Arrow", "touch exit ArrowBlinker", "touch exit Arrow", "drive 0 0 276", "touch stay ParkingPlace", "wait 3");
		Assert.False (Area.WinPanel.activeSelf);
		Run ("drive 0 0 90", "wait 1.1");
		// The hint shows by x scale 1 and hides by 0; facing 90, the opposite way, shows it within
		// 1.1 seconds.
		Assert.Equal (1, Area.TurnAround.transform.localScale.x);
		Run ("drive 0 0 270", "wait 1.1");
		Assert.Equal (0, Area.TurnAround.transform.localScale.x);
	}

	// Tutorial, deer and detector

	[Fact]
	public void DemoTriggerAdvancesTheTutorialFromStep27 () {
		Level (1);
		// Two entries into Demo from step 27 advance only one step, to 28.
		Run ("set PlayArea CountDemo 27", "touch enter Demo", "touch enter Demo");
		Assert.Equal (28, Area.CountDemo);
		Assert.True (Area.Hands [28].activeSelf);
		Assert.False (Area.PlayAreaMenu.activeSelf);
	}

	[Fact]
	public void DeerRunsAcrossInFreeDriveAndTheRockSendsItBack () {
		Round ("Mode 2", "City 1");
		DeerRun deer = GameObject.Find ("Deer").GetComponent<DeerRun> ();
		// Facing heading 0 on entering starts the Run animation and moves the deer 5 along its
		// local z in one second; bumping the Rock stops it, plays Idle and puts it back at 0.
		Run ("drive 10 0 0", "touch enter Deer", "wait 1");
		Assert.True (deer.GetComponent<Animation> ().IsPlaying ("Run"));
		Assert.Equal (5, deer.transform.localPosition.z, 2);
		Run ("bump Deer Rock", "wait 0.1");
		Assert.False (deer.Run);
		Assert.True (deer.GetComponent<Animation> ().IsPlaying ("Idle"));
		Assert.Equal (0, deer.transform.localPosition.z);
	}

	[Fact]
	public void DeerStaysUnlessTheCarFacesTheCrossing () {
		Round ("Mode 2", "City 1");
		// A 10-degree heading is already enough to leave the deer standing.
		Run ("drive 10 0 10", "touch enter Deer");
		Assert.False (GameObject.Find ("Deer").GetComponent<DeerRun> ().Run);
	}

	[Fact]
	public void DetectorLogsWhereItsRayHits () {
		Level (1);
		// As placed in level 1 the ray hits (-1, 0, 9); the detector moved to (-2, 0, 20) and
		// turned 180 degrees logs (-1, 0, 11) instead.
		Assert.Contains ("(-1.00, 0.00, 9.00)", Output ("touch stay Untagged Detector", "wait 0.02"));
		// The ray starts at LeftRay, wherever the detector stands and faces.
		Transform detector = GameObject.Find ("Detector").transform;
		detector.position = new Vector3 (-2, 0, 20);
		detector.rotation = Quaternion.Euler (0, 180, 0);
		Assert.Contains ("(-1.00, 0.00, 11.00)", Output ("wait 0.02"));
	}
}
