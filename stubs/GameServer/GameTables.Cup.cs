// Stand-in for the game's servers: the challenge cup's tables: the cup classes, the track each
// class races on and the rivals entered in every cup.
using System.Collections.Generic;
using tellalix.protocol;

public static partial class GameTables
{
    public const int CupChances = 3;
    public const int CupCostType = (int)ItemId.COIN;
    public const int CupDays = 7;

    /// <summary>
    /// The rivals entered in every cup, with their best times (ms).
    /// </summary>
    public static readonly string[] CupRivalNames = { "ACE", "BOLT", "COMET" };
    public static readonly int[] CupRivalTimes = { 88000, 96000, 104000 };

    /// <summary>
    /// Class c's cup of a season is number season * 10 + c.
    /// </summary>
    public static short CupNo(int season, int classNo)
    {
        return (short)(season * 10 + classNo);
    }

    /// <summary>
    /// Cup classes 1 to 3 with the season's cup each. Class c's cup races on track c, needs a car of
    /// grade c (365), costs c * 100 coins (366, 512), opens at a level 5 above the class below
    /// (367) and gives 3 chances (502); it closes in a week (501, 454). The class's properties are
    /// its cup's. The server time (622) is set when answering.
    /// </summary>
    public static game_cup_class_table_info Cups(int now, int season)
    {
        game_cup_class_table_info table = new game_cup_class_table_info();
        int closeTime = now + CupDays * 24 * 3600;
        for (short classNo = 1; classNo <= 3; classNo++)
        {
            game_cup_class_info cupClass = new game_cup_class_info();
            cupClass.SetCupTable(CupNo(season, classNo), GameServer.Props(CupTrack(new game_cup_info(), classNo),
                (int)EGAME_CUP.LIMIT_GRADE, classNo,
                (int)EGAME_CUP.COST, classNo * 100,
                512, CupCostType,
                (int)EGAME_CUP.LIMIT_LEVEL, Config.GetPropTable(20072) + (classNo - 1) * 5,
                502, CupChances,
                501, closeTime,
                454, closeTime,
                (int)EGAME_CUP.SERVER_CLOSE_TIME, now));
            table.SetClassTable(classNo, cupClass);
        }
        return table;
    }

    /// <summary>
    /// The class's track (track c), under the track table's keys, as the cup screens and the race
    /// read it.
    /// </summary>
    public static T CupTrack<T>(T info, int classNo) where T : PelteRa.NET.Wave.IObjectBase
    {
        foreach (KeyValuePair<short, int> prop in Tracks.GetTrackTable()[(short)classNo].GetPropTable())
        {
            GameServer.Props(info, prop.Key, prop.Value);
        }
        return info;
    }
}
