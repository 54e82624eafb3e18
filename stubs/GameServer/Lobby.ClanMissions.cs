// Stand-in for the game's servers: the clan missions. A clan member who clears a stage is offered a
// clan mission (the finish's key 618); making it starts mission n of the clan (the clan's n-th), open
// for a day, on the race GameTables.ClanMissionRaces gives for the key. Any member may race it; a finish
// within its goal time (361) and laps completes it, and each member then takes its reward once: the
// race's clan badges (money 321), by the place of the member's best time among the clears. Members
// outside a clan get you_have_no_clan; races on a mission that ended get clan_mission_expired or, once
// completed, already_clan_mission_completed.
using System.Collections.Generic;
using System.Linq;
using tellalix.protocol;

public partial class GameServer
{
    public const int ClanMissionSeconds = 24 * 3600;

    /// <summary>
    /// Each clan's missions by clan number, in the order made (a mission's number is its place, from 1).
    /// </summary>
    readonly Dictionary<int, List<ClanMission>> clanMissions = new Dictionary<int, List<ClanMission>>();

    class ClanMission
    {
        public int Key;
        public string Maker;
        public int Close;
        public int Done;
        public List<player_clan_mission_history_info> History = new List<player_clan_mission_history_info>();
        public HashSet<long> Rewarded = new HashSet<long>();

        public game_clan_mission_race_info Race { get { return GameTables.ClanMissionRaces[Key - 1]; } }
    }

    /// <summary>
    /// The number of the clan's last mission (0 before the first); -1 outside a clan.
    /// </summary>
    int MaxClanMissionNo(Player player)
    {
        return player.ClanNo == 0 ? -1 : ClanMissions(player).Count;
    }

    List<ClanMission> ClanMissions(Player player)
    {
        List<ClanMission> missions;
        if (!clanMissions.TryGetValue(player.ClanNo, out missions))
        {
            clanMissions[player.ClanNo] = missions = new List<ClanMission>();
        }
        return missions;
    }

    /// <summary>
    /// The clan's mission of that number, or the error to answer (0 when there is one).
    /// </summary>
    short FindClanMission(Player player, int missionNo, out ClanMission mission)
    {
        mission = null;
        if (player.ClanNo == 0)
        {
            return tellalix.error_code.lobby.you_have_no_clan;
        }
        if (missionNo < 1 || missionNo > ClanMissions(player).Count)
        {
            return tellalix.error_code.lobby.invalid_data_error;
        }
        mission = ClanMissions(player)[missionNo - 1];
        return 0;
    }

    gc_ls_player_make_clan_mission_ans Handle(gc_ls_player_make_clan_mission_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_make_clan_mission_ans ans = new gc_ls_player_make_clan_mission_ans();
        int key = req.GetRequestInfo().GetPropTable((short)PropertyInfo_Connect_request.CLAN_EXIST_MISSION_INDEX);
        if (player.ClanNo == 0 || key == 0 || key != player.ClanMissionKey)
        {
            ans.SetResult(player.ClanNo == 0 ? tellalix.error_code.lobby.you_have_no_clan : tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        player.ClanMissionKey = 0;
        ClanMissions(player).Add(new ClanMission { Key = key, Maker = player.NickName, Close = Now() + ClanMissionSeconds });
        Props(ans.GetAnswerInfo(), (int)PropertyInfo_Answer_ls_to_gc.MISSION_NO, ClanMissions(player).Count,
            (int)PropertyInfo_Answer_ls_to_gc.REMAIN_SEC, ClanMissionSeconds);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The missions under way, then the ones that ended (completed or timed out): number, level, the
    /// clears so far, state (1 completed, 2 rewarded), seconds left, badges, track and maker.
    /// </summary>
    gc_ls_player_clan_mission_table_ans Handle(gc_ls_player_clan_mission_table_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_mission_table_ans ans = new gc_ls_player_clan_mission_table_ans();
        if (player.ClanNo == 0)
        {
            ans.SetResult(tellalix.error_code.lobby.you_have_no_clan);
            return ans;
        }
        List<game_clan_mission_summary_info> open = new List<game_clan_mission_summary_info>(), ended = new List<game_clan_mission_summary_info>();
        List<ClanMission> missions = ClanMissions(player);
        for (int i = 0; i < missions.Count; i++)
        {
            ClanMission mission = missions[i];
            game_clan_mission_summary_info summary = Props(new game_clan_mission_summary_info(),
                (int)Stat.MISSION_NO, i + 1, (int)enums.GAME_CLAN_MISSION_SUMMARY_I.DIFFICULTY, mission.Key,
                (int)Stat.CLAN_MISSION_LEVEL, mission.Key,
                (int)Stat.CLAN_MISSION_VALID_TARGET_COUNT, mission.History.Count(h => h.GetPropTable((short)Stat.PLAYER_RESULT_CODE) == 1),
                (int)Stat.MISSION_STATE, ClanMissionState(mission, player),
                (int)Stat.NEXT_MISSION_APPEAR_INTERVAL, mission.Done == 0 ? System.Math.Max(0, mission.Close - Now()) : 0,
                (int)Stat.REWARD_CLAN_BADGE, mission.Race.GetPropTable((short)Stat.REWARD_CLAN_BADGE),
                (int)Stat.STAGE_NO, mission.Race.GetPropTable(308));
            summary.SetTextTable((short)Stat.MISSION_SLOT_NAME, mission.Maker);
            (mission.Done == 0 && mission.Close > Now() ? open : ended).Add(summary);
        }
        ans.GetAvailableListInfo().SetListInfo(open.ToArray());
        ans.GetDisableListInfo().SetListInfo(ended.ToArray());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    static int ClanMissionState(ClanMission mission, Player player)
    {
        return mission.Done == 0 ? 0 : mission.Rewarded.Contains(player.Id) ? 2 : 1;
    }

    gc_ls_player_clan_mission_ans Handle(gc_ls_player_clan_mission_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_mission_ans ans = new gc_ls_player_clan_mission_ans();
        ClanMission mission;
        short error = FindClanMission(player, req.GetRequestInfo().GetPropTable((short)Stat.MISSION_NO), out mission);
        if (error != 0)
        {
            ans.SetResult(error);
            return ans;
        }
        Props(ans.GetAnswerInfo(),
            (int)Stat.VALID_CLAN_MEMBER_COUNT, Players.Values.Count(p => p.ClanNo == player.ClanNo),
            (int)Stat.CLAN_MISSION_LOSE_COUNT, mission.History.Count(h => h.GetPlayerNo() == player.Id && h.GetPropTable((short)Stat.PLAYER_RESULT_CODE) != 1));
        game_clan_mission_info info = Props(ans.GetMissionInfo(),
            (int)Stat.MISSION_NO, req.GetRequestInfo().GetPropTable((short)Stat.MISSION_NO),
            (int)enums.GAME_CLAN_MISSION_INFO_I.DIFFICULTY, mission.Key,
            (int)enums.GAME_CLAN_MISSION_INFO_I.MISSION_LEVEL, mission.Key,
            (int)enums.GAME_CLAN_MISSION_INFO_I.JOIN_COUNT, mission.History.Select(h => h.GetPlayerNo()).Distinct().Count(),
            (int)enums.GAME_CLAN_MISSION_INFO_I.RESULT_STATE, ClanMissionState(mission, player),
            (int)enums.GAME_CLAN_MISSION_INFO_I.RESULT_STATE_UTC_TIME, mission.Done != 0 ? mission.Done : mission.Close <= Now() ? mission.Close : 0);
        info.SetTextTable((short)enums.GAME_CLAN_MISSION_INFO_S.GAME_ID, mission.Maker);
        info.SetRaceInfo(mission.Race);
        ans.GetHistoryListInfo().SetListInfo(mission.History.ToArray());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// A completed mission's reward, once a member: the badges, and the place (1 to 3) of the member's
    /// best clear among the clears (3 without one).
    /// </summary>
    gc_ls_player_clan_mission_obtain_reward_ans Handle(gc_ls_player_clan_mission_obtain_reward_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_mission_obtain_reward_ans ans = new gc_ls_player_clan_mission_obtain_reward_ans();
        ClanMission mission;
        short error = FindClanMission(player, req.GetRequestInfo().GetPropTable((short)Stat.MISSION_NO), out mission);
        if (error == 0 && (mission.Done == 0 || mission.Rewarded.Contains(player.Id)))
        {
            error = mission.Done == 0 ? tellalix.error_code.lobby.invalid_data_error : tellalix.error_code.lobby.already_clan_mission_completed;
        }
        if (error != 0)
        {
            ans.SetResult(error);
            return ans;
        }
        mission.Rewarded.Add(player.Id);
        List<long> places = mission.History.Where(h => h.GetPropTable((short)Stat.PLAYER_RESULT_CODE) == 1)
            .OrderBy(h => h.GetPropTable((short)Stat.RACE_RECORD_TIME)).Select(h => h.GetPlayerNo()).Distinct().ToList();
        int place = places.Contains(player.Id) ? System.Math.Min(places.IndexOf(player.Id) + 1, 3) : 3;
        int badges = mission.Race.GetPropTable((short)Stat.REWARD_CLAN_BADGE);
        AddMoney(player, 321, badges);
        Props(ans.GetAnswerInfo(), (int)Stat.REWARD_CLAN_BADGE, badges, (int)Stat.CLAN_MISSION_REWARD_TARGET, place);
        ans.SetMoneyInfo(player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// A race on a mission under way: the player alone against the goal time.
    /// </summary>
    gc_ls_player_clan_mission_race_start_ans Handle(gc_ls_player_clan_mission_race_start_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_mission_race_start_ans ans = new gc_ls_player_clan_mission_race_start_ans();
        ClanMission mission;
        short error = FindClanMission(player, req.GetRequestInfo().GetPropTable((short)Stat.MISSION_NO), out mission);
        if (error == 0)
        {
            error = ClanMissionOpen(mission);
        }
        if (error == 0 && !StartRace(player, req.GetRequestInfo(), req.GetGameItems(), ans.GetAnswerInfo(), ans.GetCarLevelStatInfo(), req.GetRentPlayerNo()))
        {
            error = tellalix.error_code.lobby.invalid_data_error;
        }
        if (error != 0)
        {
            ans.SetResult(error);
            return ans;
        }
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetGameItems(req.GetGameItems());
        Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.ClanMissionStart));
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    short ClanMissionOpen(ClanMission mission)
    {
        return mission.Done != 0 ? tellalix.error_code.lobby.already_clan_mission_completed
            : mission.Close <= Now() ? tellalix.error_code.lobby.clan_mission_expired : (short)0;
    }

    /// <summary>
    /// The race goes into the mission's history (362: 1 cleared); a clear within the goal time completes
    /// the mission. Coins (372): 100 a mission level for a clear, 20 otherwise; 606 tells the clear.
    /// </summary>
    gc_ls_player_clan_mission_race_finish_ans Handle(gc_ls_player_clan_mission_race_finish_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_mission_race_finish_ans ans = new gc_ls_player_clan_mission_race_finish_ans();
        player_request_info info = req.GetRequestInfo();
        ClanMission mission;
        short error = FindClanMission(player, info.GetPropTable((short)Stat.MISSION_NO), out mission);
        if (error == 0 && !FinishRace(player, info))
        {
            error = tellalix.error_code.lobby.invalid_data_error;
        }
        if (error == 0)
        {
            error = ClanMissionOpen(mission);
        }
        if (error != 0)
        {
            ans.SetResult(error);
            return ans;
        }
        int time = info.GetPropTable(361);
        bool cleared = info.GetPropTable(360) >= mission.Race.GetPropTable(357) && time <= mission.Race.GetPropTable((short)enums.GAME_CLAN_MISSION_RACE_INFO_I.BEST_TIME);
        player_clan_mission_history_info entry = Props(new player_clan_mission_history_info(),
            (int)Stat.PLAYER_LEVEL, player.LevelNo, (int)Stat.PLAYER_CAR_NO, info.GetPropTable(303), (int)Stat.CAR_LEVEL, info.GetPropTable(324),
            (int)Stat.RACE_RECORD_TIME, time, (int)Stat.CLAN_JOB_CODE, player.ClanClass, (int)Stat.PLAYER_RESULT_CODE, cleared ? 1 : 0);
        entry.SetPlayerNo(player.Id);
        entry.SetTextTable((short)Stat.PLAYER_COUNTRY, player.CountryCode);
        entry.SetTextTable((short)Stat.PLAYER_NAME, player.NickName);
        mission.History.Add(entry);
        if (cleared)
        {
            mission.Done = Now();
        }
        int coins = cleared ? 100 * mission.Key : 20;
        AddMoney(player, (int)ItemId.COIN, coins);
        Props(ans.GetAnswerInfo(), 606, cleared ? 1 : 0, 372, coins, 15153, 0);
        ans.SetMoneyInfo(player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
