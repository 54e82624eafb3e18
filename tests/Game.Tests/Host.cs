using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Starts each test on a fresh engine, as the Player does: the scenes and prefabs registered, an empty data folder.</summary>
static class Host
{
	public static List<string> Reset()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);
		if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
		PlayerLoop.Reset();
		// What a new process would have anew of the game's static state that earlier tests leave behind:
		// RankData's copy of the (now emptied) data folder, the back key that a race turns off,
		// GameManager's navigation and race flags (all false from its static constructor) and the platform's language.
		foreach (System.Reflection.FieldInfo flag in typeof(GameManager).GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			if (flag.FieldType == typeof(bool) && !flag.IsInitOnly && !flag.IsLiteral) flag.SetValue(null, false);
		typeof(RankData).GetField("m_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		BackKeyEventHandler.isEnableBackKey = true;
		RaceManager.raceServerKey = 0;
		AuthConnector.languageCode = 15301;
		com.calrelor.api.CalreLorBridge.setLanguage("en");
		Scenes.Register();
		Prefabs.Register();
		List<string> log = new List<string>();
		PlayerLoop.Log = log.Add;
		return log;
	}

	/// <summary>The game's servers on this machine, the client pointed at them.</summary>
	public static GameServer Server()
	{
		GameServer server = GameServer.Start();
		server.Log = line => PlayerLoop.Report("server: " + line);
		Config.BASE_URL = server.ContentUrl;
		return server;
	}

	/// <summary>A touch on the object at the path, as the Player's tap does.</summary>
	public static void Tap(string path) { UICamera.Notify(GameObject.Find(path), "OnClick", null); }

	/// <summary>Waits (in frames) for the object at the path to be there and active.</summary>
	public static bool Shown(string path, float seconds = 20f)
	{
		return PlayerLoop.RunUntil(() => Existing(path) != null && Existing(path).activeInHierarchy, seconds);
	}
	/// <summary>Waits (in frames) for a label to show the text: "PATH: TEXT".</summary>
	public static void Shows(List<string> log, string label)
	{
		Xunit.Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + label), 20f), "not shown: " + label);
	}

	/// <summary>Waits (in frames) until the screen takes input again, as a user waits for an effect to end.</summary>
	public static void Ready(object screen, string flag = "mIsEnableKey")
	{
		Xunit.Assert.True(PlayerLoop.RunUntil(() => Takes(screen, flag), 20));
	}
	public static bool Takes(object screen, string flag)
	{
		return (bool)screen.GetType().GetField(flag, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(screen);
	}

	/// <summary>The screen goes away, and with it its listeners on the managers, which outlive it.</summary>
	public static void Leave(Component screen) { Object.DestroyImmediate(screen.gameObject); }

	static GameObject Existing(string path)
	{
		foreach (Object o in Object.FindObjectsOfType(typeof(Transform)))
		{
			Transform t = (Transform)o;
			if (PlayerLoop.PathOf(t) == path) return t.gameObject;
		}
		return null;
	}

	/// <summary>
	/// The start-up job as a new player runs it: Splash, Initial, the start button, the download's OK, the
	/// nickname, and on to the main menu.
	/// </summary>
	public static UIMain StartToMainMenu(string nickname)
	{
		StartAndTakeTheDownload();
		Shown("UI/Camera/Panel-PlayerInfo(Clone)");
		PlayerLoop.Run(0.1f);
		InitialPlayerInfo info = GameObject.Find("UI/Camera/Panel-PlayerInfo(Clone)").GetComponent<InitialPlayerInfo>();
		info.labelNickName.text = nickname;
		info.SetPlayerNickName();
		return MainMenu();
	}

	/// <summary>
	/// The start-up job for a registered player (the platform's user id, CALRELOR_USER_ID, logs straight
	/// in): the start button and the download's OK lead to the main menu.
	/// </summary>
	public static UIMain StartRegistered()
	{
		StartAndTakeTheDownload();
		return MainMenu();
	}

	public static void StartAndTakeTheDownload()
	{
		PlayerLoop.Start("Splash");
		Shown("UI/Camera/Panel/Btn-Start");
		Tap("UI/Camera/Panel/Btn-Start");
		Shown("UI/Camera/Panel/Dialog/yesGO");
		GameObject.Find("UI/Camera/Panel/Dialog").GetComponent<InitialDialogController>().OnClick(DialogController.ButtonEventType.Yes);
	}

	// The main menu takes taps once the event poll has answered (and today's attendance is stamped).
	static UIMain MainMenu()
	{
		Shown("UI Root/Camera/Main(Clone)");
		UIMain main = GameObject.Find("UI Root/Camera/Main(Clone)").GetComponent<UIMain>();
		System.Reflection.FieldInfo enableClick = typeof(UIMain).GetField("enableClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		Xunit.Assert.True(PlayerLoop.RunUntil(() => (bool)enableClick.GetValue(main), 10f));
		return main;
	}

	/// <summary>The race preparation screen that a race's pick opened, once it takes input.</summary>
	public static GarageUIManager RaceGarage()
	{
		Xunit.Assert.True(Shown("UI Root/Camera/DualGarage(Clone)"));
		GarageUIManager garage = GameObject.Find("UI Root/Camera/DualGarage(Clone)").GetComponent<GarageUIManager>();
		Ready(garage);
		return garage;
	}

	/// <summary>
	/// The race preparation screen that a race's pick opened: its item shop (where the shop's taps, if
	/// any, buy), then its start (GarageUIManager.StartRace), which sends the mode's start request and
	/// hands the answer to RaceManager, which moves to the race scene; a second for the race to set up.
	/// </summary>
	public static void StartRaceFromTheGarage(System.Action<GarageUIManager> shop = null)
	{
		GarageUIManager garage = RaceGarage();
		garage.OpenItemShop();
		Ready(garage);
		shop?.Invoke(garage);
		garage.StartRace();
		Xunit.Assert.True(PlayerLoop.RunUntil(() => Application.loadedLevelName == "Race", 20f));
		PlayerLoop.Run(1f);
	}

	/// <summary>
	/// The race's end as the race leaves it to the HUD: the player's time and place with RaceManager's race
	/// data and the race logic (its recorded ghost); then the HUD's RequestRaceResult, which sends the mode's
	/// finish request and opens its result screen.
	/// </summary>
	public static void FinishRace(int place, float seconds)
	{
		const System.Reflection.BindingFlags Private = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
		RaceData race = RaceManager.instance.raceData;
		race.raceTime[0]._Value = seconds;
		race.racedLap = race.numOfLap;
		GameObject hud = new GameObject("HUD");
		hud.SetActive(false);
		GameUIHandler ui = hud.AddComponent<GameUIHandler>();
		typeof(GameUIHandler).GetField("raceData", Private).SetValue(ui, race);
		typeof(GameUIHandler).GetField("raceMode", Private).SetValue(ui, race.raceMode);
		typeof(GameUIHandler).GetField("racePosition", Private).SetValue(ui, place);
		typeof(GameUIHandler).GetField("baseGameLogic", Private).SetValue(ui, Object.FindObjectOfType(typeof(BaseGameLogic)));
		ui.RequestRaceResult();
	}
}
