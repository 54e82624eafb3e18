// Stand-in for the game's servers: the lobby's race preparation: the ping test, the race item shop
// and its slots, and the items a race start takes. Each mode's race start is answered with its mode (Lobby.Missions.cs, Lobby.Cup.cs,
// Lobby.League.cs, Lobby.ClanMissions.cs, Lobby.ClanMatch.cs, ...).
using System.Collections.Generic;
using tellalix.protocol;
using Invalid = tellalix.error_code.lobby;

public partial class GameServer
{
    const int MaxItemSlots = 4;

    gc_ls_player_ping_test_ans Handle(gc_ls_player_ping_test_req req, Session session)
    {
        gc_ls_player_ping_test_ans ans = new gc_ls_player_ping_test_ans();
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The race item shop and the player's open slots (852).
    /// </summary>
    gc_ls_player_item_ans Handle(gc_ls_player_item_req req, Session session)
    {
        gc_ls_player_item_ans ans = new gc_ls_player_item_ans();
        Props(ans.GetAnswerInfo(), (int)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ITEM_SLOT_COUNT, session.Player.ItemSlots);
        ans.SetItemTableInfo(GameTables.RaceItemShop());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// One more slot for the config's gems (20081), up to four; the answer gives the slot count.
    /// </summary>
    gc_ls_player_buy_item_slot_ans Handle(gc_ls_player_buy_item_slot_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_buy_item_slot_ans ans = new gc_ls_player_buy_item_slot_ans();
        if (player.ItemSlots >= MaxItemSlots || !player.Pay(ItemId.GEM, GameTables.Config.GetPropTable(20081)))
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        player.ItemSlots++;
        Props(ans.GetAnswerInfo(), (int)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ITEM_SLOT_COUNT, player.ItemSlots);
        ans.SetMoneyInfo(player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The race items a start takes: an owned one is used, one not owned is bought at the shop's price.
    /// </summary>
    void PayItems(Player player, short[] items)
    {
        foreach (short item in items)
        {
            game_shop_item_info shopItem;
            if (player.GetMoney((ItemId)item) > 0) player.Pay((ItemId)item, 1);
            else if (GameTables.RaceItemShop().GetItemTable(item, out shopItem)) player.Pay(ItemId.COIN, shopItem.GetPropTable((short)ShopItemInfoPropType._CPROP_SHOP_ITEM_PRICE));
        }
    }
}
