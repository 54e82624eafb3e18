// Stand-in for the game's servers: the game tables, in their plainest working form, built once as
// the protocol's own table objects under the property keys the client reads. Car and card numbers
// follow the client's rules: the thousands digit is the grade, the hundreds digit the brand, the
// last digit the kind (1 normal, 2 unique, 8 EXP card, 9 joker).
using System.Linq;
using tellalix.protocol;

public static partial class GameTables
{
    public static readonly short[] CarNos = { (short)CAR_NO.KM_MORNING, (short)CAR_NO.KM_RAY, (short)CAR_NO.KM_K3, (short)CAR_NO.KM_K5 };
    public static readonly short[] ChoroqCarNos = { 1301, 2301 };
    public const int MaxPlayerLevel = 20;
    public const int MaxCarLevel = 20;
    public static readonly short[] CarLevelLimits = { 10, 15, 20 };
    public static readonly short[] TutorialStages = { 101, 102 };   // the opening tutorial's stages A and B

    public static readonly game_config_info Config = GameServer.Props(new game_config_info(),
        20001, 1,                                               // trophies for a stage's first S rank
        GameConfigInfo.Index.BONUS_COEFFICIEN_LEVELUP, 15,      // level-up bonus, in tenths
        20071, 5,                                               // level that opens the league
        20072, 3,                                               // level that opens the cup
        20073, 7,                                               // level that opens the clan
        20082, ClanMakeCost,                                    // coins a new clan costs
        20083, ClanMaxMembers,                                  // members a clan holds
        20084, ClanBadgeGachaCost,                              // keys the clan's badge chest costs
        20076, 5,                                               // coupons a day from class 1 cups
        20081, 10);                                             // gems for a race item slot

    public static readonly game_player_level_table_info PlayerLevels = MakePlayerLevels();
    public static readonly game_car_table_info Cars = MakeCars();
    public static readonly game_car_level_table_info CarLevels = MakeCarLevels();
    public static readonly game_card_table_info Cards = MakeCards();
    public static readonly game_car_gasoline_table_info Gasoline = MakeGasoline();

    /// <summary>
    /// What all cars share: the top speed nitro adds (459), the nitro speed limit's 40 km/h above
    /// the speed limit, in the level stats' twelfths.
    /// </summary>
    public static readonly game_car_common_info CarCommon = GameServer.Props(new game_car_common_info(),
        (int)game_car_common_prop_info_key.PLAYER_GAME_CAR_NITRO_SPEED, 40 * 12);
    public static readonly game_stage_table_info Stages = MakeStages();
    public static readonly game_track_table_info Tracks = MakeTracks();
    public static readonly game_crew_table_info Crew = MakeCrew();
    public static readonly game_crew_level_table_info CrewLevels = MakeCrewLevels();
    public static readonly game_scout_table_info Scout = MakeScout();
    public static readonly game_gacha_table_info Gacha = MakeGacha();
    public static readonly player_card_coin_shop_table_info CoinShop = MakeCoinShop();
    public static readonly string[] StoreCodes = { "gem_30", "gem_100", "gem_300", "limited_1" };

    /// <summary>
    /// 312: the total EXP at which the level starts (level 1 at 0, level 2 at 100, level 3 at 300...).
    /// </summary>
    static game_player_level_table_info MakePlayerLevels()
    {
        game_player_level_table_info table = new game_player_level_table_info();
        for (short level = 1; level <= MaxPlayerLevel; level++)
        {
            table.SetLevelTable(level, GameServer.Props(new game_player_level_info(),
                PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE, 50 * level * (level - 1)));
        }
        return table;
    }

    /// <summary>
    /// Each car: its number, one track-type flag, base stats, its stats at each level as the race and
    /// the garage read them (grip and acceleration from 100 up, speeds in twelfths of a km/h up to the
    /// speed limit and a little more each level, nitro in hundredths of a second), the acceleration
    /// nitro adds (458, in hundredths, as the race reads it) and the level limits that limit-breaks
    /// raise (the first is the base cap). The EXP cards have rows too, as
    /// the garage's card lists look every card up in the car table, and so do the cars the loading
    /// screen shows.
    /// </summary>
    static game_car_table_info MakeCars()
    {
        TRACK_TYPE[] types = { TRACK_TYPE.LAND, TRACK_TYPE.DIRT, TRACK_TYPE.LAND, TRACK_TYPE.ROUNDEL };
        short[] nos = { CarNos[0], CarNos[1], CarNos[2], CarNos[3], (short)ITEM_NO.EXP_100, (short)ITEM_NO.EXP_500, (short)ITEM_NO.EXP_1000 };
        nos = nos.Concat(GameServer.LoadingScreenCars.Select(no => (short)no)).Concat(ChoroqCarNos).ToArray();
        game_car_table_info table = new game_car_table_info();
        for (int i = 0; i < nos.Length; i++)
        {
            short carNo = nos[i];
            int grade = carNo / 1000;
            game_car_info car = GameServer.Props(new game_car_info(),
                (int)gameProperty.CSProperty.ECI_CAR_NO, carNo,
                (int)types[i % types.Length], 1,
                (int)CarProp.CAR_SPEED_LIMIT, 180 + grade * 20,
                (int)CarProp.CAR_NITRO_SPEED_LIMIT, 220 + grade * 20,
                (int)CarProp.CAR_ACCELERATION_1, 50 + grade * 10,
                (int)CarProp.CAR_ACCELERATION_2, 40 + grade * 10,
                (int)CarProp.CAR_ACCELERATION_3, 30 + grade * 10,
                (int)CarProp.CAR_GRIP_1, 60 + grade * 5,
                (int)CarProp.CAR_GRIP_2, 55 + grade * 5,
                (int)CarProp.CAR_GRIP_3, 50 + grade * 5,
                (int)PropType.CAR_FUEL_MAX, 100,
                (int)game_car_prop_info_key.PLAYER_GAME_CAR_NITRO_POWER, 100);
            for (short level = 1; level <= MaxCarLevel; level++)
            {
                int gain = level - 1;
                int speed = (180 + grade * 20 + gain * 2) * 12;
                car.GetLevelStatTableInfo().SetLevelStatTable(level, GameServer.Props(new game_car_level_stat_info(),
                    (int)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_GRIP_UP_15, 110 + grade * 5 + gain,
                    (int)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_GRIP_UP_30, 105 + grade * 5 + gain,
                    (int)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_GRIP_UP_60, 100 + grade * 5 + gain,
                    (int)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_ACCEL_UP_15, 150 + grade * 10 + gain * 2,
                    (int)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_ACCEL_UP_30, 130 + grade * 10 + gain * 2,
                    (int)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_ACCEL_UP_60, 110 + grade * 10 + gain * 2,
                    (int)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_SPPED_UP_15, speed / 3,
                    (int)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_SPPED_UP_30, speed * 2 / 3,
                    (int)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_SPPED_UP_60, speed,
                    (int)game_car_level_stat_prop_info_key.PLAYER_GAME_CAR_LEVEL_STAT_NITRO_VOLUME, 300 + gain * 10,
                    (int)CmdPropCarLevelTable.ACCEL_SCORE, 50 + grade * 5 + gain));                // the garage's grip score, 0 to 100
            }
            for (int step = 0; step < CarLevelLimits.Length; step++)
            {
                car.GetLevelLimitTableInfo().SetLevelLimitTable(CarLevelLimits[step], GameServer.Props(new game_car_level_limit_info(),
                    PLAYER_REQUEST_INFO.COST, grade * 1000 * step, (int)CarProp.CAR_LEVEL_LIMIT, CarLevelLimits[step]));
            }
            table.SetCarTable(carNo, car);
        }
        return table;
    }

    /// <summary>
    /// 312: the total EXP at which a car level starts.
    /// </summary>
    static game_car_level_table_info MakeCarLevels()
    {
        game_car_level_table_info table = new game_car_level_table_info();
        for (short level = 1; level <= MaxCarLevel; level++)
        {
            table.SetLevelTable(level, GameServer.Props(new game_car_level_info(),
                (int)CARD_LEVEL_INFO.NEED_EXP, 100 * level * (level - 1)));
        }
        return table;
    }

    /// <summary>
    /// Each car's normal and unique card, three EXP cards (an EXP card's price is its EXP) and the
    /// grade 1 joker.
    /// </summary>
    static game_card_table_info MakeCards()
    {
        game_card_table_info table = new game_card_table_info();
        foreach (short carNo in CarNos.Concat(ChoroqCarNos))
        {
            int grade = carNo / 1000;
            AddCard(table, carNo, grade * 500);
            AddCard(table, (short)(carNo + 1), grade * 1000);
        }
        AddCard(table, (short)ITEM_NO.EXP_100, 100);
        AddCard(table, (short)ITEM_NO.EXP_500, 500);
        AddCard(table, (short)ITEM_NO.EXP_1000, 1000);
        AddCard(table, (short)ITEM_NO.JOKER_GRADE1, 1000);
        return table;
    }

    static void AddCard(game_card_table_info table, short cardNo, int price)
    {
        table.SetCardTable(cardNo, GameServer.Props(new game_card_info(),
            (int)PLAYER_CARD_INFO.CARD_NO, cardNo,
            (int)CARD_INFO.PRICE, price));
    }

    /// <summary>
    /// The fuel a race takes, by car grade.
    /// </summary>
    static game_car_gasoline_table_info MakeGasoline()
    {
        game_car_gasoline_table_info table = new game_car_gasoline_table_info();
        for (short grade = 1; grade <= 6; grade++)
        {
            table.SetGasolineTable(grade, GameServer.Props(new game_car_gasoline_info(),
                (int)game_gasoline_table_info.GASOLINE_COST, grade * 10));
        }
        return table;
    }

    /// <summary>
    /// The 30 normal mission stages, with the coupons a clear pays at rank D (609), and the opening
    /// tutorial's stages A and B (101, 102), in the default state the tutorial's map draws.
    /// </summary>
    static game_stage_table_info MakeStages()
    {
        game_stage_table_info table = new game_stage_table_info();
        for (short stageNo = 1; stageNo <= 30; stageNo++)
        {
            table.SetStageTable(stageNo, GameServer.Props(new game_stage_info(),
                STAGE_INFO_PROP.STAGE_INFO_STATE, (int)STAGE_STATE.STAGE_STATE_OPEN,
                609, 50 + 10 * stageNo));
        }
        foreach (short stageNo in TutorialStages)
        {
            table.SetStageTable(stageNo, GameServer.Props(new game_stage_info(),
                STAGE_INFO_PROP.STAGE_INFO_STATE, (int)STAGE_STATE.STAGE_STATE_DEFAULT, 609, 0));
        }
        return table;
    }

    /// <summary>
    /// Three tracks: dry on-road, wet off-road, dry mixed with hurdles.
    /// </summary>
    static game_track_table_info MakeTracks()
    {
        int[,] tracks =
        {
            // weather, direction, laps, road, hurdle
            { (int)EN_TRACK_WEATHER.Track_Dry, 1, 3, 1, 0 },
            { (int)EN_TRACK_WEATHER.Track_Wet, 2, 3, 2, 0 },
            { (int)EN_TRACK_WEATHER.Track_Dry, 1, 2, 3, 1 },
        };
        game_track_table_info table = new game_track_table_info();
        for (short trackNo = 1; trackNo <= tracks.GetLength(0); trackNo++)
        {
            table.SetTrackTable(trackNo, GameServer.Props(new game_track_info(),
                (int)CardEtt.game_track_table_info_track_no, trackNo,
                (int)CardEtt.game_track_table_info_weather_type, tracks[trackNo - 1, 0],
                (int)CardEtt.game_track_table_info_lap_dir, tracks[trackNo - 1, 1],
                (int)CardEtt.game_track_table_info_lap_cnt, tracks[trackNo - 1, 2],
                (int)CardEtt.game_track_table_info_road_type, tracks[trackNo - 1, 3],
                (int)CardEtt.game_track_table_info_in_hurdle, tracks[trackNo - 1, 4]));
        }
        return table;
    }

    /// <summary>
    /// One grade 1 crew member per job (crew number: job in the thousands digit, grade in the
    /// hundreds), with per-level discount rates in hundredths of a percent.
    /// </summary>
    static game_crew_table_info MakeCrew()
    {
        game_crew_table_info table = new game_crew_table_info();
        for (int job = 1; job <= 4; job++)
        {
            short crewNo = (short)(10101 + job * 1000);
            game_crew_info crew = GameServer.Props(new game_crew_info(),
                (int)player_crew_info_prop._game_crew_grade_no, 1);
            for (short level = 1; level <= 5; level++)
            {
                crew.GetLevelStatTableInfo().SetLevelStatTable(level, GameServer.Props(new game_crew_level_stat_info(),
                    (int)GAME_CREW_LEVEL_STAT_INFO.OVER_LIMIT_DISCOUNT_RATE, level * 100,
                    (int)CrewLevelStatInfoPropType._CPROP_IM019_SHOP_DISCOUNT_RATE, level * 100));
            }
            table.SetCrewTable(crewNo, crew);
        }
        return table;
    }

    /// <summary>
    /// 686: the total EXP at which a crew level starts, for the levels to 5 and the one after (the
    /// scout's EXP bar reads the next level's threshold). A crew member's own EXP is under 686 too.
    /// </summary>
    public const int CrewExp = 686;

    static game_crew_level_table_info MakeCrewLevels()
    {
        game_crew_level_table_info table = new game_crew_level_table_info();
        for (short level = 1; level <= 6; level++)
        {
            table.SetLevelTable(level, GameServer.Props(new game_crew_level_info(),
                CrewExp, 100 * level * (level - 1)));
        }
        return table;
    }

    /// <summary>
    /// The scouts the crew screen runs, 10901 (normal) and 10902 (veteran, dearer with better
    /// odds), paid in gems.
    /// </summary>
    static game_scout_table_info MakeScout()
    {
        game_scout_table_info table = new game_scout_table_info();
        for (short kind = 1; kind <= 2; kind++)
        {
            table.SetScoutTable((short)(10900 + kind), GameServer.Props(new game_scout_info(),
                (int)game_scout_info_prop._use_money_value, kind * kind * 10,
                (int)game_scout_info_prop._add_true_rate_value, kind * 1000,
                (int)game_scout_info_prop._crew_max_get_money_value, kind * 500,
                (int)game_scout_info_prop._crew_max_rental_event_value, 0,
                (int)game_scout_info_prop._meeting_part_no, kind,
                (int)game_scout_info_prop._rawticket_need_count, kind));
        }
        return table;
    }

    /// <summary>
    /// The four gacha tabs (player_gacha_info_key): coupon, premium, and two brand tabs, each with
    /// its pay type, cost, grades and cards (the Choroq tab the Choroq cars, the others the Kia cars).
    /// </summary>
    static game_gacha_table_info MakeGacha()
    {
        int[,] tabs =
        {
            // pay type, cost
            { (int)game_gacha_info_value.PAY_TYPE_COUPON_TICKET, 1 },
            { (int)game_gacha_info_value.PAY_TYPE_TROPHY, 30 },
            { (int)game_gacha_info_value.PAY_TYPE_COIN, 3000 },
            { (int)game_gacha_info_value.PAY_TYPE_COIN, 5000 },
        };
        game_gacha_table_info table = new game_gacha_table_info();
        for (short tab = 1; tab <= tabs.GetLength(0); tab++)
        {
            game_gacha_info gacha = GameServer.Props(new game_gacha_info(),
                (int)game_gacha_info_key.BTN_PAY_TYPE, tabs[tab - 1, 0],
                (int)game_gacha_info_key.COST, tabs[tab - 1, 1],
                (int)game_gacha_info_key.CURRENT_EVENT_ID, tab);
            gacha.SetGradeList(new short[] { 1, 2, 3 });
            gacha.SetCardList(tab == (short)player_gacha_info_key.GACHA_CHOROQ ? ChoroqCarNos : CarNos);
            gacha.SetTextTable((short)game_gacha_info_text_key.IMAGE_PATH, "gacha_bg_" + tab + ".png");
            table.SetGachaTable(tab, gacha);
        }
        return table;
    }

    /// <summary>
    /// Cards the coin shop sells: card (302), price (366), level it opens at (841); whether the
    /// player bought it (842) is set per player.
    /// </summary>
    static player_card_coin_shop_table_info MakeCoinShop()
    {
        player_card_coin_shop_table_info table = new player_card_coin_shop_table_info();
        for (short i = 1; i < CarNos.Length; i++)
        {
            table.SetCoinShopTable(i, GameServer.Props(new player_card_coin_shop_info(),
                (int)PLAYER_CARD_INFO.CARD_NO, CarNos[i],
                (int)CARD_INFO.PRICE, Cards.GetCardTable()[CarNos[i]].GetPropTable((short)CARD_INFO.PRICE) * 4,
                841, 1 + (i - 1) * 2));
        }
        return table;
    }
}
