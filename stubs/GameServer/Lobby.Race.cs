// Stand-in for the game's servers: the lobby's race preparation (ping test, the race item shop and
// its slots) and each mode's race start. A start takes the race's fuel from the car (the gasoline
// table's amount for the car's grade) and the chosen items (one owned is used, one not owned is
// bought at the shop's price), and answers the race key (732), the car's stats at its level and the
// items. The race tables the modes' managers hold stay on the client; the opponents' position,
// rank and ghost tables come back empty.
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
    /// What every start takes and answers: the car (303) must be the player's, with the race's
    /// fuel in its tank, and the coins must cover the items not owned. A rented car (a clan's) is
    /// not had here.
    /// </summary>
    short StartRace(Player player, player_request_info info, short[] items, long rentPlayerNo, player_answer_info answer, out game_car_level_stat_info levelStat)
    {
        levelStat = new game_car_level_stat_info();
        short carNo = (short)Req(info, (int)PlayerRequestInfoPropType._CPROP_SELECTED_CAR_NO);
        player_car_info car = player.Car(carNo);
        game_car_gasoline_info gasoline;
        if (car == null || rentPlayerNo != 0 || !GameTables.Gasoline.GetGasolineTable((short)(carNo / 1000), out gasoline))
        {
            return Invalid.invalid_data_error;
        }
        int fuel = gasoline.GetPropTable((short)game_gasoline_table_info.GASOLINE_COST);
        int cost = 0;
        foreach (short item in items)
        {
            game_shop_item_info shopItem;
            if (!GameTables.RaceItemShop().GetItemTable(item, out shopItem))
            {
                return Invalid.invalid_data_error;
            }
            cost += player.GetMoney((ItemId)item) > 0 ? 0 : shopItem.GetPropTable((short)ShopItemInfoPropType._CPROP_SHOP_ITEM_PRICE);
        }
        if (car.GetPropTable((short)PropType.CAR_FUEL) < fuel || items.Length > player.ItemSlots || !player.Pay(ItemId.COIN, cost))
        {
            return Invalid.invalid_data_error;
        }
        foreach (short item in items)
        {
            player.Pay((ItemId)item, 1);
        }
        car.SetPropTable((short)PropType.CAR_FUEL, car.GetPropTable((short)PropType.CAR_FUEL) - fuel);
        levelStat = new game_car_level_stat_info(GameTables.Cars.GetCarTable()[carNo].GetLevelStatTableInfo().GetLevelStatTable()[(short)car.GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL)]);
        Props(answer, (int)PlayerAnswerInfoPropType._CPROP_PLAYER_RANDOM_TICK_KEY, NewId(),
            (int)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT1, 0,
            (int)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT2, 0,
            (int)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT3, 0);
        return (short)eErrorCode.OK;
    }

    gc_ls_player_stage_race_start_ans Handle(gc_ls_player_stage_race_start_req req, Session session)
    {
        gc_ls_player_stage_race_start_ans ans = new gc_ls_player_stage_race_start_ans();
        game_car_level_stat_info stat;
        ans.SetResult(StartRace(session.Player, req.GetRequestInfo(), req.GetGameItems(), req.GetRentPlayerNo(), ans.GetAnswerInfo(), out stat));
        ans.SetCarLevelStatInfo(stat);
        ans.SetGameItems(req.GetGameItems());
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetCarTableInfo(session.Player.Cars);
        return ans;
    }

    gc_ls_player_mission_race_start_ans Handle(gc_ls_player_mission_race_start_req req, Session session)
    {
        gc_ls_player_mission_race_start_ans ans = new gc_ls_player_mission_race_start_ans();
        game_car_level_stat_info stat;
        ans.SetResult(StartRace(session.Player, req.GetRequestInfo(), req.GetGameItems(), req.GetRentPlayerNo(), ans.GetAnswerInfo(), out stat));
        ans.SetCarLevelStatInfo(stat);
        ans.SetGameItems(req.GetGameItems());
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetCarTableInfo(session.Player.Cars);
        return ans;
    }

    gc_ls_player_clan_mission_race_start_ans Handle(gc_ls_player_clan_mission_race_start_req req, Session session)
    {
        gc_ls_player_clan_mission_race_start_ans ans = new gc_ls_player_clan_mission_race_start_ans();
        game_car_level_stat_info stat;
        ans.SetResult(StartRace(session.Player, req.GetRequestInfo(), req.GetGameItems(), req.GetRentPlayerNo(), ans.GetAnswerInfo(), out stat));
        ans.SetCarLevelStatInfo(stat);
        ans.SetGameItems(req.GetGameItems());
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetCarTableInfo(session.Player.Cars);
        return ans;
    }

    /// <summary>
    /// The cup's free chances left (533) are one fewer than the request's.
    /// </summary>
    gc_ls_player_cup_race_start_ans Handle(gc_ls_player_cup_race_start_req req, Session session)
    {
        gc_ls_player_cup_race_start_ans ans = new gc_ls_player_cup_race_start_ans();
        game_car_level_stat_info stat;
        ans.SetResult(StartRace(session.Player, req.GetRequestInfo(), req.GetGameItems(), 0, ans.GetAnswerInfo(), out stat));
        int chance = Req(req.GetRequestInfo(), (int)PlayerRequestInfoPropType._CPROP_REQ_PLAYER_CHALLENGE_CUP_RACE_FREE_CHANCE);
        Props(ans.GetAnswerInfo(), (int)PlayerRequestInfoPropType._CPROP_REQ_PLAYER_CHALLENGE_CUP_RACE_FREE_CHANCE, System.Math.Max(0, chance - 1));
        ans.SetCarLevelStatInfo(stat);
        ans.SetGameItems(req.GetGameItems());
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetCarTableInfo(session.Player.Cars);
        return ans;
    }

    /// <summary>
    /// Between seasons (league progress 3) the league is over: 23203 with the last league (794).
    /// </summary>
    gc_ls_player_league_race_start_ans Handle(gc_ls_player_league_race_start_req req, Session session)
    {
        gc_ls_player_league_race_start_ans ans = new gc_ls_player_league_race_start_ans();
        if (session.Player.LeagueProgress == 3)
        {
            Props(ans.GetAnswerInfo(), (int)PlayerAnswerInfoPropType._CPROP_PLAYER_LAST_COMPLTED_LEAGUE_NO, LeagueNo);
            ans.SetResult((short)ActionResult.RESULT_LEAGUE_ALREADY_FINISHED);
            return ans;
        }
        game_car_level_stat_info stat;
        ans.SetResult(StartRace(session.Player, req.GetRequestInfo(), req.GetGameItems(), 0, ans.GetAnswerInfo(), out stat));
        ans.SetCarLevelStatInfo(stat);
        ans.SetGameItems(req.GetGameItems());
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetCarTableInfo(session.Player.Cars);
        return ans;
    }

    gc_ls_player_clan_match_record_race_start_ans Handle(gc_ls_player_clan_match_record_race_start_req req, Session session)
    {
        gc_ls_player_clan_match_record_race_start_ans ans = new gc_ls_player_clan_match_record_race_start_ans();
        game_car_level_stat_info stat;
        ans.SetResult(StartRace(session.Player, req.GetRequestInfo(), req.GetGameItems(), 0, ans.GetAnswerInfo(), out stat));
        ans.SetCarLevelStatInfo(stat);
        ans.SetGameItems(req.GetGameItems());
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetCarTableInfo(session.Player.Cars);
        return ans;
    }

    gc_ls_player_clan_match_attack_race_start_ans Handle(gc_ls_player_clan_match_attack_race_start_req req, Session session)
    {
        gc_ls_player_clan_match_attack_race_start_ans ans = new gc_ls_player_clan_match_attack_race_start_ans();
        game_car_level_stat_info stat;
        ans.SetResult(StartRace(session.Player, req.GetRequestInfo(), req.GetGameItems(), 0, ans.GetAnswerInfo(), out stat));
        ans.SetCarLevelStatInfo(stat);
        ans.SetGameItems(req.GetGameItems());
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetCarTableInfo(session.Player.Cars);
        return ans;
    }

    gc_ls_player_clan_match_defence_race_start_ans Handle(gc_ls_player_clan_match_defence_race_start_req req, Session session)
    {
        gc_ls_player_clan_match_defence_race_start_ans ans = new gc_ls_player_clan_match_defence_race_start_ans();
        game_car_level_stat_info stat;
        ans.SetResult(StartRace(session.Player, req.GetRequestInfo(), req.GetGameItems(), 0, ans.GetAnswerInfo(), out stat));
        ans.SetCarLevelStatInfo(stat);
        ans.SetGameItems(req.GetGameItems());
        ans.SetMoneyInfo(session.Player.Money);
        ans.SetCarTableInfo(session.Player.Cars);
        return ans;
    }
}
