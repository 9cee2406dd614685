// A stand-in for the engine (UnityEngine), not the engine: levels and frames, input, time, saved
// preferences and the log, with the few members the example host needs to register levels, set a
// frame's input and run frames.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Application {
		// The host's builder of each level, by name: it creates the objects and sets their fields.
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static bool loading;
		static bool inFrame;
		static string nextLevel;

		// At the end of the frame every object is destroyed and the level's builder runs; outside
		// a frame, at once.
		public static void LoadLevel(string name) {
			nextLevel = name;
			if(!inFrame) EndFrame();
		}

		// Start and Update of the active scripts, the physics step, then what waits for the end of
		// the frame. The frame's input is cleared after it.
		public static void Frame() {
			inFrame = true;
			try {
				List<Component> scripts = new List<Component>();
				foreach(GameObject go in GameObject.scene.ToArray()) scripts.AddRange(go.components.FindAll(c => c.enabledNow));
				foreach(Component c in scripts) {
					if(!c.enabledNow || c.started) continue;
					c.started = true;
					c.Send("Start");
				}
				foreach(Component c in scripts) if(c.enabledNow && c.started) c.Send("Update");
				Rigidbody.Step();
				EndFrame();
			} finally {
				inFrame = false;
				Input.Clear();
			}
		}

		static void EndFrame() {
			foreach(GameObject go in destroyed.ToArray()) go.Remove();
			destroyed.Clear();
			if(nextLevel == null) return;
			string name = nextLevel;
			nextLevel = null;
			foreach(GameObject go in GameObject.scene.FindAll(go => go.transform.parent == null)) go.Remove();
			loading = true;
			try {
				levels[name]();
			} finally {
				loading = false;
			}
			foreach(GameObject go in GameObject.scene.FindAll(go => go.transform.parent == null)) GameObject.Refresh(go);
		}
	}

	// What the host set for this frame.
	public static class Input {
		public static HashSet<string> buttonsDown = new HashSet<string>();
		public static HashSet<string> buttonsUp = new HashSet<string>();
		public static HashSet<string> keysDown = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return buttonsUp.Contains(buttonName); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }

		public static float GetAxis(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		internal static void Clear() {
			buttonsDown.Clear();
			buttonsUp.Clear();
			keysDown.Clear();
			axes.Clear();
		}
	}

	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
	}

	public static class Screen {
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) {
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class TextMesh : Component {
		public string text = "";
	}
}
