// Stand-in for the game's servers: the lobby's event poll, which the main menu sends on each visit and the
// special mission screens send for the count of special missions open. The smallest form the mission jobs
// need: the server time (622), the player's highest clan mission number (15231; -1 outside a clan) and the
// special missions open (607).
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_event_polling_ans Handle(gc_ls_player_event_polling_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_event_polling_ans ans = new gc_ls_player_event_polling_ans();
        Props(ans.GetAnswerInfo(),
            622, Now(),
            15231, MaxClanMissionNo(player),
            (int)PropertyInfo_Answer_ls_to_gc.PLAY_COUNT, GameTables.SpecialMissions.GetMissionTable().Count);
        ans.SetMoneyInfo(player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
