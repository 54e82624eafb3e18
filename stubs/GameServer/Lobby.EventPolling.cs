// Stand-in for the game's servers: the smallest form of the lobby's event poll, which the main menu
// sends on opening: the server time (622) and the max clan mission number (15231), from which the
// menu's clan button opens Clanner (0 or more) or NonClanner (-1). No badges, rewards or cups.
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_event_polling_ans Handle(gc_ls_player_event_polling_req req, Session session)
    {
        gc_ls_player_event_polling_ans ans = new gc_ls_player_event_polling_ans();
        Props(ans.GetAnswerInfo(), 622, Now(), 15231, session.Player.MaxClanMissionNo);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
