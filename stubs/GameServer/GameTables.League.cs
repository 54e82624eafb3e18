// Stand-in for the game's servers: the league's tables: the races of the league (pro) and of the
// amateur league, the rivals in every league group and the rewards.
using tellalix.protocol;

public static partial class GameTables
{
    public const int LeagueDays = 7;
    public const int LeagueRaceCount = 3;
    public const int AmateurRaceCount = 2;
    public const int LeagueClasses = 5;

    /// <summary>
    /// The rivals' player ids start here, above the platform's user ids.
    /// </summary>
    public const long RivalId = 1L << 40;

    /// <summary>
    /// The five rivals of every league group (six racers), their best time on race 1 (ms; each
    /// later race takes them 5 s more) and their league points.
    /// </summary>
    public static readonly string[] LeagueRivalNames = { "DASH", "ECHO", "FLASH", "GRIT", "HAWK" };
    public static readonly int[] LeagueRivalTimes = { 86000, 92000, 98000, 104000, 110000 };
    public static readonly int[] LeagueRivalPoints = { 14, 11, 8, 5, 2 };

    /// <summary>
    /// Race r of either league runs on track r; its unique number (411), which keys the world
    /// ranks, is r in the league and 100 + r in the amateur league.
    /// </summary>
    public static game_league_race_table_info LeagueRaces(bool amateur)
    {
        game_league_race_table_info races = new game_league_race_table_info();
        for (short raceNo = 1; raceNo <= (amateur ? AmateurRaceCount : LeagueRaceCount); raceNo++)
        {
            game_league_race_info race = new game_league_race_info();
            foreach (System.Collections.Generic.KeyValuePair<short, int> prop in Tracks.GetTrackTable()[raceNo].GetPropTable())
            {
                race.GetTrackInfo().SetPropTable(prop.Key, prop.Value);
            }
            race.GetTrackInfo().SetPropTable(411, LeagueTrackUniqNo(amateur, raceNo));
            races.SetRaceTable(raceNo, race);
        }
        return races;
    }

    public static int LeagueTrackUniqNo(bool amateur, int raceNo)
    {
        return (amateur ? 100 : 0) + raceNo;
    }

    /// <summary>
    /// The season's rewards by final rank (1 to 6): trophies (314), clovers (730) and, for the first
    /// three, coupons (320). The amateur league's come with its time tiers: the two races' times
    /// added within 3:10, 3:30, 3:50 or 4:10 give 20, 15, 10 or 5 trophies.
    /// </summary>
    public static game_league_reward_table_info LeagueRewards(bool amateur)
    {
        game_league_reward_table_info table = new game_league_reward_table_info();
        for (short rank = 1; rank <= 6; rank++)
        {
            game_item_info items = new game_item_info();
            items.SetItemTable((short)ItemId.GEM, (7 - rank) * 5);
            items.SetItemTable(730, 7 - rank);
            if (rank <= 3)
            {
                items.SetItemTable((short)ItemId.EVENT_COUPON, 4 - rank);
            }
            table.SetRewardItemTable(rank, items);
        }
        for (short tier = 1; amateur && tier <= 4; tier++)
        {
            game_amateur_achieve_table_info achieve = new game_amateur_achieve_table_info();
            achieve.SetPropTable(361, 170000 + tier * 20000);
            achieve.SetItemTable((short)ItemId.GEM, 25 - tier * 5);
            table.SetAchieveTable(tier, achieve);
        }
        return table;
    }

    /// <summary>
    /// A day in the league pays by the rank held: 100 coins less for each place below the first's
    /// 600, and a coupon for the first three.
    /// </summary>
    public static game_league_reward_table_info LeagueDailyRewards()
    {
        game_league_reward_table_info table = new game_league_reward_table_info();
        for (short rank = 1; rank <= 6; rank++)
        {
            game_item_info items = new game_item_info();
            items.SetItemTable((short)ItemId.COIN, 700 - rank * 100);
            if (rank <= 3)
            {
                items.SetItemTable((short)ItemId.EVENT_COUPON, 1);
            }
            table.SetRewardItemTable(rank, items);
        }
        return table;
    }
}
