// Stand-in for the Android native plugin's popups: a yes/no dialog that waits for the player's
// answer, a message popup and the status bar, all printed.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum AndroidDialogResult { YES, NO }
public enum AndroidDialogTheme { Dark }

public class AndroidDialog {
	// open dialogs, the newest on top
	static readonly List<AndroidDialog> open = new List<AndroidDialog> ();
	public event Action<AndroidDialogResult> ActionComplete;

	AndroidDialog () {}

	public static AndroidDialog Create (string title, string message) { return Create (title, message, "Yes", "No"); }

	public static AndroidDialog Create (string title, string message, string yes, string no) {
		Debug.Log ("Dialog: " + title + " - " + message + " [" + yes + "] [" + no + "]");
		AndroidDialog dialog = new AndroidDialog ();
		open.Add (dialog);
		return dialog;
	}

	// the host's: the player answers the dialog on top, which then closes
	public static void Answer (AndroidDialogResult result) {
		if (open.Count == 0) return;
		AndroidDialog dialog = open [open.Count - 1];
		open.Remove (dialog);
		dialog.ActionComplete?.Invoke (result);
	}
}

public static class AN_PoupsProxy {
	public static void showMessage (string title, string message, AndroidDialogTheme theme) {
		Debug.Log ("Popup: " + title + " - " + message);
	}
}

public static class SA_StatusBar {
	public static string text { set { Debug.Log ("Status bar: " + value); } }
}
