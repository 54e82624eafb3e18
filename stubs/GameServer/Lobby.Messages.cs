// Stand-in for the game's servers: the lobby's message box (mailbox): the list, reading a message
// (claiming its rewards) and claiming all rewards; the clan invites in it are answered by the clan
// side (Lobby.Clan.cs). A number that is not in the box (a message already read) answers
// invalid_data_error.
using System.Collections.Generic;
using tellalix.error_code;
using tellalix.protocol;

public partial class GameServer
{
    gc_ls_player_message_box_ans Handle(gc_ls_player_message_box_req req, Session session)
    {
        Player.MessageBox mail = session.Player.Mail;
        gc_ls_player_message_box_ans ans = new gc_ls_player_message_box_ans();
        foreach (KeyValuePair<int, player_message_box_info> message in mail.Table.GetMsgTable())
        {
            player_message_box_info info = new player_message_box_info(message.Value);
            info.SetPropTable((short)player_message_box_info.argName.REMAIN_TIME, (int)System.Math.Max(0, mail.Expires[message.Key] - Common.Util.GetCurTime()));
            ans.GetMessageBoxTable().SetMsgTable(message.Key, info);
        }
        ans.SetResult(common.success);
        return ans;
    }

    /// <summary>
    /// Reads a message: a reward message gives its items (answered in the item table) and its
    /// achievement (15235); the message leaves the box. A clan invite is answered by the invite
    /// requests instead.
    /// </summary>
    gc_ls_player_message_box_read_ans Handle(gc_ls_player_message_box_read_req req, Session session)
    {
        Player player = session.Player;
        int no = req.GetRequestInfo().GetPropTable((short)player_request_prop_info_key.PLAYER_REQUEST_MESSAGE_NO);
        gc_ls_player_message_box_read_ans ans = new gc_ls_player_message_box_read_ans();
        int category = player.Mail.Category(no);
        if (category == 0 || category == tellalix.pval.message_category_clan_invite)
        {
            ans.SetResult(lobby.invalid_data_error);
            return ans;
        }
        Claim(player, no, ans.GetItemTableInfo(), ans.GetAnswerInfo());
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult(common.success);
        return ans;
    }

    /// <summary>
    /// Claims every reward message at once; with none left to claim, invalid_data_error.
    /// </summary>
    gc_ls_player_message_box_all_read_ans Handle(gc_ls_player_message_box_all_read_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_message_box_all_read_ans ans = new gc_ls_player_message_box_all_read_ans();
        List<int> rewards = new List<int>();
        foreach (int no in player.Mail.Table.GetMsgTable().Keys)
        {
            if (player.Mail.Category(no) == tellalix.pval.message_category_reward)
            {
                rewards.Add(no);
            }
        }
        if (rewards.Count == 0)
        {
            ans.SetResult(lobby.invalid_data_error);
            return ans;
        }
        foreach (int no in rewards)
        {
            Claim(player, no, ans.GetItemTableInfo(), ans.GetAnswerInfo());
        }
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult(common.success);
        return ans;
    }

    /// <summary>
    /// Gives the message's items to the player, adding them up in items, records its achievement
    /// in answer (15235) and takes the message out of the box.
    /// </summary>
    static void Claim(Player player, int no, game_item_info items, player_answer_info answer)
    {
        game_item_info given;
        if (player.Mail.Items.TryGetValue(no, out given))
        {
            player.Give(given);
            foreach (KeyValuePair<short, int> item in given.GetItemTable())
            {
                items.SetItemTable(item.Key, items.GetItemTable(item.Key) + item.Value);
            }
        }
        int achievement;
        if (player.Mail.Achievement.TryGetValue(no, out achievement))
        {
            player.Achievements.Add(achievement);
            answer.SetPropTable((short)player_answer_info_key.PLAYER_ANSWER_REAL_REWARD_ITEM_NO, achievement);
        }
        player.Mail.Remove(no);
    }
}
