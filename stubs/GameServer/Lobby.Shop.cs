// Stand-in for the game's servers: the lobby's coin shop list and the store's product codes.
using System.Collections.Generic;
using tellalix.protocol;

public partial class GameServer
{
    /// <summary>
    /// The coin shop's cards, each marked bought (842) from the player's purchases.
    /// </summary>
    gc_ls_player_coin_shop_item_ans Handle(gc_ls_player_coin_shop_item_req req, Session session)
    {
        gc_ls_player_coin_shop_item_ans ans = new gc_ls_player_coin_shop_item_ans();
        foreach (KeyValuePair<short, player_card_coin_shop_info> item in GameTables.CoinShop.GetCoinShopTable())
        {
            player_card_coin_shop_info info = new player_card_coin_shop_info(item.Value);
            info.SetPropTable(842, session.Player.CoinShopBought.Contains(item.Key) ? 1 : 0);
            ans.GetCoinShopTableInfo().SetCoinShopTable(item.Key, info);
        }
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_game_store_code_ans Handle(gc_ls_game_store_code_req req, Session session)
    {
        gc_ls_game_store_code_ans ans = new gc_ls_game_store_code_ans();
        ans.SetStoreCodeList(GameTables.StoreCodes);
        ans.SetResult((short)Common.Def.DONE);
        return ans;
    }
}
