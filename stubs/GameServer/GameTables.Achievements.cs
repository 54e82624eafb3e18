// Stand-in for the game's servers: the achievements that the lobby's answers carry (15235), each
// earned by the player's first deed of its kind (Player.Achieve). The game's numbers, which
// GoogleAchieveManager maps to the platform's ids.
public static partial class GameTables
{
    public enum Achievement
    {
        GachaDraw = 30012,
        CardCompound = 30013,
        CarLimitBreak = 30014,
        CarTune = 30015,
        CarSplit = 30035,
        CrewScout = 40024,
        CupJoin = 30023,
        CupRaceStart = 20053,
        LeagueRaceStart = 20052,
        LeagueRaceFinish = 30022,
        StageRaceStart = 20001,
        StageRaceClear = 30021,
        SpecialMissionStart = 20011,
        SpecialMissionFinish = 30024,
        ClanMissionStart = 10011,
        ClanRecordRaceStart = 20051,
        ClanAttackRaceStart = 40031,
        ClanDefenceRaceStart = 40025,
    }
}
