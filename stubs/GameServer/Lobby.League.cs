// Stand-in for the game's servers: the lobby's league data and the player's league rank summary,
// which the client asks for when the player info's league progress is 1 (league) or 2 (amateur).
using System.Collections.Generic;
using tellalix.protocol;

public partial class GameServer
{
    const int LeagueNo = 1;
    const int LeagueDays = 7;

    gc_ls_game_league_ans Handle(gc_ls_game_league_req req, Session session)
    {
        gc_ls_game_league_ans ans = new gc_ls_game_league_ans();
        SetLeagues(ans.GetLeagueInfo(), ans.GetAmateurLeagueInfo());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The player's progress (794) and class (396), no reward (796 = 0), and the player's own row
    /// in the rank table.
    /// </summary>
    gc_ls_player_league_race_rank_summary_ans Handle(gc_ls_player_league_race_rank_summary_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_league_race_rank_summary_ans ans = new gc_ls_player_league_race_rank_summary_ans();
        Props(ans.GetAnswerInfo(), 794, player.LeagueProgress, 396, player.LeagueClass, 796, 0);
        ans.SetMoneyInfo(player.Money);
        ans.SetCardTableInfo(player.Cards);
        player_league_rank_info row = Props(new player_league_rank_info(),
            212, (int)player.Id, 213, (int)(player.Id >> 32), 405, 0, 361, 0, 410, 0);
        row.SetTextTable(356, player.NickName);
        ans.GetLeagueRankTable().SetLeagueRankTable(1, row);
        SetLeagues(ans.GetLeagueInfo(), ans.GetAmateurLeagueInfo());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Both leagues: number (306), season end (359), server time (622), one race per track.
    /// </summary>
    static void SetLeagues(game_league_info league, game_amateur_league_info amateur)
    {
        int now = Now();
        Props(league, 306, LeagueNo, 359, now + LeagueDays * 24 * 3600, 622, now);
        Props(amateur, 306, LeagueNo, 359, now + LeagueDays * 24 * 3600, 622, now);
        foreach (KeyValuePair<short, game_track_info> track in GameTables.Tracks.GetTrackTable())
        {
            game_league_race_info race = new game_league_race_info();
            foreach (KeyValuePair<short, int> prop in track.Value.GetPropTable())
            {
                race.GetTrackInfo().SetPropTable(prop.Key, prop.Value);
            }
            league.GetRaceTableInfo().SetRaceTable(track.Key, race);
            amateur.GetRaceTableInfo().SetRaceTable(track.Key, race);
        }
    }
}
