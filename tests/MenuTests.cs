using Facebook.Unity;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	static Splash Menu { get { return Object.FindObjectOfType<Splash> (); } }
	static PlayServiceExample Play { get { return PlayServiceExample.instance; } }
	static TweenPosition Tween (string name) { return GameObject.Find (name).GetComponent<TweenPosition> (); }

	// Facebook

	[Fact]
	public void FacebookInitFetchesTheProfileIntoTheMenu () {
		FB.LogInAs ("Asha", "Rao");
		Run ("load menu", "tap FacebookManager InitFB");
		FacebookManager facebook = Object.FindObjectOfType<FacebookManager> ();
		Assert.True (facebook.IsLoggedIn);
		Assert.Equal ("Asha", facebook.ProfileName);
		Assert.Equal ("Rao", facebook.LastName);
		Assert.Equal (128, Object.FindObjectOfType<FBscript> ().DialogProfilePic.sprite.texture.width);
		Assert.Equal ("https://fb.me", facebook.AppLinkURL);
	}

	[Theory]
	[InlineData (true, 1)]
	[InlineData (false, 0)]
	public void ShareKeepsTheShareRewardOnlyOnSuccess (bool signedIn, int reward) {
		if (signedIn) FB.LogInAs ("Asha", "Rao");
		Run ("pref FBShareBus1 1", "load menu", "tap FacebookManager Share");
		Assert.Equal (reward, PlayerPrefs.GetInt ("FBShareBus1"));
		Assert.Equal (1, Time.timeScale);
	}

	[Theory]
	[InlineData ("Invite", "02", "Auto_1Lock", 0)]
	[InlineData ("ShareWithUsers", "12", "Truck_1Lock", 1)]
	[InlineData ("Invite", "22", "Bus_1Lock", 2)]
	[InlineData ("ShareWithUsers", "23", "Bus_2Lock", 2)]
	[InlineData ("Invite", "24", "Bus_3Lock", 2)]
	public void InviteOrRequestUnlocksTheVehicleThatItsCodeNames (string tap, string code, string lockKey, int page) {
		FB.LogInAs ("Asha", "Rao");
		Run ("pref ShareFB \"" + code + "\"", "load menu", "tap FacebookManager " + tap);
		Assert.Equal (1, PlayerPrefs.GetInt (lockKey));
		Assert.True (Menu.VehiclePages [page].activeSelf);
	}

	[Fact]
	public void ShareCodeIsSpentByItsUnlock () {
		FB.LogInAs ("Asha", "Rao");
		Run ("pref ShareFB \"22\"", "load menu", "tap FacebookManager Invite", "pref Bus_1Lock 0", "tap FacebookManager Invite");
		Assert.Equal (0, PlayerPrefs.GetInt ("Bus_1Lock"));
	}

	// Google Play

	[Fact]
	public void GooglePlayConnectsThenUnlocksAchievementsAndSubmitsScores () {
		Run ("pref Indian_Level_XP 16000", "pref Indian_TotalKMSubmit 40", "load menu");
		string shown = Output ("wait 1", "tap PlayServiceExample showLeaderBoardsUI", "tap PlayServiceExample showAchievementsUI");
		Assert.Equal (GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		Assert.Equal (12345, PlayerPrefs.GetInt ("2Achievement"));
		Assert.Equal (0, PlayerPrefs.GetInt ("3Achievement"));
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID_1: 16000", shown);
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID_2: 40", shown);
		Assert.Contains ("YOUR_ACHIEVEMENT_ID_2 unlocked", shown);
	}

	[Theory]
	[InlineData ("Indian_Level_XP 1499", 0)]
	[InlineData ("Indian_Level_XP 1500", 1)]
	[InlineData ("Indian_Level_XP 15000", 2)]
	[InlineData ("Indian_Level_XP 50000", 3)]
	[InlineData ("Indian_Level_XP 75000", 4)]
	[InlineData ("Indian_Level_XP 100000", 5)]
	[InlineData ("Indian_Level_XP 275000", 6)]
	[InlineData ("Indian_TotalKMSubmit 320", 7)]
	[InlineData ("Indian_TotalHoursSubmit 100.5", 8)]
	public void EachAchievementUnlocksAtItsThreshold (string pref, int achievement) {
		Run ("pref " + pref, "load menu", "wait 1");
		if (achievement > 0) Assert.Equal (12345, PlayerPrefs.GetInt (achievement + "Achievement"));
		Assert.Equal (0, PlayerPrefs.GetInt ((achievement + 1) + "Achievement"));
	}

	[Fact]
	public void AchievementIsSentOnlyOnce () {
		Run ("pref Indian_Level_XP 1500", "load menu", "wait 1");
		int sent = 0;
		GooglePlayManager.ActionAchievementUpdated += result => sent++;
		Run ("tap PlayServiceExample showAchievementsUI");
		Assert.Equal (0, sent);
	}

	[Fact]
	public void WithoutNetworkTheMenuHearsNoConnection () {
		Application.internetReachability = NetworkReachability.NotReachable;
		Run ("pref Indian_Level_XP 1500", "load menu", "wait 1");
		Assert.Equal (GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);
		GooglePlayConnection.Instance.Connect ();
		Run ("wait 0.1");
		Assert.Equal (0, PlayerPrefs.GetInt ("1Achievement"));
	}

	// Cloud save and load

	[Fact]
	public void CloudSaveSendsThePlayersProgress () {
		Run ("pref Indian_Total_XP 900", "pref Indian_Total_HR 7.5", "pref Bus_3Lock 1", "load menu", "wait 1");
		string data = null;
		GooglePlaySavedGamesManager.ActionGameSaveResult += result => data = result.Snapshot.stringData;
		Run ("tap PlayServiceExample ShowSavedGamesUI", "pick new", "wait 0.1");
		Assert.StartsWith ("{\"XP\":900,", data);
		Assert.Contains ("\"Total_Seconds\":7.5,", data);
		Assert.EndsWith ("\"Bus_4_Status\":1}", data);
		Assert.False (Play.Round.gameObject.activeSelf);
	}

	[Fact]
	public void CloudLoadRestoresTheSavedPrefsAndClosingHidesTheSpinner () {
		Run ("pref Indian_Total_XP 900", "pref Indian_Total_Coins 50", "pref Indian_Total_HR 7.5", "pref Indian_Level_XP 1200", "pref 3_UnlockLevel 4", "pref Truck_1Lock 1", "load menu",
			"tap PlayServiceExample ShowSavedGamesUI", "wait 1");
		Assert.True (Play.Round.gameObject.activeSelf);
		Run ("pick new", "wait 0.1");
		PlayerPrefs.DeleteAll ();
		Run ("tap PlayServiceExample ShowSavedGamesUI", "pick TestingSameName");
		Assert.Equal (900, PlayerPrefs.GetInt ("Indian_Total_XP"));
		Assert.Equal (50, PlayerPrefs.GetInt ("Indian_Total_Coins"));
		Assert.Equal (7.5f, PlayerPrefs.GetFloat ("Indian_Total_HR"));
		Assert.Equal (1200, PlayerPrefs.GetInt ("Indian_Level_XP"));
		Assert.Equal (4, PlayerPrefs.GetInt ("3_UnlockLevel"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Truck_1Lock"));
		Assert.Equal ("900", Menu.XP_Text.text);
		Assert.Equal ("7.5", Menu.HR_Text.text);
		Run ("tap PlayServiceExample ShowSavedGamesUI", "pick close");
		Assert.False (Play.Round.gameObject.activeSelf);
	}

	// Gifts, account and advertising id

	[Fact]
	public void PendingGiftsAreOfferedAndEachAcceptedGiftShown () {
		Run ("load menu");
		GooglePlayManager.Instance.AddGameRequest ("Pie");
		GooglePlayManager.Instance.AddGameRequest ("Cake");
		string shown = Output ("wait 1", "answer yes");
		Assert.Contains ("Pending Gifts Detected", shown);
		Assert.Contains ("Pie is excepted", shown);
		Assert.Contains ("Cake is excepted", shown);
	}

	[Fact]
	public void DefaultAccountIsClearedAndTheAdvertisingIdRequested () {
		Run ("load menu", "wait 1");
		string shown = Output ("tap PlayServiceExample clearDefaultAccount", "tap PlayServiceExample RequestAdvertisingId");
		Assert.Contains ("Default account cleared", shown);
		Assert.Matches ("Advertising id: [0-9a-f-]{36}", shown);
	}

	// Tween helpers

	[Fact]
	public void TweenHelpersSetTheirEndsAndTheTweensPlayBetweenThem () {
		Run ("load menu", "wait 2.1");
		Assert.Equal (20, Tween ("Tween_Both").from.y);
		Assert.Equal (20, Tween ("Tween_Both").to.y);
		Assert.Equal (300, Tween ("Tween_To").to.x);
		Assert.Equal (40, Tween ("Tween_From").from.y);
		Near (-300, 40, 0, Tween ("Tween_From").transform.localPosition);
		Assert.Equal (300, Tween ("Tween_Copy").to.x);
		Near (300, -40, 0, Tween ("Tween_To_From").to);
		Near (-300, 40, 0, Tween ("Tween_To_From").from);
		foreach (string name in new [] { "Tween_Both", "Tween_To", "Tween_From", "Tween_Copy", "Tween_To_From" }) {
			Tween (name).PlayForward ();
		}
		Run ("wait 1.1");
		Near (100, 20, 0, Tween ("Tween_Both").transform.localPosition);
		Near (300, -40, 0, Tween ("Tween_To_From").transform.localPosition);
	}
}
