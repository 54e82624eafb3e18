// Stand-in for the game's servers: one clan as the lobby keeps it: its settings, record, members and
// this season's match. The props it answers with use the clan keys the client reads (clan_info_const).
using System.Collections.Generic;
using tellalix.protocol;

public class Clan
{
    public int No;
    public string Name;
    public string Welcome = string.Empty;
    public int Public = 1;
    public int Aggressive = 1;
    public int LimitLevel = 7;
    public int Point;
    public int Grade;
    public int Win;
    public int Draw;
    public int Lose;
    public int WinStreak;

    /// <summary>
    /// The server time at which a disband the master asked for takes effect; 0 when none is pending.
    /// </summary>
    public int BreakUpAt;

    public readonly List<Player> Members = new List<Player>();

    /// <summary>
    /// This season's phase: 1 the record (ghost) phase, in which members set their time on the
    /// clan's track; 2 the battle phase against Enemy.
    /// </summary>
    public int SeasonStatus = 1;
    public Clan Enemy;
    public int MatchPoint;

    /// <summary>
    /// The track the clan's members race this season (game_clan_match_race_info).
    /// </summary>
    public game_clan_match_race_info Race;

    /// <summary>
    /// The last finished match (result code as the clan screen reads it: 1 walkover win, 2
    /// walkover loss, 3 win, 4 loss, 5 draw) and the two clans as they stood then; null when the
    /// clan has played none.
    /// </summary>
    public clan_match_result_info LastResult;

    public Player Master
    {
        get { return Members.Find(member => member.ClanClass == (int)CLAN_PLAYER_CLASS.MASTER); }
    }

    public int EntryCount
    {
        get { return Members.FindAll(member => member.ClanRecordTime > 0).Count; }
    }

    /// <summary>
    /// The clan as lists show it (recommend, ranking, an invite), ranked at rank.
    /// </summary>
    public clan_info Info(int rank)
    {
        clan_info info = GameServer.Props(new clan_info(),
            (int)clan_info_const.CLAN_NO, No,
            (int)clan_info_const.CLAN_MEMBER_COUNT, Members.Count,
            (int)clan_info_const.CLAN_PUBLIC, Public,
            (int)clan_info_const.CLAN_AGGRESSIVE, Aggressive,
            (int)clan_info_const.CLAN_POINT, Point,
            (int)clan_info_const.CLAN_GRADE, Grade,
            (int)clan_info_const.CLAN_LIMIT_LEVEL, LimitLevel,
            (int)clan_info_const.CLAN_RANK, rank,
            (int)clan_info_const.CLAN_WIN, Win,
            (int)clan_info_const.CLAN_DRAW, Draw,
            (int)clan_info_const.CLAN_LOSE, Lose,
            (int)clan_info_const.CLAN_WINNING_STREAK, WinStreak,
            (int)RevolPropertyKey.CLAN_MATCH_CNT, Win + Draw + Lose,
            (int)clan_info_const.CLAN_MATCH_POINT, MatchPoint);
        info.SetTextTable((short)clan_info_const.CLAN_NAME, Name);
        info.SetTextTable((short)clan_info_const.CLAN_WELCOME, Welcome);
        info.SetTextTable((short)clan_info_const.CLAN_MASTER_NICK, Master == null ? string.Empty : Master.NickName);
        return info;
    }

    /// <summary>
    /// The clan as a match shows it: name, grade, rank, points, record and this season's score.
    /// </summary>
    public clan_simple_info Simple(int rank)
    {
        clan_simple_info info = GameServer.Props(new clan_simple_info(),
            (int)clan_simple_property.CLAN_POINT, Point,
            (int)clan_simple_property.CLAN_GRADE, Grade,
            (int)clan_simple_property.CLAN_RANK, rank,
            (int)clan_simple_property.CLAN_WIN, Win,
            (int)clan_simple_property.CLAN_DRAW, Draw,
            (int)clan_simple_property.CLAN_LOSE, Lose,
            (int)clan_simple_property.CLAN_WINNING_STREAK, WinStreak,
            (int)clan_simple_property.CLAN_MATCH_POINT, MatchPoint,
            (int)gameProperty.CSProperty.CCSI_MEMBER_COUNT, EntryCount,
            (int)gameProperty.CSProperty.CCSI_LIMIT_COUNT, Members.Count);
        info.SetTextTable((short)clan_simple_property.CLAN_NAME, Name);
        return info;
    }
}
