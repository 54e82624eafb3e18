using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes in build order and the objects each holds, as the scene files would make them (the scene
/// files themselves are engine data that does not exist here). Each entry: an object path and the
/// project components on it, by class name, each followed by the fields it holds beyond the blank rule,
/// written as the bundle format writes them (AssetBundle.cs). What else a scene holds is made blank on demand
/// (the placeholder rule of the engine stand-in).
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
				new[] { "UI Root/Camera/Panel-HelpPopup", "UIHelp" },
				new[] { "UI Root/Camera/Panel-Shop", "UIPanel", "ShopUIManager" },
				new[] { "UI Root/Camera/Panel-Popup", "UIPanel", "PopupUIManager" },
				new[] { "UI Root/Camera/Panel-CarInfoPopup", "UIPanel", "UICarInfoPopupManager -goCarInfo spriteGrade[5] labelCarSpec[5] sliderCarInfo[3]" },
				new[] { "UI Root/Camera/GameOptions", "GameOptionsUIManager" },
				new[] { "UI Root/Camera/Panel-RealTimeNotification", "UIRealTimeNotificationManager" },
				new[] { "BGMPlayer", "UIBGMPlayer" },
			}
		},
	};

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
						string name = o[i].Split(' ')[0];
						Type t = typeof(GameObject).Assembly.GetType("UnityEngine." + name) ?? typeof(SplashSceneController).Assembly.GetType(name);
						if (t != null) types.Add(t); else PlayerLoop.Report("not in the build: " + name);
					}
					GameObject go = PlayerLoop.SceneObject(o[0], types.ToArray());
					for (int i = 1; i < o.Length; i++)
						foreach (string field in o[i].Split(' ')[1..])
							PlayerLoop.FillHeld(go.GetComponent(o[i].Split(' ')[0]), field);
				}
			};
		}
	}
}
