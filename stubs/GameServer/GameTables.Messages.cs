// Stand-in for the game's servers: what a new player finds in the message box (the clans' invites are
// added by the clan side, Lobby.Clan.cs).
using tellalix;
using tellalix.protocol;

public static partial class GameTables
{
    /// <summary>
    /// The game's achievement number for taking a return reward (GoogleAchieveManager maps it to
    /// the platform's id).
    /// </summary>
    public const int ReturnRewardAchievement = 30051;


    /// <summary>
    /// A welcome letter; a starter gift of 1,000 coins and 20 gems; a return gift of two cards of
    /// the first car, whose claim earns the return-reward achievement.
    /// </summary>
    public static Player.MessageBox WelcomeMessages()
    {
        Player.MessageBox box = new Player.MessageBox();
        box.Add(pval.message_category_mail, "Welcome", "From the race office", "Welcome to the races. Good luck!");
        int gift = box.Add(pval.message_category_reward, "Starter gift", "Coins and gems to start with", "");
        box.Items[gift] = Items((int)ItemId.COIN, 1000, (int)ItemId.GEM, 20);
        int ret = box.Add(pval.message_category_reward, "Return gift", "Cards for your first car", "");
        box.Items[ret] = Items(CarNos[0], 2);
        box.Achievement[ret] = ReturnRewardAchievement;
        return box;
    }

    static game_item_info Items(params int[] itemCounts)
    {
        game_item_info items = new game_item_info();
        for (int i = 0; i < itemCounts.Length; i += 2)
        {
            items.SetItemTable((short)itemCounts[i], itemCounts[i + 1]);
        }
        return items;
    }

}
