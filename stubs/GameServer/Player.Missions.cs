// Stand-in for the game's servers: a player's mission state. The stages opened and cleared are in
// Stages (358 clears, 504 best rank) and the attempt under way in StageCurrent (605 the stage; race n
// with 606 cleared, 504 rank, 361 time); the special missions' runs in SpecialMissions (742 trophies
// today, 504 best rank; race n as for stages); best times for the world ranks.
using System.Collections.Generic;
using tellalix.protocol;

public partial class Player
{
    public player_mission_progress_table_info SpecialMissions = new player_mission_progress_table_info();
    public int TrophyDay;

    /// <summary>
    /// Best times (ms) by stage and race (stage * 100 + race; race 0 is the whole stage) and by special
    /// mission (-mission).
    /// </summary>
    public Dictionary<int, int> BestTimes = new Dictionary<int, int>();

    /// <summary>
    /// The server key (732) of the race started and not yet finished; 0 when none.
    /// </summary>
    public int RaceKey;

    /// <summary>
    /// The player's clan number (0: none) and the clan mission a stage clear offered to make (618).
    /// </summary>
    public int ClanNo { get { return Clan == null ? 0 : Clan.No; } }
    public int ClanMissionKey;

    /// <summary>
    /// Keeps a time if it is the player's best for the key.
    /// </summary>
    public void RecordTime(int key, int timeMs)
    {
        int best;
        if (!BestTimes.TryGetValue(key, out best) || timeMs < best)
        {
            BestTimes[key] = timeMs;
        }
    }
}
