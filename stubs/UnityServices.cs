// Stand-in for the Unity engine (UnityEngine) services: time, saves, application, touch input, leaderboard, notifications, audio, rendering.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1f;
		public static float time { get { return (float)Engine.now; } }
		/// <summary>
		/// This stub fixes deltaTime at one sixtieth of a second times timeScale. In Unity,
		/// deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f * timeScale; } }
	}

	// Kept in a text file (env PLAYERPREFS, default PlayerPrefs.txt), one "type TAB key TAB value" a line.
	public static class PlayerPrefs {
		static Dictionary<string, KeyValuePair<char, string>> data;
		static string path;
		static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		static Dictionary<string, KeyValuePair<char, string>> D {
			get {
				if (data != null) return data;
				path = Environment.GetEnvironmentVariable ("PLAYERPREFS");
				if (string.IsNullOrEmpty (path)) path = "PlayerPrefs.txt";
				data = new Dictionary<string, KeyValuePair<char, string>> ();
				if (File.Exists (path))
					foreach (string line in File.ReadAllLines (path)) {
						string[] p = line.Split ('\t');
						if (p.Length == 3 && p[0].Length == 1) data[Unescape (p[1])] = new KeyValuePair<char, string> (p[0][0], Unescape (p[2]));
					}
				return data;
			}
		}
		// Next use reads the file again (Engine.Reset).
		internal static void Forget () { data = null; }

		static string Escape (string s) { return s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n").Replace ("\r", "\\r"); }
		static string Unescape (string s) {
			StringBuilder b = new StringBuilder ();
			for (int i = 0; i < s.Length; i++) {
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append (s[i]); continue; }
				char c = s[++i];
				b.Append (c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString ();
		}
		static void Write () {
			StringBuilder b = new StringBuilder ();
			foreach (KeyValuePair<string, KeyValuePair<char, string>> p in D)
				b.Append (p.Value.Key).Append ('\t').Append (Escape (p.Key)).Append ('\t').Append (Escape (p.Value.Value)).Append ('\n');
			string dir = Path.GetDirectoryName (Path.GetFullPath (path));
			if (!string.IsNullOrEmpty (dir)) Directory.CreateDirectory (dir);
			File.WriteAllText (path, b.ToString ());
		}
		/// <summary>
		/// Each set rewrites the whole file at once. Unity keeps changes in memory and writes them
		/// to disk on Save or on quit.
		/// </summary>
		static void Set (string key, char type, string value) { D[key] = new KeyValuePair<char, string> (type, value); Write (); }
		static string Get (string key, char type) {
			KeyValuePair<char, string> v;
			return D.TryGetValue (key, out v) && v.Key == type ? v.Value : null;
		}

		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { string v = Get (key, 'i'); return v == null ? defaultValue : int.Parse (v, Inv); }
		public static void SetInt (string key, int value) { Set (key, 'i', value.ToString (Inv)); }
		public static float GetFloat (string key) { return GetFloat (key, 0f); }
		public static float GetFloat (string key, float defaultValue) { string v = Get (key, 'f'); return v == null ? defaultValue : float.Parse (v, Inv); }
		public static void SetFloat (string key, float value) { Set (key, 'f', value.ToString ("R", Inv)); }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { return Get (key, 's') ?? defaultValue; }
		public static void SetString (string key, string value) { Set (key, 's', value ?? ""); }
		public static bool HasKey (string key) { return D.ContainsKey (key); }
		public static void DeleteKey (string key) { if (D.Remove (key)) Write (); }
		public static void DeleteAll () { D.Clear (); Write (); }
		public static void Save () { Write (); }
	}

	public enum SystemLanguage { English, Japanese }

	public static class Application {
		public static int targetFrameRate = -1;
		public static SystemLanguage systemLanguage {
			get { return (Environment.GetEnvironmentVariable ("LANG") ?? "").StartsWith ("ja") ? SystemLanguage.Japanese : SystemLanguage.English; }
		}
		public static string loadedLevelName { get { return Engine.scene; } }
		// At the end of the current frame.
		public static void LoadLevel (string name) { Engine.pendingLoad = name; }
		/// <summary>
		/// Only logs the URL; unlike Unity, nothing is opened.
		/// </summary>
		public static void OpenURL (string url) { Engine.log.Add ("url " + url); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input {
		public static int touchCount { get { return Engine.touches.Length; } }
		public static Touch GetTouch (int index) { return Engine.touches[index]; }
	}

	public static class Social {
		public static void ReportScore (long score, string board, Action<bool> callback) {
			Engine.log.Add ("score " + score + " " + board);
			// The callback always gets true and no score leaves the program, unlike Unity, which
			// reports to the platform and passes whether that worked.
			if (callback != null) callback (true);
		}
		public static void ShowLeaderboardUI () { Engine.log.Add ("leaderboard"); }
	}

	public class AudioClip : Object {
		public AudioClip () { }
		public AudioClip (string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public void PlayOneShot (AudioClip clip) { if (clip != null) Engine.log.Add ("sound " + clip.name); }
		/// <summary>
		/// Only logs the clip's name; unlike Unity, no sound is played.
		/// </summary>
		public void Play () { if (clip != null) Engine.log.Add ("sound " + clip.name); }
		public void Stop () { if (clip != null) Engine.log.Add ("stop " + clip.name); }
	}

	public class Material : Object {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();
		public void SetTextureOffset (string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset (string name) { Vector2 v; return offsets.TryGetValue (name, out v) ? v : new Vector2 (0, 0); }
	}

	public class MeshRenderer : Component {
		public Material material;
		// One material per renderer here: shared and own are the same.
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	// Never rendered; current is the first active, enabled camera.
	public class Camera : Behaviour {
		public static Camera current {
			get {
				return Engine.objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<Camera> ())
					.FirstOrDefault (c => c != null && c.enabled);
			}
		}
	}
}

namespace UnityEngine.iOS {
	public class LocalNotification {
		public DateTime fireDate;
		public string alertAction;
		public string alertBody;
	}

	public static class NotificationServices {
		public static void ScheduleLocalNotification (LocalNotification notification) {
			Engine.log.Add ("notification " + notification.alertBody + " at " + notification.fireDate.ToString ("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
