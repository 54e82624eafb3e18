// Stand-in for the game's servers: the lobby's garage requests (tuning, cards, cars, fuel, title
// car, rent cars, the tuning tutorial), answered from the player's cars, cards and money. A request
// the player's state does not allow (cards or coins the player lacks, a car not owned) is refused
// with invalid_data_error and changes nothing.
using System;
using System.Collections.Generic;
using tellalix.protocol;
using Invalid = tellalix.error_code.lobby;

public partial class GameServer
{
    static int Req(player_request_info info, int key)
    {
        return info.GetPropTable((short)key);
    }

    /// <summary>
    /// The cards' EXP goes to the car, whose level follows the EXP up to its level limit (325).
    /// </summary>
    gc_ls_player_car_tune_ans Handle(gc_ls_player_car_tune_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_car_tune_ans ans = new gc_ls_player_car_tune_ans();
        player_car_info car = player.Car((short)Req(req.GetRequestInfo(), (int)PLAYER_REQUEST_INFO.REQUEST_CAR_INFO.CAR_NO));
        int cost = Req(req.GetRequestInfo(), PLAYER_REQUEST_INFO.COST);
        if (car == null || req.GetRawCardTableInfo().GetCardTable().Count == 0 || !player.HasCards(req.GetRawCardTableInfo()) || !player.Pay(ItemId.COIN, cost))
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        int exp = car.GetPropTable((short)PLAYER_CAR_INFO.TOTAL_EXP);
        foreach (KeyValuePair<short, player_card_info> card in req.GetRawCardTableInfo().GetCardTable())
        {
            int count = card.Value.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT);
            exp += GameTables.CardExp(card.Key) * count;
            player.AddCards(card.Key, -count);
        }
        car.SetPropTable((short)PLAYER_CAR_INFO.TOTAL_EXP, exp);
        car.SetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL, GameTables.CarLevel(exp, car.GetPropTable((short)PLAYER_CAR_INFO.MAX_ENGINE_LVL)));
        Props(ans.GetAnswerInfo(), (int)PLAYER_ANSWER_INFO.REWARD_ACHIEVIMENT_IDX, player.Achieve(GameTables.Achievement.CarTune));
        Props(ans.GetAnswerInfo(), (int)PLAYER_TUTORIAL_INFO.TUTORIAL, player.Tutorial);
        ans.SetLevelInfo(player.Level);
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Two or three cards of a grade give one car card (302): of the same grade, or of the next
    /// with the client's odds (10% for two cards; 20%, and 1% for two grades up, for three).
    /// </summary>
    gc_ls_player_card_compound_ans Handle(gc_ls_player_card_compound_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_card_compound_ans ans = new gc_ls_player_card_compound_ans();
        int count = 0;
        int grade = int.MaxValue;
        foreach (KeyValuePair<short, player_card_info> card in req.GetRawCardTableInfo().GetCardTable())
        {
            count += card.Value.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT);
            grade = Math.Min(grade, card.Key / 1000);
        }
        if (count < 2 || count > 3 || !player.HasCards(req.GetRawCardTableInfo()) || !player.Pay(ItemId.COIN, Req(req.GetRequestInfo(), PLAYER_REQUEST_INFO.COST)))
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        foreach (KeyValuePair<short, player_card_info> card in req.GetRawCardTableInfo().GetCardTable())
        {
            player.AddCards(card.Key, -card.Value.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT));
        }
        int roll = random.Next(100);
        int up = count == 2 ? (roll < 10 ? 1 : 0) : (roll < 1 ? 2 : roll < 21 ? 1 : 0);
        while (up > 0 && GameTables.CarCards(grade + up).Count == 0)
        {
            up--;
        }
        List<short> cards = GameTables.CarCards(grade + up);
        short result = cards[random.Next(cards.Count)];
        player.AddCards(result, 1);
        Props(ans.GetAnswerInfo(), (int)PLAYER_CARD_INFO.CARD_NO, result);
        Props(ans.GetAnswerInfo(), (int)PLAYER_ANSWER_INFO.REWARD_ACHIEVIMENT_IDX, player.Achieve(GameTables.Achievement.CardCompound));
        ans.SetLevelInfo(player.Level);
        ans.SetMoneyInfo(player.Money);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The cards go; their price (366, as the client reckons it) comes in coins.
    /// </summary>
    gc_ls_player_card_sell_ans Handle(gc_ls_player_card_sell_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_card_sell_ans ans = new gc_ls_player_card_sell_ans();
        int price = Req(req.GetRequestInfo(), PLAYER_REQUEST_INFO.COST);
        if (price < 0 || req.GetRawCardTableInfo().GetCardTable().Count == 0 || !player.HasCards(req.GetRawCardTableInfo()))
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        foreach (KeyValuePair<short, player_card_info> card in req.GetRawCardTableInfo().GetCardTable())
        {
            player.AddCards(card.Key, -card.Value.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT));
        }
        player.Earn(ItemId.COIN, price);
        ans.SetLevelInfo(player.Level);
        ans.SetMoneyInfo(player.Money);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// A car card (652) builds its car, which the player must not have yet. The tutorial's build
    /// (step 2, from the gacha) moves the tutorial to its last step.
    /// </summary>
    gc_ls_player_car_make_ans Handle(gc_ls_player_car_make_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_car_make_ans ans = new gc_ls_player_car_make_ans();
        short cardNo = (short)Req(req.GetRequestInfo(), PLAYER_REQUEST_INFO.REQUEST_CARD_NO);
        short baseNo = (short)(cardNo / 10 * 10 + 1);
        if (player.CardCount(cardNo) == 0 || cardNo != baseNo || !GameTables.Cars.GetCarTable().ContainsKey(cardNo)
            || player.Car(baseNo) != null || player.Car((short)(baseNo + 1)) != null)
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        player.AddCards(cardNo, -1);
        player.AddCar(cardNo);
        player.Tutorial = player.Tutorial == 2 ? 1 : player.Tutorial;
        Props(ans.GetAnswerInfo(), (int)PLAYER_TUTORIAL_INFO.TUTORIAL, player.Tutorial);
        ans.SetLevelInfo(player.Level);
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The car is taken apart into EXP cards worth 70% of its EXP and card price, in hundreds (at
    /// least 100), as the client's break popup says. The last car and the title car stay.
    /// </summary>
    gc_ls_player_car_split_ans Handle(gc_ls_player_car_split_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_car_split_ans ans = new gc_ls_player_car_split_ans();
        short carNo = (short)Req(req.GetRequestInfo(), (int)PLAYER_REQUEST_INFO.REQUEST_CAR_INFO.CAR_NO);
        player_car_info car = player.Car(carNo);
        if (car == null || carNo == player.TitleCar || player.Cars.GetCarTable().Count == 1)
        {
            ans.SetResult(car == null || carNo == player.TitleCar ? Invalid.invalid_data_error : (short)tellalix.autogen.ERROR_CODE.SPLIT_CAR_MUST_HAVE_A_CAR);
            return ans;
        }
        player.Cars.GetCarTable().Remove(carNo);
        int exp = Math.Max(100, (int)((car.GetPropTable((short)PLAYER_CAR_INFO.TOTAL_EXP) + GameTables.CardPrice(carNo)) * 0.7f) / 100 * 100);
        player.AddCards((short)ITEM_NO.EXP_1000, exp / 1000);
        player.AddCards((short)ITEM_NO.EXP_500, exp % 1000 / 500);
        player.AddCards((short)ITEM_NO.EXP_100, exp % 500 / 100);
        Props(ans.GetAnswerInfo(), (int)PLAYER_ANSWER_INFO.REWARD_ACHIEVIMENT_IDX, player.Achieve(GameTables.Achievement.CarSplit));
        ans.SetLevelInfo(player.Level);
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// A card of the car (or its grade's joker, 652) and the cost (366) raise the car's level
    /// limit (325) to the next step of its table.
    /// </summary>
    gc_ls_player_car_limit_ans Handle(gc_ls_player_car_limit_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_car_limit_ans ans = new gc_ls_player_car_limit_ans();
        short carNo = (short)Req(req.GetRequestInfo(), (int)PLAYER_REQUEST_INFO.REQUEST_CAR_INFO.CAR_NO);
        short cardNo = (short)Req(req.GetRequestInfo(), PLAYER_REQUEST_INFO.REQUEST_CARD_NO);
        player_car_info car = player.Car(carNo);
        int next = 0;
        if (car != null)
        {
            foreach (short limit in GameTables.Cars.GetCarTable()[carNo].GetLevelLimitTableInfo().GetLevelLimitTable().Keys)
            {
                if (limit > car.GetPropTable((short)PLAYER_CAR_INFO.MAX_ENGINE_LVL) && (next == 0 || limit < next))
                {
                    next = limit;
                }
            }
        }
        bool fits = cardNo / 10 == carNo / 10 || (cardNo % 10 == (int)SUFFIX_TYPE.JOKER && cardNo / 1000 == carNo / 1000);
        if (next == 0 || !fits || player.CardCount(cardNo) == 0 || !player.Pay(ItemId.COIN, Req(req.GetRequestInfo(), PLAYER_REQUEST_INFO.COST)))
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        player.AddCards(cardNo, -1);
        car.SetPropTable((short)PLAYER_CAR_INFO.MAX_ENGINE_LVL, next);
        car.SetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL, GameTables.CarLevel(car.GetPropTable((short)PLAYER_CAR_INFO.TOTAL_EXP), next));
        Props(ans.GetAnswerInfo(), (int)PLAYER_ANSWER_INFO.REWARD_ACHIEVIMENT_IDX, player.Achieve(GameTables.Achievement.CarLimitBreak));
        ans.SetLevelInfo(player.Level);
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// Fills the car's tank: from the player's gasoline tank (725) first, the rest for the coins
    /// the request says (366).
    /// </summary>
    gc_ls_player_car_gasoline_charge_ans Handle(gc_ls_player_car_gasoline_charge_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_car_gasoline_charge_ans ans = new gc_ls_player_car_gasoline_charge_ans();
        player_car_info car = player.Car((short)Req(req.GetRequestInfo(), (int)PLAYER_REQUEST_INFO.REQUEST_CAR_INFO.CAR_NO));
        int cost = Req(req.GetRequestInfo(), PLAYER_REQUEST_INFO.COST);
        if (car == null || (cost > 0 && player.GetMoney(ItemId.COIN) < cost))
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        int need = car.GetPropTable((short)PropType.CAR_FUEL_MAX) - car.GetPropTable((short)PropType.CAR_FUEL);
        player.Pay(ItemId.GASOLIN, Math.Min(need, player.GetMoney(ItemId.GASOLIN)));
        player.Pay(ItemId.COIN, cost);
        car.SetPropTable((short)PropType.CAR_FUEL, car.GetPropTable((short)PropType.CAR_FUEL_MAX));
        ans.SetMoneyInfo(player.Money);
        ans.SetCarTableInfo(player.Cars);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The car (555) becomes the title car; the answer holds only its number.
    /// </summary>
    gc_ls_player_title_car_set_ans Handle(gc_ls_player_title_car_set_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_title_car_set_ans ans = new gc_ls_player_title_car_set_ans();
        short carNo = (short)Req(req.GetRequestInfo(), (int)CLAN_RENT_CAR_INFO.CAR_NO);
        if (player.Car(carNo) == null)
        {
            ans.SetResult(Invalid.invalid_data_error);
            return ans;
        }
        player.TitleCar = carNo;
        Props(ans.GetAnswerInfo(), (int)ANSWER_TYPE.ANSWER_TITLE_APPLY_CAR, carNo);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The clan's cars to rent: each other member's title car, by the member's player number, with
    /// its level (324) and level limit (325), the member's level (313) and name (403);
    /// and the rents used today (557) of a day's rents (558). A player in no clan has none.
    /// </summary>
    gc_ls_player_rent_car_table_ans Handle(gc_ls_player_rent_car_table_req req, Session session)
    {
        Player player = session.Player;
        gc_ls_player_rent_car_table_ans ans = new gc_ls_player_rent_car_table_ans();
        foreach (Player member in player.Clan == null ? new List<Player>() : player.Clan.Members)
        {
            player_car_info car = member.Car(member.TitleCar);
            if (member != player && car != null)
            {
                player_clan_rent_car_info info = Props(new player_clan_rent_car_info(), (int)PropType.CAR_NO, member.TitleCar,
                    (int)PropType.LEVEL, car.GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL),
                    (int)CarProp.CAR_LEVEL_LIMIT, car.GetPropTable((short)PLAYER_CAR_INFO.MAX_ENGINE_LVL), (int)PropType.USER_LEVEL, member.LevelNo);
                info.SetTextTable((short)TextType.LOGIN_ID, member.NickName);
                ans.GetCarTableInfo().SetCarTable(member.Id, info);
            }
        }
        Props(ans.GetAnswerInfo(), (int)PLAYER_ANSWER_INFO.FACTOR, player.RentsToday(), (int)PLAYER_ANSWER_INFO.RENT_CAR_LVL, GameTables.RentsPerDay);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The member of the player's clan (not the player) with that player number, or null.
    /// </summary>
    static Player RentOwner(Player player, long playerNo)
    {
        return player.Clan == null ? null : player.Clan.Members.Find(member => member.Id == playerNo && member != player);
    }
}
