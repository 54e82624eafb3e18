using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes in build order and the objects each holds, as the scene files would make them (the scene
/// files themselves are engine data that does not exist here). Each entry: an object path and the
/// project components on it, by class name, each followed by the fields it holds beyond the blank rule,
/// written as the bundle format writes them (AssetBundle.cs); a path that starts with '!' is an object the
/// scene holds inactive. What else a scene holds is made blank on demand (the placeholder rule of the
/// engine stand-in).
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
				new[] { "UI Root/Camera/Panel-CarInfoPopup", "UIPanel", "UICarInfoPopupManager -goCarInfo spriteGrade[5] labelCarSpec[5] sliderCarInfo[3]" },
				new[] { "!UI Root/Camera/GameOptions", "GameOptionsUIManager" },
				new[] { "UI Root/Camera/Panel-RealTimeNotification", "UIRealTimeNotificationManager" },
				new[] { "BGMPlayer", "UIBGMPlayer" },
			}
		},
		{
			"Race", new[]
			{
				new[] { "GameLogic", "BaseGameLogic" },
				new[] { "Main Camera", "Camera" },
				new[] { "Cameras/StartCam", "Camera" },
				new[] { "Cameras/ReverseCam", "Camera" },
				new[] { "Cameras/EndCam", "Camera" },
				new[] { "AIManager", "AIManager" },
				new[] { "Track/Spawner", "Spawner" },
				new[] { "Track/LapMarkers/Marker0", "LapCounter" },
				new[] { "Track/LapMarkers/Marker1", "LapCounter" },
				new[] { "Track/LapMarkers/Marker2", "LapCounter" },
				new[] { "Track/LapMarkers/Marker3", "LapCounter" },
			}
		},
	};

	/// <summary>
	/// What the scene files hold besides their objects' components: tags, places, toggle groups, objects
	/// saved inactive and the scripts' references to other objects and to prefabs, set before the scene's
	/// scripts wake.
	/// </summary>
	static readonly Dictionary<string, Action> data = new Dictionary<string, Action>
	{
		{ "Initial", () => PlayerLoop.SceneObject("GameManager/Setting").GetComponent<GameSettings>().carMockupPrefab = CarPrefab() },
		{
			"Main", () =>
			{
				// The options screen is saved inactive (the main menu's option button shows it); its tabs,
				// camera views and languages are radio groups; each tab's toggle runs its handler, and the
				// screen is saved on the Common tab, its toggle checked.
				GameOptionsUIManager options = PlayerLoop.SceneObject("UI Root/Camera/GameOptions").GetComponent<GameOptionsUIManager>();
				foreach (string[] f in new[] { new[] { "togglePush", "0" }, new[] { "toggleFlip", "0" }, new[] { "toggleMPH", "0" },
					new[] { "toggleTop", "1" }, new[] { "toggleBehind", "1" }, new[] { "toggleCommon", "2" }, new[] { "toggleControl", "2" }, new[] { "toggleSound", "2" } })
					typeof(GameOptionsUIManager).GetField(f[0]).SetValue(options, Toggle("UI Root/Camera/GameOptions/" + f[0], int.Parse(f[1])));
				Toggle("UI Root/Camera/GameOptions/trToggleBgmMute", 0);
				Toggle("UI Root/Camera/GameOptions/trToggleSoundMute", 0);
				options.toggleLanguage = new UIToggle[8];
				for (int i = 0; i < 8; i++) options.toggleLanguage[i] = Toggle("UI Root/Camera/GameOptions/toggleLanguage/" + i, 3);
				EventDelegate.Add(options.toggleCommon.onChange, options.OnCommonlTab);
				EventDelegate.Add(options.toggleControl.onChange, options.OnControlTab);
				EventDelegate.Add(options.toggleSound.onChange, options.OnSoundTab);
				options.toggleCommon.value = true;
				options.gameObject.SetActive(false);
			}
		},
		{ "Race", Track },
	};

	/// <summary>
	/// The car every race spawns (GameSettings.carMockupPrefab, a prefab the settings object refers
	/// to): tagged Car, with the race car's scripts at its root; its parts (the LogicCollider with its
	/// CarLapCounterHandler, the AICollider, the body that the car's bundle fills) are made blank on
	/// demand. Made as the engine stand-in makes a prefab asset, through Resources.
	/// </summary>
	static GameObject CarPrefab()
	{
		GameObject car = (GameObject)Resources.Load("CarMockup");
		car.tag = "Car";
		car.GetComponent<CarBaseLogic>();
		car.GetComponent<CarGenerator>();
		car.GetComponent<CarBodyRoll>();
		return car;
	}

	/// <summary>
	/// A 90 by 30 loop. The fast line runs round it, the slow line the other way (the reversed races'
	/// line). Lap marker 0, the start line, is in the middle of the first side and markers 1 to 3 in
	/// the middle of the others. The grid's eight places line up behind the start line, two abreast,
	/// facing along the line (a car's nose is its right axis), the reversed grid on the other side of
	/// it facing back. The main camera looks down on the track; the race logic moves it to the start
	/// camera (or the reversed one) and at the end to the end camera.
	/// </summary>
	static void Track()
	{
		Vector3[] line = { new Vector3(30, 0, 0), new Vector3(60, 0, 0), new Vector3(90, 0, 0), new Vector3(90, 0, 30), new Vector3(60, 0, 30), new Vector3(30, 0, 30), new Vector3(0, 0, 30), new Vector3(0, 0, 0) };
		for (int i = 0; i < line.Length; i++)
		{
			PlayerLoop.SceneObject("Track/FastWaypoints/Waypoint" + i).transform.position = line[i];
			PlayerLoop.SceneObject("Track/SlowWaypoints/Waypoint" + i).transform.position = line[line.Length - 1 - i];
		}
		Vector3[] markers = { new Vector3(45, 0, 0), new Vector3(90, 0, 15), new Vector3(45, 0, 30), new Vector3(0, 0, 15) };
		for (int i = 0; i < markers.Length; i++)
		{
			PlayerLoop.SceneObject("Track/LapMarkers/Marker" + i).transform.position = markers[i];
		}
		for (int i = 0; i < 8; i++)
		{
			Transform spawn = PlayerLoop.SceneObject("Track/Spawner/RaceSpawn" + (i + 1)).transform;
			spawn.position = new Vector3(40 - 4 * i, 0, i % 2 == 0 ? -2 : 2);
			Transform reverse = PlayerLoop.SceneObject("Track/Spawner/RaceSpawn_Reverse" + (i + 1)).transform;
			reverse.position = new Vector3(50 + 4 * i, 0, i % 2 == 0 ? 2 : -2);
			reverse.rotation = Quaternion.Euler(0, 180, 0);
		}

		GameObject mainCamera = PlayerLoop.SceneObject("Main Camera");
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(45, 60, -20);
		mainCamera.transform.rotation = Quaternion.Euler(60, 0, 0);
		BaseGameLogic logic = PlayerLoop.SceneObject("GameLogic").GetComponent<BaseGameLogic>();
		logic.mainCam = mainCamera.transform;
		logic.startCams = new[] { PlayerLoop.SceneObject("Cameras/StartCam") };
		logic.reverseCams = new[] { PlayerLoop.SceneObject("Cameras/ReverseCam") };
		logic.endCam0 = PlayerLoop.SceneObject("Cameras/EndCam");
	}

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
						string name = o[i].Split(' ')[0];
						Type t = typeof(GameObject).Assembly.GetType("UnityEngine." + name) ?? typeof(SplashSceneController).Assembly.GetType(name);
						if (t != null) types.Add(t); else PlayerLoop.Report("not in the build: " + name);
					}
					if (o[0].StartsWith("!")) PlayerLoop.SceneObject(o[0].Substring(1)).SetActive(false);
					GameObject go = PlayerLoop.SceneObject(o[0].TrimStart('!'), types.ToArray());
					for (int i = 1; i < o.Length; i++)
						foreach (string field in o[i].Split(' ')[1..])
							PlayerLoop.FillHeld(go.GetComponent(o[i].Split(' ')[0]), field);
				}
				if (data.TryGetValue(scene.Key, out Action sceneData)) sceneData();
			};
		}
	}
}
