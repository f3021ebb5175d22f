/*
 * Runs the host side: Start sets Build as the engine's scene builder, loads Home and runs one
 * frame. Exec then turns each typed line into a tap, wait, touch, drag, load or look. Find turns a
 * typed name into an object, and Tap calls a method on it much as a button would. Screen prints
 * the active labels and the engine log, and then clears the log, so each screen shows only what
 * happened since the one before.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the host's part of Unity: the scene builder, button taps, frames and the printed screen.
/// </summary>
public static partial class Host {

	public static void Start () {
		Engine.sceneBuilder = Build;
		Engine.Load("Home");
		Engine.Frame();
	}

	static void Build (string scene) {
		// Any other scene name builds nothing.
		switch(scene){
		case "Home":
			BuildHome();
			break;
		case "Game":
			BuildGame();
			break;
		case "Result":
			BuildResult();
			break;
		}
	}

	/// <summary>
	/// Runs one typed command and returns the screen after it.
	/// </summary>
	public static string Exec (string line) {
		// Extra spaces are dropped, so "  tap  a  b " gives tap, a, b.
		string[] w = line.Trim().Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0){
			return "";
		}
		// Missing words, bad numbers and unknown names throw here and come back as one error line,
		// without the screen.
		try {
			switch(w[0]){
			case "tap":
				Tap(Find(w[1]), w[2]);
				Engine.Frame();
				break;
			case "wait":
				Engine.Run(F(w[1]));
				break;
			case "touch":
				List<Touch> touches = new List<Touch>();
				// Numbers are taken in pairs: "touch 1 2 3 4" gives finger 0 moved (1, 2) and
				// finger 1 moved (3, 4), and an odd last number is ignored.
				for(int i = 1; i + 1 < w.Length; i += 2){
					touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(F(w[i]), F(w[i + 1])), fingerId = i / 2 });
				}
				Engine.SetTouches(touches.ToArray());
				Engine.Frame();
				break;
			case "drag":
				// Moves the object along y, then runs the engine for 0.1.
				Find(w[1]).transform.Translate(0, F(w[2]), 0);
				Engine.Run(0.1f);
				break;
			case "load":
				Engine.Load(w[1]);
				Engine.Frame();
				break;
			case "look":
				// Returns before Screen, so the log is kept for the next command.
				return Look(Find(w[1]));
			default:
				return "unknown command: " + w[0] + "\n";
			}
		} catch(Exception e) {
			return "error: " + e.Message + "\n";
		}
		return Screen();
	}

	static float F (string s) {
		// Invariant culture, so "0.5" parses with a dot on every system.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A button press: nothing while the button is disabled, else the method runs on the first of
	/// the object and its parents that has it, as a button's target would.
	/// </summary>
	static void Tap (GameObject go, string method) {
		UIButton button = go.GetComponent<UIButton>();
		// Inactive objects and disabled buttons swallow the tap silently, but an active object
		// without any UIButton can still be tapped.
		if(!go.activeInHierarchy || button != null && !button.enabled){
			return;
		}
		for(Transform t = go.transform; t != null; t = t.parent){
			foreach(Component c in t.gameObject.GetComponents<Component>()){
				// The first object, going upward, that has a component declaring the method gets
				// the message, sent to the whole object.
				if(c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) != null){
					t.gameObject.SendMessage(method);
					return;
				}
			}
		}
		throw new ArgumentException(go.name + " has no " + method);
	}

	static GameObject Find (string name) {
		if(name.Contains("/")){
			// Only the first slash splits: "a/b/c" looks under a for a child literally named
			// "b/c".
			string child = name.Substring(name.IndexOf('/') + 1);
			foreach(Transform t in Find(name.Substring(0, name.IndexOf('/'))).GetComponentsInChildren<Transform>()){
				if(t.name == child){
					return t.gameObject;
				}
			}
			throw new ArgumentException("no child named " + child);
		}
		int n = 1;
		if(name.Contains("#")){
			// "name#n" asks for the n-th active match: with #2 the first active match drops n to 1
			// and the second to 0 and is returned.
			n = int.Parse(name.Substring(name.IndexOf('#') + 1));
			name = name.Substring(0, name.IndexOf('#'));
		}
		GameObject found = null;
		foreach(GameObject go in Engine.Objects){
			if(go.name == name){
				if(go.activeInHierarchy && --n == 0){
					return go;
				}
				// Without enough active matches, or with n of 0 or less, the first match is
				// returned even if inactive, and a tap on it then does nothing.
				if(found == null){
					found = go;
				}
			}
		}
		if(found == null){
			throw new ArgumentException("no object named " + name);
		}
		return found;
	}

	/// <summary>
	/// The scene's name, every active label's text, and what was played, opened, shown or posted.
	/// </summary>
	public static string Screen () {
		StringBuilder sb = new StringBuilder();
		sb.Append("== " + Application.loadedLevelName + " ==\n");
		foreach(GameObject go in Engine.Objects){
			UILabel label = go.GetComponent<UILabel>();
			if(label != null && label.enabled && go.activeInHierarchy && !string.IsNullOrEmpty(label.text)){
				// Line breaks inside a label are flattened, so each label fills one line.
				sb.Append(go.name + ": " + label.text.Replace("\n", " ") + "\n");
			}
		}
		foreach(string s in Engine.log){
			sb.Append("> " + s + "\n");
		}
		Engine.log.Clear();
		return sb.ToString();
	}

	static string Look (GameObject go) {
		StringBuilder sb = new StringBuilder();
		sb.Append(go.name + " position " + go.transform.position + " active " + go.activeInHierarchy + "\n");
		foreach(Component c in go.GetComponents<Component>()){
			sb.Append("  " + c.GetType().Name + "\n");
			foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)){
				object v = f.GetValue(c);
				// Unity objects print by name, or "null" once destroyed; only public fields
				// declared by the component's own type are listed.
				sb.Append("    " + f.Name + " = " + (v is UnityEngine.Object o ? (o == null ? "null" : o.name) : v) + "\n");
			}
		}
		return sb.ToString();
	}
}
