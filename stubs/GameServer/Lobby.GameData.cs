// Stand-in for the game's servers: the lobby's game data requests, answered from GameTables.
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_game_config_ans Handle(gc_ls_game_config_req req, Session session)
    {
        gc_ls_game_config_ans ans = new gc_ls_game_config_ans();
        ans.SetConfigInfo(GameTables.Config);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_game_const_table_ans Handle(gc_ls_game_const_table_req req, Session session)
    {
        gc_ls_game_const_table_ans ans = new gc_ls_game_const_table_ans();
        ans.SetCarTableInfo(GameTables.Cars);
        ans.SetCarLevelTableInfo(GameTables.CarLevels);
        ans.SetCardTableInfo(GameTables.Cards);
        ans.SetCarGasolineTableInfo(GameTables.Gasoline);
        ans.SetCarCommonInfo(GameTables.CarCommon);
        ans.SetStageTableInfo(GameTables.Stages);
        ans.SetTrackTableInfo(GameTables.Tracks);
        ans.SetCrewTableInfo(GameTables.Crew);
        ans.SetCrewLevelTableInfo(GameTables.CrewLevels);
        ans.SetScoutTableInfo(GameTables.Scout);
        ans.SetPlayerLevelTableInfo(GameTables.PlayerLevels);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_game_gacha_table_ans Handle(gc_ls_game_gacha_table_req req, Session session)
    {
        gc_ls_game_gacha_table_ans ans = new gc_ls_game_gacha_table_ans();
        ans.SetGachaTableInfo(GameTables.Gacha);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The server's time as the client counts it (Common.Util.GetCurTime), so the time gap the
    /// client derives from it is the real one.
    /// </summary>
    static int Now()
    {
        return (int)Common.Util.GetCurTime();
    }
}
