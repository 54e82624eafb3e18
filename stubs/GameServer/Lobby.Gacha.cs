// Stand-in for the game's servers: the lobby's parts gacha and coin shop purchase, answered from
// the gacha table, the coin shop table and the player's money and cards.
using System.Collections.Generic;
using tellalix.protocol;
using Invalid = tellalix.error_code.lobby;

public partial class GameServer
{
    /// <summary>
    /// A draw on tab 161 of the pool 219 the client holds: the tab's price in its money, one card
    /// of its list. A pool that is no longer the tab's current one is over (23402, nothing taken).
    /// Each draw on a tab but the coupon one adds a lucky point (747); the draw after the seventh
    /// gives the tab's top grade card and starts the count again. The stand-in deals the cards of
    /// the list in turn, so a player's draws can be told in advance; the tutorial's draw
    /// (step 2) gives the first car the player lacks, for the tutorial to build.
    /// </summary>
    gc_ls_player_gacha_run_ans Handle(gc_ls_player_gacha_run_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_gacha_run_ans ans = new gc_ls_player_gacha_run_ans();
        game_gacha_info gacha;
        short tab = (short)Req(req.GetRequestInfo(), 161);
        if (!GameTables.Gacha.GetGachaTable(tab, out gacha))
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        ans.SetMoneyInfo(player.Money);
        if (Req(req.GetRequestInfo(), (int)game_gacha_info_key.CURRENT_EVENT_ID) != gacha.GetPropTable((short)game_gacha_info_key.CURRENT_EVENT_ID))
        {
            ans.SetResult(Invalid.gacha_event_expired);
            return ans;
        }
        ItemId[] money = { 0, ItemId.EVENT_COUPON, ItemId.GEM, ItemId.CARD, ItemId.COIN };
        if (!player.Pay(money[gacha.GetPropTable((short)game_gacha_info_key.BTN_PAY_TYPE)], gacha.GetPropTable((short)game_gacha_info_key.COST)))
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        int lucky;
        player.Lucky.TryGetValue(tab, out lucky);
        short[] cards = gacha.GetCardList();
        short card = cards[player.Draws++ % cards.Length];
        if (player.Tutorial == 2)
        {
            card = System.Array.Find(cards, c => player.Car(c) == null);
        }
        if (tab != (short)player_gacha_info_key.GACHA_COUPON)
        {
            if (lucky == 7)
            {
                foreach (short c in cards)
                {
                    card = c / 1000 > card / 1000 ? c : card;
                }
            }
            player.Lucky[tab] = lucky = (lucky + 1) % 8;
        }
        player.AddCards(card, 1);
        Props(ans.GetAnswerInfo(), (int)PLAYER_CARD_INFO.CARD_NO, card, (int)game_gacha_info_key.CUR_LUCKY_POINTS, lucky);
        Props(ans.GetAnswerInfo(), 15235, player.Achieve(GameTables.Achievement.GachaDraw));
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Buys the coin shop's entry 843 (card 302) at its price, once, from the level it opens at.
    /// </summary>
    gc_ls_player_buy_coin_shop_card_ans Handle(gc_ls_player_buy_coin_shop_card_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_buy_coin_shop_card_ans ans = new gc_ls_player_buy_coin_shop_card_ans();
        short index = (short)Req(req.GetRequestInfo(), 843);
        player_card_coin_shop_info item;
        if (!GameTables.CoinShop.GetCoinShopTable().TryGetValue(index, out item) || player.CoinShopBought.Contains(index)
            || item.GetPropTable((short)PLAYER_CARD_INFO.CARD_NO) != Req(req.GetRequestInfo(), (int)PLAYER_CARD_INFO.CARD_NO)
            || player.LevelNo < item.GetPropTable(841) || !player.Pay(ItemId.COIN, item.GetPropTable((short)CARD_INFO.PRICE)))
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        short card = (short)item.GetPropTable((short)PLAYER_CARD_INFO.CARD_NO);
        player.CoinShopBought.Add(index);
        player.AddCards(card, 1);
        Props(ans.GetAnswerInfo(), (int)PLAYER_CARD_INFO.CARD_NO, card);
        ans.SetMoneyInfo(player.Money);
        ans.SetCoinShopTableInfo(Handle(new gc_ls_player_coin_shop_item_req(), session).GetCoinShopTableInfo());
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
