using System.Linq;
using System.Reflection;
using MTCryptDataType;
using tellalix.protocol;
using UnityEngine;
using Xunit;

public class RaceTests : System.IDisposable
{
    const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

    /// <summary>
    /// A stage race sets the game's static mission flags, which the game keeps across scenes; the
    /// tests after it start from the main menu.
    /// </summary>
    public void Dispose()
    {
        GameManager.isPlayMission = false;
        GameManager.needMissionAnimation = false;
    }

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
    /// A stage race start answer, taken as the garage takes it, sets up the race from the stage's
    /// tables; the mission finish request sends the answer's server key back.
    /// </summary>
    [Fact]
    public void StageRaceStartAnswerSetsUpTheRaceAndTheFinishRequestSendsTheServerKeyBack()
    {
        Host.Reset();
        const short raceNo = 7, carNo = 1001;
        game_stage_race_info raceInfo = new game_stage_race_info();
        raceInfo.SetPropTable(211, (int)RaceMode.Normal);
        raceInfo.SetPropTable(308, 3);
        raceInfo.SetPropTable(191, 2);
        raceInfo.SetPropTable(357, 2);
        game_stage_race_table_info raceTable = new game_stage_race_table_info();
        raceTable.SetStageRaceTable(raceNo, raceInfo);
        game_race_position_info opponent = new game_race_position_info();
        opponent.SetPropTable(303, 2001);
        opponent.SetPropTable(324, 5);
        game_race_position_table_info positions = new game_race_position_table_info();
        positions.SetPositionTable(1, opponent);
        game_each_race_position_table_info positionTable = new game_each_race_position_table_info();
        positionTable.SetRacePositionTable(raceNo, positions);
        game_race_condition_table_info conditions = new game_race_condition_table_info();
        conditions.SetConditionTable(1, 2);
        game_each_race_condition_table_info conditionTable = new game_each_race_condition_table_info();
        conditionTable.SetRaceConditionTable(raceNo, conditions);
        Set(StageManager.instance, "m_raceTable", raceTable);
        Set(StageManager.instance, "m_racePosTable", positionTable);
        Set(StageManager.instance, "m_raceConTable", conditionTable);
        StageManager.instance.player_stage_current_table = new player_stage_current_table_info();
        player_car_info playerCar = new player_car_info();
        playerCar.SetPropTable(324, 12);
        DataManager.instance.playerCarDictionary[carNo] = playerCar;
        PlayerLoop.SceneObject("TransitionManager", typeof(TransitionManager));
        PlayerLoop.SceneObject("LoadingScreenController", typeof(LoadingScreenController));
        PlayerLoop.SceneObject("AssetBundleManager", typeof(AssetBundleManager));

        gc_ls_player_stage_race_start_ans answer = new gc_ls_player_stage_race_start_ans();
        answer.GetAnswerInfo().SetPropTable(732, 48213);
        RaceManager.raceServerKey = answer.GetAnswerInfo().GetPropTable(732);
        RaceManager.instance.InitializeMission(carNo, raceNo, 0, 0, 0, new short[0], new game_car_level_stat_info(answer.GetCarLevelStatInfo()));

        RaceData raceData = RaceManager.instance.raceData;
        Assert.Equal(RaceMode.Normal, raceData.raceMode);
        Assert.Equal(3, raceData.trackNo);
        Assert.True(raceData.isReverseTrack);
        Assert.Equal(2, raceData.numOfLap);
        Assert.Equal(2, raceData.numOfPlayer);
        Assert.Equal(new[] { 1, 0 }, raceData.startPosition);
        Assert.Equal(12, raceData.carLv);
        Assert.Equal(2001, raceData.raceCarData[1].carNo);
        Assert.Equal(5, raceData.raceCarData[1].carLv);
        Assert.Equal(2, raceData.missionParams[0]);

        // The finish request, caught where the lobby sender queues it.
        LobbySender sender = new GameObject("LobbySender").AddComponent<LobbySender>();
        sender.isDisabled += () => false;
        GameObject hud = new GameObject("HUD");
        hud.SetActive(false);
        GameUIHandler ui = hud.AddComponent<GameUIHandler>();
        Set(ui, "raceData", raceData);
        raceData.raceTime[0]._Value = 61.5f;
        ui.RequestMissionRaceResult();
        PlayerLoop.Frame();
        gc_ls_player_stage_race_finish_req request = (gc_ls_player_stage_race_finish_req)typeof(LobbySender).GetField("pendingMsg", Private).GetValue(sender);
        Assert.Equal(48213, request.GetRequestInfo().GetPropTable(732));
        Assert.Equal(61500, request.GetRequestInfo().GetPropTable(361));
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

    static RaceData StartStageOne()
    {
        Host.StartToMainMenu("racer").onMissionButtonClicked();
        Assert.True(Host.Shown("UI Root/Camera/Mission(Clone)"));
        PlayerLoop.Run(1f);
        Host.Tap("UI Root/Camera/Mission(Clone)/goStageArea1/1");
        Assert.True(Host.Shown("UI Root/Camera/MissionStage(Clone)/m_goPanelMid/m_goMissionStageItemList/m_goMissionStageItem(Clone)"));
        PlayerLoop.Run(1f);
        MissionTests.StartRace(GameObject.Find("UI Root/Camera/MissionStage(Clone)/m_goPanelMid/m_goMissionStageItemList/m_goMissionStageItem(Clone)").GetComponent<MissionStageItemManager>());
        return RaceManager.instance.raceData;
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
    /// The Race scene sets up the track, the spawner places the player's car and three AI cars behind
    /// it, they drive the two laps, and the finish request carries the time and the place that the
    /// race logic gave: the server keeps the time as the player's best, and the money it pays is what
    /// the client then shows.
    /// </summary>
    [Fact]
    public void AStageRaceRunsToItsEndAndItsFinishRequestCarriesTheTimeAndPlaceItProduced()
    {
        Host.Reset();
        using (GameServer server = Host.Server())
        {
            RaceData race = RaceStageOneToTheFinish();
            Assert.Equal(race.numOfPlayer, GameObject.FindGameObjectsWithTag("Car").Length);
            Assert.InRange(race.raceRank, 1, race.numOfPlayer);
            Assert.Equal(race.numOfLap, race.racedLap);

            Player player = server.Players[AuthConnector.playerID];
            Assert.True(PlayerLoop.RunUntil(() => player.BestTimes.ContainsKey(101), 10f));
            Assert.Equal((int)(race.raceTime[0]._PlainValue * 1000), player.BestTimes[101]);
            Assert.True(PlayerLoop.RunUntil(() => DataManager.instance.playerCoin == player.Money.GetPropTable((short)ItemId.COIN), 10f));
            AssertNoRaceExceptions();
        }
    }

    /// <summary>
    /// The mission result shows the server's answer (the place, the EXP gained, then the coins), and
    /// OK goes back to Main, where the mission stage reopens with the race cleared.
    /// </summary>
    [Fact]
    public void TheMissionResultShowsTheServersAnswerAndOkReopensTheStage()
    {
        var log = Host.Reset();
        using (GameServer server = Host.Server())
        {
            RaceData race = RaceStageOneToTheFinish();
            const string result = "RaceResult(Clone)/UI Root/Camera/Panel/Mission(Clone)";
            Assert.True(Host.Shown(result));
            Assert.True(PlayerLoop.RunUntil(() => log.Exists(l => l.StartsWith("label " + result + "/labelExpDetail: ")), 5f));
            Assert.Contains("label " + result + "/labelGoalResultValue: " + race.raceRank, log);
            int coins = server.Players[AuthConnector.playerID].Money.GetPropTable((short)ItemId.COIN);

            // The result animation's end starts the count-ups, then the buttons.
            MissionResultHandler screen = GameObject.Find(result).GetComponent<MissionResultHandler>();
            screen.EndSpriteResultAnimation();
            Assert.True(PlayerLoop.RunUntil(() => screen.spriteButtonOK.activeSelf, 10f));
            Assert.Equal(coins, DataManager.instance.playerCoin);

            screen.OnOKButtonClicked();
            Assert.True(Host.Shown("UI Root/Camera/MissionStage(Clone)"));
            Assert.Equal(1, StageManager.instance.player_stage_current_table.GetStageCurrentTable()[1].GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT));
            AssertNoRaceExceptions();
        }
    }

    /// <summary>
    /// The world rank screen lists the players with a record of the stage race, fastest first, and
    /// the player's own place; a special mission nobody has run has no rank.
    /// </summary>
    [Fact]
    public void TheWorldRankScreenListsTheRecordsFastestFirstWithThePlayersPlace()
    {
        var log = Host.Reset();
        using (GameServer server = Host.Server())
        {
            UIMain main = Host.StartToMainMenu("racer");
            Record(server.Players[AuthConnector.playerID], 50000);
            Record(server.Players[901] = Player.New(901, "ACE", "KR", 1), 40000);
            Record(server.Players[902] = Player.New(902, "LAST", "JP", 2), 60000);

            int answered = 0;
            StageManager.instance.RequestStageRaceWorldRanking(1, 1, r => answered = r);
            Assert.True(PlayerLoop.RunUntil(() => answered == 1, 5f));
            Assert.Equal(2, StageManager.instance.playerStageWorldRankInfo.GetPlayerRank());
            main.StartCoroutine(LoadMenuManager.instance.LoadUI("UIWorldRank", "MissionWorldRank", main.gameObject, null, null, false));
            Assert.True(Host.Shown("UI Root/Camera/MissionWorldRank(Clone)"));
            PlayerLoop.Run(0.5f);
            string[] top = log.Where(l => l.StartsWith("label UI Root/Camera/MissionWorldRank(Clone)/m_goTopRankScrollView/Grid/Item(Clone)/Label-NickName: ")).ToArray();
            Assert.Equal(new[] { "ACE", "RACER", "LAST" }, top.Select(l => l.Substring(l.LastIndexOf(' ') + 1)));

            answered = 0;
            StageManager.instance.RequestSPMissionRaceWorldRanking(1, r => answered = r);
            Assert.True(PlayerLoop.RunUntil(() => answered == 1, 5f));
            Assert.Equal(0, StageManager.instance.playerStageWorldRankInfo.GetPlayerRank());
        }
    }

    static void Record(Player player, int time)
    {
        player.BestTimes[101] = time;
    }
}
