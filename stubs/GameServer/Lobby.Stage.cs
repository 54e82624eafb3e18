// Stand-in for the game's servers: a mission stage's opening and its race tables, which a stage race
// needs before it starts. (The mission screens' job asks for them too; one copy of these two
// handlers is enough when both are in.)
using tellalix.protocol;

public partial class GameServer
{
    /// <summary>
    /// Makes an open stage the player's current one (605); a stage he moves to starts with its first
    /// race open (606 = 0 clears).
    /// </summary>
    gc_ls_player_stage_new_open_ans Handle(gc_ls_player_stage_new_open_req req, Session session)
    {
        Player player = session.Player;
        int stageNo = req.GetRequestInfo().GetPropTable((short)PropertyInfo_Connect_request.STAGE_NO);
        gc_ls_player_stage_new_open_ans ans = new gc_ls_player_stage_new_open_ans();
        if (!player.Stages.GetStageTable().ContainsKey((short)stageNo))
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        if (player.StageCurrent.GetPropTable(PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_CURRENT_NO) != stageNo || player.StageCurrent.GetStageCurrentTable().Count == 0)
        {
            player.StageCurrent = Props(new player_stage_current_table_info(), PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_CURRENT_NO, stageNo);
            player.StageCurrent.SetStageCurrentTable(1, Props(new player_stage_current_info(), PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_MULTI_RACE_COUNT, 0));
        }
        ans.SetStageTableInfo(player.Stages);
        ans.SetStageCurTableInfo(player.StageCurrent);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_game_stage_race_table_ans Handle(gc_ls_game_stage_race_table_req req, Session session)
    {
        int stageNo = req.GetRequestInfo().GetPropTable((short)601);
        gc_ls_game_stage_race_table_ans ans = new gc_ls_game_stage_race_table_ans();
        if (!GameTables.Stages.GetStageTable().ContainsKey((short)stageNo))
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        ans.SetRaceTableInfo(GameTables.StageRaces(stageNo));
        ans.SetRacePositionTable(GameTables.StageRacePositions(stageNo));
        ans.SetRaceConditionTable(GameTables.StageRaceConditions(stageNo));
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
