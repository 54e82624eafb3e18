// Stand-in for the game's servers: the lobby's crew requests (team set, sell, scout), answered from
// the player's crew and crew set. A crew number's thousands digit is its job (1 driver, 2 mechanic,
// 3 engineer, 4 manager), which is the team slot it may take (688 to 691).
using tellalix.protocol;
using Invalid = tellalix.error_code.lobby;

public partial class GameServer
{
    /// <summary>
    /// The whole team: each slot empty (0) or a crew member of the player's of that slot's job.
    /// </summary>
    gc_ls_player_crew_set_ans Handle(gc_ls_player_crew_set_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_crew_set_ans ans = new gc_ls_player_crew_set_ans();
        for (int job = 1; job <= 4; job++)
        {
            short crewNo = (short)Req(req.GetRequestInfo(), 687 + job);
            if (crewNo != 0 && (!player.Crew.GetCrewTable().ContainsKey(crewNo) || crewNo % 10000 / 1000 != job))
            {
                ans.SetResult(Invalid.invalid_data_error);
                return ans;
            }
        }
        for (int job = 1; job <= 4; job++)
        {
            player.CrewSet.SetPropTable((short)(687 + job), Req(req.GetRequestInfo(), 687 + job));
        }
        ans.SetCrewSetInfo(player.CrewSet);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The crew member (867) leaves the crew and the team for the coins the client offers (866).
    /// </summary>
    gc_ls_player_crew_sell_ans Handle(gc_ls_player_crew_sell_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_crew_sell_ans ans = new gc_ls_player_crew_sell_ans();
        short crewNo = (short)Req(req.GetRequestInfo(), (int)player_request_info_prop._crew_no);
        int coins = Req(req.GetRequestInfo(), (int)player_request_info_prop._free_coin_value);
        if (!player.Crew.GetCrewTable().Remove(crewNo) || coins < 0)
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        if (player.CrewSet.GetPropTable((short)(687 + crewNo % 10000 / 1000)) == crewNo)
        {
            player.CrewSet.SetPropTable((short)(687 + crewNo % 10000 / 1000), 0);
        }
        player.Earn(ItemId.COIN, coins);
        ans.SetMoneyInfo(player.Money);
        ans.SetCrewTableInfo(player.Crew);
        ans.SetCrewSetInfo(player.CrewSet);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// A scout of the scout table's row the request copies (its 863) for its gems (366): the
    /// stand-in brings the crew table's members in turn. A new member comes at level 1 (the crew
    /// table); one the player has gains a level, up to 5 (in the crew table and, with its level at
    /// 698, the absorbed table); at 5 the scout's coin reward (861) comes instead (the absorbed
    /// table alone).
    /// </summary>
    gc_ls_player_scout_run_ans Handle(gc_ls_player_scout_run_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_scout_run_ans ans = new gc_ls_player_scout_run_ans();
        game_scout_info scout = null;
        foreach (game_scout_info row in GameTables.Scout.GetScoutTable().Values)
        {
            if (row.GetPropTable((short)game_scout_info_prop._meeting_part_no) == Req(req.GetRequestInfo(), (int)player_request_info_prop._meeting_part_no))
            {
                scout = row;
            }
        }
        if (scout == null || !player.Pay(ItemId.GEM, scout.GetPropTable((short)game_scout_info_prop._use_money_value)))
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        short[] crew = new short[GameTables.Crew.GetCrewTable().Count];
        GameTables.Crew.GetCrewTable().Keys.CopyTo(crew, 0);
        short crewNo = crew[player.Scouts++ % crew.Length];
        Props(ans.GetAnswerInfo(), (int)achieve_info_prop._link_type_no, player.Achieve(GameTables.Achievement.CrewScout));
        player_crew_info member;
        if (!player.Crew.GetCrewTable(crewNo, out member))
        {
            member = Props(new player_crew_info(), (int)player_crew_info_key.CREW_LEVEL, 1,
                (int)player_crew_info_prop._game_crew_grade_no, GameTables.Crew.GetCrewTable()[crewNo].GetPropTable((short)player_crew_info_prop._game_crew_grade_no));
            player.Crew.SetCrewTable(crewNo, member);
            ans.GetCrewTableInfo().SetCrewTable(crewNo, new player_crew_info(member));
        }
        else if (member.GetPropTable((short)player_crew_info_key.CREW_LEVEL) < 5)
        {
            member.SetPropTable((short)player_crew_info_key.CREW_LEVEL, member.GetPropTable((short)player_crew_info_key.CREW_LEVEL) + 1);
            member.SetPropTable(GameTables.CrewExp, GameTables.CrewLevels.GetLevelTable()[(short)member.GetPropTable((short)player_crew_info_key.CREW_LEVEL)].GetPropTable(GameTables.CrewExp));
            ans.GetCrewTableInfo().SetCrewTable(crewNo, new player_crew_info(member));
            ans.GetAbsorbCrewTableInfo().SetCrewTable(crewNo, Props(new player_crew_info(member), 698, member.GetPropTable((short)player_crew_info_key.CREW_LEVEL)));
        }
        else
        {
            player.Earn(ItemId.COIN, scout.GetPropTable((short)game_scout_info_prop._crew_max_get_money_value));
            ans.GetAbsorbCrewTableInfo().SetCrewTable(crewNo, Props(new player_crew_info(member), 698, member.GetPropTable((short)player_crew_info_key.CREW_LEVEL)));
        }
        ans.SetMoneyInfo(player.Money);
        ans.SetCrewSetInfo(player.CrewSet);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
