using System;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// What the content server tells the client at start-up: the server info (server name, the auth
/// server's address, an emergency message, the update info, the languages and the font) and the
/// list of asset bundles with their versions and checksums.
/// </summary>
public class BundleData
{
	public static string serverName = string.Empty;
	public static string fontInfo = string.Empty;

	/// <summary>
	/// Language name -> text of its language file, filled by WWWDownloader.GetLanguage.
	/// </summary>
	public static Dictionary<string, string> languageFiles = new Dictionary<string, string>();

	/// <summary>
	/// Bundle file name ("UIMain.unity3d") -> {"crc": checksum text, "ver": version}, the
	/// "bundle_list" of bundle.json as Generate writes it.
	/// </summary>
	public static Dictionary<string, object> bundleList = new Dictionary<string, object>();

	private static Dictionary<string, object> serverInfo = new Dictionary<string, object>();

	/// <summary>
	/// The path of Common.Def.CDN_CONTENTS_URL on the content server, with the platform number.
	/// </summary>
	public static string serverInfoUrl
	{
		get { return Config.BASE_URL + new Uri(Common.Def.CDN_CONTENTS_URL).PathAndQuery + AuthConnector.platformNo; }
	}

	/// <summary>
	/// Fetches the server info and bundle.json, waiting for each answer as
	/// WWWDownloader.LoadServerString does, and hands the auth server's address to AuthConnector.
	/// False when either cannot be had.
	/// </summary>
	public static bool CheckAssetBundles()
	{
		Dictionary<string, object> info = Json.Deserialize(WWWDownloader.instance.LoadServerString(serverInfoUrl)) as Dictionary<string, object>;
		if (info == null)
		{
			return false;
		}
		Dictionary<string, object> bundles = Json.Deserialize(WWWDownloader.instance.LoadServerString(Config.BUNDLE_URL + "bundle.json")) as Dictionary<string, object>;
		if (bundles == null || !bundles.ContainsKey("bundle_list"))
		{
			return false;
		}
		serverInfo = info;
		bundleList = bundles["bundle_list"] as Dictionary<string, object>;
		serverName = info["server_name"] as string;
		fontInfo = info["font_info"] as string;
		AuthConnector.instance.AuthIP = info["auth_ip"] as string;
		AuthConnector.instance.AuthPort = (int)(long)info["auth_port"];
		return true;
	}

	/// <summary>
	/// Null when the server runs normally.
	/// </summary>
	public static string GetEmergencyMessage()
	{
		object message;
		serverInfo.TryGetValue("emergency_message", out message);
		return message as string;
	}

	/// <summary>
	/// {message, install_url, ver, essential} of the newest client, or null.
	/// </summary>
	public static Dictionary<string, object> GetUpdateInfo()
	{
		object updateInfo;
		serverInfo.TryGetValue("update_info", out updateInfo);
		return updateInfo as Dictionary<string, object>;
	}

	/// <summary>
	/// Downloads the language files the server info lists into languageFiles, then calls
	/// onComplete.
	/// </summary>
	public static void GetLanguageFile(Action onComplete)
	{
		languageFiles.Clear();
		WWWDownloader.instance.GetLanguage(serverInfo["languages"] as List<object>, delegate(string languages)
		{
			onComplete();
		});
	}
}
