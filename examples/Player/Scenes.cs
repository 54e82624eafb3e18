using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes in build order and the objects each holds, as the scene files would make them (the scene
/// files themselves are engine data that does not exist here). Each entry: an object path and the
/// project components on it, by class name; a path that starts with '!' is an object the scene holds
/// inactive. What else a scene holds is made blank on demand (the placeholder rule of the engine
/// stand-in).
/// </summary>
public static class Scenes
{
	static readonly Dictionary<string, string[][]> objects = new Dictionary<string, string[][]>
	{
		{ "Splash", new[] { new[] { "SplashSceneController", "GUITexture", "SplashSceneController" } } },
		{
			"Initial", new[]
			{
				new[] { "GameManager", "GameManager", "WRTCrashReport" },
				new[] { "GameManager/Setting", "GameSettings" },
				new[] { "UI/Camera/Panel/Dialog", "InitialDialogController" },
				new[] { "UI/Camera/Panel/DownloadProgress", "DownloadProgressManager" },
				new[] { "BuildVersion", "UILabel", "BuildVersion" },
				new[] { "AuthConnector", "AuthConnector" },
				new[] { "LobbyConnector", "LobbyConnector" },
				new[] { "LobbySender", "LobbySender" },
				new[] { "RequestErrorHandler", "RequestErrorHandler" },
				new[] { "LoadingScreenController", "LoadingScreenController" },
				new[] { "IABManager", "IABManager" },
				new[] { "CalreLorPlugin", "CalreLorPlugin" },
				new[] { "WWWDownloader", "WWWDownloader" },
				new[] { "CupManager", "CupManager" },
				new[] { "GoogleAchieveManager", "GoogleAchieveManager" },
				new[] { "TestBed", "TestBed" },
				new[] { "AssetBundleManager", "AssetBundleManager" },
				new[] { "TransitionManager", "TransitionManager" },
			}
		},
		{
			"Main", new[]
			{
				new[] { "UI Root", "LoadMenuManager", "MainMenuManager" },
				new[] { "UI Root/Camera", "UICamera" },
				new[] { "UI Root/Camera/Panel-Menu_loading", "UIPanel" },
				new[] { "!UI Root/Camera/Panel-HelpPopup", "UIHelp" },
				new[] { "UI Root/Camera/Panel-Shop", "UIPanel", "ShopUIManager" },
				new[] { "UI Root/Camera/Panel-Popup", "UIPanel", "PopupUIManager" },
				new[] { "!UI Root/Camera/GameOptions", "GameOptionsUIManager" },
				new[] { "UI Root/Camera/Panel-RealTimeNotification", "UIRealTimeNotificationManager" },
				new[] { "BGMPlayer", "UIBGMPlayer" },
			}
		},
	};

	/// <summary>
	/// What the scene files hold besides the objects' components: inspector fields that name scripts,
	/// toggle groups, objects saved inactive.
	/// </summary>
	static readonly Dictionary<string, Action> data = new Dictionary<string, Action>
	{
		{
			"Main", () =>
			{
				// The options screen is saved inactive (the main menu's option button shows it); its tabs,
				// camera views and languages are radio groups.
				GameOptionsUIManager options = PlayerLoop.SceneObject("UI Root/Camera/GameOptions").GetComponent<GameOptionsUIManager>();
				foreach (string[] f in new[] { new[] { "togglePush", "0" }, new[] { "toggleFlip", "0" }, new[] { "toggleMPH", "0" },
					new[] { "toggleTop", "1" }, new[] { "toggleBehind", "1" }, new[] { "toggleCommon", "2" }, new[] { "toggleControl", "2" }, new[] { "toggleSound", "2" } })
					typeof(GameOptionsUIManager).GetField(f[0]).SetValue(options, Toggle("UI Root/Camera/GameOptions/" + f[0], int.Parse(f[1])));
				Toggle("UI Root/Camera/GameOptions/trToggleBgmMute", 0);
				Toggle("UI Root/Camera/GameOptions/trToggleSoundMute", 0);
				options.toggleLanguage = new UIToggle[8];
				for (int i = 0; i < 8; i++) options.toggleLanguage[i] = Toggle("UI Root/Camera/GameOptions/toggleLanguage/" + i, 3);
				options.gameObject.SetActive(false);
			}
		},
	};
	static UIToggle Toggle(string path, int group)
	{
		UIToggle toggle = PlayerLoop.SceneObject(path, typeof(UIToggle)).GetComponent<UIToggle>();
		toggle.group = group;
		return toggle;
	}

	public static void Register()
	{
		PlayerLoop.Scenes.Clear();
		PlayerLoop.SceneBuilders.Clear();
		foreach (var scene in objects)
		{
			PlayerLoop.Scenes.Add(scene.Key);
			string[][] list = scene.Value;
			PlayerLoop.SceneBuilders[scene.Key] = () =>
			{
				foreach (string[] o in list)
				{
					List<Type> types = new List<Type>();
					for (int i = 1; i < o.Length; i++)
					{
						Type t = typeof(GameObject).Assembly.GetType("UnityEngine." + o[i]) ?? typeof(SplashSceneController).Assembly.GetType(o[i]);
						if (t != null) types.Add(t); else PlayerLoop.Report("not in the build: " + o[i]);
					}
					if (o[0].StartsWith("!")) PlayerLoop.SceneObject(o[0].Substring(1)).SetActive(false);
					PlayerLoop.SceneObject(o[0].TrimStart('!'), types.ToArray());
				}
				if (data.TryGetValue(scene.Key, out Action more)) more();
			};
		}
	}
}
