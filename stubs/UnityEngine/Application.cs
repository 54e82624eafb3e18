// Stand-in for Unity's Application, Time, PlayerPrefs, Debug, SystemInfo, QualitySettings, iPhoneSettings and
// Input: the members the scripts use. The player loop (PlayerLoop.cs) drives Time and loads the levels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor, Android }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public sealed class Application
	{
		/// <summary>Where PlayerPrefs and the game's files are kept; the host may point it elsewhere (tests do).</summary>
		public static string persistentDataPath { get; set; } = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AnimationOrTween");
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/'); } }
		// The native code paths the game was built for run here: it answers Android.
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) { PlayerLoop.Report("LoadLevel " + name); PlayerLoop.LoadLevel(name); }
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
		public static void OpenURL(string url) { PlayerLoop.Report("open url: " + url); }
		public static void Quit()
		{
			PlayerLoop.Report("quit");
			PlayerLoop.Broadcast("OnApplicationQuit", null);
			PlayerPrefs.Save();
			PlayerLoop.QuitRequested = true;
		}
	}

	public sealed class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		static float frameTime;
		// Time.time is the time at the start of the frame: the first frame runs at 0.
		internal static void Begin(float dt) { frameTime = dt; deltaTime = dt * timeScale; }
		internal static void End() { time += deltaTime; realtimeSinceStartup += frameTime; frameCount++; }
		internal static void Reset() { time = 0; deltaTime = 0; realtimeSinceStartup = 0; frameCount = 0; timeScale = 1f; }
	}

	/// <summary>PlayerPrefs, kept in a file under persistentDataPath; written by Save() and on quit, as Unity does.</summary>
	public sealed class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return prefs;
			}
		}
		internal static void Reload() { prefs = null; }

		static string Get(string key, char type) { return Prefs.TryGetValue(key, out string v) && v[0] == type ? v.Substring(2) : null; }
		public static void SetInt(string key, int value) { Prefs[key] = "i:" + value; }
		public static void SetFloat(string key, float value) { Prefs[key] = "f:" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Prefs[key] = "s:" + value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs.Remove(key); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
		}
	}

	public sealed class Debug
	{
		public static bool developerConsoleVisible { get; set; }
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { PlayerLoop.Report("log: " + message); }
		public static void LogError(object message) { PlayerLoop.Report("error: " + message); }
	}

	public sealed class SystemInfo
	{
		// A device id stable on one machine: derived from the machine name, as a device's id stays the same.
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
		}
		public static string deviceModel { get { return "Headless " + System.Runtime.InteropServices.RuntimeInformation.OSArchitecture; } }
		public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }
		// No renderer here: image effects turn themselves off.
		public static bool supportsImageEffects { get { return false; } }
	}

	public sealed class QualitySettings
	{
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int GetQualityLevel() { return 3; }
		public static int antiAliasing { get; set; }
	}

	public enum iPhoneGeneration { Unknown, iPhone3GS, iPodTouch3Gen, iPad1Gen, iPhone4, iPodTouch4Gen, iPad2Gen }
	public sealed class iPhoneSettings
	{
		// Not an iOS device: the platform answers Android.
		public static iPhoneGeneration generation { get { return iPhoneGeneration.Unknown; } }
	}

	public enum KeyCode { Escape }

	/// <summary>Keys the host delivers; each press lasts one frame (down and up in the same frame).</summary>
	public sealed class Input
	{
		static readonly HashSet<string> pressed = new HashSet<string>();
		static string Name(KeyCode k) { return k.ToString().ToLowerInvariant(); }
		public static void Press(KeyCode key) { pressed.Add(Name(key)); }
		internal static void Clear() { pressed.Clear(); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(Name(key)); }
		public static bool GetKeyUp(string name) { return pressed.Contains(name); }
		public static bool GetKey(string name) { return pressed.Contains(name); }
	}

}
