using System.Reflection;
using MTCryptDataType;
using tellalix.protocol;
using UnityEngine;
using Xunit;

public class RaceTests
{
    const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, Private).SetValue(target, value);
    }

    /// <summary>
    /// Two AI cars race two laps on a square track (waypoints at the corners, lap markers on three
    /// sides). They drive on their own by their car data; the laps and the finish order come from the
    /// lap counters and BaseGameLogic. Car 1 starts behind but is faster, so it finishes first.
    /// </summary>
    [Fact]
    public void CarsDriveTheWaypointsAndTheFinishOrderFollowsTheLapsCrossed()
    {
        Host.Reset();
        RaceData raceData = new RaceData(2);
        raceData.numOfLap = 2;
        raceData.raceMode = RaceMode.StatTest;
        raceData.finishedPosition = new[] { -1, -1 };
        raceData.raceCarData = new RaceCarData[] { new RaceCarData(1001), new RaceCarData(1002) };
        raceData.raceCarData[0].speedP3 = 20f;
        raceData.raceCarData[1].speedP3 = 30f;
        foreach (RaceCarData car in raceData.raceCarData)
        {
            car.accelP1 = car.accelP2 = car.accelP3 = 10f;
        }
        RaceManager.instance.raceData = raceData;

        GameObject waypoints = new GameObject("FastWaypoints");
        foreach (Vector3 corner in new[] { new Vector3(0, 0, 0), new Vector3(100, 0, 0), new Vector3(100, 0, 100), new Vector3(0, 0, 100) })
        {
            new GameObject("Waypoint").transform.parent = waypoints.transform;
            waypoints.transform.GetChild(waypoints.transform.childCount - 1).position = corner;
        }
        new GameObject("AIManager", typeof(AIManager));
        GameObject markers = new GameObject("LapMarkers");
        Vector3[] markerAt = { new Vector3(50, 0, 0), new Vector3(100, 0, 50), new Vector3(0, 0, 50) };
        for (int i = 0; i < markerAt.Length; i++)
        {
            GameObject marker = new GameObject("Marker" + i, typeof(LapCounter));
            marker.transform.parent = markers.transform;
            marker.transform.position = markerAt[i];
        }

        // The race logic as its Init leaves it, with no local player (so no HUD).
        new GameObject("Setting", typeof(GameSettings));
        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        GameObject logicObject = new GameObject("GameLogic");
        logicObject.SetActive(false);
        BaseGameLogic logic = logicObject.AddComponent<BaseGameLogic>();
        logic.mainCam = camera.transform;
        logic.startCams = new[] { camera };
        logic.reverseCams = new[] { camera };
        logicObject.SetActive(true);
        logic.enabled = false;
        Set(logic, "numOfPlayer", 2);
        Set(logic, "totalLaps", 2);
        Set(logic, "raceMode", RaceMode.StatTest);
        Set(logic, "localPlayerCarID", -1);
        Set(logic, "carLapStartTime", new float[2]);
        Set(logic, "currentCarToRank", new[] { 0, 1 });
        Set(logic, "carLapInfoData", new[] { new CarLapInfo { carNo = 0, index = 0, markersPassed = -1 }, new CarLapInfo { carNo = 1, index = 1, markersPassed = -1 } });

        CarBaseLogic[] cars = new CarBaseLogic[2];
        for (int id = 0; id < 2; id++)
        {
            GameObject car = new GameObject("Car" + id);
            car.tag = "Car";
            new GameObject("LogicCollider", typeof(CarLapCounterHandler)).transform.parent = car.transform;
            new GameObject("AICollider", typeof(CarAICollisionHandler)).transform.parent = car.transform;
            car.transform.position = new Vector3(20 - 10 * id, 0, 0);
            cars[id] = car.AddComponent<CarBaseLogic>();
            cars[id].SetCarId(id);
            cars[id].isLocalPlayer = false;
            cars[id].racePosition = id;
        }
        PlayerLoop.Frame();
        foreach (CarBaseLogic car in cars)
        {
            car.initialiseCarData();
            car.SendMessage("SetReady");
        }
        // On the first straight the cars head at their waypoint, so the AI steers straight on.
        PlayerLoop.Run(0.5f);
        Assert.InRange(cars[0].GetComponent<CarControllerAI>().outputSteering, -0.1f, 0.1f);

        Assert.True(PlayerLoop.RunUntil(() => raceData.finishedPosition[0] >= 0, 10f));
        Assert.Equal(1, raceData.finishedPosition[0]);
        Assert.Equal(-1, raceData.finishedPosition[1]);
        Assert.True(logic.IsFinalLap(0));
        Assert.True(PlayerLoop.RunUntil(() => raceData.finishedPosition[1] >= 0, 10f));
        Assert.Equal(0, raceData.finishedPosition[1]);
    }

    [Fact]
    public void RaceTimeIsKeptProtectedAndTamperingQuitsTheGame()
    {
        Host.Reset();
        RaceData raceData = new RaceData(1);
        raceData.raceTime[0]._Value = 83.456f;
        raceData.raceTime[0].SetCryptKey(0x12345678u);
        Assert.Equal(83.456f, raceData.raceTime[0]._PlainValue);
        Assert.False(PlayerLoop.QuitRequested);

        // A memory editor changes the plain copy it finds; the protected value is kept and the game quits.
        typeof(MTFloat).GetField("checkValue", Private).SetValue(raceData.raceTime[0], 10f);
        Assert.Equal(83.456f, raceData.raceTime[0]._PlainValue);
        Assert.True(PlayerLoop.QuitRequested);
    }

    /// <summary>
    /// Stage 1's first race from the main menu, as the user starts it: the mission map, stage 1, the first
    /// race's start, the race garage's item shop and its start; run until the player's car finishes, then
    /// the rank list's Next button.
    /// </summary>
    static RaceData RaceStageOneToTheFinish()
    {
        RaceData race = StartStageOne();
        Assert.True(PlayerLoop.RunUntil(() => race.raceRank > 0, 40f));
        Assert.True(Host.Shown("Hud/HUD_UI/goMissionRank"));
        ((GameUIHandler)Object.FindObjectOfType(typeof(GameUIHandler))).OnMissionRankNextButtonClicked();
        return race;
    }

    internal static RaceData StartStageOne()
    {
        OpenStageOne(Host.StartToMainMenu("racer"));
        MissionTests.StartRace(GameObject.Find("UI Root/Camera/MissionStage(Clone)/m_goPanelMid/m_goMissionStageItemList/m_goMissionStageItem(Clone)").GetComponent<MissionStageItemManager>());
        return RaceManager.instance.raceData;
    }

    /// <summary>The mission map from the main menu, then stage 1's icon: the stage screen with its races.</summary>
    internal static void OpenStageOne(UIMain main)
    {
        main.onMissionButtonClicked();
        Assert.True(Host.Shown("UI Root/Camera/Mission(Clone)"));
        PlayerLoop.Run(1f);
        Host.Tap("UI Root/Camera/Mission(Clone)/goStageArea1/1");
        Assert.True(Host.Shown("UI Root/Camera/MissionStage(Clone)/m_goPanelMid/m_goMissionStageItemList/m_goMissionStageItem(Clone)"));
        PlayerLoop.Run(1f);
    }

    /// <summary>
    /// The back key pauses a race once its countdown is over (time stops, the pause menu shows); Retry
    /// goes back to the race garage and its start runs the race again; the pause menu's RaceEnd goes back
    /// to the mission stage, with no finish request sent and the back key on again.
    /// </summary>
    [Fact]
    public void ThePauseMenuRetriesTheRaceFromTheRaceGarageAndEndsItBackAtTheStage()
    {
        Host.Reset();
        using (GameServer server = Host.Server())
        {
            StartStageOne();
            Assert.True(PlayerLoop.RunUntil(() => BaseGameLogic.pauseReady, 20f));
            Input.Press(KeyCode.Escape);
            PlayerLoop.Frame();
            GameUIHandler hud = (GameUIHandler)Object.FindObjectOfType(typeof(GameUIHandler));
            Assert.Equal(0f, Time.timeScale);
            Assert.True(hud.goPause.activeSelf);

            hud.OnRaceRetry(null);
            Assert.Equal(1f, Time.timeScale);
            Host.StartRaceFromTheGarage();
            PlayerLoop.Run(1f);
            Assert.True(PlayerLoop.RunUntil(() => BaseGameLogic.pauseReady, 20f));
            hud = (GameUIHandler)Object.FindObjectOfType(typeof(GameUIHandler));
            hud.OnPause();
            hud.OnRaceEnd(null);
            Assert.True(Host.Shown("UI Root/Camera/MissionStage(Clone)"));
            Assert.True(BackKeyEventHandler.isEnableBackKey);
            Assert.Empty(server.Players[AuthConnector.playerID].BestTimes);
            AssertNoRaceExceptions();
        }
    }

    static void AssertNoRaceExceptions()
    {
        Assert.Empty(PlayerLoop.Exceptions);
    }

    /// <summary>
    /// Stage 1's first race, set up from the stage's tables (its mode, track, laps and opponents): the
    /// Race scene sets up the track, the spawner places the player's car and the AI cars, they drive the
    /// laps; the finish request carries the start answer's server key back with the time and the place
    /// that the race logic gave, so the server keeps the time as the player's best. The mission result
    /// shows the server's answer (the place, the EXP gained, then the coins), and OK goes back to Main,
    /// where the mission stage reopens with the race cleared.
    /// </summary>
    [Fact]
    public void AStageRaceFromItsTablesRunsToItsEndAndItsResultShowsTheServersAnswer()
    {
        var log = Host.Reset();
        using (GameServer server = Host.Server())
        {
            RaceData race = RaceStageOneToTheFinish();
            game_stage_race_table_info races = new game_stage_race_table_info();
            game_each_race_position_table_info positions = new game_each_race_position_table_info();
            game_each_race_condition_table_info conditions = new game_each_race_condition_table_info();
            GameTables.StageRaces(1, races, positions, conditions);
            System.Collections.Generic.Dictionary<short, int> table = races.GetStageRaceTable()[1].GetPropTable();
            game_race_position_info opponent = positions.GetRacePositionTable()[1].GetPositionTable()[2];
            Assert.Equal((RaceMode)table[211], race.raceMode);
            Assert.Equal(table[308], race.trackNo);
            Assert.Equal(table[357], race.racedLap);
            Assert.Equal(1 + positions.GetRacePositionTable()[1].GetPositionTable().Count, GameObject.FindGameObjectsWithTag("Car").Length);
            Assert.Equal(new[] { opponent.GetPropTable(303), opponent.GetPropTable(324) }, new[] { race.raceCarData[1].carNo, race.raceCarData[1].carLv });
            Assert.Equal(conditions.GetRaceConditionTable()[1].GetConditionTable(1), race.missionParams[0]);
            Assert.InRange(race.raceRank, 1, race.numOfPlayer);
            Player player = server.Players[AuthConnector.playerID];
            Assert.True(PlayerLoop.RunUntil(() => player.BestTimes.ContainsKey(101), 10f));
            Assert.Equal((int)(race.raceTime[0]._PlainValue * 1000), player.BestTimes[101]);

            const string result = "RaceResult(Clone)/UI Root/Camera/Panel/Mission(Clone)";
            Assert.True(Host.Shown(result));
            Assert.True(PlayerLoop.RunUntil(() => log.Exists(l => l.StartsWith("label " + result + "/labelExpDetail: ")), 5f));
            Assert.Contains("label " + result + "/labelGoalResultValue: " + race.raceRank, log);

            // The result animation's end starts the count-ups, then the buttons.
            MissionResultHandler screen = GameObject.Find(result).GetComponent<MissionResultHandler>();
            screen.EndSpriteResultAnimation();
            Assert.True(PlayerLoop.RunUntil(() => screen.spriteButtonOK.activeSelf, 10f));
            Assert.Equal(player.Money.GetPropTable((short)ItemId.COIN), DataManager.instance.playerCoin);

            screen.OnOKButtonClicked();
            Assert.True(Host.Shown("UI Root/Camera/MissionStage(Clone)"));
            Assert.Equal(1, StageManager.instance.player_stage_current_table.GetStageCurrentTable()[1].GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT));
            AssertNoRaceExceptions();
        }
    }

    /// <summary>
    /// Stage 1's screen shows the player's world place; its world rank button opens the world rank
    /// screen, which lists the player's record of the stage.
    /// </summary>
    [Fact]
    public void TheWorldRankScreenListsThePlayersRecordAndPlace()
    {
        var log = Host.Reset();
        using (GameServer server = Host.Server())
        {
            UIMain main = Host.StartToMainMenu("racer");
            Record(server.Players[AuthConnector.playerID], 50000);

            OpenStageOne(main);
            Host.Shows(log, "UI Root/Camera/MissionStage(Clone)/m_lbWorldRankCnt: #1");
            Host.Ready(GameObject.Find("UI Root/Camera/MissionStage(Clone)").GetComponent<UIMissionStage>(), "enableClick");
            Host.Tap("UI Root/Camera/MissionStage(Clone)/m_goWorldRanking");
            Host.Shows(log, "UI Root/Camera/MissionWorldRank(Clone)/m_goTopRankScrollView/Grid/Item(Clone)/Label-NickName: RACER");
            Assert.Contains("label UI Root/Camera/MissionWorldRank(Clone)/m_goTopRankScrollView/Grid/Item(Clone)/Label-Time: 00:50.000", log);
        }
    }

    /// <summary>A best time of stage 1 (its races' total), as the stage's clear keeps it.</summary>
    static void Record(Player player, int time)
    {
        player.BestTimes[100] = time;
    }
}
