using System;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from an empty engine and a new start of Facebook, nobody signed in, and plays the
// host through the example's own commands and scenes.
public abstract class GameTest : IDisposable {

	protected GameTest () {
		Engine.Reset ();
		FB.Reset ();
	}

	public void Dispose () { Engine.Reset (); }

	protected static void Run (params string[] commands) {
		foreach (string command in commands) Host.Command (command);
	}

	// What the game printed while the commands ran.
	protected static string Output (params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			Run (commands);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static void Near (float x, float y, float z, Vector3 v) {
		Assert.Equal (x, v.x, 2);
		Assert.Equal (y, v.y, 2);
		Assert.Equal (z, v.z, 2);
	}
}
