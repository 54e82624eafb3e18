// Part of the game servers' stand-in: the main lobby's tables: the attendance rewards, the daily
// quest, the event codes and the notices.
using System.Collections.Generic;
using tellalix.protocol;

public static partial class GameTables
{
    /// <summary>
    /// The attendance reward of each stamp of a month, days 1 to 28: coins, gems and gacha coupons
    /// through the week, and on each seventh day a normal card of the next car of the table.
    /// </summary>
    public static readonly game_daily_reward_table_info DailyRewards = MakeDailyRewards();

    /// <summary>
    /// The daily quest: 754 its kind (1 mission, 2 league, 3 cup races), 752 the races it asks for,
    /// 540 the coins it gives.
    /// </summary>
    public static readonly game_daily_mission_info DailyQuest = GameServer.Props(new game_daily_mission_info(),
        754, 1, 752, 3, 540, 300);

    /// <summary>
    /// An event code's event, reward and terms.
    /// </summary>
    public class Coupon
    {
        public int Event;
        public short ItemNo;
        public int Count;
        public bool Expired;
        public bool SingleUse;
    }

    /// <summary>
    /// The event codes as the client joins its four fields; UsedCoupon was used before the server
    /// started.
    /// </summary>
    public static readonly Dictionary<string, Coupon> Coupons = new Dictionary<string, Coupon>
    {
        { "GOLD-RUSH-2014-0001", new Coupon { Event = 1, ItemNo = (short)ItemId.COIN, Count = 1000 } },
        { "GEMS-GIFT-2014-0001", new Coupon { Event = 2, ItemNo = (short)ItemId.GEM, Count = 10, SingleUse = true } },
        { "GEMS-GIFT-2014-0002", new Coupon { Event = 2, ItemNo = (short)ItemId.GEM, Count = 10, SingleUse = true } },
        { "OPEN-BETA-2013-0001", new Coupon { Event = 3, ItemNo = (short)ItemId.COIN, Count = 500, Expired = true } },
    };
    public const string UsedCoupon = "GEMS-GIFT-2014-0002";

    /// <summary>
    /// The event codes one player may use in all.
    /// </summary>
    public const int MaxCouponsPerPlayer = 5;

    /// <summary>
    /// The notice line's messages, the same in every language.
    /// </summary>
    public static readonly string[] Notices =
    {
        "Welcome to the races!",
        "Enter an event code from the More menu for a gift.",
    };

    static game_daily_reward_table_info MakeDailyRewards()
    {
        int[,] week =
        {
            { (int)ItemId.COIN, 300 }, { (int)ItemId.GEM, 5 }, { (int)ItemId.COIN, 500 }, { (int)ItemId.EVENT_COUPON, 1 },
            { (int)ItemId.COIN, 800 }, { (int)ItemId.GEM, 10 },
        };
        game_daily_reward_table_info table = new game_daily_reward_table_info();
        for (short day = 1; day <= 28; day++)
        {
            game_item_info item = new game_item_info();
            if (day % 7 == 0)
            {
                item.SetItemTable(CarNos[day / 7 - 1], 1);
            }
            else
            {
                item.SetItemTable((short)week[day % 7 - 1, 0], week[day % 7 - 1, 1]);
            }
            table.SetItemTable(day, item);
        }
        return table;
    }
}
