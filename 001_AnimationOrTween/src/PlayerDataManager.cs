using System.Collections.Generic;
using tellalix.protocol;

/// <summary>
/// The logged-in player's wallet, level and progress as the screens read them. Money and level
/// are read from DataManager's tables, so every answer that updates those is seen here at once.
/// The progress values come from the player info answer and the race answers.
/// </summary>
public class PlayerDataManager
{
    private static PlayerDataManager m_instance = null;

    public static PlayerDataManager instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new PlayerDataManager();
            return m_instance;
        }
    }

    // Whether league, cup and clan are open (0 = not yet), and the values before the last race
    // answer changed them.
    public int game_league_progress;
    public int game_cup_progress;
    public int game_clan_progress;
    public int old_gameLeagueProgress;
    public int old_gameCupProgress;
    public int old_gameClanProgress;
    // The highest clan mission of the player's clan; -1 while the player is in no clan.
    public int maxClanMissionNo = -1;
    // In tenths of a percent.
    public int bonusCoinPercentage;

    /// <summary>
    /// A copy of the money table, sent with each request so the server can check it.
    /// </summary>
    public player_money_info Get_player_money_info()
    {
        player_money_info moneyInfo = new player_money_info();
        foreach (KeyValuePair<short, int> pair in DataManager.instance.moneyInfoDic)
            moneyInfo.SetPropTable(pair.Key, pair.Value);
        return moneyInfo;
    }

    public int GetPlayerCoin() { return DataManager.instance.playerCoin; }
    public int GetPlayerStar() { return DataManager.instance.playerStar; }
    public int GetPlayerGachaPoint() { return DataManager.instance.playerGachaPoint; }
    public int GetPlayerClover() { return DataManager.instance.playerClover; }
    public int GetPlayerGasolineTank() { return DataManager.instance.playerGasolineTank; }
    public int GetPlayerLevel() { return DataManager.instance.playerLv; }
    public int GetPlayerExp() { return DataManager.instance.playerExp; }

    /// <summary>
    /// Race items are counted in the money table under their item numbers.
    /// </summary>
    public int GetPlayerItemCount(short itemNo)
    {
        return DataManager.instance.GetMoney(itemNo);
    }

    /// <summary>
    /// How far the exp is from this level's threshold to the next one's (key 312 of the player
    /// level table), from 0 to 1; 1 at the last level of the table.
    /// </summary>
    public float GetPlayerExpSlider()
    {
        Dictionary<short, game_player_level_info> levelTable = DataManager.instance.gamePlayerLevelInfo;
        int level = GetPlayerLevel();
        game_player_level_info current, next;
        if (!levelTable.TryGetValue((short)level, out current))
            return 0f;
        if (!levelTable.TryGetValue((short)(level + 1), out next))
            return 1f;
        int min = current.GetPropTable((short)312);
        int max = next.GetPropTable((short)312);
        if (max <= min)
            return 1f;
        return UnityEngine.Mathf.Clamp01((float)(GetPlayerExp() - min) / (max - min));
    }
}
