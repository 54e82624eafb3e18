// Stand-in for the game's servers: the mission stages' race tables, in their plainest working form.
// Each stage has three races on the tracks in turn: two Normal races (finish within the cut line)
// and a Boss race (win it), over two laps, against three AI cars at the stage's car level behind
// the player on the grid. A cleared race is ranked by its time per lap.
using tellalix.protocol;

public static partial class GameTables
{
    public const int StageRaceCount = 3;
    public const int StageRaceLaps = 2;
    public const int StageRaceOpponents = 3;

    /// <summary>
    /// The most milliseconds a lap may take for each rank flag, best first:
    /// PlayerStageCurrent.AchieveHighestFlag_ FIRST (1), S (2), A (3), B (4); slower is C (5).
    /// </summary>
    public static readonly int[] StageRaceLapTimes = { 14000, 16000, 18000, 21000 };

    /// <summary>
    /// A stage's races: mode 211 (RaceMode), track 308 with its weather 182, direction 191 and
    /// hurdles 477 from the track table, laps 357.
    /// </summary>
    public static game_stage_race_table_info StageRaces(int stageNo)
    {
        game_stage_race_table_info table = new game_stage_race_table_info();
        for (short raceNo = 1; raceNo <= StageRaceCount; raceNo++)
        {
            short trackNo = (short)((stageNo + raceNo - 2) % Tracks.GetTrackTable().Count + 1);
            game_track_info track = Tracks.GetTrackTable()[trackNo];
            table.SetStageRaceTable(raceNo, GameServer.Props(new game_stage_race_info(),
                211, (int)(raceNo == StageRaceCount ? RaceMode.Boss : RaceMode.Normal),
                308, trackNo,
                182, track.GetPropTable((short)CardEtt.game_track_table_info_weather_type),
                191, track.GetPropTable((short)CardEtt.game_track_table_info_lap_dir),
                357, StageRaceLaps,
                477, track.GetPropTable((short)CardEtt.game_track_table_info_in_hurdle)));
        }
        return table;
    }

    /// <summary>
    /// The AI cars of each race by grid slot (2 to 4; the player takes the first, left free): car 303,
    /// level 324, the stage number.
    /// </summary>
    public static game_each_race_position_table_info StageRacePositions(int stageNo)
    {
        game_each_race_position_table_info table = new game_each_race_position_table_info();
        for (short raceNo = 1; raceNo <= StageRaceCount; raceNo++)
        {
            game_race_position_table_info positions = new game_race_position_table_info();
            for (short slot = 2; slot <= StageRaceOpponents + 1; slot++)
            {
                positions.SetPositionTable(slot, GameServer.Props(new game_race_position_info(),
                    303, CarNos[(raceNo + slot) % 2],
                    324, stageNo));
            }
            table.SetRacePositionTable(raceNo, positions);
        }
        return table;
    }

    /// <summary>
    /// Condition 1 of each race: the place the player must finish within (3, or 1 in a Boss race).
    /// </summary>
    public static game_each_race_condition_table_info StageRaceConditions(int stageNo)
    {
        game_each_race_condition_table_info table = new game_each_race_condition_table_info();
        for (short raceNo = 1; raceNo <= StageRaceCount; raceNo++)
        {
            game_race_condition_table_info conditions = new game_race_condition_table_info();
            conditions.SetConditionTable(1, raceNo == StageRaceCount ? 1 : 3);
            table.SetRaceConditionTable(raceNo, conditions);
        }
        return table;
    }
}
