// Stand-in for the game's servers: the lobby's event poll, which the main menu sends on each visit.
// Its smallest form, the server time (622), so that the requests after it are answered; the lobby
// and mission jobs give it the rest.
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_event_polling_ans Handle(gc_ls_player_event_polling_req req, Session session)
    {
        gc_ls_player_event_polling_ans ans = new gc_ls_player_event_polling_ans();
        Props(ans.GetAnswerInfo(), 622, Now());
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
