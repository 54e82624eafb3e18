// Stand-in for the game's servers: the special missions (GameTables.SpecialMissions). A player's run at
// a mission opens its races in order, as a stage's; the run's last race clears the mission: a trophy
// (a gem) while the day's trophies (742) are short of the mission's (744), the mission's coupons (390),
// its best rank, and a new run. A mission past its close time (359) answers expired_mission.
using System.Collections.Generic;
using System.Linq;
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_mission_table_ans Handle(gc_ls_player_mission_table_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_mission_table_ans ans = new gc_ls_player_mission_table_ans();
        foreach (short missionNo in GameTables.SpecialMissions.GetMissionTable().Keys)
        {
            Progress(player, missionNo);
        }
        ans.SetMissionTableInfo(GameTables.SpecialMissions);
        ans.SetProgressTableInfo(player.SpecialMissions);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_player_mission_race_start_ans Handle(gc_ls_player_mission_race_start_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_mission_race_start_ans ans = new gc_ls_player_mission_race_start_ans();
        player_request_info info = req.GetRequestInfo();
        game_mission_info mission;
        player_mission_progress_race_info race = null;
        if (GameTables.SpecialMissions.GetMissionTable((short)info.GetPropTable(305), out mission) && mission.GetPropTable(359) <= Now())
        {
            ans.SetResult(tellalix.error_code.lobby.expired_mission);
            return ans;
        }
        if (mission == null || !Progress(player, (short)info.GetPropTable(305)).GetRaceProgressTable((short)info.GetPropTable(307), out race)
            || race.GetPropTable(606) > 0 || !StartRace(player, info, req.GetGameItems(), ans.GetAnswerInfo(), ans.GetCarLevelStatInfo(), req.GetRentPlayerNo()))
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetGameItems(req.GetGameItems());
        Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.SpecialMissionStart));
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_player_mission_race_finish_ans Handle(gc_ls_player_mission_race_finish_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_mission_race_finish_ans ans = new gc_ls_player_mission_race_finish_ans();
        player_request_info info = req.GetRequestInfo();
        short missionNo = (short)info.GetPropTable(305), raceNo = (short)info.GetPropTable(307);
        game_mission_info mission;
        player_mission_progress_race_info race = null;
        if (!FinishRace(player, info) || !GameTables.SpecialMissions.GetMissionTable(missionNo, out mission)
            || !Progress(player, missionNo).GetRaceProgressTable(raceNo, out race))
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        if (mission.GetPropTable(359) <= Now())
        {
            ans.SetResult(tellalix.error_code.lobby.expired_mission);
            return ans;
        }
        player_mission_progress_info progress = Progress(player, missionNo);
        int lack;
        int rank = RaceClear(info, mission.GetRaceTableInfo().GetMissionRaceTable()[raceNo].GetPropTable(), mission.GetRaceConditionTable().GetRaceConditionTable()[raceNo], out lack);
        Props(ans.GetAnswerInfo(), 617, lack, 504, rank, 606, rank > 0 ? 1 : 0);
        Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.SpecialMissionFinish));
        if (rank > 0)
        {
            Props(race, 606, 1, 504, rank, 361, info.GetPropTable(361));
            if (mission.GetRaceTableInfo().GetMissionRaceTable().ContainsKey((short)(raceNo + 1)))
            {
                progress.SetRaceProgressTable((short)(raceNo + 1), Props(new player_mission_progress_race_info(), 606, 0));
            }
            else
            {
                ClearSpecialMission(player, mission, progress, ans.GetAnswerInfo());
            }
        }
        RaceGain(player, rank > 0, mission.GetPropTable((short)PropertyInfo_Game_mission.DIFFICULT) * 5);
        player.CountDailyQuest(1);
        Props(ans.GetAnswerInfo(), 618, player.ClanMissionKey, 623, Opened(player, 20071), 624, Opened(player, 20072), 625, Opened(player, 20073));
        WorldRanks(player, -missionNo, ans.GetTopRankTableInfo(), ans.GetSurroundRankTableInfo());
        ans.SetProgressInfo(progress);
        if (rank == 0)
        {
            ans.SetLimitedItemInfo(TakeLimitedOffer(player, ans.GetAnswerInfo()));
        }
        ans.SetLevelInfo(player.Level);
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The run's rank is its races' average; the run's time goes to the mission's world rank, the
    /// trophy (694/695: the gem reward) is paid while the day's trophies last, and the stored run starts
    /// anew (the cleared one still goes out in this answer).
    /// </summary>
    void ClearSpecialMission(Player player, game_mission_info mission, player_mission_progress_info progress, player_answer_info answer)
    {
        short missionNo = (short)mission.GetPropTable(305);
        int rank = (int)System.Math.Round(progress.GetRaceProgressTable().Values.Average(r => r.GetPropTable(504)), System.MidpointRounding.AwayFromZero);
        player.RecordTime(-missionNo, progress.GetRaceProgressTable().Values.Sum(r => r.GetPropTable(361)));
        AddMoney(player, (int)ItemId.EVENT_COUPON, mission.GetPropTable(390));
        int trophies = progress.GetPropTable(742);
        if (trophies < mission.GetPropTable(744))
        {
            trophies++;
            AddMoney(player, (int)ItemId.GEM, 1);
            Props(answer, 694, (int)ItemId.GEM, 695, 1);
        }
        int best = progress.GetPropTable(504);
        Props(progress, 742, trophies, 504, best == 0 ? rank : System.Math.Min(best, rank));
        Props(answer, 504, rank);
        player_mission_progress_info run = Props(new player_mission_progress_info(), 742, trophies, 504, progress.GetPropTable(504));
        run.SetRaceProgressTable(1, Props(new player_mission_progress_race_info(), 606, 0));
        player.SpecialMissions.SetProgressTable(missionNo, run);
    }

    gc_ls_player_mission_race_world_rank_ans Handle(gc_ls_player_mission_race_world_rank_req req, Session session)
    {
        gc_ls_player_mission_race_world_rank_ans ans = new gc_ls_player_mission_race_world_rank_ans();
        WorldRanks(session.Player, -req.GetRequestInfo().GetPropTable(305), ans.GetTopRankTableInfo(), ans.GetSurroundRankTableInfo());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The player's run at a mission, begun with its first race open; the day's trophies start again
    /// each day.
    /// </summary>
    static player_mission_progress_info Progress(Player player, short missionNo)
    {
        int day = Now() / (24 * 3600);
        if (player.TrophyDay != day)
        {
            player.TrophyDay = day;
            foreach (player_mission_progress_info run in player.SpecialMissions.GetProgressTable().Values)
            {
                run.SetPropTable(742, 0);
            }
        }
        player_mission_progress_info progress;
        if (!player.SpecialMissions.GetProgressTable(missionNo, out progress))
        {
            progress = Props(new player_mission_progress_info(), 742, 0, 504, 0);
            progress.SetRaceProgressTable(1, Props(new player_mission_progress_race_info(), 606, 0));
            player.SpecialMissions.SetProgressTable(missionNo, progress);
        }
        return progress;
    }
}
