using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from an empty save, a fresh GlobalParam and no scene.
/// </summary>
public abstract class GameTest {

	static GameTest () {
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
	}

	protected GameTest () {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		typeof(GlobalParam).TypeInitializer.Invoke(null, null);
		GlobalParam.langage = 1;
	}

	/// <summary>
	/// Runs the commands as typed at the start and returns the screen after the last one.
	/// </summary>
	protected static string Run (params string[] commands) {
		string screen = "";
		foreach(string c in commands){
			screen = Host.Exec(c);
		}
		return screen;
	}

	/// <summary>
	/// A later launch: the save of a first launch exists, so Home shows the menu.
	/// </summary>
	protected static string Launch () {
		Host.Start();
		return Host.Screen();
	}

	protected static T Get<T> (string name) where T : Component {
		return Engine.Find(name).GetComponent<T>();
	}
}
