// Stand-in for the game's servers: the tuning tutorial's state (762: 1 offered, 2 done), which the
// client sets when the tutorial is declined (1) or finished (2); once done it stays done.
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_ext_tutorial_set_ans Handle(gc_ls_player_ext_tutorial_set_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_ext_tutorial_set_ans ans = new gc_ls_player_ext_tutorial_set_ans();
        int step = req.GetRequestInfo().GetPropTable((short)PLAYER_TUTORIAL_INFO.TUTORIAL_EX);
        if (step != 1 && step != 2)
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        if (player.TutorialEx != 2)
        {
            player.TutorialEx = step;
        }
        ans.GetAnswerInfo().SetPropTable((short)PLAYER_TUTORIAL_INFO.TUTORIAL_EX, player.TutorialEx);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult(tellalix.error_code.common.success);
        return ans;
    }
}
