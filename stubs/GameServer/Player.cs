// Stand-in for the game's servers: one registered player's state, kept in the protocol's own table
// objects under the property keys the client reads, so answers carry them as they are.
using System.Collections.Generic;
using tellalix.protocol;

public partial class Player
{
    public long Id;
    public string NickName;
    public string CountryCode;
    public int Locale;

    // Issued by the auth login, checked by the lobby login; the lobby session id by unregister.
    public int AccessToken;
    public int AuthSessionId;
    public int LsSessionId;

    /// <summary>
    /// The platform token of the last auth login; a blocked player's logins are refused.
    /// </summary>
    public string PlatformToken;
    public bool Blocked;

    /// <summary>
    /// 314 gems, 315 coins, 320 gacha coupons.
    /// </summary>
    public player_money_info Money = new player_money_info();

    /// <summary>
    /// 313 level, 312 total EXP.
    /// </summary>
    public player_level_info Level = new player_level_info();

    /// <summary>
    /// ANSWER_QUEST_TUTORIAL: 3, 2, 1 are the opening tutorial's steps, 0 is done. TutorialEx: the
    /// tuning tutorial, 1 offered, 2 done.
    /// </summary>
    public int Tutorial;
    public int TutorialEx;
    public short TitleCar;

    /// <summary>
    /// ANSWER_GAME_LEAGUE_PROGRESS: 0 never joined, 1 league, 2 amateur league, 3 between seasons.
    /// </summary>
    public int LeagueProgress;
    public short LeagueClass;

    public player_car_table_info Cars = new player_car_table_info();
    public player_card_table_info Cards = new player_card_table_info();
    public player_stage_table_info Stages = new player_stage_table_info();
    public player_stage_current_table_info StageCurrent = new player_stage_current_table_info();
    public player_crew_table_info Crew = new player_crew_table_info();
    public player_crew_set_info CrewSet = new player_crew_set_info();

    /// <summary>
    /// Coin shop entries bought.
    /// </summary>
    public HashSet<short> CoinShopBought = new HashSet<short>();

    /// <summary>
    /// A new player: level 1, at the opening tutorial's step NewPlayerTutorial (by default past it
    /// and past the tuning tutorial, so the main menu simply opens; in the tutorial, the tuning
    /// tutorial is still to be offered),
    /// 5,000 coins, 30 gems and 3 gacha coupons, the first car of the table at level 1 with a full
    /// tank as title car, mission stage 1 open, no cards, the default crew member 11101 at level 1
    /// as driver (the crew screens hold the driver's slot never empty).
    /// </summary>
    public static Player New(long id, string nickName, string countryCode, int locale)
    {
        Player player = new Player();
        player.Id = id;
        player.NickName = nickName;
        player.CountryCode = countryCode;
        player.Locale = locale;
        GameServer.Props(player.Money, (int)ItemId.GEM, 30, (int)ItemId.COIN, 5000, (int)ItemId.EVENT_COUPON, 3);
        GameServer.Props(player.Level, (int)PropType.USER_LEVEL, 1, PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE, 0);
        player.Tutorial = NewPlayerTutorial;
        player.TutorialEx = player.Tutorial == 0 ? 2 : 1;
        player.TitleCar = GameTables.CarNos[0];
        player.AddCar(player.TitleCar);
        player.Stages.SetStageTable(1, GameServer.Props(new player_stage_info(),
            PLAYER_STAGE_PROP.PLAYER_STAGE_CURED_COUNT, 0,
            PLAYER_STAGE_PROP.PLAYER_STAGE_ARCHIVMENT_COUNT, 0));
        GameServer.Props(player.StageCurrent, PLAYER_STAGE_CURRENT_PROP.PLAYER_STAGE_CURRENT_NO, 1);
        player.Crew.SetCrewTable(11101, GameServer.Props(new player_crew_info(), (int)player_crew_info_key.CREW_LEVEL, 1, (int)player_crew_info_prop._game_crew_grade_no, 1));
        GameServer.Props(player.CrewSet, (int)player_crew_set_info_prop._driver_crew_no, 11101);
        return player;
    }

    /// <summary>
    /// A car at level 1 with no EXP, capped at its first level limit, with a full tank.
    /// </summary>
    public void AddCar(short carNo)
    {
        game_car_info car = GameTables.Cars.GetCarTable()[carNo];
        int fuel = car.GetPropTable((short)PropType.CAR_FUEL_MAX);
        Cars.SetCarTable(carNo, GameServer.Props(new player_car_info(),
            (int)PlayerCarInfoPropType._CPROP_CAR_CUR_BAT1, carNo,
            (int)PLAYER_CAR_INFO.TOTAL_EXP, 0,
            (int)PLAYER_CAR_INFO.ENGINE_LVL, 1,
            (int)PLAYER_CAR_INFO.MAX_ENGINE_LVL, GameTables.CarLevelLimits[0],
            (int)PropType.CAR_FUEL_MAX, fuel,
            (int)PropType.CAR_FUEL, fuel));
    }

    public int LevelNo
    {
        get { return Level.GetPropTable((short)PropType.USER_LEVEL); }
    }
}
