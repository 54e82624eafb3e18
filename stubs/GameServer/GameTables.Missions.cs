// Stand-in for the game's servers: the mission tables. A stage's races, the special missions and the
// clan missions are laid on the three tracks of the track table (the race keys are the track's: track
// 308, weather 182, direction 191, laps 357, road 476, hurdle 477), with the mode (211), the recommended
// grade (612) and level (613), opponents by grid slot (car 303, level 324) and the mission condition
// (1: the worst place that clears a Normal or Boss race). A race's time ranks S, A, B, C or D (1 to 5)
// against its par time. The tables are made on first use, after the track table they build on.
using System.Collections.Generic;
using tellalix.protocol;

public static partial class GameTables
{
    public const int RacesPerStage = 2;
    public const int LapParMs = 30000;
    public const int DayRaceTrophies = 3;

    /// <summary>
    /// Two special missions of difficulty 1 and 2, open for a week from the server's start, each of a
    /// Normal race (finished third or second better) and a Boss race, on the next tracks in turn.
    /// </summary>
    public static game_mission_table_info SpecialMissions { get { return specialMissions ?? (specialMissions = MakeSpecialMissions()); } }
    static game_mission_table_info specialMissions;

    /// <summary>
    /// The clan missions a stage clear can start, by the key the stage finish gives (618): one race
    /// each on a track, against a goal time (361), for clan badges (15154).
    /// </summary>
    public static game_clan_mission_race_info[] ClanMissionRaces { get { return clanMissionRaces ?? (clanMissionRaces = MakeClanMissionRaces()); } }
    static game_clan_mission_race_info[] clanMissionRaces;

    /// <summary>
    /// Race r of stage s: track (s + r - 2) % 3 + 1; race 1 a Normal race against three cars to be
    /// finished third or better, race 2 a Boss race against one car at the stage's level, to be won
    /// (a grade 1 car at level 1 wins it with the nitro held and the nitro charger). A tutorial stage
    /// has race 1 alone, at level 1, finished in any place.
    /// </summary>
    public static void StageRaces(int stageNo, game_stage_race_table_info races, game_each_race_position_table_info positions, game_each_race_condition_table_info conditions)
    {
        int level = StageLevel(stageNo);
        bool tutorial = level != stageNo;
        for (short raceNo = 1; raceNo <= (tutorial ? 1 : RacesPerStage); raceNo++)
        {
            game_stage_race_info race = new game_stage_race_info();
            SetRace(race.GetPropTable(), (stageNo + raceNo - 2) % Tracks.GetTrackTable().Count + 1, raceNo == 1 ? RaceMode.Normal : RaceMode.Boss, level);
            races.SetStageRaceTable(raceNo, race);
            positions.SetRacePositionTable(raceNo, Opponents(raceNo == 1 ? 3 : 1, level));
            conditions.SetRaceConditionTable(raceNo, Condition(tutorial ? 4 : raceNo == 1 ? 3 : 1));
        }
    }

    /// <summary>
    /// A stage's level: its number, 1 for a tutorial stage.
    /// </summary>
    public static int StageLevel(int stageNo)
    {
        return System.Array.IndexOf(TutorialStages, (short)stageNo) >= 0 ? 1 : stageNo;
    }

    static void SetRace(Dictionary<short, int> race, int trackNo, RaceMode mode, int level)
    {
        foreach (KeyValuePair<short, int> prop in Tracks.GetTrackTable()[(short)trackNo].GetPropTable())
        {
            race[prop.Key] = prop.Value;
        }
        race[211] = (int)mode;
        race[612] = 1;
        race[613] = level;
    }

    static game_race_position_table_info Opponents(int count, int level)
    {
        game_race_position_table_info table = new game_race_position_table_info();
        for (short slot = 2; slot <= count + 1; slot++)    // the player takes slot 1, at the front of the grid
        {
            table.SetPositionTable(slot, GameServer.Props(new game_race_position_info(), 303, CarNos[slot % CarNos.Length], 324, level));
        }
        return table;
    }

    static game_race_condition_table_info Condition(int worstPlace)
    {
        game_race_condition_table_info condition = new game_race_condition_table_info();
        condition.SetConditionTable(1, worstPlace);
        return condition;
    }

    /// <summary>
    /// The rank of a time (ms) on a race of that many laps: S within the par time, then A, B and C
    /// each a tenth more, D beyond; and how much faster the next rank up needed to be (0 for S).
    /// </summary>
    public static int TimeRank(int timeMs, int laps, out int lackMs)
    {
        int par = laps * LapParMs;
        for (int rank = 1; rank <= 4; rank++)
        {
            if (timeMs <= par * (9 + rank) / 10)
            {
                lackMs = rank == 1 ? 0 : timeMs - par * (8 + rank) / 10;
                return rank;
            }
        }
        lackMs = timeMs - par * 13 / 10;
        return 5;
    }

    static game_mission_table_info MakeSpecialMissions()
    {
        int close = (int)Common.Util.GetCurTime() + 7 * 24 * 3600;
        game_mission_table_info table = new game_mission_table_info();
        for (short missionNo = 1; missionNo <= 2; missionNo++)
        {
            game_mission_info mission = GameServer.Props(new game_mission_info(),
                305, missionNo,
                (int)PropertyInfo_Game_mission.DIFFICULT, missionNo,
                359, close,
                390, 100 * missionNo,   // coupons for a clear
                744, DayRaceTrophies);  // trophies to earn a day
            for (short raceNo = 1; raceNo <= 2; raceNo++)
            {
                int level = 5 * missionNo;
                game_mission_race_info race = new game_mission_race_info();
                SetRace(race.GetPropTable(), (missionNo + raceNo) % Tracks.GetTrackTable().Count + 1, raceNo == 2 ? RaceMode.Boss : RaceMode.Normal, level);
                mission.GetRaceTableInfo().SetMissionRaceTable(raceNo, race);
                mission.GetRacePositionTable().SetRacePositionTable(raceNo, Opponents(raceNo == 2 ? 1 : 3, level));
                mission.GetRaceConditionTable().SetRaceConditionTable(raceNo, Condition(raceNo == 2 ? 1 : 4 - missionNo));
            }
            table.SetMissionTable(missionNo, mission);
        }
        return table;
    }

    static game_clan_mission_race_info[] MakeClanMissionRaces()
    {
        game_clan_mission_race_info[] races = new game_clan_mission_race_info[Tracks.GetTrackTable().Count];
        for (int i = 0; i < races.Length; i++)
        {
            races[i] = new game_clan_mission_race_info();
            SetRace(races[i].GetPropTable(), i + 1, RaceMode.ClanMission, 3 * (i + 1));
            races[i].SetPropTable((short)enums.GAME_CLAN_MISSION_RACE_INFO_I.BEST_TIME, races[i].GetPropTable(357) * LapParMs);
            races[i].SetPropTable((short)Stat.REWARD_CLAN_BADGE, 10 * (i + 1));
        }
        return races;
    }
}
