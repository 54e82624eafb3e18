// Stand-in for the game's servers: the clan tables: the config values (20082 to 20084), the clan
// match season, the key reward and the badge chest's prizes, and each clan's match track.
using System.Collections.Generic;
using tellalix.protocol;

public static partial class GameTables
{
    public const int ClanMakeCost = 3000;
    public const int ClanMaxMembers = 20;
    public const int ClanBadgeGachaCost = 5;

    /// <summary>
    /// Keys a member takes each day on opening the clan.
    /// </summary>
    public const int ClanDailyKeys = 10;
    public const int ClanMatchSeason = 3;
    public const int ClanSubMasters = 2;
    public const int ClanRecordReward = 100;
    public const int ClanAttackPoints = 10;
    public const int ClanRevengePoints = 5;

    /// <summary>
    /// The badge chest's prizes, one drawn a time: EXP cards and the first car's card.
    /// </summary>
    public static readonly short[] ClanChestPrizes = { (short)ITEM_NO.EXP_100, (short)ITEM_NO.EXP_500, (short)ITEM_NO.EXP_1000, (short)CAR_NO.KM_MORNING };

    /// <summary>
    /// A clan's match track: the track table's props (308 track, 182 weather, 191 direction, 357
    /// laps, 476 road, 477 hurdle), its unique number (411) and the record race's coins (372).
    /// </summary>
    public static game_clan_match_race_info ClanRace(int clanNo)
    {
        short trackNo = (short)(clanNo % Tracks.GetTrackTable().Count + 1);
        game_clan_match_race_info race = new game_clan_match_race_info();
        foreach (KeyValuePair<short, int> prop in Tracks.GetTrackTable()[trackNo].GetPropTable())
        {
            race.SetPropTable(prop.Key, prop.Value);
        }
        race.SetPropTable((short)message_id_const.PROPERTY_CLAN_TRACK_UNIQUE_NO, trackNo);
        race.SetPropTable(372, ClanRecordReward);
        return race;
    }
}
