// Stand-in for the game's servers: the mission stages. Stages open in order: stage 1, then each stage
// whose stage before it has been cleared (or that the player has opened before); opening one starts an
// attempt at it with its first race open. A race is started with the attempt's stage and an open race
// (the answer's server key, 732, must come back with the finish); a finish clears the race when the
// laps were run and, in a Normal or Boss race, the place reached the condition. A cleared race ranks
// by its time (GameTables.TimeRank) and opens the next; the last one clears the stage, ranked by the
// races' average rank, for coupons by rank (the stage's 609 plus a tenth for each rank above D), the
// config's trophies for a first S and, in a clan, a clan mission to make. Every finish gives EXP and
// coins, more for a clear. The opening tutorial's stage (Player.TutorialStage) opens at its step, and
// its clear moves the tutorial on a step.
using System.Collections.Generic;
using System.Linq;
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_stage_new_open_ans Handle(gc_ls_player_stage_new_open_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_stage_new_open_ans ans = new gc_ls_player_stage_new_open_ans();
        short stageNo = (short)req.GetRequestInfo().GetPropTable((short)PropertyInfo_Connect_request.STAGE_NO);
        player_stage_info before;
        bool open = stageNo == 1 || stageNo == player.TutorialStage || player.Stages.GetStageTable().ContainsKey(stageNo)
            || (player.Stages.GetStageTable((short)(stageNo - 1), out before) && before.GetPropTable(PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT) > 0);
        if (!open || !GameTables.Stages.GetStageTable().ContainsKey(stageNo))
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        if (!player.Stages.GetStageTable().ContainsKey(stageNo))
        {
            player.Stages.SetStageTable(stageNo, Props(new player_stage_info(), PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT, 0, PLAYER_STAGE_PROP.PLAYER_STAGE_ARCHIVMENT_COUNT, 0));
        }
        player.StageCurrent = Props(new player_stage_current_table_info(), PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_CURRENT_NO, stageNo);
        player.StageCurrent.SetStageCurrentTable(1, Props(new player_stage_current_info(), PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT, 0));
        ans.SetStageTableInfo(player.Stages);
        ans.SetStageCurTableInfo(player.StageCurrent);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_game_stage_race_table_ans Handle(gc_ls_game_stage_race_table_req req, Session session)
    {
        gc_ls_game_stage_race_table_ans ans = new gc_ls_game_stage_race_table_ans();
        int stageNo = req.GetRequestInfo().GetPropTable(601);
        if (!GameTables.Stages.GetStageTable().ContainsKey((short)stageNo))
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        GameTables.StageRaces(stageNo, ans.GetRaceTableInfo(), ans.GetRacePositionTable(), ans.GetRaceConditionTable());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_player_stage_race_start_ans Handle(gc_ls_player_stage_race_start_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_stage_race_start_ans ans = new gc_ls_player_stage_race_start_ans();
        player_request_info info = req.GetRequestInfo();
        player_stage_current_info race;
        if (info.GetPropTable(601) != player.StageCurrent.GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_CURRENT_NO)
            || !player.StageCurrent.GetStageCurrentTable((short)info.GetPropTable(307), out race)
            || race.GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT) > 0
            || !StartRace(player, info, req.GetGameItems(), ans.GetAnswerInfo(), ans.GetCarLevelStatInfo(), req.GetRentPlayerNo()))
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetGameItems(req.GetGameItems());
        Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.StageRaceStart));
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_player_stage_race_finish_ans Handle(gc_ls_player_stage_race_finish_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_stage_race_finish_ans ans = new gc_ls_player_stage_race_finish_ans();
        player_request_info info = req.GetRequestInfo();
        int stageNo = info.GetPropTable(601);
        short raceNo = (short)info.GetPropTable(307);
        player_stage_current_info current;
        if (!FinishRace(player, info) || stageNo != player.StageCurrent.GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_CURRENT_NO)
            || !player.StageCurrent.GetStageCurrentTable(raceNo, out current))
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        game_stage_race_table_info races = new game_stage_race_table_info();
        game_each_race_condition_table_info conditions = new game_each_race_condition_table_info();
        GameTables.StageRaces(stageNo, races, new game_each_race_position_table_info(), conditions);
        int lack;
        int rank = RaceClear(info, races.GetStageRaceTable()[raceNo].GetPropTable(), conditions.GetRaceConditionTable()[raceNo], out lack);
        Props(ans.GetAnswerInfo(), 617, lack, 504, rank);
        if (rank > 0)
        {
            Props(current, PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT, 1, PlayerStageCurrent.Index.ACHIEVE_HIGHEST_FLAG_, rank, 361, info.GetPropTable(361));
            Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.StageRaceClear));
            if (stageNo == player.TutorialStage)
            {
                player.Tutorial--;
            }
            player.RecordTime(stageNo * 100 + raceNo, info.GetPropTable(361));
            if (races.GetStageRaceTable().ContainsKey((short)(raceNo + 1)))
            {
                player.StageCurrent.SetStageCurrentTable((short)(raceNo + 1), Props(new player_stage_current_info(), PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT, 0));
            }
            else
            {
                ClearStage(player, stageNo, ans.GetAnswerInfo());
            }
        }
        RaceGain(player, rank > 0, GameTables.StageLevel(stageNo));
        player.CountDailyQuest(1);
        Props(ans.GetAnswerInfo(), 761, player.Tutorial, 618, player.ClanMissionKey,
            623, Opened(player, 20071), 624, Opened(player, 20072), 625, Opened(player, 20073));
        WorldRanks(player, stageNo * 100, ans.GetTopRankTableInfo(), ans.GetSurroundRankTableInfo());
        if (rank == 0)
        {
            ans.SetLimitedItemInfo(TakeLimitedOffer(player, ans.GetAnswerInfo()));
        }
        ans.SetLevelInfo(player.Level);
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetStageTableInfo(player.Stages);
        ans.SetStageCurTableInfo(player.StageCurrent);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The stage's rank is its races' average rank, rounded; the stage keeps its best and counts the
    /// clear, and pays the coupons of that rank and, for a first S, the config's trophies.
    /// </summary>
    void ClearStage(Player player, int stageNo, player_answer_info answer)
    {
        Dictionary<short, player_stage_current_info> races = player.StageCurrent.GetStageCurrentTable();
        int rank = (int)System.Math.Round(races.Values.Average(r => r.GetPropTable(PlayerStageCurrent.Index.ACHIEVE_HIGHEST_FLAG_)), System.MidpointRounding.AwayFromZero);
        player.RecordTime(stageNo * 100, races.Values.Sum(r => r.GetPropTable(361)));
        player_stage_info stage = player.Stages.GetStageTable()[(short)stageNo];
        int best = stage.GetPropTable(PLAYER_STAGE_PROP.PLAYER_STAGE_ARCHIVMENT_COUNT);
        if (rank == 1 && best != 1)
        {
            AddMoney(player, (int)ItemId.GEM, GameTables.Config.GetPropTable(20001));
        }
        Props(stage, PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT, stage.GetPropTable(PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT) + 1,
            PLAYER_STAGE_PROP.PLAYER_STAGE_ARCHIVMENT_COUNT, best == 0 ? rank : System.Math.Min(best, rank));
        int coupons = GameTables.Stages.GetStageTable()[(short)stageNo].GetPropTable(609);
        AddMoney(player, (int)ItemId.EVENT_COUPON, coupons + (coupons / 10 + 5) / 10 * 10 * (5 - rank));
        Props(answer, 504, rank);
        if (player.ClanNo != 0)
        {
            player.ClanMissionKey = (stageNo - 1) % GameTables.ClanMissionRaces.Length + 1;
        }
    }

    /// <summary>
    /// The world rank of a best time: the top players and the ones around the player.
    /// </summary>
    gc_ls_player_stage_race_world_rank_ans Handle(gc_ls_player_stage_race_world_rank_req req, Session session)
    {
        gc_ls_player_stage_race_world_rank_ans ans = new gc_ls_player_stage_race_world_rank_ans();
        int key = req.GetRequestInfo().GetPropTable((short)PropertyInfo_Connect_request.STAGE_NO) * 100 + req.GetRequestInfo().GetPropTable((short)PropertyInfo_Connect_request.RACE_NO);
        WorldRanks(session.Player, key, ans.GetTopRankTableInfo(), ans.GetSurroundRankTableInfo());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Checks the car (the player's, with the fuel the gasoline table gives its grade, which it
    /// takes; or, rented from the request's rent player, that clan member's title car, for one of
    /// the day's rents), takes the items and a new server key for the race: its key (732) and the
    /// car's stats at its level into the answer.
    /// </summary>
    bool StartRace(Player player, player_request_info info, short[] items, player_answer_info answer, game_car_level_stat_info levelStat, long rentPlayerNo)
    {
        short carNo = (short)info.GetPropTable(303);
        Player owner = rentPlayerNo == 0 ? player : RentOwner(player, rentPlayerNo);
        player_car_info car = owner == null || (owner != player && owner.TitleCar != carNo) ? null : owner.Car(carNo);
        if (car == null || (owner == player ? !UseFuel(carNo, car) : !player.Rent()))
        {
            return false;
        }
        PayItems(player, items);
        LevelStat(carNo, car.GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL), levelStat);
        player.RaceKey = NewId();
        Props(answer, 732, player.RaceKey);
        return true;
    }

    /// <summary>
    /// Takes the fuel a race takes in a car of that grade (the gasoline table's); false, and nothing
    /// taken, when the tank holds less.
    /// </summary>
    static bool UseFuel(short carNo, player_car_info car)
    {
        int left = car.GetPropTable((short)PropType.CAR_FUEL) - GameTables.Gasoline.GetGasolineTable()[(short)(carNo / 1000)].GetPropTable((short)game_gasoline_table_info.GASOLINE_COST);
        if (left < 0)
        {
            return false;
        }
        car.SetPropTable((short)PropType.CAR_FUEL, left);
        return true;
    }

    /// <summary>
    /// The car's stats at that level, as the race start answers give them.
    /// </summary>
    static void LevelStat(short carNo, int level, game_car_level_stat_info levelStat)
    {
        game_car_level_stat_info stat;
        if (GameTables.Cars.GetCarTable()[carNo].GetLevelStatTableInfo().GetLevelStatTable((short)level, out stat))
        {
            levelStat.CopyFrom(stat);
        }
    }

    /// <summary>
    /// A finish must carry the key of the race started; it ends that race.
    /// </summary>
    static bool FinishRace(Player player, player_request_info info)
    {
        bool started = player.RaceKey != 0 && info.GetPropTable(732) == player.RaceKey;
        player.RaceKey = 0;
        return started;
    }

    /// <summary>
    /// The rank of a finish (0 when the race is not cleared): the laps run (360) must be the race's,
    /// and in a Normal or Boss race the place (363) within the condition; then the time (361) ranks.
    /// </summary>
    static int RaceClear(player_request_info info, Dictionary<short, int> race, game_race_condition_table_info condition, out int lack)
    {
        lack = 0;
        int mode = race[211];
        if (info.GetPropTable(360) < race[357] || ((mode == (int)RaceMode.Normal || mode == (int)RaceMode.Boss) && info.GetPropTable(363) > condition.GetConditionTable(1)))
        {
            return 0;
        }
        return GameTables.TimeRank(info.GetPropTable(361), race[357], out lack);
    }

    /// <summary>
    /// A race's EXP and coins: a clear 60 EXP and 100 coins and, by the stage (or mission) level, 10
    /// EXP and 20 coins more a level; otherwise 10 EXP and 20 coins.
    /// </summary>
    static void RaceGain(Player player, bool cleared, int level)
    {
        AddMoney(player, (int)ItemId.COIN, cleared ? 100 + 20 * level : 20);
        AddExp(player, cleared ? 60 + 10 * level : 10);
    }

    static void AddMoney(Player player, int item, int amount)
    {
        player.Money.SetPropTable((short)item, player.Money.GetPropTable((short)item) + amount);
    }

    /// <summary>
    /// EXP raises the level to the highest whose EXP (312) is reached; at the top level the EXP
    /// stays 0, as the client reads it.
    /// </summary>
    static void AddExp(Player player, int exp)
    {
        if (player.LevelNo >= GameTables.MaxPlayerLevel)
        {
            return;
        }
        int total = player.Level.GetPropTable(PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE) + exp;
        int level = player.LevelNo;
        while (level < GameTables.MaxPlayerLevel && GameTables.PlayerLevels.GetLevelTable()[(short)(level + 1)].GetPropTable(PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE) <= total)
        {
            level++;
        }
        Props(player.Level, (int)PropType.USER_LEVEL, level, PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE, level == GameTables.MaxPlayerLevel ? 0 : total);
    }

    /// <summary>
    /// The players with a best time for the key, fastest first: the top ten and the two either side of
    /// the player, whose rank (from 1; 0 without a time) both tables carry.
    /// </summary>
    void WorldRanks(Player player, int key, player_world_rank_table_info top, player_world_rank_table_info surround)
    {
        List<Player> ranked = Players.Values.Where(p => p.BestTimes.ContainsKey(key)).OrderBy(p => p.BestTimes[key]).ToList();
        int mine = ranked.IndexOf(player) + 1;
        top.SetPlayerRank(mine);
        surround.SetPlayerRank(mine);
        for (int rank = 1; rank <= ranked.Count; rank++)
        {
            Player p = ranked[rank - 1];
            player_car_info car = p.Cars.GetCarTable()[p.TitleCar];
            player_world_rank_info row = Props(new player_world_rank_info(),
                212, (int)p.Id, 213, (int)(p.Id >> 32), 435, rank, 361, p.BestTimes[key], 303, p.TitleCar, 324, car.GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL));
            row.SetTextTable(403, p.NickName);
            row.SetTextTable(356, p.CountryCode);
            if (rank <= 10)
            {
                top.SetRankTable(rank, row);
            }
            if (mine > 0 && System.Math.Abs(rank - mine) <= 2)
            {
                surround.SetRankTable(rank, row);
            }
        }
    }
}
