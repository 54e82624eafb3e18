// Stand-in for the game's servers: the main menu's event poll, in its smallest form: the server
// time (622), the message count for the message badge (15232), the achievements earned for the
// achievement badge (15233) and the clan's highest clan mission (15231; -1 when not in a clan).
// No attendance reward, daily quest or cup news.
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_event_polling_ans Handle(gc_ls_player_event_polling_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_event_polling_ans ans = new gc_ls_player_event_polling_ans();
        Props(ans.GetAnswerInfo(),
            622, Now(),
            15231, player.Clan == null ? -1 : 0,
            15232, player.Mail.Table.GetMsgTable().Count,
            15233, player.Achievements.Count);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
