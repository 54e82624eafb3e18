// Stand-in for the game's servers: the challenge cup. Each cup class runs one cup a season
// (GameTables.Cups); a player joins a class's cup for its cost and has its chances, each race start
// uses one, and a finish keeps the player's best time. A cup's entrants are the table's rivals and
// the players who joined it, ranked by best time (no time last). Raising CupSeason starts the next
// season's cups: the cups joined before are the players' history.
using System.Collections.Generic;
using tellalix.protocol;

public partial class GameServer
{
    const short CupInvalid = tellalix.error_code.lobby.expired_cup;

    /// <summary>
    /// The current cup season.
    /// </summary>
    public int CupSeason;

    /// <summary>
    /// The server's cups are in their second season; ROOKIE (Lobby.Clan.cs) raced the first
    /// season's class 1 cup.
    /// </summary>
    void SeedCups()
    {
        CupSeason = 1;
        Players[1101].CupEntries[GameTables.CupNo(0, 1)] = new Player.CupEntry { ClassNo = 1, BestTime = 93500, CarNo = GameTables.CarNos[0], CarLevel = 1, CloseTime = Now() - 24 * 3600 };
    }

    gc_ls_game_cup_ans Handle(gc_ls_game_cup_req req, Session session)
    {
        gc_ls_game_cup_ans ans = new gc_ls_game_cup_ans();
        ans.SetClassTableInfo(GameTables.Cups(Now(), CupSeason));
        ans.SetResult((short)eRESULT.SUCC);
        return ans;
    }

    /// <summary>
    /// The class of the cup joined last (396) and, for each cup of this season the player joined,
    /// its entrants with the player's remaining chances (533).
    /// </summary>
    gc_ls_player_cup_rank_summary_ans Handle(gc_ls_player_cup_rank_summary_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_cup_rank_summary_ans ans = new gc_ls_player_cup_rank_summary_ans();
        Props(ans.GetAnswerInfo(), (int)EANSWER_INFO.CLASSNO, player.CupClass);
        for (short classNo = 1; classNo <= 3; classNo++)
        {
            Player.CupEntry entry;
            if (!player.CupEntries.TryGetValue(GameTables.CupNo(CupSeason, classNo), out entry))
            {
                continue;
            }
            player_cup_rank_table_info table = new player_cup_rank_table_info();
            List<CupRow> rows = CupRanking(GameTables.CupNo(CupSeason, classNo), classNo);
            for (int i = 0; i < rows.Count; i++)
            {
                table.SetRankTable((short)(i + 1), Props(new player_cup_rank_info(),
                    212, (int)rows[i].Id, 213, (int)(rows[i].Id >> 32), 313, rows[i].Level,
                    361, rows[i].Time, 434, i + 1, 533, rows[i].Id == player.Id ? entry.Chances : 0));
            }
            ans.GetRankSummaryTable().SetRankSummaryTable(classNo, table);
        }
        ans.SetResult((short)eRESULT.SUCC);
        return ans;
    }

    /// <summary>
    /// Joins the class's cup for its cost (in the cost type's money) and gives the class's chances;
    /// the player's level must reach the class's limit level. Joining again costs nothing.
    /// </summary>
    gc_ls_player_cup_join_ans Handle(gc_ls_player_cup_join_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_cup_join_ans ans = new gc_ls_player_cup_join_ans();
        short classNo = (short)req.GetRequestInfo().GetPropTable((short)EREQ_INFO.CLASSNO);
        short cupNo = (short)req.GetRequestInfo().GetPropTable((short)EREQ_INFO.SERVERID);
        game_cup_info cup = CurrentCup(classNo, cupNo);
        if (cup == null)
        {
            ans.SetResult(CupInvalid);
            return ans;
        }
        Player.CupEntry entry;
        if (!player.CupEntries.TryGetValue(cupNo, out entry))
        {
            int cost = cup.GetPropTable((short)EGAME_CUP.COST);
            short costType = (short)cup.GetPropTable(512);
            if (player.LevelNo < cup.GetPropTable((short)EGAME_CUP.LIMIT_LEVEL))
            {
                ans.SetResult(tellalix.error_code.lobby.invalid_player_level);
                return ans;
            }
            if (player.Money.GetPropTable(costType) < cost)
            {
                ans.SetResult(tellalix.error_code.common.mismatch_server_data);
                return ans;
            }
            player.Money.SetPropTable(costType, player.Money.GetPropTable(costType) - cost);
            entry = new Player.CupEntry();
            entry.ClassNo = classNo;
            entry.Chances = GameTables.CupChances;
            entry.CloseTime = Now() + GameTables.CupDays * 24 * 3600;
            player.CupEntries[cupNo] = entry;
        }
        player.CupClass = classNo;
        Props(ans.GetAnswerInfo(), (int)EANSWER_INFO.REMIAN_COUNT, entry.Chances);
        Props(ans.GetAnswerInfo(), (int)EANSWER_INFO.GOAL_CONDITION_ID, player.Achieve(GameTables.Achievement.CupJoin));
        ans.SetMoneyInfo(player.Money);
        ans.SetResult((short)eRESULT.SUCC);
        return ans;
    }

    gc_ls_player_cup_class_rank_ans Handle(gc_ls_player_cup_class_rank_req req, Session session)
    {
        gc_ls_player_cup_class_rank_ans ans = new gc_ls_player_cup_class_rank_ans();
        short classNo = (short)req.GetRequestInfo().GetPropTable((short)EREQ_INFO.CLASSNO);
        short cupNo = (short)req.GetRequestInfo().GetPropTable((short)EREQ_INFO.SERVERID);
        if (CurrentCup(classNo, cupNo) == null)
        {
            ans.SetResult(CupInvalid);
            return ans;
        }
        CupRankTable(ans.GetRankTable().SetRankTable, cupNo, classNo);
        ans.SetResult((short)eRESULT.SUCC);
        return ans;
    }

    /// <summary>
    /// The cups of past seasons the player joined, numbered from 1: class (396), cup (531), the
    /// player's final rank (434) and best time (361), the close time (359) and the track.
    /// </summary>
    gc_ls_player_cup_history_rank_summary_ans Handle(gc_ls_player_cup_history_rank_summary_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_cup_history_rank_summary_ans ans = new gc_ls_player_cup_history_rank_summary_ans();
        short historyNo = 0;
        foreach (KeyValuePair<short, Player.CupEntry> entry in player.CupEntries)
        {
            if (entry.Key == GameTables.CupNo(CupSeason, entry.Value.ClassNo))
            {
                continue;
            }
            List<CupRow> rows = CupRanking(entry.Key, entry.Value.ClassNo);
            int rank = rows.FindIndex(row => row.Id == player.Id) + 1;
            ans.GetHistorySummaryTable().SetRankTable(++historyNo, Props(GameTables.CupTrack(new player_cup_history_rank_summary_info(), entry.Value.ClassNo),
                396, entry.Value.ClassNo, 531, entry.Key, 434, rank, 361, entry.Value.BestTime,
                359, entry.Value.CloseTime, 622, Now(), 512, GameTables.CupCostType));
        }
        ans.SetResult((short)eRESULT.SUCC);
        return ans;
    }

    gc_ls_player_cup_history_rank_ans Handle(gc_ls_player_cup_history_rank_req req, Session session)
    {
        gc_ls_player_cup_history_rank_ans ans = new gc_ls_player_cup_history_rank_ans();
        short classNo = (short)req.GetRequestInfo().GetPropTable((short)EREQ_INFO.CLASSNO);
        short cupNo = (short)req.GetRequestInfo().GetPropTable((short)EREQ_INFO.SERVERID);
        CupRankTable(ans.GetHistoryTable().SetRankTable, cupNo, classNo);
        ans.SetResult((short)eRESULT.SUCC);
        return ans;
    }

    /// <summary>
    /// Uses one of the class's chances: the player must have joined the cup, have a chance left and
    /// race a car of the class's grade or lower, which takes its fuel and races at its level's
    /// stats. The rivals race against the player.
    /// </summary>
    gc_ls_player_cup_race_start_ans Handle(gc_ls_player_cup_race_start_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_cup_race_start_ans ans = new gc_ls_player_cup_race_start_ans();
        Dictionary<short, int> request = req.GetRequestInfo().GetPropTable();
        short classNo = (short)request[396];
        short cupNo = (short)request[531];
        short carNo = (short)request[303];
        game_cup_info cup = CurrentCup(classNo, cupNo);
        Player.CupEntry entry;
        player_car_info car;
        if (cup == null)
        {
            ans.SetResult(CupInvalid);
            return ans;
        }
        if (!player.CupEntries.TryGetValue(cupNo, out entry) || entry.Chances <= 0
            || !player.Cars.GetCarTable().TryGetValue(carNo, out car) || carNo / 1000 > cup.GetPropTable((short)EGAME_CUP.LIMIT_GRADE)
            || !UseFuel(carNo, car))
        {
            ans.SetResult(tellalix.error_code.common.mismatch_server_data);
            return ans;
        }
        entry.Chances--;
        PayItems(player, req.GetGameItems());
        LevelStat(carNo, car.GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL), ans.GetCarLevelStatInfo());
        player.CupRaceKey = NewId();
        Props(ans.GetAnswerInfo(), 732, player.CupRaceKey, 533, entry.Chances, 709, 0, 710, 0, 711, 0);
        Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.CupRaceStart));
        ans.SetMoneyInfo(player.Money);
        ans.GetCarTableInfo().SetCarTable(carNo, car);
        for (short i = 0; i < GameTables.CupRivalNames.Length; i++)
        {
            player_cup_position_car_info rival = Props(new player_cup_position_car_info(), 303, CupRivalCar(classNo), 324, 1);
            rival.SetTextTable(403, GameTables.CupRivalNames[i]);
            ans.GetPositionTableInfo().SetPositionTable((short)(i + 1), rival);
        }
        CupRankTable(ans.GetRankTable().SetRankTable, cupNo, classNo);
        ans.SetGameItems(req.GetGameItems());
        ans.SetResult((short)eRESULT.SUCC);
        return ans;
    }

    /// <summary>
    /// Keeps a better time as the player's best and pays coins by the finishing position (200 for
    /// first, 50 less for each place after). The answer gives the former best (362), how the rank
    /// changed (409: 5 up more than one place, 4 up one, 2 a better time at the same place, 1 no
    /// better time) and the cup's ranking after it.
    /// </summary>
    gc_ls_player_cup_race_finish_ans Handle(gc_ls_player_cup_race_finish_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_cup_race_finish_ans ans = new gc_ls_player_cup_race_finish_ans();
        Dictionary<short, int> request = req.GetRequestInfo().GetPropTable();
        short classNo = (short)request[396];
        short cupNo = (short)request[531];
        Player.CupEntry entry;
        if (CurrentCup(classNo, cupNo) == null)
        {
            ans.SetResult(CupInvalid);
            return ans;
        }
        if (request[732] != player.CupRaceKey || !player.CupEntries.TryGetValue(cupNo, out entry))
        {
            ans.SetResult(tellalix.error_code.common.mismatch_server_data);
            return ans;
        }
        player.CupRaceKey = 0;
        int time = request[361];
        int lastTime = entry.BestTime;
        int rankBefore = CupRank(cupNo, classNo, player);
        int change = 1;
        if (lastTime == 0 || time < lastTime)
        {
            entry.BestTime = time;
            entry.CarNo = request[303];
            entry.CarLevel = player.Cars.GetCarTable()[(short)entry.CarNo].GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL);
            int rankAfter = CupRank(cupNo, classNo, player);
            change = rankBefore - rankAfter > 1 ? 5 : rankBefore - rankAfter == 1 ? 4 : 2;
        }
        int coin = System.Math.Max(0, 250 - 50 * request[363]);
        player.Money.SetPropTable((short)ItemId.COIN, player.Money.GetPropTable((short)ItemId.COIN) + coin);
        player.CountDailyQuest(3);
        Props(ans.GetAnswerInfo(), 362, lastTime, 409, change);
        ans.SetLimitedItemInfo(TakeLimitedOffer(player, ans.GetAnswerInfo()));
        ans.SetMoneyInfo(player.Money);
        CupRankTable(ans.GetRankTable().SetRankTable, cupNo, classNo);
        ans.SetResult((short)eRESULT.SUCC);
        return ans;
    }

    /// <summary>
    /// The class's cup of this season with that number, or null.
    /// </summary>
    game_cup_info CurrentCup(short classNo, short cupNo)
    {
        game_cup_class_info cupClass;
        game_cup_info cup = null;
        if (GameTables.Cups(Now(), CupSeason).GetClassTable(classNo, out cupClass))
        {
            cupClass.GetCupTable(cupNo, out cup);
        }
        return cup;
    }

    /// <summary>
    /// The rivals' car: the first car of the class's grade.
    /// </summary>
    static int CupRivalCar(int classNo)
    {
        return System.Array.Find(GameTables.CarNos, carNo => carNo / 1000 == classNo);
    }

    class CupRow
    {
        public long Id;
        public string Name;
        public string Country;
        public int Level;
        public int Time;
        public int CarNo;
        public int CarLevel;
    }

    /// <summary>
    /// The cup's entrants by best time, those with no time last.
    /// </summary>
    List<CupRow> CupRanking(short cupNo, int classNo)
    {
        List<CupRow> rows = new List<CupRow>();
        for (int i = 0; i < GameTables.CupRivalNames.Length; i++)
        {
            rows.Add(new CupRow { Id = GameTables.RivalId + 10 + i, Name = GameTables.CupRivalNames[i], Country = "KR", Level = 1, Time = GameTables.CupRivalTimes[i], CarNo = CupRivalCar(classNo), CarLevel = 1 });
        }
        foreach (Player player in Players.Values)
        {
            Player.CupEntry entry;
            if (player.CupEntries.TryGetValue(cupNo, out entry))
            {
                rows.Add(new CupRow { Id = player.Id, Name = player.NickName, Country = player.CountryCode, Level = player.LevelNo, Time = entry.BestTime, CarNo = entry.CarNo, CarLevel = entry.CarLevel });
            }
        }
        rows.Sort((a, b) => (a.Time == 0 ? int.MaxValue : a.Time).CompareTo(b.Time == 0 ? int.MaxValue : b.Time));
        return rows;
    }

    int CupRank(short cupNo, int classNo, Player player)
    {
        return CupRanking(cupNo, classNo).FindIndex(row => row.Id == player.Id) + 1;
    }

    /// <summary>
    /// The cup's ranking as the rank lists read it: id (212, 213), car (303) and its level (324),
    /// time (361), name (403) and country (356), by rank from 1.
    /// </summary>
    void CupRankTable(System.Action<short, player_cup_class_rank_info> setRank, short cupNo, int classNo)
    {
        List<CupRow> rows = CupRanking(cupNo, classNo);
        for (int i = 0; i < rows.Count; i++)
        {
            player_cup_class_rank_info row = Props(new player_cup_class_rank_info(),
                212, (int)rows[i].Id, 213, (int)(rows[i].Id >> 32), 303, rows[i].CarNo, 324, rows[i].CarLevel, 361, rows[i].Time);
            row.SetTextTable(403, rows[i].Name);
            row.SetTextTable(356, rows[i].Country);
            setRank((short)(i + 1), row);
        }
    }
}
