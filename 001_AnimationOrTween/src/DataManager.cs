using System;
using System.Collections.Generic;
using tellalix.protocol;

/// <summary>
/// The client's cache of the server's game tables and of the player's state. The player info
/// answer fills the player's part at login (GameManager.RequestPlayerInfoForMain); the Request*
/// methods, run one after another by GameManager.StartReceiveData, fill the tables; later answers
/// update the player's part through the Update* and Change* methods. Every Request* method calls
/// OnComplete with the result, 1 meaning success.
/// </summary>
public class DataManager
{
    public enum DmServerResponseResult
    {
        SUCCESS = 1
    }

    // Keys of the money table (item numbers; race items and badges are counted there too), of the
    // level table and of the game config table. The money keys are the item numbers the screens
    // read rewards with (314 trophy, 315 coin, 320 coupon, 321 clan key, 725 gasoline, 730 clover);
    // the config keys are this client's choice, and the server uses the same.
    private const short MONEY_COIN = 315;
    private const short MONEY_STAR = 314;
    private const short MONEY_GACHA_POINT = 320;
    private const short MONEY_CLOVER = 730;
    private const short MONEY_GASOLINE_TANK = 725;
    private const short MONEY_COUPON = 320;
    private const short MONEY_CLAN_BADGE = 321;
    private const short LEVEL_EXP = 312;
    private const short LEVEL_LV = 313;
    private const short CONFIG_SLOT_COST = 20081;
    private const short CONFIG_CLAN_MAKE_COST_COIN = 20082;
    private const short CONFIG_CLAN_MAX_PLAYER_COUNT = 20083;
    private const short CONFIG_CLAN_BADGE_GACHA_COST = 20084;
    private const short CONFIG_CREW_OPEN_LEVEL_DRIVER = 20091;

    private static DataManager m_instance = null;

    public static DataManager instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new DataManager();
            return m_instance;
        }
    }

    #region player
    public int tutorial;
    public int tutorialEx;
    public int titleCarNo;
    public string playerNickName;
    public Dictionary<short, int> moneyInfoDic = new Dictionary<short, int>();
    public Dictionary<short, int> levelInfoDic = new Dictionary<short, int>();
    public Dictionary<short, player_car_info> playerCarDictionary = new Dictionary<short, player_car_info>();
    public Dictionary<short, player_card_info> playerCardDictionary = new Dictionary<short, player_card_info>();
    public Dictionary<short, player_crew_info> playerCrewInfo = new Dictionary<short, player_crew_info>();
    public player_crew_set_info playerCrewSetInfo = new player_crew_set_info();
    // The entries that the last UpdatePlayerCrewTable replaced, as they were before.
    public player_crew_table_info removedCrewInfo;
    public short removedCrewNo;

    public PlayerDataManager playerManager
    {
        get { return PlayerDataManager.instance; }
    }

    public int playerCoin { get { return GetMoney(MONEY_COIN); } }
    public int playerStar { get { return GetMoney(MONEY_STAR); } }
    public int playerGachaPoint { get { return GetMoney(MONEY_GACHA_POINT); } }
    public int playerClover { get { return GetMoney(MONEY_CLOVER); } }
    public int playerGasolineTank { get { return GetMoney(MONEY_GASOLINE_TANK); } }
    public int playerCoupon { get { return GetMoney(MONEY_COUPON); } }
    public int playerClanBadge { get { return GetMoney(MONEY_CLAN_BADGE); } }

    public int playerLv
    {
        get
        {
            int value;
            levelInfoDic.TryGetValue(LEVEL_LV, out value);
            return value;
        }
    }

    public int playerExp
    {
        get
        {
            int value;
            levelInfoDic.TryGetValue(LEVEL_EXP, out value);
            return value;
        }
    }

    /// <summary>
    /// A key the money table does not hold counts as 0.
    /// </summary>
    public int GetMoney(short key)
    {
        int value;
        moneyInfoDic.TryGetValue(key, out value);
        return value;
    }
    #endregion

    #region game tables
    public game_config_info gameConfigInfo = new game_config_info();
    public gc_ls_game_const_table_ans gameConstTable;
    public game_car_common_info carCommonInfo = new game_car_common_info();
    public Dictionary<short, game_gacha_info> gachaTableDictionary = new Dictionary<short, game_gacha_info>();
    public Dictionary<short, game_player_level_info> gamePlayerLevelInfo = new Dictionary<short, game_player_level_info>();
    public Dictionary<short, game_card_info> gameCardDictionary = new Dictionary<short, game_card_info>();
    public Dictionary<short, game_car_info> carTableDic = new Dictionary<short, game_car_info>();
    public Dictionary<short, game_car_level_info> carLevelTableDic = new Dictionary<short, game_car_level_info>();
    public Dictionary<short, game_track_info> trackTableDic = new Dictionary<short, game_track_info>();
    public Dictionary<short, game_crew_level_info> gameCrewLevelInfo = new Dictionary<short, game_crew_level_info>();
    public Dictionary<short, game_crew_info> gameCrewInfo = new Dictionary<short, game_crew_info>();
    public game_scout_table_info gameScoutTableInfo = new game_scout_table_info();
    public Dictionary<short, game_car_gasoline_info> gasolineTableInfo = new Dictionary<short, game_car_gasoline_info>();
    // The normal cars of the car table (numbers ending in 1) in ascending order; a car's LTD
    // variant is its number plus one.
    public List<short> allCarList = new List<short>();
    // The level at which each crew job opens, indexed by job minus one (driver first).
    public int[] gameCrewOpenLvTable = new int[4];

    public int slotCost { get { return gameConfigInfo.GetPropTable(CONFIG_SLOT_COST); } }
    public int clanMakeCostcoin { get { return gameConfigInfo.GetPropTable(CONFIG_CLAN_MAKE_COST_COIN); } }
    public int clanMaxPlayerCount { get { return gameConfigInfo.GetPropTable(CONFIG_CLAN_MAX_PLAYER_COUNT); } }
    public int costClanBadge { get { return gameConfigInfo.GetPropTable(CONFIG_CLAN_BADGE_GACHA_COST); } }

    /// <summary>
    /// Every cup of the cup class table CupManager received, by cup number; empty before that.
    /// </summary>
    public Dictionary<short, game_cup_info> gameCupInfoDictionary
    {
        get
        {
            Dictionary<short, game_cup_info> cups = new Dictionary<short, game_cup_info>();
            if (CupManager.instance == null || CupManager.instance.CupClassInfo == null)
                return cups;
            foreach (KeyValuePair<short, game_cup_class_info> cupClass in CupManager.instance.CupClassInfo.GetClassTable())
            {
                foreach (KeyValuePair<short, game_cup_info> cup in cupClass.Value.GetCupTable())
                    cups[cup.Key] = cup.Value;
            }
            return cups;
        }
    }

    public class CupHistory
    {
        public List<player_cup_history_rank_summary_info> summaryInfos = new List<player_cup_history_rank_summary_info>();
    }

    /// <summary>
    /// The cup history summaries CupManager received, numbered from 1 in the table's order as
    /// UICupClassScrollManager.ShowCupHistory numbers them, each with its key in that table.
    /// </summary>
    public Dictionary<int, KeyValuePair<short, CupHistory>> historyRankTableDic
    {
        get
        {
            Dictionary<int, KeyValuePair<short, CupHistory>> histories = new Dictionary<int, KeyValuePair<short, CupHistory>>();
            if (CupManager.instance == null || CupManager.instance.CupHistoryRankSummaryTable == null)
                return histories;
            foreach (KeyValuePair<short, player_cup_history_rank_summary_info> rank in CupManager.instance.CupHistoryRankSummaryTable.GetRankTable())
            {
                CupHistory history = new CupHistory();
                history.summaryInfos.Add(rank.Value);
                histories.Add(histories.Count + 1, new KeyValuePair<short, CupHistory>(rank.Key, history));
            }
            return histories;
        }
    }
    #endregion

    #region updates from answers
    /// <summary>
    /// Only the keys given change; the others keep their values.
    /// </summary>
    public void UpdatePlayerMoneyInfo(Dictionary<short, int> moneyTable)
    {
        foreach (KeyValuePair<short, int> pair in moneyTable)
            moneyInfoDic[pair.Key] = pair.Value;
    }

    public void UpdatePlayerLevelInfo(Dictionary<short, int> levelTable)
    {
        foreach (KeyValuePair<short, int> pair in levelTable)
            levelInfoDic[pair.Key] = pair.Value;
    }

    /// <summary>
    /// Cars absent from the table stay; callers that want the answer's table alone clear the
    /// dictionary first.
    /// </summary>
    public void UpdatePlayerCarInfoDic(Dictionary<short, player_car_info> carTable)
    {
        foreach (KeyValuePair<short, player_car_info> pair in carTable)
            playerCarDictionary[pair.Key] = pair.Value;
    }

    public void UpdatePlayerCardInfoDic(Dictionary<short, player_card_info> cardTable)
    {
        foreach (KeyValuePair<short, player_card_info> pair in cardTable)
            playerCardDictionary[pair.Key] = pair.Value;
    }

    /// <summary>
    /// The gacha table is always sent whole, so it replaces the stored one.
    /// </summary>
    public void UpdateGachaList(Dictionary<short, game_gacha_info> gachaTable)
    {
        gachaTableDictionary = new Dictionary<short, game_gacha_info>(gachaTable);
    }

    public void ChangePlayerCrewTable(player_crew_table_info crewTable)
    {
        playerCrewInfo = new Dictionary<short, player_crew_info>(crewTable.GetCrewTable());
    }

    /// <summary>
    /// Adds or replaces the crew given. Each crew it replaces is kept as it was in removedCrewInfo,
    /// and removedCrewNo is the last of them (0 when none was replaced), so the scout result can
    /// show the crew before and after.
    /// </summary>
    public void UpdatePlayerCrewTable(player_crew_table_info crewTable)
    {
        removedCrewInfo = new player_crew_table_info();
        removedCrewNo = 0;
        foreach (KeyValuePair<short, player_crew_info> pair in crewTable.GetCrewTable())
        {
            player_crew_info oldCrew;
            if (playerCrewInfo.TryGetValue(pair.Key, out oldCrew))
            {
                removedCrewInfo.SetCrewTable(pair.Key, oldCrew);
                removedCrewNo = pair.Key;
            }
            playerCrewInfo[pair.Key] = pair.Value;
        }
    }

    /// <summary>
    /// CrewDataManager keeps its own copy of the four equipped crew numbers, so it is refreshed
    /// here.
    /// </summary>
    public void ChangePlayerCrewSetInfo(player_crew_set_info crewSetInfo)
    {
        playerCrewSetInfo = crewSetInfo;
        CrewDataManager.instance.setMyCrewNo();
    }
    #endregion

    #region requests
    public void RequestGameConfigData(Action<int> OnComplete)
    {
        NetSender<gc_ls_game_config_req, gc_ls_game_config_ans> sender = new NetSender<gc_ls_game_config_req, gc_ls_game_config_ans>();
        sender.Send(delegate (gc_ls_game_config_ans ans)
        {
            int result = ans.GetResult();
            if (result == 1)
                gameConfigInfo = new game_config_info(ans.GetConfigInfo());
            OnComplete(result);
        });
    }

    public void RequestGachaTableData(Action<int> OnComplete)
    {
        NetSender<gc_ls_game_gacha_table_req, gc_ls_game_gacha_table_ans> sender = new NetSender<gc_ls_game_gacha_table_req, gc_ls_game_gacha_table_ans>();
        sender.Send(delegate (gc_ls_game_gacha_table_ans ans)
        {
            int result = ans.GetResult();
            if (result == 1)
                UpdateGachaList(ans.GetGachaTableInfo().GetGachaTable());
            OnComplete(result);
        });
    }

    /// <summary>
    /// The const table answer holds every table the following Request* steps read; they take
    /// their part of it without a request of their own.
    /// </summary>
    public void RequestGameConstData(Action<int> OnComplete)
    {
        NetSender<gc_ls_game_const_table_req, gc_ls_game_const_table_ans> sender = new NetSender<gc_ls_game_const_table_req, gc_ls_game_const_table_ans>();
        sender.Send(delegate (gc_ls_game_const_table_ans ans)
        {
            int result = ans.GetResult();
            if (result == 1)
            {
                gameConstTable = new gc_ls_game_const_table_ans(ans);
                carCommonInfo = new game_car_common_info(ans.GetCarCommonInfo());
            }
            OnComplete(result);
        });
    }

    public void RequestGamePlayerLevelData(Action<int> OnComplete)
    {
        gamePlayerLevelInfo = new Dictionary<short, game_player_level_info>(gameConstTable.GetPlayerLevelTableInfo().GetLevelTable());
        OnComplete(1);
    }

    public void RequestCardTableData(Action<int> OnComplete)
    {
        gameCardDictionary = new Dictionary<short, game_card_info>(gameConstTable.GetCardTableInfo().GetCardTable());
        OnComplete(1);
    }

    public void RequestCarTableData(Action<int> OnComplete)
    {
        carTableDic = new Dictionary<short, game_car_info>(gameConstTable.GetCarTableInfo().GetCarTable());
        allCarList = new List<short>();
        foreach (short carNo in carTableDic.Keys)
        {
            if (carNo % 10 == 1)
                allCarList.Add(carNo);
        }
        allCarList.Sort();
        OnComplete(1);
    }

    public void RequestCarLevelTableData(Action<int> OnComplete)
    {
        carLevelTableDic = new Dictionary<short, game_car_level_info>(gameConstTable.GetCarLevelTableInfo().GetLevelTable());
        OnComplete(1);
    }

    public void RequestTrackTableData(Action<int> OnComplete)
    {
        trackTableDic = new Dictionary<short, game_track_info>(gameConstTable.GetTrackTableInfo().GetTrackTable());
        OnComplete(1);
    }

    public void RequestGameCrewLevelTable(Action<int> OnComplete)
    {
        gameCrewLevelInfo = new Dictionary<short, game_crew_level_info>(gameConstTable.GetCrewLevelTableInfo().GetLevelTable());
        OnComplete(1);
    }

    /// <summary>
    /// The open levels of the four crew jobs come from the game config, driver first.
    /// </summary>
    public void RequestGameCrewTable(Action<int> OnComplete)
    {
        gameCrewInfo = new Dictionary<short, game_crew_info>(gameConstTable.GetCrewTableInfo().GetCrewTable());
        for (int i = 0; i < gameCrewOpenLvTable.Length; i++)
            gameCrewOpenLvTable[i] = gameConfigInfo.GetPropTable((short)(CONFIG_CREW_OPEN_LEVEL_DRIVER + i));
        OnComplete(1);
    }

    public void RequestGameScoutTableInfo(Action<int> OnComplete)
    {
        gameScoutTableInfo = new game_scout_table_info(gameConstTable.GetScoutTableInfo());
        OnComplete(1);
    }

    public void RequestGasolineTableData(Action<int> OnComplete)
    {
        gasolineTableInfo = new Dictionary<short, game_car_gasoline_info>(gameConstTable.GetCarGasolineTableInfo().GetGasolineTable());
        OnComplete(1);
    }

    /// <summary>
    /// Sends the whole team, crew numbers in driver, mechanic, engineer, manager order. On
    /// success the answer's crew set replaces the stored one; OnComplete gets every result.
    /// </summary>
    public void RequestPlayerCrewSetClientToServer(int[] crewNoList, Action<int> OnComplete)
    {
        NetSender<gc_ls_player_crew_set_req, gc_ls_player_crew_set_ans> sender = new NetSender<gc_ls_player_crew_set_req, gc_ls_player_crew_set_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        player_request_info requestInfo = new player_request_info();
        // 688 to 691 are the driver, mechanic, engineer and manager keys of the crew set.
        for (int i = 0; i < crewNoList.Length; i++)
            requestInfo.SetPropTable((short)(688 + i), crewNoList[i]);
        sender.GetReq().SetRequestInfo(requestInfo);
        sender.Send(delegate (gc_ls_player_crew_set_ans ans)
        {
            int result = ans.GetResult();
            if (result == 1)
                ChangePlayerCrewSetInfo(new player_crew_set_info(ans.GetCrewSetInfo()));
            OnComplete(result);
        });
    }
    #endregion
}
