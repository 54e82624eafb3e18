// Stand-in for the game's servers: the lobby's coin shop list, the store's product codes, the gem
// shop's catalogue and the purchase of a store product: the receipt (the store's order JSON) must name
// the product and come with its signature, else billing_verifier_rejected; an order is credited once, and answered as credited
// (851: 1 now, 2 before), below 4 as the client reads it, so the client consumes it either way; a
// player's limited offer goes with a race's finish, once.
using System.Collections.Generic;
using System.Text.Json;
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

    /// <summary>
    /// The products of the item type asked for (514): the gem products for gems, none otherwise.
    /// </summary>
    gc_ls_game_shop_ans Handle(gc_ls_game_shop_req req, Session session)
    {
        gc_ls_game_shop_ans ans = new gc_ls_game_shop_ans();
        if (req.GetRequestInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_ALL_REQ_ITEM_TYPE) == (int)ItemId.GEM)
        {
            ans.SetProductTableInfo(GameTables.GemProducts);
        }
        ans.SetResult((short)MT17DataTypes.RESULT_ENUM.RESULT_SUCCESS);
        return ans;
    }

    /// <summary>
    /// Credits the product's gems for a signed receipt that names the product, once for each order.
    /// </summary>
    gc_ls_player_shop_product_buy_ans Handle(gc_ls_player_shop_product_buy_req req, Session session)
    {
        Player player = session.Player;
        string sku = req.GetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_ITUNES_NO);
        gc_ls_player_shop_product_buy_ans ans = new gc_ls_player_shop_product_buy_ans();
        game_shop_product_info product = null;
        foreach (game_shop_product_info info in GameTables.GemProducts.GetInfoTable().Values)
        {
            if (info.GetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_ITUNES_NO) == sku)
            {
                product = info;
            }
        }
        string order = null;
        try
        {
            JsonElement receipt = JsonDocument.Parse(req.GetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_SIGNED_DATA) ?? "").RootElement;
            if (receipt.GetProperty("productId").GetString() == sku)
            {
                order = receipt.GetProperty("orderId").GetString();
            }
        }
        catch (System.Exception)
        {
        }
        if (product == null || order == null || string.IsNullOrEmpty(req.GetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_SIGNATURE)))
        {
            ans.SetResult(tellalix.error_code.lobby.billing_verifier_rejected);
            return ans;
        }
        bool credited = player.CreditedOrders.Add(order);
        if (credited)
        {
            player.Money.SetPropTable((short)ItemId.GEM, player.Money.GetPropTable((short)ItemId.GEM) + product.GetPropTable((short)ItemId.GEM));
        }
        ans.GetAnswerInfo().SetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_SHOP_ANS_BUYED_CASH, credited ? 1 : 2);
        ans.SetMoneyInfo(player.Money);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult((short)MT17DataTypes.RESULT_ENUM.RESULT_SUCCESS);
        return ans;
    }

    /// <summary>
    /// The player's limited offer, handed on once: the answer marks it (24300, its product); an
    /// empty offer when the player holds none.
    /// </summary>
    static game_limited_item_info TakeLimitedOffer(Player player, player_answer_info info)
    {
        game_limited_item_info offer = player.LimitedOffer;
        player.LimitedOffer = null;
        if (offer == null)
        {
            return new game_limited_item_info();
        }
        Props(info, 24300, offer.GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_SHOP_REQ_PRODUCT_NO));
        return offer;
    }
}
