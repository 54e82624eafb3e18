// Stand-in for the game's servers: a player's races, the race started and the best times that the
// world rankings list.
using System.Collections.Generic;
using tellalix.protocol;

public partial class Player
{
    /// <summary>
    /// The race started and not yet finished: its server key (732; 0 when none), stage, race and car.
    /// </summary>
    public int RaceKey;
    public int RaceStage;
    public int RaceNo;
    public short RaceCar;

    /// <summary>
    /// The best time of each stage race run to its end, by stage * 100 + race: the world rank row
    /// (time 361, car 303, car level 324, nickname 403, country 356, player id 212/213).
    /// </summary>
    public Dictionary<int, player_world_rank_info> StageRaceRecords = new Dictionary<int, player_world_rank_info>();

    /// <summary>
    /// The same for special missions, by mission number.
    /// </summary>
    public Dictionary<int, player_world_rank_info> MissionRaceRecords = new Dictionary<int, player_world_rank_info>();
}
