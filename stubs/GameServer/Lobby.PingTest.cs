// Stand-in for the game's servers: the smallest form of the lobby's ping test, which the garage sends
// before each race start and whose answer only tells that the lobby is there.
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_ping_test_ans Handle(gc_ls_player_ping_test_req req, Session session)
    {
        gc_ls_player_ping_test_ans ans = new gc_ls_player_ping_test_ans();
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
