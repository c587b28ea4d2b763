// Stand-in for the Facebook SDK for Unity: a sign-in service that answers from the signed-in user, no network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity {

	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isGameShown);
	public delegate void FacebookDelegate<T> (T result) where T : IResult;

	public enum HttpMethod { GET }

	public static class FB {
		static HideUnityDelegate hideUnity;
		// the signed-in user's fields, null when nobody is signed in
		static Dictionary<string, object> user;
		// the link the game was opened from, and the dialog waiting for the player's answer
		static string appLink;
		static Action<bool> open;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return user != null; } }

		// the host's: the player signs in on the phone; LogInAs (null, null) signs out
		public static void LogInAs (string firstName, string lastName) {
			user = null;
			if (firstName == null && lastName == null) return;
			user = new Dictionary<string, object> ();
			if (firstName != null) user["first_name"] = firstName;
			if (lastName != null) user["last_name"] = lastName;
		}

		// the host's: the game is opened from this link
		public static void OpenFrom (string url) {
			appLink = url;
		}

		// the host's: the player answers the open dialog; false when none is open
		public static bool Answer (bool yes) {
			Action<bool> dialog = open;
			open = null;
			dialog?.Invoke (yes);
			return dialog != null;
		}

		// the host's: a new start of the game, with nobody signed in
		public static void Reset () {
			LogInAs (null, null);
			appLink = null;
			open = null;
			hideUnity = null;
			IsInitialized = false;
		}

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
			hideUnity = onHideUnity;
			IsInitialized = true;
			onInitComplete ();
		}

		// "/me?fields=a,b" or "/me/picture?type=square&height=H&width=W"
		public static void API (string query, HttpMethod method, FacebookDelegate<IGraphResult> callback) {
			Result r = new Result ();
			Dictionary<string, string> args = new Dictionary<string, string> ();
			foreach (string pair in query.Substring (query.IndexOf ('?') + 1).Split ('&')) {
				string[] kv = pair.Split ('=');
				args[kv[0]] = kv[1];
			}
			if (user == null) {
				r.Error = "not logged in";
			} else if (query.StartsWith ("/me/picture")) {
				r.Texture = new Texture2D (int.Parse (args["width"]), int.Parse (args["height"]));
			} else {
				List<string> raw = new List<string> ();
				foreach (string f in args["fields"].Split (',')) {
					// a field the user lacks is left out
					if (!user.ContainsKey (f)) continue;
					r.ResultDictionary[f] = user[f];
					raw.Add ("\"" + f + "\":\"" + user[f] + "\"");
				}
				r.RawResult = "{" + string.Join (",", raw) + "}";
			}
			callback (r);
		}

		// no link unless the game was opened from one
		public static void GetAppLink (FacebookDelegate<IAppLinkResult> callback) {
			callback (new Result { Url = appLink });
		}

		public static void ShareLink (Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IResult> callback) {
			Dialog ("share " + contentURL, "shared " + contentURL, r => callback (r));
		}

		public static void AppRequest (string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback) {
			Dialog ("send \"" + message + "\"", "sent " + message, r => callback (r));
		}

		public static class Mobile {
			public static void AppInvite (Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IResult> callback) {
				Dialog ("invite to " + appLinkUrl, "invited to " + appLinkUrl, r => callback (r));
			}
		}

		// With no user: an error at once. Else the dialog hides the game until the player answers:
		// yes completes it with what was shared or sent, no cancels it; then the game shows again.
		static void Dialog (string asks, string raw, Action<Result> callback) {
			Result r = new Result ();
			if (user == null) {
				r.Error = "not logged in";
				callback (r);
				return;
			}
			Debug.Log ("Facebook dialog: " + asks + " [yes] [no]");
			hideUnity?.Invoke (false);
			open = yes => {
				r.Cancelled = !yes;
				r.RawResult = yes ? raw : "cancelled";
				callback (r);
				hideUnity?.Invoke (true);
			};
		}
	}
}
