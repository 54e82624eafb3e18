// Stand-in for the game's servers: the main menu's event poll in its smallest form (the server time,
// no clan missions, no attendance reward, the player's money), so that the main menu takes taps.
// The lobby jobs' issue owns this request; where it answers it fully, this file goes.
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_event_polling_ans Handle(gc_ls_player_event_polling_req req, Session session)
    {
        gc_ls_player_event_polling_ans ans = new gc_ls_player_event_polling_ans();
        Props(ans.GetAnswerInfo(), 622, Now(), 15231, -1);
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
