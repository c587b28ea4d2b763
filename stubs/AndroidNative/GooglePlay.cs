// Stand-in for the Android native plugin's Google Play games: sign-in, leaderboards, achievements,
// game requests, saved games and the advertising id, kept in memory and answered on later frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AndroidNativeExampleBase : MonoBehaviour {}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTING, STATE_CONNECTED }
public enum GPBoardTimeSpan { ALL_TIME }
public enum GPCollectionType { GLOBAL, FRIENDS }

public class GooglePlayConnection : MonoBehaviour {
	public static event Action ActionPlayerConnected;
	public static event Action ActionPlayerDisconnected { add {} remove {} }  // never raised here
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
	public static bool IsDestroyed { get; private set; }
	static GooglePlayConnection instance;
	GPConnectionState state;
	internal string account;

	// Each service is made on first use, kept across scenes, and known again by its Awake.
	public static GooglePlayConnection Instance { get { return instance != null ? instance : new GameObject ("GooglePlayConnection").AddComponent<GooglePlayConnection> (); } }

	public static GPConnectionState State { get { return instance == null ? GPConnectionState.STATE_DISCONNECTED : instance.state; } }

	void Awake () { instance = this; IsDestroyed = false; DontDestroyOnLoad (gameObject); }

	// The service's listeners go with it.
	void OnDestroy () {
		IsDestroyed = true;
		ActionPlayerConnected = null;
		ActionConnectionResultReceived = null;
	}

	public void Connect () {
		if (state != GPConnectionState.STATE_DISCONNECTED) return;
		state = GPConnectionState.STATE_CONNECTING;
		StartCoroutine (Answer ());
	}

	public void Connect (string account) {
		this.account = account;
		Connect ();
	}

	// The service answers on a later frame; without network then, the connection fails.
	IEnumerator Answer () {
		yield return null;
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			state = GPConnectionState.STATE_DISCONNECTED;
			ActionConnectionResultReceived?.Invoke (new GooglePlayConnectionResult (GooglePlayConnectionResult.NETWORK_ERROR));
			yield break;
		}
		state = GPConnectionState.STATE_CONNECTED;
		ActionConnectionResultReceived?.Invoke (new GooglePlayConnectionResult (0));
		ActionPlayerConnected?.Invoke ();
		GooglePlayManager.Instance.AnnounceRequests ();
	}
}

public class GooglePlayManager : MonoBehaviour {
	public static event Action<GP_AchievementResult> ActionAchievementUpdated;
	public static event Action<GP_LeaderboardResult> ActionScoreSubmited;
	public static event Action<GooglePlayResult> ActionAchievementsLoaded, ActionLeaderboardsLoaded;
	public static event Action<List<GPGameRequest>> ActionPendingGameRequestsDetected, ActionGameRequestsAccepted;
	// never raised here: no score lists, gifts, tokens or device accounts are asked for
	public static event Action<GooglePlayResult> ActionScoresListLoaded { add {} remove {} }
	public static event Action<GooglePlayGiftRequestResult> ActionSendGiftResultReceived { add {} remove {} }
	public static event Action<string> ActionOAuthTokenLoaded { add {} remove {} }
	public static event Action<List<string>> ActionAvailableDeviceAccountsLoaded { add {} remove {} }
	public static bool IsDestroyed { get; private set; }
	static GooglePlayManager instance;

	public List<GPAchievement> Achievements = new List<GPAchievement> ();
	public List<string> deviceGoogleAccountList = new List<string> ();
	public string loadedAuthToken;
	// boards by the id or name the scores were submitted to
	Dictionary<string, GPLeaderBoard> boards = new Dictionary<string, GPLeaderBoard> ();
	List<GPGameRequest> requests = new List<GPGameRequest> ();

	public static GooglePlayManager Instance { get { return instance != null ? instance : new GameObject ("GooglePlayManager").AddComponent<GooglePlayManager> (); } }

	// Scores and achievements change only for a connected player.
	static bool Connected { get { return GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED; } }

	// A load fails before the player connects.
	static GooglePlayResult Loaded (string what) { return new GooglePlayResult (Connected, Connected ? what + " loaded" : "Not connected"); }

	void Awake () { instance = this; IsDestroyed = false; DontDestroyOnLoad (gameObject); }

	void OnDestroy () {
		IsDestroyed = true;
		ActionAchievementUpdated = null;
		ActionScoreSubmited = null;
		ActionAchievementsLoaded = ActionLeaderboardsLoaded = null;
		ActionPendingGameRequestsDetected = ActionGameRequestsAccepted = null;
	}

	// Leaderboards: each keeps the player's best score.
	public void SubmitScoreById (string leaderboardId, long score) { SubmitScore (leaderboardId, score); }

	public void SubmitScore (string board, long score) {
		if (!Connected) return;
		GPLeaderBoard b = GetLeaderBoard (board);
		if (b == null) boards [board] = b = new GPLeaderBoard (board);
		if (b.score == null || score > b.score.LongScore) b.score = new GPScore (score);
		ActionScoreSubmited?.Invoke (new GP_LeaderboardResult (b));
	}

	public GPLeaderBoard GetLeaderBoard (string leaderboardId) { return boards.GetValueOrDefault (leaderboardId); }

	public void LoadLeaderBoards () { ActionLeaderboardsLoaded?.Invoke (Loaded ("Leaderboards")); }
	public void ResetLeaderBoard (string leaderboardId) { boards.Remove (leaderboardId); }

	public void ShowLeaderBoardsUI () {
		Debug.Log ("Leaderboards:");
		foreach (string id in boards.Keys) ShowLeaderBoardById (id);
	}

	public void ShowLeaderBoardById (string leaderboardId) {
		GPLeaderBoard b = GetLeaderBoard (leaderboardId);
		Debug.Log ("Leaderboard " + leaderboardId + ": " + (b == null ? "no score" : b.score.LongScore.ToString ()));
	}

	// Achievements, by the id or name they were given.
	public GPAchievement GetAchievement (string achievementId) { return Achievements.Find (a => a.id == achievementId); }

	GPAchievement Known (string id) {
		GPAchievement a = GetAchievement (id);
		if (a == null) Achievements.Add (a = new GPAchievement (id));
		return a;
	}

	void Updated (GPAchievement a) { ActionAchievementUpdated?.Invoke (new GP_AchievementResult ("Achievement updated: " + a.id)); }

	public void UnlockAchievementById (string achievementId) { UnlockAchievement (achievementId); }

	public void UnlockAchievement (string achievementName) {
		if (!Connected) return;
		GPAchievement a = Known (achievementName);
		a.unlocked = true;
		Updated (a);
	}

	public void IncrementAchievementById (string achievementId, int numsteps) {
		if (!Connected) return;
		GPAchievement a = Known (achievementId);
		a.steps += numsteps;
		Updated (a);
	}

	public void RevealAchievement (string achievementName) {
		if (Connected) Updated (Known (achievementName));
	}
	public void ResetAchievement (string achievementId) { Achievements.Remove (GetAchievement (achievementId)); }
	public void ResetAllAchievements () { Achievements.Clear (); }
	public void LoadAchievements () { ActionAchievementsLoaded?.Invoke (Loaded ("Achievements")); }

	public void ShowAchievementsUI () {
		Debug.Log ("Achievements: " + string.Join (", ", Achievements.Select (a => a.id + (a.unlocked ? " unlocked" : " " + a.steps + " steps"))));
	}

	// Game requests: pending ones are announced once connected; the requests screen accepts them all.
	// the host's: a friend's game request waiting for the player
	public void AddGameRequest (string playload) { requests.Add (new GPGameRequest (playload)); }

	internal void AnnounceRequests () {
		if (requests.Count > 0) ActionPendingGameRequestsDetected?.Invoke (new List<GPGameRequest> (requests));
	}

	public void ShowRequestsAccepDialog () {
		List<GPGameRequest> accepted = requests;
		requests = new List<GPGameRequest> ();
		Debug.Log ("Game requests: " + string.Join (", ", accepted.Select (r => r.playload)));
		ActionGameRequestsAccepted?.Invoke (accepted);
	}
}

public class GooglePlaySavedGamesManager : MonoBehaviour {
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveLoaded, ActionGameSaveResult;
	public static event Action ActionNewGameSaveRequest, ActionGameSaveUIClosed;
	static GooglePlaySavedGamesManager instance;
	Dictionary<string, GP_Snapshot> snapshots = new Dictionary<string, GP_Snapshot> ();
	bool shown;

	public static GooglePlaySavedGamesManager Instance { get { return instance != null ? instance : new GameObject ("GooglePlaySavedGamesManager").AddComponent<GooglePlaySavedGamesManager> (); } }

	void Awake () { instance = this; DontDestroyOnLoad (gameObject); }

	void OnDestroy () {
		ActionGameSaveLoaded = ActionGameSaveResult = null;
		ActionNewGameSaveRequest = ActionGameSaveUIClosed = null;
	}

	// A save under an existing name replaces it.
	public void CreateNewSnapshot (string name, string description, Texture2D icon, string data, long playedTime) {
		// This stub keeps only the data and drops the description, icon and played time, unlike
		// Google Play saved games, which store them as snapshot metadata.
		GP_Snapshot s = snapshots [name] = new GP_Snapshot (data);
		ActionGameSaveResult?.Invoke (new GP_SpanshotLoadResult (true, "Snapshot saved: " + name, s));
	}

	public void ShowSavedGamesUI (string title, int max, bool allowAdd, bool allowDelete) {
		shown = true;
		// allowDelete is ignored in this stub, unlike Google Play's saved-games screen, which then
		// offers deletion.
		Debug.Log (title + ": " + string.Join (", ", snapshots.Keys.Take (max)) + (allowAdd ? " [new]" : ""));
	}

	// The player's choice ends the screen; without a screen there is none.
	bool Choose () { bool was = shown; shown = false; return was; }

	// the host's: the player picks a saved game by its name
	public void PickSnapshot (string name) {
		if (!Choose ()) return;
		GP_Snapshot s = snapshots.GetValueOrDefault (name);
		ActionGameSaveLoaded?.Invoke (new GP_SpanshotLoadResult (s != null, (s != null ? "Snapshot loaded: " : "No snapshot named ") + name, s));
	}

	// the host's: the player asks for a new save
	public void PickNew () { if (Choose ()) ActionNewGameSaveRequest?.Invoke (); }

	// the host's: the player closes the screen
	public void CloseUI () { if (Choose ()) ActionGameSaveUIClosed?.Invoke (); }
}

public class GooglePlusAPI : MonoBehaviour {
	static GooglePlusAPI instance;

	public static GooglePlusAPI Instance { get { return instance != null ? instance : new GameObject ("GooglePlusAPI").AddComponent<GooglePlusAPI> (); } }

	void Awake () { instance = this; DontDestroyOnLoad (gameObject); }

	public void ClearDefaultAccount () {
		Debug.Log ("Default account cleared: " + GooglePlayConnection.Instance.account);
		GooglePlayConnection.Instance.account = null;
	}
}

public class GooglePlayUtils : MonoBehaviour {
	public static event Action<GP_AdvertisingIdLoadResult> ActionAdvertisingIdLoaded;
	/// <summary>
	/// One random id per run in this stub, unlike Android's advertising id, which stays the same on
	/// a device until the user resets it.
	/// </summary>
	static readonly string advertisingId = Guid.NewGuid ().ToString ();
	static GooglePlayUtils instance;

	public static GooglePlayUtils Instance { get { return instance != null ? instance : new GameObject ("GooglePlayUtils").AddComponent<GooglePlayUtils> (); } }

	void Awake () { instance = this; DontDestroyOnLoad (gameObject); }

	void OnDestroy () { ActionAdvertisingIdLoaded = null; }

	public void GetAdvertisingId () {
		Debug.Log ("Advertising id: " + advertisingId);
		ActionAdvertisingIdLoaded?.Invoke (new GP_AdvertisingIdLoadResult (advertisingId));
	}
}

public class GPLeaderBoard {
	public readonly string Name;
	internal GPScore score;
	internal GPLeaderBoard (string name) { Name = name; }
	// one player, one score, whatever the span or collection
	public GPScore GetCurrentPlayerScore (GPBoardTimeSpan timeSpan, GPCollectionType collection) { return score; }
}

public class GPScore {
	public readonly long LongScore;
	internal GPScore (long score) { LongScore = score; }
}

public class GPAchievement {
	internal readonly string id;
	internal int steps;
	internal bool unlocked;
	internal GPAchievement (string id) { this.id = id; }
}

public class GPGameRequest {
	public readonly string playload;
	internal GPGameRequest (string playload) { this.playload = playload; }
}

public class GP_Snapshot {
	public readonly string stringData;
	internal GP_Snapshot (string stringData) { this.stringData = stringData; }
}

public class GooglePlayConnectionResult {
	public readonly bool IsSuccess;
	public readonly int code;
	// Google Play services' codes: 0 success, 7 a network error
	internal const int NETWORK_ERROR = 7;
	internal GooglePlayConnectionResult (int code) {
		this.code = code;
		IsSuccess = code == 0;
	}
}

public class GooglePlayResult {
	public readonly bool IsSucceeded;
	public readonly string Message;
	internal GooglePlayResult (bool succeeded, string message) { IsSucceeded = succeeded; Message = message; }
}

public class GP_AchievementResult : GooglePlayResult {
	internal GP_AchievementResult (string message) : base (true, message) {}
}

public class GP_LeaderboardResult : GooglePlayResult {
	public readonly GPLeaderBoard Leaderboard;
	internal GP_LeaderboardResult (GPLeaderBoard board) : base (true, "Score submitted: " + board.Name) { Leaderboard = board; }
}

public class GP_SpanshotLoadResult : GooglePlayResult {
	public readonly GP_Snapshot Snapshot;
	internal GP_SpanshotLoadResult (bool succeeded, string message, GP_Snapshot snapshot) : base (succeeded, message) { Snapshot = snapshot; }
}

public class GP_AdvertisingIdLoadResult : GooglePlayResult {
	public readonly string id;
	internal GP_AdvertisingIdLoadResult (string id) : base (true, "Advertising id loaded") { this.id = id; }
}

// never raised here: no gifts are sent
public class GooglePlayGiftRequestResult {}
