// Stand-in for the game's servers: the stage race's start and finish, and the world rankings of
// stage races and special missions.
//
// The start, of a race open in the player's current stage, takes a tank of fuel from the car and
// gives the race a new server key (732), which the finish must send back. The finish judges the
// race by its mode: a Normal or Boss race is cleared by finishing within the race's cut line
// (condition 1), another mode by running all its laps. A cleared race counts once more (606), keeps
// its best rank flag (504, by time per lap, GameTables.StageRaceLapTimes) and opens the stage's next
// race; the last race clears the stage and opens the next one. EXP and coins follow the stage and
// the result, and the player's level follows the EXP. A race run to its end keeps the player's best
// time, which the world rankings list.
using System;
using System.Collections.Generic;
using System.Linq;
using tellalix.protocol;

public partial class GameServer
{
    const int TopRankCount = 10;
    const int SurroundRankCount = 2;

    gc_ls_player_stage_race_start_ans Handle(gc_ls_player_stage_race_start_req req, Session session)
    {
        Player player = session.Player;
        player_request_info info = req.GetRequestInfo();
        int stageNo = info.GetPropTable((short)601);
        int raceNo = info.GetPropTable((short)307);
        short carNo = (short)info.GetPropTable((short)303);
        gc_ls_player_stage_race_start_ans ans = new gc_ls_player_stage_race_start_ans();

        player_car_info car;
        game_car_level_stat_info stat = null;
        if (!player.Cars.GetCarTable().TryGetValue(carNo, out car) || car.GetPropTable((short)PropType.CAR_FUEL) <= 0
            || player.StageCurrent.GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_CURRENT_NO) != stageNo || !player.StageCurrent.GetStageCurrentTable().ContainsKey((short)raceNo)
            || !GameTables.Cars.GetCarTable()[carNo].GetLevelStatTableInfo().GetLevelStatTable().TryGetValue((short)car.GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL), out stat))
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }

        car.SetPropTable((short)PropType.CAR_FUEL, car.GetPropTable((short)PropType.CAR_FUEL) - 1);
        player.RaceKey = random.Next(1, int.MaxValue);
        player.RaceStage = stageNo;
        player.RaceNo = raceNo;
        player.RaceCar = carNo;

        Props(ans.GetAnswerInfo(), 732, player.RaceKey);
        ans.SetMoneyInfo(player.Money);
        ans.GetCarTableInfo().SetCarTable(carNo, car);
        ans.SetCarLevelStatInfo(stat);
        ans.SetGameItems(req.GetGameItems());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_player_stage_race_finish_ans Handle(gc_ls_player_stage_race_finish_req req, Session session)
    {
        Player player = session.Player;
        player_request_info info = req.GetRequestInfo();
        gc_ls_player_stage_race_finish_ans ans = new gc_ls_player_stage_race_finish_ans();
        int stageNo = info.GetPropTable((short)601);
        int raceNo = info.GetPropTable((short)307);
        if (player.RaceKey == 0 || info.GetPropTable((short)732) != player.RaceKey || stageNo != player.RaceStage || raceNo != player.RaceNo)
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        player.RaceKey = 0;

        Dictionary<short, int> race = GameTables.StageRaces(stageNo).GetStageRaceTable()[(short)raceNo].GetPropTable();
        int cutLine = GameTables.StageRaceConditions(stageNo).GetRaceConditionTable()[(short)raceNo].GetConditionTable()[1];
        RaceMode mode = (RaceMode)race[211];
        int laps = info.GetPropTable((short)360);
        int time = info.GetPropTable((short)361);
        int rank = info.GetPropTable((short)363);
        bool cleared = (mode == RaceMode.Normal || mode == RaceMode.Boss) ? rank >= 1 && rank <= cutLine : laps >= race[357];

        if (laps >= race[357])
        {
            KeepRecord(player.StageRaceRecords, stageNo * 100 + raceNo, player, time, info);
        }

        int lackTime = 0;
        if (cleared)
        {
            lackTime = ClearStageRace(player, stageNo, raceNo, time / race[357]) * race[357];
        }

        int coins = cleared ? 100 * stageNo + 50 * (cutLine - rank) : 20;
        Props(player.Money, (int)ItemId.COIN, player.Money.GetPropTable((short)ItemId.COIN) + coins);
        AddExp(player, cleared ? 20 + 10 * stageNo : 5);

        player_stage_current_info row = player.StageCurrent.GetStageCurrentTable()[(short)raceNo];
        Props(ans.GetAnswerInfo(),
            761, player.Tutorial,
            504, row.GetPropTable((short)PlayerStageCurrent.Index.ACHIEVE_HIGHEST_FLAG_),
            617, lackTime,
            623, player.LeagueProgress);
        ans.SetLevelInfo(player.Level);
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetStageTableInfo(player.Stages);
        ans.SetStageCurTableInfo(player.StageCurrent);
        ans.SetTopRankTableInfo(Ranking(p => StageRaceTime(p, stageNo, raceNo), player, true));
        ans.SetSurroundRankTableInfo(Ranking(p => StageRaceTime(p, stageNo, raceNo), player, false));
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Race 0 ranks the whole stage: the laps and the time of the player's best runs of its races
    /// added up, so that the players further through the stage come first.
    /// </summary>
    gc_ls_player_stage_race_world_rank_ans Handle(gc_ls_player_stage_race_world_rank_req req, Session session)
    {
        int stageNo = req.GetRequestInfo().GetPropTable((short)PropertyInfo_Connect_request.STAGE_NO);
        int raceNo = req.GetRequestInfo().GetPropTable((short)PropertyInfo_Connect_request.RACE_NO);
        gc_ls_player_stage_race_world_rank_ans ans = new gc_ls_player_stage_race_world_rank_ans();
        ans.SetTopRankTableInfo(Ranking(p => StageRaceTime(p, stageNo, raceNo), session.Player, true));
        ans.SetSurroundRankTableInfo(Ranking(p => StageRaceTime(p, stageNo, raceNo), session.Player, false));
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_player_mission_race_world_rank_ans Handle(gc_ls_player_mission_race_world_rank_req req, Session session)
    {
        int missionNo = req.GetRequestInfo().GetPropTable((short)305);
        gc_ls_player_mission_race_world_rank_ans ans = new gc_ls_player_mission_race_world_rank_ans();
        Func<Player, player_world_rank_info> record = p => p.MissionRaceRecords.TryGetValue(missionNo, out player_world_rank_info row) ? row : null;
        ans.SetTopRankTableInfo(Ranking(record, session.Player, true));
        ans.SetSurroundRankTableInfo(Ranking(record, session.Player, false));
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Marks the race cleared and its best rank flag, opens the next race or, after the last one, the
    /// next stage. Returns the milliseconds per lap the time lacks for the next better flag.
    /// </summary>
    static int ClearStageRace(Player player, int stageNo, int raceNo, int lapTime)
    {
        int flag = 1;
        while (flag <= GameTables.StageRaceLapTimes.Length && lapTime > GameTables.StageRaceLapTimes[flag - 1])
        {
            flag++;
        }
        int lack = flag > 1 ? lapTime - GameTables.StageRaceLapTimes[flag - 2] : 0;

        player_stage_current_info row = player.StageCurrent.GetStageCurrentTable()[(short)raceNo];
        int best = row.GetPropTable((short)PlayerStageCurrent.Index.ACHIEVE_HIGHEST_FLAG_);
        Props(row,
            PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT, row.GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT) + 1,
            PlayerStageCurrent.Index.ACHIEVE_HIGHEST_FLAG_, best == 0 ? flag : Math.Min(best, flag));

        if (raceNo < GameTables.StageRaceCount)
        {
            if (!player.StageCurrent.GetStageCurrentTable().ContainsKey((short)(raceNo + 1)))
            {
                player.StageCurrent.SetStageCurrentTable((short)(raceNo + 1), Props(new player_stage_current_info(), PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT, 0));
            }
            return lack;
        }

        player_stage_info stage = player.Stages.GetStageTable()[(short)stageNo];
        Props(stage, PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT, stage.GetPropTable(PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT) + 1);
        short next = (short)(stageNo + 1);
        if (GameTables.Stages.GetStageTable().ContainsKey(next) && !player.Stages.GetStageTable().ContainsKey(next))
        {
            player.Stages.SetStageTable(next, Props(new player_stage_info(),
                PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT, 0,
                PLAYER_STAGE_PROP.PLAYER_STAGE_ARCHIVMENT_COUNT, 0));
        }
        return lack;
    }

    /// <summary>
    /// Adds to the player's total EXP (312) and sets the level (313) it reaches in the level table.
    /// </summary>
    static void AddExp(Player player, int exp)
    {
        int total = player.Level.GetPropTable(PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE) + exp;
        int level = 1;
        while (level < GameTables.MaxPlayerLevel
               && GameTables.PlayerLevels.GetLevelTable()[(short)(level + 1)].GetPropTable(PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE) <= total)
        {
            level++;
        }
        Props(player.Level, (int)PropType.USER_LEVEL, level, PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE, total);
    }

    /// <summary>
    /// Keeps the race's time as the player's record when it is his first or his best.
    /// </summary>
    static void KeepRecord(Dictionary<int, player_world_rank_info> records, int key, Player player, int time, player_request_info info)
    {
        player_world_rank_info old;
        if (records.TryGetValue(key, out old) && old.GetPropTable((short)361) <= time)
        {
            return;
        }
        player_world_rank_info row = Props(new player_world_rank_info(),
            212, (int)player.Id, 213, (int)(player.Id >> 32),
            360, info.GetPropTable((short)360), 361, time, 303, info.GetPropTable((short)303), 324, info.GetPropTable((short)324));
        row.SetTextTable(403, player.NickName);
        row.SetTextTable(356, player.CountryCode);
        records[key] = row;
    }

    static player_world_rank_info StageRaceTime(Player player, int stageNo, int raceNo)
    {
        player_world_rank_info row = null;
        if (raceNo > 0)
        {
            return player.StageRaceRecords.TryGetValue(stageNo * 100 + raceNo, out row) ? row : null;
        }

        player_world_rank_info stage = null;
        for (int race = 1; race <= GameTables.StageRaceCount; race++)
        {
            if (player.StageRaceRecords.TryGetValue(stageNo * 100 + race, out row))
            {
                if (stage == null)
                {
                    stage = new player_world_rank_info(row);
                }
                else
                {
                    stage.SetPropTable((short)360, stage.GetPropTable((short)360) + row.GetPropTable((short)360));
                    stage.SetPropTable((short)361, stage.GetPropTable((short)361) + row.GetPropTable((short)361));
                }
            }
        }
        return stage;
    }

    /// <summary>
    /// The players with a record, the most laps first and then the fastest, keyed and numbered (435)
    /// by rank: the top ones, or the ones around the given player (none when he has no record). The
    /// table's player rank is his.
    /// </summary>
    player_world_rank_table_info Ranking(Func<Player, player_world_rank_info> record, Player player, bool top)
    {
        List<KeyValuePair<Player, player_world_rank_info>> ranked = Players.Values
            .Select(p => new KeyValuePair<Player, player_world_rank_info>(p, record(p))).Where(r => r.Value != null)
            .OrderByDescending(r => r.Value.GetPropTable((short)360)).ThenBy(r => r.Value.GetPropTable((short)361)).ToList();
        int own = ranked.FindIndex(r => r.Key == player) + 1;
        player_world_rank_table_info table = new player_world_rank_table_info();
        table.SetPlayerRank(own);
        for (int rank = 1; rank <= ranked.Count; rank++)
        {
            if (top ? rank <= TopRankCount : own > 0 && Math.Abs(rank - own) <= SurroundRankCount)
            {
                player_world_rank_info row = new player_world_rank_info(ranked[rank - 1].Value);
                row.SetPropTable((short)435, rank);
                table.SetRankTable(rank, row);
            }
        }
        return table;
    }
}
