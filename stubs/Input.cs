// Stand-in for the engine's input, player prefs, application and resources services (the engine host is not available here): they hold what the host set.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Space, F, R, UpArrow, RightArrow, LeftArrow }

	// A press made when Time.frameCount == n is "down" during frame n + 1 only; the same for a release and "up".
	internal class PressState
	{
		readonly Dictionary<string, int> down = new Dictionary<string, int>(), up = new Dictionary<string, int>();
		readonly HashSet<string> held = new HashSet<string>();
		readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public int anyDownFrame = -1;

		public void Press(string id) { held.Add(id); down[id] = anyDownFrame = Time.frameCount + 1; }
		public void Release(string id) { held.Remove(id); up[id] = Time.frameCount + 1; }
		public bool Down(string id) => down.TryGetValue(id, out int f) && f == Time.frameCount;
		public bool Up(string id) => up.TryGetValue(id, out int f) && f == Time.frameCount;
		public bool Held(string id) => held.Contains(id);
		public void SetAxis(string name, float value) { axes[name] = value; }
		public float Axis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
		public void Clear() { down.Clear(); up.Clear(); held.Clear(); axes.Clear(); anyDownFrame = -1; }
	}

	public static class Input
	{
		static readonly PressState state = new PressState();
		static string Key(KeyCode k) => "key:" + k.ToString().ToLowerInvariant();

		public static bool GetKeyDown(KeyCode key) => state.Down(Key(key));
		public static bool GetKeyDown(string name) => state.Down("key:" + name);
		public static bool GetKeyUp(KeyCode key) => state.Up(Key(key));
		public static bool GetButtonDown(string name) => state.Down("button:" + name);
		/// <summary>
		/// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an axis
		/// not defined in its input settings; the value comes back exactly as set, without Unity's
		/// smoothing.
		/// </summary>
		public static float GetAxis(string name) => state.Axis(name);
		public static bool GetMouseButton(int button) => state.Held("mouse:" + button);
		public static bool anyKeyDown => state.anyDownFrame == Time.frameCount;

		// Host side.
		public static void PressKey(KeyCode key) => state.Press(Key(key));
		public static void PressButton(string name) => state.Press("button:" + name);
		public static void SetAxis(string name, float value) => state.SetAxis(name, value);
		public static void SetMouseButton(int button, bool pressed)
		{
			if (pressed) state.Press("mouse:" + button); else state.Release("mouse:" + button);
		}
		public static void Reset() => state.Clear();
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		/// <summary>
		/// Prefs live only in this process's memory, unlike Unity, which keeps them on disk between
		/// runs.
		/// </summary>
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// Host side: set to NotReachable to take the game offline; read openedURLs and quitRequested.
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		/// <summary>
		/// Only records the URL, unlike Unity, which opens it in the browser; Quit likewise only
		/// sets quitRequested, where Unity closes the player.
		/// </summary>
		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void Quit() { quitRequested = true; }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object => assets.TryGetValue(path, out Object o) ? o as T : null;

		// Host side.
		public static void Add(string path, Object obj) { assets[path] = obj; }
		public static void Clear() { assets.Clear(); }
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
	using UnityEngine;

	public static class CrossPlatformInputManager
	{
		static readonly PressState state = new PressState();

		public static float GetAxis(string name) => state.Axis(name);
		public static bool GetButtonDown(string name) => state.Down(name);
		public static bool GetButtonUp(string name) => state.Up(name);

		// The virtual controls' setters (the host presses through them).
		public static void SetButtonDown(string name) => state.Press(name);
		public static void SetButtonUp(string name) => state.Release(name);
		public static void SetAxis(string name, float value) => state.SetAxis(name, value);
		public static void Reset() => state.Clear();
	}
}
