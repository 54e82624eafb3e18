// Stand-in for the game's servers: the player's league entries (LeagueProgress and LeagueClass are
// in Player.cs).
using System.Collections.Generic;
using tellalix.protocol;

public partial class Player
{
    /// <summary>
    /// The league season the player races in (0 before joining), the class before the last
    /// season's change (0 before the first league season) and the league points of this season.
    /// </summary>
    public int LeagueNo;
    public short LeagueLastClass;
    public int LeaguePoints;

    /// <summary>
    /// This season's best times (ms) by race number, with the car and car level that set them.
    /// </summary>
    public Dictionary<short, int> LeagueTimes = new Dictionary<short, int>();
    public Dictionary<short, int> LeagueCars = new Dictionary<short, int>();

    /// <summary>
    /// The day (days since 1970, server time) of the last daily league reward: a league (pro)
    /// player gets the next one on a later day.
    /// </summary>
    public int LeagueRewardDay;

    /// <summary>
    /// The key the last league race start gave, which its finish sends back.
    /// </summary>
    public int LeagueRaceKey;

    /// <summary>
    /// The final standings of the league seasons the player finished in the league (pro), by
    /// season: the class raced in and the six rows by final rank.
    /// </summary>
    public Dictionary<int, KeyValuePair<short, player_league_rank_table_info>> LeagueHistory = new Dictionary<int, KeyValuePair<short, player_league_rank_table_info>>();
}
