using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from an empty save, a fresh GlobalParam and no scene.
/// </summary>
public abstract class GameTest {

	// GlobalParam as it starts. TypeInitializer.Invoke does not run the initializers again on
	// .NET 10, so each test restores these values instead.
	static readonly FieldInfo[] globals = typeof(GlobalParam).GetFields(BindingFlags.Public | BindingFlags.Static);
	static readonly object[] initial = globals.Select(f => f.GetValue(null)).ToArray();

	static GameTest () {
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
	}

	protected GameTest () {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		for(int i = 0; i < globals.Length; i++){
			globals[i].SetValue(null, initial[i] is Array a ? a.Clone() : initial[i]);
		}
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
