// Stand-in for the game's servers: a player's clan state: the clan, the class in it, the daily key
// reward, this season's record race and match races, and the clan invites the player holds.
using System.Collections.Generic;

public partial class Player
{
    /// <summary>
    /// The player's clan; null when the player has none.
    /// </summary>
    public Clan Clan;

    /// <summary>
    /// CLAN_PLAYER_CLASS: 0 master, 1 sub master, 2 executive, 3 standard.
    /// </summary>
    public int ClanClass;
    public int ClanJoinTime;

    /// <summary>
    /// When the player last opened the clan (the member list's last login).
    /// </summary>
    public int LastSeen;

    /// <summary>
    /// The day (server time / 86400) of the last daily key reward.
    /// </summary>
    public int ClanRewardDay;

    /// <summary>
    /// This season's best record race time in ms, 0 when the player has not raced it (not an
    /// entry), the car it was set with, and its ghost as the finish sent it.
    /// </summary>
    public int ClanRecordTime;
    public short ClanRecordCar;
    public byte[] ClanRecordGhost = new byte[0];

    /// <summary>
    /// The server key of the clan race the player started, and the match race it is (null for the
    /// record race).
    /// </summary>
    public int ClanRaceKey;
    public ClanMatchRace ClanMatchRace;

    /// <summary>
    /// Clan invites by message number: the inviting clan's number.
    /// </summary>
    public readonly Dictionary<int, int> ClanInvites = new Dictionary<int, int>();
}
