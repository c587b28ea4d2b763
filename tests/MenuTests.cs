/*
 * Drives the menu scene through host commands and checks what its Facebook, Google Play,
 * cloud-save, gift and tween code leaves behind in player prefs, printed output, time scale and
 * scene objects. Each test sets prefs, network and Facebook sign-in with commands ahead of "load
 * menu", then plays taps, waits and dialog answers in order. Checks that need the Play connection
 * wait at least one simulated second after loading. Output captures the console only for the
 * commands passed to it, so earlier prints never leak into an assertion.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	/// <summary>
	/// Looked up on every use rather than cached, so after a scene reload it returns the Splash of
	/// the scene now loaded.
	/// </summary>
	static Splash Menu { get { return Object.FindObjectOfType<Splash> (); } }
	static PlayServiceExample Play { get { return PlayServiceExample.instance; } }
	/// <summary>
	/// Looks the object up by name, so the tween objects must keep exactly these names.
	/// </summary>
	static TweenPosition Tween (string name) { return GameObject.Find (name).GetComponent<TweenPosition> (); }

	// Facebook

	[Theory]
	[InlineData (null, "https://fb.me")]
	[InlineData ("https://fb.me/drive", "https://fb.me/drive")]
	public void FacebookInitFetchesTheProfileIntoTheMenuAndTheAppLink (string openedFrom, string appLink) {
		// The link must be set before the menu loads; with none, the expected AppLinkURL is the
		// fixed default in the first data row.
		if (openedFrom != null) Run ("facebook link " + openedFrom);
		// InitFB is tapped only after the scene loads; the signed-in name then arrives split into
		// first and last name, and the picture is checked by its 128-pixel texture width.
		Run ("facebook Asha Rao", "load menu", "tap FacebookManager InitFB");
		FacebookManager facebook = Object.FindObjectOfType<FacebookManager> ();
		Assert.True (facebook.IsLoggedIn);
		Assert.Equal ("Asha", facebook.ProfileName);
		Assert.Equal ("Rao", facebook.LastName);
		Assert.Equal (128, Object.FindObjectOfType<FBscript> ().DialogProfilePic.sprite.texture.width);
		Assert.Equal (appLink, facebook.AppLinkURL);
	}

	[Theory]
	[InlineData ("facebook Asha Rao", "yes", 1)]
	[InlineData ("facebook Asha Rao", "no", 0)]
	[InlineData ("facebook out", "yes", 0)]
	public void ShareKeepsTheShareRewardOnlyOnSuccess (string signIn, string answer, int reward) {
		// FBShareBus1 starts at 1, so the expected 0 shows that a refused dialog or a signed-out
		// player clears it, while a yes from a signed-in player keeps it; either way the time
		// scale ends at 1.
		Run ("pref FBShareBus1 1", signIn, "load menu", "tap FacebookManager InitFB", "tap FacebookManager Share", "answer " + answer);
		Assert.Equal (reward, PlayerPrefs.GetInt ("FBShareBus1"));
		Assert.Equal (1, Time.timeScale);
	}

	/// <summary>
	/// In these rows the first digit of the ShareFB code is the vehicle page index and the second
	/// digit, 2, 3 or 4, gives lock number 1, 2 or 3; for example "23" sets Bus_2Lock and opens
	/// page 2.
	/// </summary>
	[Theory]
	[InlineData ("Invite", "02", "Auto_1Lock", 0)]
	[InlineData ("ShareWithUsers", "12", "Truck_1Lock", 1)]
	[InlineData ("Invite", "22", "Bus_1Lock", 2)]
	[InlineData ("ShareWithUsers", "23", "Bus_2Lock", 2)]
	[InlineData ("Invite", "24", "Bus_3Lock", 2)]
	public void InviteOrRequestUnlocksTheVehicleThatItsCodeNames (string tap, string code, string lockKey, int page) {
		Run ("facebook Asha Rao", "pref ShareFB \"" + code + "\"", "load menu", "tap FacebookManager InitFB", "tap FacebookManager " + tap);
		// The game is paused while the dialog waits, and nothing unlocks until the answer arrives.
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, PlayerPrefs.GetInt (lockKey));
		Run ("answer yes");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt (lockKey));
		Assert.True (Menu.VehiclePages [page].activeSelf);
	}

	[Theory]
	[InlineData ("Invite", "facebook Asha Rao", "no")]
	[InlineData ("ShareWithUsers", "facebook Asha Rao", "no")]
	[InlineData ("Invite", "facebook out", "yes")]
	public void InviteOrRequestCancelledOrFailedUnlocksNothing (string tap, string signIn, string answer) {
		// No InitFB tap here: invite and request are tapped straight after loading, and a refusal
		// or a signed-out player leaves the lock at 0 and the ShareFB code unspent.
		Run (signIn, "pref ShareFB \"22\"", "load menu", "tap FacebookManager " + tap, "answer " + answer);
		Assert.Equal (0, PlayerPrefs.GetInt ("Bus_1Lock"));
		Assert.Equal ("22", PlayerPrefs.GetString ("ShareFB"));
	}

	[Fact]
	public void ShareCodeIsSpentByItsUnlock () {
		// After the first accepted invite spends code 22, the lock is reset by hand; a second
		// accepted invite must not unlock it again.
		Run ("facebook Asha Rao", "pref ShareFB \"22\"", "load menu", "tap FacebookManager Invite", "answer yes", "pref Bus_1Lock 0",
			"tap FacebookManager Invite", "answer yes");
		Assert.Equal (0, PlayerPrefs.GetInt ("Bus_1Lock"));
	}

	// Google Play

	[Fact]
	public void GooglePlayConnectsThenUnlocksAchievementsAndSubmitsScores () {
		// 16000 XP is above the 15000 needed for achievement 2 and below the 50000 for achievement
		// 3, per the threshold rows below.
		Run ("pref Indian_Level_XP 16000", "pref Indian_TotalKMSubmit 40", "load menu");
		// Waiting one second lets the connection finish before the leaderboard and achievement
		// taps are captured.
		string shown = Output ("wait 1", "tap PlayServiceExample showLeaderBoardsUI", "tap PlayServiceExample showAchievementsUI");
		Assert.Equal (GPConnectionState.STATE_CONNECTED, GooglePlayConnection.State);
		Assert.Equal (12345, PlayerPrefs.GetInt ("2Achievement"));
		Assert.Equal (0, PlayerPrefs.GetInt ("3Achievement"));
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID_1: 16000", shown);
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID_2: 40", shown);
		Assert.Contains ("YOUR_ACHIEVEMENT_ID_2 unlocked", shown);
		// The menu loaded again finds the player connected and posts the same scores, nothing else.
		Run ("load round", "load menu", "wait 1");
		shown = Output ("tap PlayServiceExample showLeaderBoardsUI");
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID_1: 16000", shown);
		Assert.DoesNotContain ("Total_", shown);
	}

	/// <summary>
	/// Each row gives the lowest value that unlocks an achievement and the next one still locked:
	/// XP 1499 unlocks none, 1500 gives 1, 15000 gives 2, 50000 gives 3, 75000 gives 4, 100000
	/// gives 5, 275000 gives 6, 320 km gives 7 and 100.5 hours gives 8 while 7 stays locked.
	/// </summary>
	[Theory]
	[InlineData ("Indian_Level_XP 1499", 0, 1)]
	[InlineData ("Indian_Level_XP 1500", 1, 2)]
	[InlineData ("Indian_Level_XP 15000", 2, 3)]
	[InlineData ("Indian_Level_XP 50000", 3, 4)]
	[InlineData ("Indian_Level_XP 75000", 4, 5)]
	[InlineData ("Indian_Level_XP 100000", 5, 6)]
	[InlineData ("Indian_Level_XP 275000", 6, 7)]
	[InlineData ("Indian_TotalKMSubmit 320", 7, 8)]
	[InlineData ("Indian_TotalHoursSubmit 100.5", 8, 7)]
	public void EachAchievementUnlocksAtItsThreshold (string pref, int unlocked, int locked) {
		Run ("pref " + pref, "load menu", "wait 1");
		// An unlocked achievement's key holds 12345; with unlocked at 0 no unlock is expected, so
		// only the locked key is checked.
		if (unlocked > 0) Assert.Equal (12345, PlayerPrefs.GetInt (unlocked + "Achievement"));
		Assert.Equal (0, PlayerPrefs.GetInt (locked + "Achievement"));
	}

	[Fact]
	public void AchievementIsSentOnlyOnce () {
		Run ("pref Indian_Level_XP 1500", "load menu", "wait 1");
		int sent = 0;
		// The handler is attached after the first sends, so a count of 0 shows the achievements
		// tap resends nothing already unlocked.
		GooglePlayManager.ActionAchievementUpdated += result => sent++;
		Run ("tap PlayServiceExample showAchievementsUI");
		Assert.Equal (0, sent);
	}

	[Fact]
	public void WithoutNetworkTheMenuNeverConnects () {
		// With the network off before loading no connection is even attempted, so no failure
		// message is printed.
		Run ("network off", "pref Indian_Level_XP 1500", "load menu");
		string heard = Output ("wait 1");
		Assert.DoesNotContain ("Cnnection failed", heard);
		Assert.Equal (GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);
		Assert.Equal (0, PlayerPrefs.GetInt ("1Achievement"));
	}

	[Fact]
	public void ConnectionThatLosesTheNetworkIsRefusedAndKeepsNoScoreOrAchievement () {
		// The network drops 0.52 seconds in, while the connection is under way; the next tenth of
		// a second yields failure code 7 and a disconnected state.
		Run ("pref Indian_Level_XP 1500", "load menu", "wait 0.52", "network off");
		string shown = Output ("wait 0.1", "tap PlayServiceExample showLeaderBoardsUI", "tap PlayServiceExample showAchievementsUI");
		Assert.Contains ("Cnnection failed with code: 7", shown);
		Assert.Equal (GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.State);
		Assert.DoesNotContain ("YOUR_LEADERBOARD_ID_1", shown);
		Assert.DoesNotContain ("YOUR_ACHIEVEMENT_ID_1", shown);
	}

	// Cloud save and load

	[Fact]
	public void CloudSaveSendsThePlayersProgress () {
		// The save is JSON text with XP first, the hours pref under Total_Seconds, and the only
		// lock set, Bus_3Lock, as the final Bus_4_Status field.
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
		// Prefs are saved to a new slot, wiped, then reloaded by picking TestingSameName, which
		// must hold what the new save just wrote.
		Run ("pref Indian_Total_XP 900", "pref Indian_Total_Coins 50", "pref Indian_Total_HR 7.5", "pref Indian_Level_XP 1200", "pref 3_UnlockLevel 4", "pref Truck_1Lock 1", "load menu",
			"tap PlayServiceExample ShowSavedGamesUI", "wait 1");
		// The Round spinner stays shown while the saved-games dialog waits for a pick.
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
		// Loading also refreshes the menu's XP and hours labels from the restored values.
		Assert.Equal ("900", Menu.XP_Text.text);
		Assert.Equal ("7.5", Menu.HR_Text.text);
		// Closing the dialog without a pick hides the spinner again.
		Run ("tap PlayServiceExample ShowSavedGamesUI", "pick close");
		Assert.False (Play.Round.gameObject.activeSelf);
	}

	// Gifts, account and advertising id

	[Theory]
	[InlineData ("yes", true)]
	[InlineData ("no", false)]
	public void PendingGiftsAreOfferedAndEachAcceptedGiftShown (string answer, bool accepted) {
		// Both gifts are queued before the menu loads; the offer appears within the first second,
		// and the answer decides whether each gift gets its own accepted message.
		Run ("gift Pie", "gift Cake", "load menu");
		string shown = Output ("wait 1", "answer " + answer);
		Assert.Contains ("Pending Gifts Detected", shown);
		Assert.Equal (accepted, shown.Contains ("Pie is excepted"));
		Assert.Equal (accepted, shown.Contains ("Cake is excepted"));
	}

	[Fact]
	public void DefaultAccountIsClearedAndTheAdvertisingIdRequested () {
		Run ("load menu", "wait 1");
		string shown = Output ("tap PlayServiceExample clearDefaultAccount", "tap PlayServiceExample RequestAdvertisingId");
		Assert.Contains ("Default account cleared", shown);
		// The advertising id is checked only by its shape: 36 lowercase hex digits and dashes.
		Assert.Matches ("Advertising id: [0-9a-f-]{36}", shown);
	}

	// Tween helpers

	[Fact]
	public void TweenHelpersSetTheirEndsInTimeAndTheTweensPlayBetweenThem () {
		// At 0.9 seconds the helpers that set both ends, only the to end, or only the from end
		// have run, but Tween_Copy has not yet copied.
		Run ("load menu", "wait 0.9");
		Near (0, 20, 0, Tween ("Tween_Both").from);
		Near (100, 20, 0, Tween ("Tween_Both").to);
		Near (300, 100, 0, Tween ("Tween_To").to);
		Near (0, 40, 0, Tween ("Tween_From").from);
		Near (-300, 40, 0, Tween ("Tween_From").transform.localPosition);
		// Tween_Copy copies after one second, Tween_To_From sets its ends after two.
		Near (100, 100, 0, Tween ("Tween_Copy").to);
		Run ("wait 0.2");
		Near (300, 100, 0, Tween ("Tween_Copy").to);
		Near (100, 100, 0, Tween ("Tween_To_From").to);
		Near (0, 0, 0, Tween ("Tween_To_From").from);
		Run ("wait 1");
		Near (300, -40, 0, Tween ("Tween_To_From").to);
		Near (-300, 40, 0, Tween ("Tween_To_From").from);

		// Tween_Both moves x from 0 to 100 in one second, so half a second in it sits at 50;
		// reversed at the end, it passes 50 again and is back at 0 after another second.
		Run ("tap TweenPosition PlayForward Tween_Both", "wait 0.5");
		Near (50, 20, 0, Tween ("Tween_Both").transform.localPosition);
		Run ("wait 0.5", "tap TweenPosition PlayReverse Tween_Both");
		Near (100, 20, 0, Tween ("Tween_Both").transform.localPosition);
		Run ("wait 0.5");
		Near (50, 20, 0, Tween ("Tween_Both").transform.localPosition);
		Run ("wait 0.5");
		Near (0, 20, 0, Tween ("Tween_Both").transform.localPosition);
	}
}
