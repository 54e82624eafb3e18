/*
 * Wraps PlayerPrefs in static int, string and float accessors. Each key and value passes straight
 * through with no change, so stored values read back exactly as written. Save writes pending
 * changes to disk, as PlayerPrefs.Save does.
 */
using UnityEngine;

/// <summary>
/// General class to store values in player preferences.
/// </summary>
public static class CryptoManager
{
	public static void SetInt(string key, int val) { PlayerPrefs.SetInt(key, val); }
	public static int GetInt(string key) { return PlayerPrefs.GetInt(key); }
	/// <summary>
	/// When a key is not stored, the one-argument getters return PlayerPrefs' defaults (0, an empty
	/// string, 0f). These overloads return the given value instead.
	/// </summary>
	public static int GetInt(string key, int defaultValue) { return PlayerPrefs.GetInt(key, defaultValue); }
	
	public static void SetString(string key, string val) { PlayerPrefs.SetString(key, val); }
	public static string GetString(string key) { return PlayerPrefs.GetString(key); }
	public static string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
	
	public static void SetFloat(string key, float val) { PlayerPrefs.SetFloat(key, val); }
	public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key); }
	public static float GetFloat(string key, float defaultValue) { return PlayerPrefs.GetFloat(key, defaultValue); }
	
	public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }
	public static void DeleteKey(string key) { PlayerPrefs.DeleteKey(key); }
	public static void Save() { PlayerPrefs.Save(); }
}
