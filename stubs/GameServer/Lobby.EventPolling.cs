// Stand-in for the game's servers: the main menu's event polling, in its smallest form (the main
// menu enables its buttons only after this answer): the server time (622) and each cup class's
// current cup number, from which the menu's cup badge comes. Attendance, achievement, message and
// daily quest counts are 0.
using System.Collections.Generic;
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_event_polling_ans Handle(gc_ls_player_event_polling_req req, Session session)
    {
        gc_ls_player_event_polling_ans ans = new gc_ls_player_event_polling_ans();
        Props(ans.GetAnswerInfo(), 622, Now());
        foreach (KeyValuePair<short, game_cup_class_info> cupClass in GameTables.Cups(Now(), CupSeason).GetClassTable())
        {
            foreach (short cupNo in cupClass.Value.GetCupTable().Keys)
            {
                ans.GetCupNoInfo().SetCupNoTable(cupClass.Key, cupNo);
            }
        }
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
