// Stand-in for the game's servers: the clan match races' starts and finishes. The record race (phase
// 1) sets the member's time on the clan's track; in phase 2 an attack beats an enemy entry's record
// time for the clan's points, and a revenge beats the time of the attacker who won against the
// member. A start takes the car's fuel for a race and gives the race its server key, which the
// finish must bring back.
using tellalix.protocol;
using lobby = tellalix.error_code.lobby;

public partial class GameServer
{
    gc_ls_player_clan_match_record_race_start_ans Handle(gc_ls_player_clan_match_record_race_start_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_match_record_race_start_ans ans = new gc_ls_player_clan_match_record_race_start_ans();
        short error = player.Clan == null ? lobby.you_have_no_clan : player.Clan.SeasonStatus != 1 ? lobby.clan_match_already_started : StartClanRace(player, req.GetRequestInfo(), null);
        if (error == 0)
        {
            FillClanRaceStart(player, req.GetRequestInfo(), player.ClanRecordGhost, ans.GetAnswerInfo(), ans.GetGhostTableInfo(), ans.GetCarLevelStatInfo());
            ans.SetCarTableInfo(player.Cars);
            ans.SetGameItems(req.GetGameItems());
            Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.ClanRecordRaceStart));
        }
        ans.SetMoneyInfo(player.Money);
        ans.SetResult(error == 0 ? (short)eErrorCode.OK : error);
        return ans;
    }

    gc_ls_player_clan_match_attack_race_start_ans Handle(gc_ls_player_clan_match_attack_race_start_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_match_attack_race_start_ans ans = new gc_ls_player_clan_match_attack_race_start_ans();
        ClanMatchRace race = clanMatchRaces.Find(other => other.No == req.GetRequestInfo().GetPropTable(412) && other.Attacker == player);
        short error = BattleError(player);
        if (error == 0 && (race == null || race.Chances <= 0 || race.Result == 1 || race.Result == 3))
        {
            error = lobby.invalid_data_error;
        }
        if (error == 0)
        {
            error = StartClanRace(player, req.GetRequestInfo(), race);
        }
        if (error == 0)
        {
            FillClanRaceStart(player, req.GetRequestInfo(), race.Defender.ClanRecordGhost, ans.GetAnswerInfo(), ans.GetGhostTableInfo(), ans.GetCarLevelStatInfo());
            ans.SetCarTableInfo(player.Cars);
            ans.SetGameItems(req.GetGameItems());
            Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.ClanAttackRaceStart));
        }
        ans.SetMoneyInfo(player.Money);
        ans.SetResult(error == 0 ? (short)eErrorCode.OK : error);
        return ans;
    }

    gc_ls_player_clan_match_defence_race_start_ans Handle(gc_ls_player_clan_match_defence_race_start_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_match_defence_race_start_ans ans = new gc_ls_player_clan_match_defence_race_start_ans();
        ClanMatchRace race = clanMatchRaces.Find(other => other.No == req.GetRequestInfo().GetPropTable(412) && other.Defender == player);
        short error = BattleError(player);
        if (error == 0 && (race == null || race.Result != 1))
        {
            error = lobby.invalid_data_error;
        }
        if (error == 0)
        {
            error = StartClanRace(player, req.GetRequestInfo(), race);
        }
        if (error == 0)
        {
            FillClanRaceStart(player, req.GetRequestInfo(), race.AttackerGhost, ans.GetAnswerInfo(), ans.GetGhostTableInfo(), ans.GetCarLevelStatInfo());
            ans.SetCarTableInfo(player.Cars);
            ans.SetGameItems(req.GetGameItems());
            Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.ClanDefenceRaceStart));
        }
        ans.SetMoneyInfo(player.Money);
        ans.SetResult(error == 0 ? (short)eErrorCode.OK : error);
        return ans;
    }

    /// <summary>
    /// Takes the car's fuel for a race and gives the race a new server key; 0 when it may start.
    /// </summary>
    short StartClanRace(Player player, player_request_info request, ClanMatchRace race)
    {
        player_car_info car;
        if (!player.Cars.GetCarTable().TryGetValue((short)request.GetPropTable((short)message_id_const.PROPERTY_CAR_NO), out car)
            || !UseFuel((short)request.GetPropTable((short)message_id_const.PROPERTY_CAR_NO), car))
        {
            return lobby.invalid_data_error;
        }
        player.ClanRaceKey = NewId();
        player.ClanMatchRace = race;
        return 0;
    }

    /// <summary>
    /// The start answer's key (732), no team skill (709 to 711), the car's level stats and the
    /// opponent's ghost as its finish sent it (packed: a 4-byte length and a BZip2 stream).
    /// </summary>
    void FillClanRaceStart(Player player, player_request_info request, byte[] ghost, player_answer_info answer, player_ghost_play_table_info ghostTable, game_car_level_stat_info levelStat)
    {
        Props(answer, 732, player.ClanRaceKey, 709, 0, 710, 0, 711, 0);
        short carNo = (short)request.GetPropTable((short)message_id_const.PROPERTY_CAR_NO);
        game_car_level_stat_info stat;
        if (GameTables.Cars.GetCarTable()[carNo].GetLevelStatTableInfo().GetLevelStatTable((short)CarLevel(player, carNo), out stat))
        {
            levelStat.CopyFrom(stat);
        }
        ghostTable.SetGhostInfo(ghost);
    }

    /// <summary>
    /// The finish must bring the key its start gave; the race then counts once.
    /// </summary>
    static bool FinishClanRace(Player player, player_request_info request)
    {
        bool started = player.ClanRaceKey != 0 && request.GetPropTable(732) == player.ClanRaceKey;
        player.ClanRaceKey = 0;
        return started;
    }

    /// <summary>
    /// A better time than the member's record (or the first) becomes the record, with its car and
    /// ghost; the race's coins are paid either way. 362 is the record before this race.
    /// </summary>
    gc_ls_player_clan_match_record_race_finish_ans Handle(gc_ls_player_clan_match_record_race_finish_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_match_record_race_finish_ans ans = new gc_ls_player_clan_match_record_race_finish_ans();
        int time = req.GetRequestInfo().GetPropTable((short)message_id_const.PROPERTY_CLAN_RACE_TIME);
        if (player.Clan == null || !FinishClanRace(player, req.GetRequestInfo()) || player.ClanMatchRace != null || time <= 0)
        {
            ans.SetResult(lobby.invalid_data_error);
            return ans;
        }
        Props(ans.GetAnswerInfo(), 362, player.ClanRecordTime);
        if (player.ClanRecordTime == 0 || time < player.ClanRecordTime)
        {
            player.ClanRecordTime = time;
            player.ClanRecordCar = (short)req.GetRequestInfo().GetPropTable((short)message_id_const.PROPERTY_CAR_NO);
            player.ClanRecordGhost = req.GetGhostTableInfo().GetGhostInfo() ?? new byte[0];
        }
        AddCoins(player, player.Clan.Race.GetPropTable(372));
        ans.SetMoneyInfo(player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Beating the defender's record time wins the race (1) and its points for the clan; a slower
    /// time loses it (2). Either way it takes one of the race's chances (533 answers those left).
    /// </summary>
    gc_ls_player_clan_match_attack_race_finish_ans Handle(gc_ls_player_clan_match_attack_race_finish_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_match_attack_race_finish_ans ans = new gc_ls_player_clan_match_attack_race_finish_ans();
        ClanMatchRace race = player.ClanMatchRace;
        int time = req.GetRequestInfo().GetPropTable((short)message_id_const.PROPERTY_CLAN_RACE_TIME);
        if (!FinishClanRace(player, req.GetRequestInfo()) || race == null || race.Attacker != player || time <= 0)
        {
            ans.SetResult(lobby.invalid_data_error);
            return ans;
        }
        race.Chances--;
        if (time < race.Defender.ClanRecordTime)
        {
            race.Result = 1;
            race.Points = GameTables.ClanAttackPoints;
            race.AttackerTime = time;
            race.AttackerGhost = req.GetGhostTableInfo().GetGhostInfo() ?? new byte[0];
            player.Clan.MatchPoint += race.Points;
            AddCoins(player, player.Clan.Race.GetPropTable(372));
        }
        else
        {
            race.Result = 2;
        }
        Props(ans.GetAnswerInfo(), (int)clan_match_result_const.CLAN_MATCH_INT32_RESULT, race.Result, 533, race.Chances);
        ans.SetMoneyInfo(player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Beating the time of the attacker who won against the member takes revenge (3) and its points
    /// for the clan; a slower time leaves the race lost (2).
    /// </summary>
    gc_ls_player_clan_match_defence_race_finish_ans Handle(gc_ls_player_clan_match_defence_race_finish_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_clan_match_defence_race_finish_ans ans = new gc_ls_player_clan_match_defence_race_finish_ans();
        ClanMatchRace race = player.ClanMatchRace;
        int time = req.GetRequestInfo().GetPropTable((short)message_id_const.PROPERTY_CLAN_RACE_TIME);
        if (!FinishClanRace(player, req.GetRequestInfo()) || race == null || race.Defender != player || time <= 0)
        {
            ans.SetResult(lobby.invalid_data_error);
            return ans;
        }
        bool revenged = time < race.AttackerTime;
        if (revenged)
        {
            race.Result = 3;
            race.RevengePoints = GameTables.ClanRevengePoints;
            player.Clan.MatchPoint += race.RevengePoints;
            AddCoins(player, player.Clan.Race.GetPropTable(372));
        }
        Props(ans.GetAnswerInfo(), (int)clan_match_result_const.CLAN_MATCH_INT32_RESULT, revenged ? 3 : 2);
        ans.SetMoneyInfo(player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    static void AddCoins(Player player, int coins)
    {
        player.Money.SetPropTable((short)ItemId.COIN, player.Money.GetPropTable((short)ItemId.COIN) + coins);
    }
}
