/*
 * Connects the player to Google Play Games shortly after the scene starts, pushes progress kept in
 * PlayerPrefs to three leaderboards and eight threshold achievements, and moves game progress
 * between PlayerPrefs and a cloud saved-game snapshot. Start schedules GameCenter, which attaches
 * the long-lived service handlers that OnDestroy later detaches. A save starts from the
 * saved-games UI's new-save request: a coroutine copies PlayerPrefs into CloudVariables,
 * serializes them to JSON and creates a snapshot. A load parses that JSON back into CloudVariables
 * and writes it into PlayerPrefs. The loadedSavedGame flag and the Loading and Round objects show
 * a busy indicator while a save or load is in progress.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class PlayServiceExample : AndroidNativeExampleBase {

	//Replace your LEADERBOARD_ID_X with your Leaderboard Ids, and ACHIEVEMENT_ID_X with your real achievement ids.
    private const string LEADERBOARD_NAME_1 = "Total_XP";            //Replace to correct name
	private const string LEADERBOARD_NAME_2 = "Total_KM";			 //Replace to correct name
	private const string LEADERBOARD_NAME_3 = "Total_Hours";		//Replace to correct name
	private const string PIE_GIFT_ID 		= "Pie"; 					 //Replace to correct name

    /// <summary>
    /// The IDs below go to the ID-based calls (submit, show, reset and the load checks), while the
    /// names above are used only by the name-based submitScore.
    /// </summary>
    private const string LEADERBOARD_ID_1 		= "YOUR_LEADERBOARD_ID_1";	    //Replace to correct Id
	private const string LEADERBOARD_ID_2 		= "YOUR_LEADERBOARD_ID_2";		//Replace to correct Id
	private const string LEADERBOARD_ID_3 		= "YOUR_LEADERBOARD_ID_3";		//Replace to correct Id

	/// <summary>
	/// UnlockAchievements unlocks each of these eight IDs once its own threshold is met;
	/// ACHIEVEMENT_ID_1 is also the one incremented, reset and looked up after achievements load.
	/// </summary>
	private const string ACHIEVEMENT_ID_1 		= "YOUR_ACHIEVEMENT_ID_1";		//Replace to correct Id
	private const string ACHIEVEMENT_ID_2 		= "YOUR_ACHIEVEMENT_ID_2";		//Replace to correct Id
	private const string ACHIEVEMENT_ID_3 		= "YOUR_ACHIEVEMENT_ID_3";		//Replace to correct Id
	private const string ACHIEVEMENT_ID_4 		= "YOUR_ACHIEVEMENT_ID_4";		//Replace to correct Id
	private const string ACHIEVEMENT_ID_5 		= "YOUR_ACHIEVEMENT_ID_5";		//Replace to correct Id
	private const string ACHIEVEMENT_ID_6 		= "YOUR_ACHIEVEMENT_ID_6";		//Replace to correct Id
	private const string ACHIEVEMENT_ID_7 		= "YOUR_ACHIEVEMENT_ID_7";		//Replace to correct Id
	private const string ACHIEVEMENT_ID_8 		= "YOUR_ACHIEVEMENT_ID_8";		//Replace to correct Id

    /// <summary>
    /// Loading and Round together form the busy indicator for saves and loads; the GameSaved and
    /// GameLoaded pairs play once a save or load finishes.
    /// </summary>
    public TweenAlpha GameSaved, GameLoaded, Loading;
	public TweenScale GameSaved_1, GameLoaded_1;
	public TweenRotation Round;
	/// <summary>
	/// Passed to CreateNewSnapshot together with the JSON save data.
	/// </summary>
	public Texture2D Icon;

	/// <summary>
	/// Set when the saved-games UI is opened, and cleared when that UI closes or a load succeeds;
	/// while it is set, a connection result shows the busy indicator.
	/// </summary>
	private bool loadedSavedGame;
	/// <summary>
	/// Assigned in Awake, so if several instances exist the last one to wake is the one kept here.
	/// </summary>
	public static PlayServiceExample instance;

	/// <summary>
	/// Used only by submitScore, which adds one before each submit, so the first submit sends 101.
	/// </summary>
	int score  = 100;
	
	void Awake()
	{
		instance = this;
	}

	void Start () 
	{
        // Invoke finds the method by its string name, so renaming GameCenter without changing this
        // string stops the connection from ever starting.
        Invoke("GameCenter", 0.5f);
    }

    void GameCenter()
    {
        // With no network nothing is connected or subscribed, and GameCenter is scheduled only
        // once from Start, so this object never retries.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }

		// Connect is called before the handlers below are attached, and the check at the end of
		// this method covers a connection that is already established by then.
		GooglePlayConnection.Instance.Connect();
		
		GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
		GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
		
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
		
		
		//Acheivements actions
		GooglePlayManager.ActionAchievementUpdated += OnAchievementUpdated;
		
		
		//Leaderboards actions
		GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
		GooglePlayManager.ActionScoresListLoaded += OnScoreUpdated;
		
		
		
		GooglePlayManager.ActionSendGiftResultReceived			+= OnGiftResult;
		GooglePlayManager.ActionPendingGameRequestsDetected		+= OnPendingGiftsDetected;
		GooglePlayManager.ActionGameRequestsAccepted			+= OnGameRequestAccepted;
		
		GooglePlayManager.ActionOAuthTokenLoaded += ActionOAuthTokenLoaded;
		GooglePlayManager.ActionAvailableDeviceAccountsLoaded += ActionAvailableDeviceAccountsLoaded;
		
		// Stays attached for the object's lifetime, unlike OnAchievementsLoaded, which
		// loadAchievements attaches for one load only.
		GooglePlayManager.ActionAchievementsLoaded += OnAchievmnetsLoadedInfoListner;



		// ActionGameSaveResult is left out here because the save coroutine attaches it for each
		// save.
		GooglePlaySavedGamesManager.ActionNewGameSaveRequest += ActionNewGameSaveRequest;
		GooglePlaySavedGamesManager.ActionGameSaveLoaded += ActionGameSaveLoaded;
		GooglePlaySavedGamesManager.ActionGameSaveUIClosed += GooglePlaySavedGamesManager_ActionGameSaveUIClosed;

		// Runs the connected handler directly when the connection is already established.
		// OnPlayerConnected calls UnlockAchievements and SubmitScore, and the two calls below run
		// them again. The second UnlockAchievements unlocks nothing new, because the first call
		// has already set the flags.
		if(GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED) {
			OnPlayerConnected();
			SubmitScore();
			UnlockAchievements();
		}
	}
    
	
	void OnDestroy() {
		
		// Removing a handler that was never added is a no-op for C# events, so this cleanup also
		// holds when GameCenter returned early for lack of network.
		if(!GooglePlayConnection.IsDestroyed) {
			GooglePlayConnection.ActionPlayerConnected -= OnPlayerConnected;
			GooglePlayConnection.ActionPlayerDisconnected -= OnPlayerDisconnected;
			GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
		}

		// The saved-games manager lives on its own, so its handlers, a save still pending among
		// them, are detached whatever the connection's state.
		GooglePlaySavedGamesManager.ActionNewGameSaveRequest -= ActionNewGameSaveRequest;
		GooglePlaySavedGamesManager.ActionGameSaveLoaded -= ActionGameSaveLoaded;
		GooglePlaySavedGamesManager.ActionGameSaveUIClosed -= GooglePlaySavedGamesManager_ActionGameSaveUIClosed;
		GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;
		
		
		//Acheivements actions
		if(!GooglePlayManager.IsDestroyed) {
			GooglePlayManager.ActionAchievementUpdated -= OnAchievementUpdated;
			
			//Leaderboards actions
			GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;
			GooglePlayManager.ActionScoresListLoaded -= OnScoreUpdated;
			
			
			
			
			GooglePlayManager.ActionSendGiftResultReceived			-= OnGiftResult;
			GooglePlayManager.ActionPendingGameRequestsDetected		-= OnPendingGiftsDetected;
			GooglePlayManager.ActionGameRequestsAccepted			-= OnGameRequestAccepted;
			
			GooglePlayManager.ActionAvailableDeviceAccountsLoaded	-= ActionAvailableDeviceAccountsLoaded;
			GooglePlayManager.ActionOAuthTokenLoaded -= ActionOAuthTokenLoaded; 
			GooglePlayManager.ActionAchievementsLoaded -= OnAchievmnetsLoadedInfoListner;
			
			
		}
		
	}
	
	/// <summary>
	/// Sends the current values before opening the leaderboards UI, then logs the click through
	/// GoogleMobileAdsDemoScript.
	/// </summary>
	public void showLeaderBoardsUI() {

        SubmitScore();

        GooglePlayManager.Instance.ShowLeaderBoardsUI();
        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "LeaderBoard", "LeaderBoard", 1);
    }
    public void SubmitScore()
    {
        // The hours value is stored as a float and cast to int, which truncates, so 12.9 hours are
        // submitted as 12.
        int xp = PlayerPrefs.GetInt("Indian_Level_XP");
        int hours = (int)PlayerPrefs.GetFloat("Indian_TotalHoursSubmit");
        int kilometers = PlayerPrefs.GetInt("Indian_TotalKMSubmit");

        GooglePlayManager.Instance.SubmitScoreById(LEADERBOARD_ID_1, xp);
        GooglePlayManager.Instance.SubmitScoreById(LEADERBOARD_ID_2, kilometers);
        GooglePlayManager.Instance.SubmitScoreById(LEADERBOARD_ID_3, hours);

        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "SubmitScore", "SubmitScore", 1);
    }

    private void loadLeaderBoards() {

		// Checks the player's all-time friends score on each board in turn. The first board
		// without one triggers a full leaderboard load, whose handler later calls UpdateBoardInfo.
		// If all three boards have a score, the info is updated at once.
		if (GooglePlayManager.Instance.GetLeaderBoard (LEADERBOARD_ID_1).GetCurrentPlayerScore (GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS) == null) {
			GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
			GooglePlayManager.Instance.LoadLeaderBoards ();
		} else if (GooglePlayManager.Instance.GetLeaderBoard (LEADERBOARD_ID_2).GetCurrentPlayerScore (GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS) == null) {
			GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
			GooglePlayManager.Instance.LoadLeaderBoards ();
		} else if (GooglePlayManager.Instance.GetLeaderBoard (LEADERBOARD_ID_3).GetCurrentPlayerScore (GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS) == null) {
			GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;
			GooglePlayManager.Instance.LoadLeaderBoards ();
		} else {
			UpdateBoardInfo ();
		}

    }
	

	private void showLeaderBoard() {
		GooglePlayManager.Instance.ShowLeaderBoardById (LEADERBOARD_ID_1);
		GooglePlayManager.Instance.ShowLeaderBoardById (LEADERBOARD_ID_2);
		GooglePlayManager.Instance.ShowLeaderBoardById (LEADERBOARD_ID_3);

	}
	/// <summary>
	/// Submits the same incremented counter to all three boards by name: starting from 100, the
	/// calls send 101, then 102, and so on.
	/// </summary>
	private void submitScore() {
		score ++;
		GooglePlayManager.Instance.SubmitScore (LEADERBOARD_NAME_1, score);
		GooglePlayManager.Instance.SubmitScore (LEADERBOARD_NAME_2, score);
		GooglePlayManager.Instance.SubmitScore (LEADERBOARD_NAME_3, score);
	
	}
	
	/// <summary>
	/// UpdateBoardInfo runs right after the three reset requests are issued.
	/// </summary>
	private void ResetBoard() {
		GooglePlayManager.Instance.ResetLeaderBoard(LEADERBOARD_ID_1);
		GooglePlayManager.Instance.ResetLeaderBoard(LEADERBOARD_ID_2);
		GooglePlayManager.Instance.ResetLeaderBoard(LEADERBOARD_ID_3);
		UpdateBoardInfo();
	}

    public void showAchievementsUI()
    {
        // Unlocks any achievement whose threshold is now met before the UI opens, so the UI can
        // list it.
        UnlockAchievements();
        GooglePlayManager.Instance.ShowAchievementsUI();
        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "Achievement", "Achievement", 1);
    }
	
	
	private void loadAchievements() {
		// OnAchievementsLoaded removes itself when it runs, so each call to loadAchievements
		// handles a single load.
		GooglePlayManager.ActionAchievementsLoaded += OnAchievementsLoaded;
		GooglePlayManager.Instance.LoadAchievements();
	}

    void UnlockAchievements()
    {
        // A flag value of 0, which is also what a missing key reads as, means not yet unlocked.
        // Storing 12345 makes each later check skip that achievement. With XP at 20000 and every
        // flag at 0, achievements 1 and 2 are unlocked and flagged, and 3 to 6 wait for 50000,
        // 75000, 100000 and 275000.
        if (PlayerPrefs.GetInt("1Achievement") == 0 && PlayerPrefs.GetInt("Indian_Level_XP") >= 1500)
        {
            // The flag is written only inside this guard, so an unlock skipped because the
            // connection object is destroyed is tried again on the next call.
            if (!GooglePlayConnection.IsDestroyed)
            {
                GooglePlayManager.Instance.UnlockAchievementById(ACHIEVEMENT_ID_1);
                PlayerPrefs.SetInt("1Achievement", 12345);
            }
        }

        if (PlayerPrefs.GetInt("2Achievement") == 0 && PlayerPrefs.GetInt("Indian_Level_XP") >= 15000)
        {
            if (!GooglePlayConnection.IsDestroyed)
            {
                GooglePlayManager.Instance.UnlockAchievementById(ACHIEVEMENT_ID_2);
                PlayerPrefs.SetInt("2Achievement", 12345);
            }
        }

        if (PlayerPrefs.GetInt("3Achievement") == 0 && PlayerPrefs.GetInt("Indian_Level_XP") >= 50000)
        {
            if (!GooglePlayConnection.IsDestroyed)
            {
                GooglePlayManager.Instance.UnlockAchievementById(ACHIEVEMENT_ID_3);
                PlayerPrefs.SetInt("3Achievement", 12345);
            }
        }

        if (PlayerPrefs.GetInt("4Achievement") == 0 && PlayerPrefs.GetInt("Indian_Level_XP") >= 75000)
        {
            if (!GooglePlayConnection.IsDestroyed)
            {
                GooglePlayManager.Instance.UnlockAchievementById(ACHIEVEMENT_ID_4);
                PlayerPrefs.SetInt("4Achievement", 12345);
            }
        }

        if (PlayerPrefs.GetInt("5Achievement") == 0 && PlayerPrefs.GetInt("Indian_Level_XP") >= 100000)
        {
            if (!GooglePlayConnection.IsDestroyed)
            {
                GooglePlayManager.Instance.UnlockAchievementById(ACHIEVEMENT_ID_5);
                PlayerPrefs.SetInt("5Achievement", 12345);
            }
        }

        if (PlayerPrefs.GetInt("6Achievement") == 0 && PlayerPrefs.GetInt("Indian_Level_XP") >= 275000)
        {
            if (!GooglePlayConnection.IsDestroyed)
            {
                GooglePlayManager.Instance.UnlockAchievementById(ACHIEVEMENT_ID_6);
                PlayerPrefs.SetInt("6Achievement", 12345);
            }
        }

        // Achievement 7 tests the kilometre key against 320 and achievement 8 tests the float
        // hours key against 100, while the six above all use the XP key.
        if (PlayerPrefs.GetInt("7Achievement") == 0 && PlayerPrefs.GetInt("Indian_TotalKMSubmit") >= 320)
        {
            if (!GooglePlayConnection.IsDestroyed)
            {
                GooglePlayManager.Instance.UnlockAchievementById(ACHIEVEMENT_ID_7);
                PlayerPrefs.SetInt("7Achievement", 12345);
            }
        }

        if (PlayerPrefs.GetInt("8Achievement") == 0 && PlayerPrefs.GetFloat("Indian_TotalHoursSubmit") >= 100)
        {
            if (!GooglePlayConnection.IsDestroyed)
            {
                GooglePlayManager.Instance.UnlockAchievementById(ACHIEVEMENT_ID_8);
                PlayerPrefs.SetInt("8Achievement", 12345);
            }
        }
    }

	/// <summary>
	/// Takes a literal achievement name, not one of the ID constants above.
	/// </summary>
	private void reportAchievement() {
		GooglePlayManager.Instance.UnlockAchievement("achievement_simple_achievement_example");
	}
	
	private void incrementAchievement() {
		// Adds one step to ACHIEVEMENT_ID_1.
		GooglePlayManager.Instance.IncrementAchievementById(ACHIEVEMENT_ID_1, 1);
	}
	
	private void revealAchievement() {
		GooglePlayManager.Instance.RevealAchievement("achievement_hidden_achievement_example");
	}
	
	private void ResetAchievement() {
		GooglePlayManager.Instance.ResetAchievement(ACHIEVEMENT_ID_1);
	}
	
	private void ResetAllAchievements() {
		GooglePlayManager.Instance.ResetAllAchievements();
	}


	private void SendGiftRequest() {

	}
	
	private void OpenInbox() {
		// Opens the same requests dialog that a YES on the pending-gifts prompt opens.
		GooglePlayManager.Instance.ShowRequestsAccepDialog();
	}
	
	public void clearDefaultAccount() {
		GooglePlusAPI.Instance.ClearDefaultAccount();
	}
	
	public void RequestAdvertisingId() {
		// The handler detaches itself, so each request gets one callback.
		GooglePlayUtils.ActionAdvertisingIdLoaded += ActionAdvertisingIdLoaded;
		GooglePlayUtils.Instance.GetAdvertisingId();
	}
	
	private void ActionAdvertisingIdLoaded(GP_AdvertisingIdLoadResult res) {
		// Detached first, so repeated requests don't leave several copies attached.
		GooglePlayUtils.ActionAdvertisingIdLoaded -= ActionAdvertisingIdLoaded;
		
		if(res.IsSucceeded) {
		}
	}
	
	
	
	
	private void OnAchievmnetsLoadedInfoListner(GooglePlayResult res) {
		GPAchievement achievement = GooglePlayManager.Instance.GetAchievement(ACHIEVEMENT_ID_1);
		if(achievement != null) {
			return;
		}
	}
	
	
	
	
	private void OnAchievementsLoaded(GooglePlayResult result) {
		// One-shot: the handler detaches itself before looking at the result.
		GooglePlayManager.ActionAchievementsLoaded -= OnAchievementsLoaded;
		
		if(result.IsSucceeded) {
			
			foreach(GPAchievement achievement in GooglePlayManager.Instance.Achievements) {
				
			}
		} else {
		}
	}
	
	private void OnAchievementUpdated(GP_AchievementResult result) {
		if(result.IsSucceeded) {
		}
	}
	
	
	private void OnLeaderBoardsLoaded(GooglePlayResult result) {
		// A successful load with any of the three boards missing returns before UpdateBoardInfo. A
		// failed load still falls through and calls it.
		GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;
		
		if(result.IsSucceeded) {

			if(GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_1) == null) {
			return;
			}

			if(GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_2) == null) {
			return;
			}

			if(GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_3) == null) {
			return;
			}


		} else {
		}
		
		UpdateBoardInfo();
	}



	
	
	private void UpdateBoardInfo() {
		GPLeaderBoard leaderboard1;

		GPLeaderBoard leaderboard2;

		GPLeaderBoard leaderboard3;

		leaderboard1 = GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_1);
		leaderboard2 = GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_1);
		leaderboard3 = GooglePlayManager.Instance.GetLeaderBoard(LEADERBOARD_ID_1);



		if (leaderboard1 != null) {

		}	
		
	}
	
	//We don't check for break score here, beacuse google play are doing that by themself
	private void OnScoreSubmited(GP_LeaderboardResult result) {
		if(result.IsSucceeded) {
			// Shows the board's name followed by the player's all-time global score, for example
			// "Total_XP:1500".
			AN_PoupsProxy.showMessage ("Score Submitted", result.Leaderboard.Name + ":" + result.Leaderboard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore.ToString(), AndroidDialogTheme.Dark);
		}
	}
	
	private void OnScoreUpdated(GooglePlayResult res) {
		// Fires on every scores-list load, because this handler stays attached from GameCenter
		// until OnDestroy.
		UpdateBoardInfo();
	}
	
	
	
	private void OnPlayerDisconnected() {
		
	}
	
	private void OnPlayerConnected() {
		// Achievements are unlocked before scores are submitted, and both read the same
		// PlayerPrefs keys.
		UnlockAchievements();
		SubmitScore();
	}
	
	
	private void ActionConnectionResultReceived(GooglePlayConnectionResult result) {
		if(result.IsSuccess) {
			Debug.Log("Connected!");
		} else {
			Debug.Log("Cnnection failed with code: " + result.code.ToString());
		}

		// If the saved-games UI was opened before this result arrived, the busy indicator is shown
		// again.
		if (loadedSavedGame) {
			Loading.PlayForward ();
			Round.gameObject.SetActive (true);
		}

	}
	
	private void OnGiftResult(GooglePlayGiftRequestResult result) {

	}
	
	
	private void OnPendingGiftsDetected(List<GPGameRequest> gifts) {
		// The gift list itself isn't read; closing the dialog goes to OnPromtGiftDialogClose.
		AndroidDialog dialog = AndroidDialog.Create("Pending Gifts Detected", "You got few gifts from your friends, do you whant to take a look?");
		dialog.ActionComplete += OnPromtGiftDialogClose;
	}
	private void OnPromtGiftDialogClose(AndroidDialogResult res) {
		// Only a YES answer opens the requests dialog; any other result does nothing.
		if(res == AndroidDialogResult.YES) {
			GooglePlayManager.Instance.ShowRequestsAccepDialog();
		}
	}
	
	private void OnGameRequestAccepted(List<GPGameRequest> gifts) {
		foreach(GPGameRequest request in gifts) {
			// Shows one message for each accepted request, built from its playload field.
			AN_PoupsProxy.showMessage ("Gfit Accepted", request.playload + " is excepted", AndroidDialogTheme.Dark);
		}
	}
	
	private void ActionAvailableDeviceAccountsLoaded(List<string> accounts) {
		
		string accountsList = "Device contains following google accounts:\n";
		
		// Reads the manager's deviceGoogleAccountList rather than the accounts argument. With two
		// accounts, the text is the header line followed by each account on its own line.
		foreach(string account in GooglePlayManager.Instance.deviceGoogleAccountList) {
			accountsList += account + "\n";
		}
		
		AndroidDialog dialog = AndroidDialog.Create("Accounts Loaded", accountsList, "Sign With Fitst one", "Do Nothing");
		dialog.ActionComplete += SighDialogComplete;
	}
	
	private void SighDialogComplete(AndroidDialogResult res) {
		if(res == AndroidDialogResult.YES) {
			// Connects with the account at index 0, the first one listed in the dialog text.
			GooglePlayConnection.Instance.Connect(GooglePlayManager.Instance.deviceGoogleAccountList[0]);
		}
	}
	
	private void ActionOAuthTokenLoaded(string token) {
		// Shows the manager's loadedAuthToken, not the token argument.
		AN_PoupsProxy.showMessage ("Token Loaded", GooglePlayManager.Instance.loadedAuthToken, AndroidDialogTheme.Dark);
	}




	public void ShowSavedGamesUI(){


        // Caps the list shown by the saved-games UI at five snapshots.
        int maxNumberOfSavedGamesToShow = 5;
		GooglePlaySavedGamesManager.Instance.ShowSavedGamesUI("Saved Games", maxNumberOfSavedGamesToShow, true, true);
		// Set after the UI call, so a later connection result knows a saved-game flow is open.
		loadedSavedGame = true;

       

        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "ShowSavedGames", "ShowSavedGames", 1);


    }

	void GooglePlaySavedGamesManager_ActionGameSaveUIClosed (){

		// Closing the UI ends the flow: the flag is cleared and the busy indicator is hidden.
		loadedSavedGame = false;
		Loading.PlayReverse ();
		Round.gameObject.SetActive (false);
	}

	
	public void ActionNewGameSaveRequest() {
     
        // The coroutine runs until its first yield, which waits for the end of the frame, so the
        // indicator below is shown before the snapshot is built.
        StartCoroutine(MakeScreenshotAndSaveGameData());
		Loading.PlayForward ();
		Round.gameObject.SetActive (true);
        GoogleMobileAdsDemoScript.Instance.LogEvent("Clicked", "SavedGames", "SavedGames", 1);
    }

	void ActionGameSaveLoaded (GP_SpanshotLoadResult result) {
		
		Debug.Log("ActionGameSaveLoaded: " + result.Message);
		
		// The busy indicator is hidden only on success; a failed load updates only the status bar.
		if(result.IsSucceeded) {

			// If the snapshot text isn't a JSON object, the as cast yields null and the first
			// dict.Values read throws.
			Dictionary<string, object> dict = ANMiniJSON.Json.Deserialize (result.Snapshot.stringData) as Dictionary<string, object>;

			Loading.PlayReverse ();
			Round.gameObject.SetActive (false);

			// Values are read by position, not by key, so this relies on the values coming back in
			// the order MakeScreenshotAndSaveGameData added them. Adding, removing or reordering a
			// key there shifts every index below. int.Parse throws if a value is not a
			// whole number.
			CloudVariables.XP = int.Parse(dict.Values.ElementAt(0).ToString());
			CloudVariables.Coins = int.Parse(dict.Values.ElementAt(1).ToString());
			CloudVariables.Total_KM = int.Parse(dict.Values.ElementAt(2).ToString());
			CloudVariables.Total_Seconds = float.Parse(dict.Values.ElementAt(3).ToString());
			CloudVariables.Level = int.Parse(dict.Values.ElementAt(4).ToString());

			CloudVariables.City_1_Level = int.Parse(dict.Values.ElementAt(5).ToString());
			CloudVariables.City_2_Level = int.Parse(dict.Values.ElementAt(6).ToString());
			CloudVariables.City_3_Level = int.Parse(dict.Values.ElementAt(7).ToString());
			CloudVariables.City_4_Level = int.Parse(dict.Values.ElementAt(8).ToString());
			CloudVariables.City_5_Level = int.Parse(dict.Values.ElementAt(9).ToString());
			CloudVariables.City_6_Level = int.Parse(dict.Values.ElementAt(10).ToString());

			// Auto_1_Status is the twelfth key added by the save, so it sits at index 11. The
			// nineteen values run from index 0 to 18.
			CloudVariables.Auto_1_Status = int.Parse(dict.Values.ElementAt(11).ToString());
			CloudVariables.Auto_2_Status = int.Parse(dict.Values.ElementAt(12).ToString());
			CloudVariables.Truck_1_Status = int.Parse(dict.Values.ElementAt(13).ToString());
			CloudVariables.Truck_2_Status = int.Parse(dict.Values.ElementAt(14).ToString());
			CloudVariables.Bus_1_Status = int.Parse(dict.Values.ElementAt(15).ToString());
			CloudVariables.Bus_2_Status = int.Parse(dict.Values.ElementAt(16).ToString());
			CloudVariables.Bus_3_Status = int.Parse(dict.Values.ElementAt(17).ToString());
			CloudVariables.Bus_4_Status = int.Parse(dict.Values.ElementAt(18).ToString());


	
			// Level is written to the Indian_Level_XP key, which SubmitScore and
			// UnlockAchievements read as XP.
			PlayerPrefs.SetInt("Indian_Total_XP", CloudVariables.XP);
			PlayerPrefs.SetInt("Indian_Total_Coins", CloudVariables.Coins);
			PlayerPrefs.SetInt("Indian_Total_KM", CloudVariables.Total_KM);
			PlayerPrefs.SetFloat("Indian_Total_HR", CloudVariables.Total_Seconds);
			PlayerPrefs.SetInt("Indian_Level_XP", CloudVariables.Level);

			PlayerPrefs.SetInt("1_UnlockLevel",CloudVariables.City_1_Level);
			PlayerPrefs.SetInt("2_UnlockLevel",CloudVariables.City_2_Level);
			PlayerPrefs.SetInt("3_UnlockLevel",CloudVariables.City_3_Level);
			PlayerPrefs.SetInt("4_UnlockLevel",CloudVariables.City_4_Level);
			PlayerPrefs.SetInt("5_UnlockLevel",CloudVariables.City_5_Level);
			PlayerPrefs.SetInt("6_UnlockLevel",CloudVariables.City_6_Level);


			// Vehicle numbers shift by one between the two names: Bus_1_Status is stored under
			// Bus_0Lock, and the save reads it back from the same key.
			PlayerPrefs.SetInt("Bus_0Lock",CloudVariables.Bus_1_Status);
			PlayerPrefs.SetInt("Bus_1Lock",CloudVariables.Bus_2_Status);
			PlayerPrefs.SetInt("Bus_2Lock",CloudVariables.Bus_3_Status);
			PlayerPrefs.SetInt("Bus_3Lock",CloudVariables.Bus_4_Status);
			PlayerPrefs.SetInt("Auto_0Lock",CloudVariables.Auto_1_Status);
			PlayerPrefs.SetInt("Auto_1Lock",CloudVariables.Auto_2_Status);
			PlayerPrefs.SetInt("Truck_0Lock",CloudVariables.Truck_1_Status);
			PlayerPrefs.SetInt("Truck_1Lock",CloudVariables.Truck_2_Status);

			// Splash has to be on this same GameObject; GetComponent returns null otherwise, and
			// the call then throws.
			GetComponent<Splash> ().Display_text ();


			// Cleared so that a later connection result doesn't show the busy indicator again.
			loadedSavedGame = false;
			GameLoaded.PlayForward ();
			GameLoaded_1.PlayForward ();
		}
		
		// Runs on both success and failure, showing the result's message.
		SA_StatusBar.text = "Games Loaded: " + result.Message;
	}

	void ActionGameSaveResult (GP_SpanshotLoadResult result) {
		// One-shot: the save coroutine attaches this handler before each CreateNewSnapshot call.
		GooglePlaySavedGamesManager.ActionGameSaveResult -= ActionGameSaveResult;
		
		if(result.IsSucceeded) {
		}
		
		// The indicator is hidden and the saved tweens play whether or not the save succeeded.
		Loading.PlayReverse ();
		Round.gameObject.SetActive (false);

		GameSaved.PlayForward ();
		GameSaved_1.PlayForward ();

	}
	
	
	IEnumerator MakeScreenshotAndSaveGameData() {
		// Waits until the current frame has finished rendering before the data is gathered.
		yield return new WaitForEndOfFrame();
		
		
		// A fixed played-time value, passed on as it stands rather than measured.
		long TotalPlayedTime = 20000;
		
		
		// Every save uses this one constant name.
		string currentSaveName = "TestingSameName";
		// Month/day/year followed by a 24-hour time with no leading zero on the hour.
		string description = "Modified data at: " + DateTime.Now.ToString("MM/dd/yyyy H:mm:ss" );
		
		// The player's progress is read from the same keys that a load writes.
		CloudVariables.XP = PlayerPrefs.GetInt("Indian_Total_XP");
		CloudVariables.Coins = PlayerPrefs.GetInt("Indian_Total_Coins");
		CloudVariables.Total_KM = PlayerPrefs.GetInt("Indian_Total_KM");
		CloudVariables.Total_Seconds = PlayerPrefs.GetFloat("Indian_Total_HR");
		CloudVariables.Level = PlayerPrefs.GetInt("Indian_Level_XP");
		CloudVariables.City_1_Level = PlayerPrefs.GetInt("1_UnlockLevel");
		CloudVariables.City_2_Level = PlayerPrefs.GetInt("2_UnlockLevel");
		CloudVariables.City_3_Level = PlayerPrefs.GetInt("3_UnlockLevel");
		CloudVariables.City_4_Level = PlayerPrefs.GetInt("4_UnlockLevel");
		CloudVariables.City_5_Level = PlayerPrefs.GetInt("5_UnlockLevel");
		CloudVariables.City_6_Level = PlayerPrefs.GetInt("6_UnlockLevel");
		CloudVariables.Auto_1_Status = PlayerPrefs.GetInt("Auto_0Lock");
		CloudVariables.Auto_2_Status = PlayerPrefs.GetInt("Auto_1Lock");
		CloudVariables.Truck_1_Status = PlayerPrefs.GetInt("Truck_0Lock");
		CloudVariables.Truck_2_Status = PlayerPrefs.GetInt("Truck_1Lock");
		CloudVariables.Bus_1_Status = PlayerPrefs.GetInt("Bus_0Lock");
		CloudVariables.Bus_2_Status = PlayerPrefs.GetInt("Bus_1Lock");
		CloudVariables.Bus_3_Status = PlayerPrefs.GetInt("Bus_2Lock");
		CloudVariables.Bus_4_Status = PlayerPrefs.GetInt("Bus_3Lock");

		// Nineteen keys are added in a fixed order that ActionGameSaveLoaded reads back by
		// position, from index 0 for XP to index 18 for Bus_4_Status.
		Dictionary<string, object> JsonData = new Dictionary<string, object>();
		
		JsonData.Add("XP", CloudVariables.XP);

		JsonData.Add("Coins", CloudVariables.Coins);

		JsonData.Add("Total_KM", CloudVariables.Total_KM);

		JsonData.Add("Total_Seconds",CloudVariables.Total_Seconds);

		JsonData.Add("Level",CloudVariables.Level);

		JsonData.Add("City_1_Level",CloudVariables.City_1_Level);

		JsonData.Add("City_2_Level",CloudVariables.City_2_Level);

		JsonData.Add("City_3_Level",CloudVariables.City_3_Level);

		JsonData.Add("City_4_Level",CloudVariables.City_4_Level);

		JsonData.Add("City_5_Level",CloudVariables.City_5_Level);

		JsonData.Add("City_6_Level",CloudVariables.City_6_Level);

		JsonData.Add("Auto_1_Status",CloudVariables.Auto_1_Status);

		JsonData.Add("Auto_2_Status",CloudVariables.Auto_2_Status);

		JsonData.Add("Truck_1_Status",CloudVariables.Truck_1_Status);

		JsonData.Add("Truck_2_Status",CloudVariables.Truck_2_Status);

		JsonData.Add ("Bus_1_Status", CloudVariables.Bus_1_Status);

		JsonData.Add ("Bus_2_Status", CloudVariables.Bus_2_Status);

		JsonData.Add ("Bus_3_Status", CloudVariables.Bus_3_Status);

		JsonData.Add ("Bus_4_Status", CloudVariables.Bus_4_Status);

		string data = ANMiniJSON.Json.Serialize(JsonData);

		
		// The result handler is attached before the snapshot is created, so the result of this
		// save is caught.
		GooglePlaySavedGamesManager.ActionGameSaveResult += ActionGameSaveResult;
		GooglePlaySavedGamesManager.Instance.CreateNewSnapshot(currentSaveName, 
		                                                       description, 
		                                                       Icon,
		                                                       data, 
		                                                       TotalPlayedTime);
		
		
	}
}
