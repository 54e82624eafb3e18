// Stand-in for the game's servers: the league (pro, progress 1) and the amateur league (progress 2).
// A season lasts a week; raising LeagueNo starts the next one. A player who never joined joins the
// amateur league on entering it (the in-league summary, 799). Each player's group is the player and
// the five rivals of the tables; a race ranks by best time, the amateur league by the races' times
// added, the league by points (7 less the race rank, per race). When the player's season is over,
// start and finish answer 23203 (the league ended), and the next league screen's summary settles it: an
// amateur moves up to the league's class 1, a league player a class up (final rank 1, 2) or down
// (5, 6); either is paid the final rank's rewards (reward type 796 = 2). A league player is paid the
// daily reward of the rank held once a day (796 = 1).
using System.Collections.Generic;
using tellalix.protocol;

public partial class GameServer
{
    const short LeagueEnded = tellalix.error_code.lobby.expired_league;

    /// <summary>
    /// The current league season.
    /// </summary>
    public int LeagueNo = 1;

    /// <summary>
    /// The server's own players in the league (Lobby.Clan.cs), in its third season: RICHIE raced
    /// last season in class 2, which his next league screen settles, and the season before in class 1
    /// (his history); MAVERICK races this season in class 3 and is due yesterday's daily reward.
    /// </summary>
    void SeedLeagues()
    {
        LeagueNo = 3;
        Player richie = Players[1102];
        richie.LeagueProgress = 1;
        richie.LeagueClass = 1;
        richie.LeagueNo = 1;
        richie.LeaguePoints = 12;
        player_league_rank_table_info first = new player_league_rank_table_info();
        LeagueRankTable(first, LeagueGroup(richie), null);
        richie.LeagueHistory[1] = new KeyValuePair<short, player_league_rank_table_info>(1, first);
        richie.LeagueLastClass = 1;
        richie.LeagueClass = 2;
        richie.LeagueNo = 2;
        richie.LeaguePoints = 9;
        Player maverick = Players[1001];
        maverick.LeagueProgress = 1;
        maverick.LeagueClass = maverick.LeagueLastClass = 3;
        maverick.LeagueNo = LeagueNo;
        maverick.LeagueRewardDay = Now() / (24 * 3600) - 1;
    }

    gc_ls_game_league_ans Handle(gc_ls_game_league_req req, Session session)
    {
        gc_ls_game_league_ans ans = new gc_ls_game_league_ans();
        SetLeagues(ans.GetLeagueInfo(), ans.GetAmateurLeagueInfo());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The player's progress (794), class (396) and last class (795), any reward due (796, with 797
    /// days and 798 rank for a daily one), the group's standings, each race's ranking and its world
    /// ranks. A league number (306) other than the current one answers 23203. Joining, the season's
    /// settling and the rewards come with the summary of the league screens (799).
    /// </summary>
    gc_ls_player_league_race_rank_summary_ans Handle(gc_ls_player_league_race_rank_summary_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_league_race_rank_summary_ans ans = new gc_ls_player_league_race_rank_summary_ans();
        int leagueNo;
        if (req.GetRequestInfo().GetPropTable().TryGetValue(306, out leagueNo) && leagueNo != LeagueNo)
        {
            Props(ans.GetAnswerInfo(), 794, player.LeagueProgress);
            ans.SetResult(LeagueEnded);
            return ans;
        }
        bool inLeague = req.GetRequestInfo().GetPropTable().ContainsKey(799);
        if (player.LeagueProgress == 0 && inLeague)
        {
            player.LeagueProgress = 2;
            player.LeagueNo = LeagueNo;
        }
        int rewardType = 0;
        int today = Now() / (24 * 3600);
        if (player.LeagueProgress != 0 && player.LeagueNo != LeagueNo && inLeague)
        {
            rewardType = 2;
            bool amateur = player.LeagueProgress == 2;
            List<LeagueRow> final = LeagueGroup(player);
            int finalRank = final.FindIndex(row => row.Id == player.Id) + 1;
            LeagueRankTable(ans.GetFinalLeagueRankTable(), final, null);
            ans.SetLeagueFinalRewardTable(GameTables.LeagueRewards(amateur));
            Pay(player, GameTables.LeagueRewards(amateur).GetRewardItemTable()[(short)finalRank]);
            player.LeagueLastClass = player.LeagueClass;
            if (amateur)
            {
                player.LeagueProgress = 1;
                player.LeagueClass = 1;
            }
            else
            {
                player.LeagueHistory[player.LeagueNo] = new KeyValuePair<short, player_league_rank_table_info>(player.LeagueClass, ans.GetFinalLeagueRankTable());
                player.LeagueClass = (short)System.Math.Min(GameTables.LeagueClasses, System.Math.Max(1, player.LeagueClass + (finalRank <= 2 ? 1 : finalRank >= 5 ? -1 : 0)));
            }
            player.LeagueNo = LeagueNo;
            player.LeaguePoints = 0;
            player.LeagueTimes.Clear();
            player.LeagueCars.Clear();
            player.LeagueRewardDay = today;
        }
        else if (player.LeagueProgress == 1 && player.LeagueRewardDay < today && inLeague)
        {
            rewardType = 1;
            int rank = LeagueGroup(player).FindIndex(row => row.Id == player.Id) + 1;
            Props(ans.GetAnswerInfo(), 797, today - player.LeagueRewardDay, 798, rank);
            ans.SetLeagueDailyRewardTable(GameTables.LeagueDailyRewards());
            Pay(player, GameTables.LeagueDailyRewards().GetRewardItemTable()[(short)rank]);
            player.LeagueRewardDay = today;
        }
        Props(ans.GetAnswerInfo(), 794, player.LeagueProgress, 396, player.LeagueClass, 795, player.LeagueLastClass, 796, rewardType);
        ans.SetMoneyInfo(player.Money);
        ans.SetCardTableInfo(player.Cards);
        LeagueRankTable(ans.GetLeagueRankTable(), LeagueGroup(player), null);
        foreach (short raceNo in GameTables.LeagueRaces(player.LeagueProgress == 2).GetRaceTable().Keys)
        {
            player_league_race_rank_table_info race = new player_league_race_rank_table_info();
            LeagueRaceRankTable(race, LeagueRace(player, raceNo), null);
            ans.GetAllRaceRankTableInfo().SetAllRaceRankTable(raceNo, race);
            int uniqNo = GameTables.LeagueTrackUniqNo(player.LeagueProgress == 2, raceNo);
            ans.GetTopRankTableInfo().SetLeagueWorldRankTable(uniqNo, WorldRank(player, raceNo, true));
            ans.GetSurroundRankTableInfo().SetLeagueWorldRankTable(uniqNo, WorldRank(player, raceNo, false));
        }
        SetLeagues(ans.GetLeagueInfo(), ans.GetAmateurLeagueInfo());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// A race of the player's league (411) in a car the player owns, which takes its fuel and
    /// races at its level's stats; the rivals race against the player.
    /// </summary>
    gc_ls_player_league_race_start_ans Handle(gc_ls_player_league_race_start_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_league_race_start_ans ans = new gc_ls_player_league_race_start_ans();
        Dictionary<short, int> request = req.GetRequestInfo().GetPropTable();
        short raceNo = (short)request[411];
        short carNo = (short)request[303];
        player_car_info car;
        if (player.LeagueNo != LeagueNo)
        {
            Props(ans.GetAnswerInfo(), 794, player.LeagueProgress);
            ans.SetResult(LeagueEnded);
            return ans;
        }
        if (!GameTables.LeagueRaces(player.LeagueProgress == 2).GetRaceTable().ContainsKey(raceNo)
            || !player.Cars.GetCarTable().TryGetValue(carNo, out car) || !UseFuel(carNo, car))
        {
            ans.SetResult(tellalix.error_code.common.mismatch_server_data);
            return ans;
        }
        PayItems(player, req.GetGameItems());
        LevelStat(carNo, car.GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL), ans.GetCarLevelStatInfo());
        player.LeagueRaceKey = NewId();
        Props(ans.GetAnswerInfo(), 732, player.LeagueRaceKey, 709, 0, 710, 0, 711, 0);
        Props(ans.GetAnswerInfo(), (int)PlayerAnswerInfoPropType._CPROP_PLAYER_LEAGUE_START_ACHIVE_EVENT_TOKEN, player.Achieve(GameTables.Achievement.LeagueRaceStart));
        ans.SetMoneyInfo(player.Money);
        ans.GetCarTableInfo().SetCarTable(carNo, car);
        for (int i = 0; i < GameTables.LeagueRivalNames.Length; i++)
        {
            player_league_position_car_info rival = new player_league_position_car_info();
            rival.SetPropTable(303, GameTables.CarNos[0]);
            rival.SetPropTable(324, 1);
            rival.SetTextTable(403, GameTables.LeagueRivalNames[i]);
            ans.GetPositionTableInfo().SetPositionTable((short)(i + 1), rival);
        }
        LeagueRaceRankTable(ans.GetRaceRankTableInfo(), LeagueRace(player, raceNo), null);
        ans.SetGameItems(req.GetGameItems());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Keeps a better time as the race's best, pays coins by the finishing position (150 for first,
    /// 25 less for each place after) and 30 EXP. The answer gives the former best (362), how the
    /// race rank changed (409, as the cup's) and the rankings after it, each row with its rank
    /// before (race 406, group 408).
    /// </summary>
    gc_ls_player_league_race_finish_ans Handle(gc_ls_player_league_race_finish_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_league_race_finish_ans ans = new gc_ls_player_league_race_finish_ans();
        Dictionary<short, int> request = req.GetRequestInfo().GetPropTable();
        short raceNo = (short)request[307];
        if (request[732] != player.LeagueRaceKey)
        {
            ans.SetResult(tellalix.error_code.common.mismatch_server_data);
            return ans;
        }
        if (player.LeagueNo != LeagueNo)
        {
            Props(ans.GetAnswerInfo(), 794, player.LeagueProgress);
            ans.SetResult(LeagueEnded);
            return ans;
        }
        player.LeagueRaceKey = 0;
        List<LeagueRow> raceBefore = LeagueRace(player, raceNo);
        List<LeagueRow> groupBefore = LeagueGroup(player);
        int time = request[361];
        int lastTime;
        player.LeagueTimes.TryGetValue(raceNo, out lastTime);
        int change = 1;
        if (lastTime == 0 || time < lastTime)
        {
            player.LeagueTimes[raceNo] = time;
            player.LeagueCars[raceNo] = request[303];
            int rankBefore = raceBefore.FindIndex(row => row.Id == player.Id) + 1;
            int rankAfter = LeagueRace(player, raceNo).FindIndex(row => row.Id == player.Id) + 1;
            change = rankBefore - rankAfter > 1 ? 5 : rankBefore - rankAfter == 1 ? 4 : 2;
        }
        player.LeaguePoints = 0;
        foreach (short race in player.LeagueTimes.Keys)
        {
            player.LeaguePoints += 7 - (LeagueRace(player, race).FindIndex(row => row.Id == player.Id) + 1);
        }
        player.Money.SetPropTable((short)ItemId.COIN, player.Money.GetPropTable((short)ItemId.COIN) + System.Math.Max(25, 175 - 25 * request[363]));
        LeagueExp(player, 30);
        player.CountDailyQuest(2);
        Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.LeagueRaceFinish), 362, lastTime, 409, change, 411, request[411]);
        LeagueRaceRankTable(ans.GetRaceRankTableInfo(), LeagueRace(player, raceNo), raceBefore);
        LeagueRankTable(ans.GetRankTableInfo(), LeagueGroup(player), groupBefore);
        ans.SetLimitedItemInfo(TakeLimitedOffer(player, ans.GetAnswerInfo()));
        ans.SetLevelInfo(player.Level);
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The seasons the player finished in the league, numbered from 1: season (306) and class (396).
    /// </summary>
    gc_ls_player_league_history_summary_ans Handle(gc_ls_player_league_history_summary_req req, Session session)
    {
        gc_ls_player_league_history_summary_ans ans = new gc_ls_player_league_history_summary_ans();
        short historyNo = 0;
        foreach (KeyValuePair<int, KeyValuePair<short, player_league_rank_table_info>> season in session.Player.LeagueHistory)
        {
            ans.GetHistorySummaryTable().SetHistorySummaryTable(++historyNo, Props(new player_league_history_summary_info(), 306, season.Key, 396, season.Value.Key));
        }
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The final standings of a season (306) the player finished in that class (396).
    /// </summary>
    gc_ls_player_league_history_rank_ans Handle(gc_ls_player_league_history_rank_req req, Session session)
    {
        gc_ls_player_league_history_rank_ans ans = new gc_ls_player_league_history_rank_ans();
        KeyValuePair<short, player_league_rank_table_info> season;
        if (!session.Player.LeagueHistory.TryGetValue(req.GetRequestInfo().GetPropTable((short)306), out season)
            || season.Key != req.GetRequestInfo().GetPropTable((short)396))
        {
            ans.SetResult(tellalix.error_code.common.mismatch_server_data);
            return ans;
        }
        foreach (KeyValuePair<short, player_league_rank_info> row in season.Value.GetLeagueRankTable())
        {
            player_league_history_rank_info history = new player_league_history_rank_info();
            foreach (KeyValuePair<short, int> prop in row.Value.GetPropTable())
            {
                history.SetPropTable(prop.Key, prop.Value);
            }
            foreach (KeyValuePair<short, string> text in row.Value.GetTextTable())
            {
                history.SetTextTable(text.Key, text.Value);
            }
            ans.GetHistoryRankTable().SetHistoryRankTable(row.Key, history);
        }
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Both leagues of the season: number (306), end (359), server time (622), races, rewards.
    /// </summary>
    void SetLeagues(game_league_info league, game_amateur_league_info amateur)
    {
        int now = Now();
        Props(league, 306, LeagueNo, 359, now + GameTables.LeagueDays * 24 * 3600, 622, now);
        Props(amateur, 306, LeagueNo, 359, now + GameTables.LeagueDays * 24 * 3600, 622, now);
        league.SetRaceTableInfo(GameTables.LeagueRaces(false));
        amateur.SetRaceTableInfo(GameTables.LeagueRaces(true));
        league.SetRewardTableInfo(GameTables.LeagueRewards(false));
        amateur.SetRewardTableInfo(GameTables.LeagueRewards(true));
    }

    static void Pay(Player player, game_item_info items)
    {
        foreach (KeyValuePair<short, int> item in items.GetItemTable())
        {
            player.Money.SetPropTable(item.Key, player.Money.GetPropTable(item.Key) + item.Value);
        }
    }

    /// <summary>
    /// EXP to the total (312); the level (313) rises with the level table.
    /// </summary>
    static void LeagueExp(Player player, int exp)
    {
        int total = player.Level.GetPropTable(PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE) + exp;
        int level = player.LevelNo;
        game_player_level_info next;
        while (GameTables.PlayerLevels.GetLevelTable((short)(level + 1), out next) && total >= next.GetPropTable(PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE))
        {
            level++;
        }
        Props(player.Level, PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE, total, (int)PropType.USER_LEVEL, level);
    }

    class LeagueRow
    {
        public long Id;
        public string Name;
        public string Country;
        public int Time;
        public int Points;
        public int Races;
        public int CarNo;
    }

    /// <summary>
    /// A rival's best time on a race.
    /// </summary>
    static int RivalTime(int rival, int raceNo)
    {
        return GameTables.LeagueRivalTimes[rival] + (raceNo - 1) * 5000;
    }

    /// <summary>
    /// The player's group on one race, by best time (no time last).
    /// </summary>
    List<LeagueRow> LeagueRace(Player player, short raceNo)
    {
        List<LeagueRow> rows = new List<LeagueRow>();
        for (int i = 0; i < GameTables.LeagueRivalNames.Length; i++)
        {
            rows.Add(new LeagueRow { Id = GameTables.RivalId + i, Name = GameTables.LeagueRivalNames[i], Country = "KR", Time = RivalTime(i, raceNo), CarNo = GameTables.CarNos[0] });
        }
        int time, carNo;
        player.LeagueTimes.TryGetValue(raceNo, out time);
        player.LeagueCars.TryGetValue(raceNo, out carNo);
        rows.Add(new LeagueRow { Id = player.Id, Name = player.NickName, Country = player.CountryCode, Time = time, CarNo = carNo });
        rows.Sort((a, b) => (a.Time == 0 ? int.MaxValue : a.Time).CompareTo(b.Time == 0 ? int.MaxValue : b.Time));
        return rows;
    }

    /// <summary>
    /// The player's group: the league by points, the amateur league by the races' times added (a
    /// race without a time counts as an hour).
    /// </summary>
    List<LeagueRow> LeagueGroup(Player player)
    {
        bool amateur = player.LeagueProgress == 2;
        int races = amateur ? GameTables.AmateurRaceCount : GameTables.LeagueRaceCount;
        List<LeagueRow> rows = new List<LeagueRow>();
        for (int i = 0; i < GameTables.LeagueRivalNames.Length; i++)
        {
            LeagueRow rival = new LeagueRow { Id = GameTables.RivalId + i, Name = GameTables.LeagueRivalNames[i], Country = "KR", Points = GameTables.LeagueRivalPoints[i], Races = races, CarNo = GameTables.CarNos[0] };
            for (int raceNo = 1; raceNo <= races; raceNo++)
            {
                rival.Time += RivalTime(i, raceNo);
            }
            rows.Add(rival);
        }
        LeagueRow own = new LeagueRow { Id = player.Id, Name = player.NickName, Country = player.CountryCode, Points = player.LeaguePoints, Races = player.LeagueTimes.Count, CarNo = player.TitleCar };
        for (short raceNo = 1; raceNo <= races; raceNo++)
        {
            int time;
            own.Time += player.LeagueTimes.TryGetValue(raceNo, out time) ? time : 3600000;
        }
        rows.Add(own);
        if (amateur)
        {
            rows.Sort((a, b) => a.Time.CompareTo(b.Time));
        }
        else
        {
            rows.Sort((a, b) => b.Points.CompareTo(a.Points));
        }
        return rows;
    }

    /// <summary>
    /// The group's standings as the league screens read them: id (212, 213), races run (361),
    /// points (405), rank before (408), car (303), name (403) and country (356).
    /// </summary>
    static void LeagueRankTable(player_league_rank_table_info table, List<LeagueRow> rows, List<LeagueRow> before)
    {
        for (int i = 0; i < rows.Count; i++)
        {
            player_league_rank_info row = Props(new player_league_rank_info(),
                212, (int)rows[i].Id, 213, (int)(rows[i].Id >> 32), 361, rows[i].Races, 405, rows[i].Points,
                408, RankBefore(rows[i], before, i), 303, rows[i].CarNo, 324, 1);
            row.SetTextTable(403, rows[i].Name);
            row.SetTextTable(356, rows[i].Country);
            table.SetLeagueRankTable((short)(i + 1), row);
        }
    }

    /// <summary>
    /// A race's ranking: id (212, 213), time (361), points (405), rank before (406), car (303),
    /// name (403) and country (356).
    /// </summary>
    static void LeagueRaceRankTable(player_league_race_rank_table_info table, List<LeagueRow> rows, List<LeagueRow> before)
    {
        for (int i = 0; i < rows.Count; i++)
        {
            player_league_race_rank_info row = Props(new player_league_race_rank_info(),
                212, (int)rows[i].Id, 213, (int)(rows[i].Id >> 32), 361, rows[i].Time, 405, rows[i].Time == 0 ? 0 : 7 - (i + 1),
                406, RankBefore(rows[i], before, i), 303, rows[i].CarNo, 324, 1);
            row.SetTextTable(403, rows[i].Name);
            row.SetTextTable(356, rows[i].Country);
            table.SetLeagueRaceRankTable((short)(i + 1), row);
        }
    }

    static int RankBefore(LeagueRow row, List<LeagueRow> before, int index)
    {
        return before == null ? index + 1 : before.FindIndex(old => old.Id == row.Id) + 1;
    }

    /// <summary>
    /// The world ranking of a race of the player's league: the rivals and every player of that
    /// league with a time on it, by time. The top list holds the first ten, the list around the
    /// player the two above and below; either gives the player's rank (0 without a time).
    /// </summary>
    player_world_rank_table_info WorldRank(Player player, short raceNo, bool top)
    {
        List<LeagueRow> rows = LeagueRace(player, raceNo).FindAll(row => row.Time != 0 && row.Id != player.Id);
        foreach (Player other in Players.Values)
        {
            int time;
            if (other.LeagueProgress == player.LeagueProgress && other.LeagueTimes.TryGetValue(raceNo, out time))
            {
                int carNo;
                other.LeagueCars.TryGetValue(raceNo, out carNo);
                rows.Add(new LeagueRow { Id = other.Id, Name = other.NickName, Country = other.CountryCode, Time = time, CarNo = carNo });
            }
        }
        rows.Sort((a, b) => a.Time.CompareTo(b.Time));
        int rank = rows.FindIndex(row => row.Id == player.Id) + 1;
        player_world_rank_table_info table = new player_world_rank_table_info();
        table.SetPlayerRank(rank);
        for (int i = 0; i < rows.Count; i++)
        {
            if (top ? i >= 10 : rank == 0 || System.Math.Abs(i + 1 - rank) > 2)
            {
                continue;
            }
            player_world_rank_info row = Props(new player_world_rank_info(),
                212, (int)rows[i].Id, 213, (int)(rows[i].Id >> 32), 435, i + 1, 361, rows[i].Time, 303, rows[i].CarNo, 324, 1);
            row.SetTextTable(403, rows[i].Name);
            row.SetTextTable(356, rows[i].Country);
            table.SetRankTable(i + 1, row);
        }
        return table;
    }
}
