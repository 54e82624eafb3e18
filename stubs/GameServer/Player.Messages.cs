// Stand-in for the game's servers: a player's message box (the mailbox) with each message's reward
// items and the achievement its claim earns (a clan invite's clan is in Player.ClanInvites); the
// achievements the player has earned.
using System.Collections.Generic;
using tellalix.protocol;

public partial class Player
{
    /// <summary>
    /// A new player's box holds the welcome messages (GameTables.WelcomeMessages).
    /// </summary>
    public MessageBox Mail = GameTables.WelcomeMessages();

    /// <summary>
    /// The achievements earned (the game's numbers, e.g. 30051), in the order earned.
    /// </summary>
    public List<int> Achievements = new List<int>();

    /// <summary>
    /// The achievement of the player's first deed of its kind, as an answer carries it (15235); 0
    /// once earned.
    /// </summary>
    public int Achieve(GameTables.Achievement achievement)
    {
        if (Achievements.Contains((int)achievement)) return 0;
        Achievements.Add((int)achievement);
        return (int)achievement;
    }

    public class MessageBox
    {
        /// <summary>
        /// The messages by number, as the box answer carries them (the remaining time is set when
        /// answering, from Expires).
        /// </summary>
        public player_message_box_table_info Table = new player_message_box_table_info();
        public Dictionary<int, long> Expires = new Dictionary<int, long>();
        public Dictionary<int, game_item_info> Items = new Dictionary<int, game_item_info>();
        public Dictionary<int, int> Achievement = new Dictionary<int, int>();
        int lastNo;

        /// <summary>
        /// Adds a message of the category (pval: 1 reward, 2 gift, 3 mail, 4 clan invite) that
        /// stays seven days; a reward message is marked unclaimed. Returns its number.
        /// </summary>
        public int Add(int category, string title, string desc, string body)
        {
            int no = ++lastNo;
            player_message_box_info info = GameServer.Props(new player_message_box_info(),
                (int)player_message_box_info.argName.MESSAGE_TYPE, category);
            if (category == tellalix.pval.message_category_reward)
            {
                info.SetPropTable((short)player_message_box_prop_info_key.PLAYER_MESSAGE_BOX_REWARD_FLAG, (int)player_message_reward_flag.PLAYER_MESSAGE_REWARD_NO);
            }
            info.SetTextTable((short)player_message_box_info.argName.TITLE, title);
            info.SetTextTable((short)player_message_box_info.argName.DESC, desc);
            info.SetTextTable((short)player_message_box_info.argName.BODY, body);
            Table.SetMsgTable(no, info);
            Expires[no] = Common.Util.GetCurTime() + 7 * 24 * 3600;
            return no;
        }

        public void Remove(int no)
        {
            Table.GetMsgTable().Remove(no);
            Expires.Remove(no);
            Items.Remove(no);
            Achievement.Remove(no);
        }

        public int Category(int no)
        {
            player_message_box_info info;
            return Table.GetMsgTable(no, out info) ? info.GetPropTable((short)player_message_box_info.argName.MESSAGE_TYPE) : 0;
        }
    }

    /// <summary>
    /// Gives the items: gems, coins and coupons to the money table, anything else as that many
    /// cards of that card number.
    /// </summary>
    public void Give(game_item_info items)
    {
        foreach (KeyValuePair<short, int> item in items.GetItemTable())
        {
            if (item.Key == (short)ItemId.GEM || item.Key == (short)ItemId.COIN || item.Key == (short)ItemId.EVENT_COUPON)
            {
                Money.SetPropTable(item.Key, Money.GetPropTable(item.Key) + item.Value);
                continue;
            }
            player_card_info card;
            if (!Cards.GetCardTable(item.Key, out card))
            {
                card = GameServer.Props(new player_card_info(), (int)PLAYER_CARD_INFO.CARD_NO, item.Key);
                Cards.SetCardTable(item.Key, card);
            }
            card.SetPropTable((short)PLAYER_CARD_INFO.CARD_CNT, card.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT) + item.Value);
        }
    }
}
