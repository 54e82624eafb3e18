// Part of the game servers' stand-in: a player's main lobby state: the month's attendance, the
// day's quest and the event codes used.
using System;
using System.Collections.Generic;
using tellalix.protocol;

public partial class Player
{
    /// <summary>
    /// The days stamped this month and the last day stamped.
    /// </summary>
    public int AttendanceCount;
    public DateTime LastAttendance;

    /// <summary>
    /// The day of the daily quest counted, the races that counted toward it and whether its reward
    /// is taken.
    /// </summary>
    public DateTime DailyQuestDay;
    public int DailyQuestDone;
    public bool DailyQuestClaimed;

    /// <summary>
    /// The events whose code this player used.
    /// </summary>
    public HashSet<int> CouponEvents = new HashSet<int>();

    /// <summary>
    /// The server's day, as its clock (Common.Util.GetCurTime) counts it.
    /// </summary>
    public static DateTime Today
    {
        get { return Common.Util.TimestampToDateTime(Common.Util.GetCurTime()).Date; }
    }

    /// <summary>
    /// Stamps today once a day past the opening tutorial, counting again from 1 each month, and
    /// gives that stamp's reward. Returns the count stamped, or 0 when there is no stamp today.
    /// </summary>
    public int Attend(DateTime today)
    {
        if (LastAttendance == today || Tutorial != 0)
        {
            return 0;
        }
        if (LastAttendance.Year != today.Year || LastAttendance.Month != today.Month)
        {
            AttendanceCount = 0;
        }
        game_item_info reward;
        if (!GameTables.DailyRewards.GetItemTable((short)(AttendanceCount + 1), out reward))
        {
            return 0;
        }
        LastAttendance = today;
        AttendanceCount++;
        foreach (KeyValuePair<short, int> item in reward.GetItemTable())
        {
            ReceiveItem(item.Key, item.Value);
        }
        return AttendanceCount;
    }

    /// <summary>
    /// A new day starts a new daily quest.
    /// </summary>
    public void StartDailyQuest(DateTime today)
    {
        if (DailyQuestDay != today)
        {
            DailyQuestDay = today;
            DailyQuestDone = 0;
            DailyQuestClaimed = false;
        }
    }

    /// <summary>
    /// A race of the given kind (1 mission, 2 league, 3 cup) finished: it counts toward today's
    /// quest when the quest asks for that kind.
    /// </summary>
    public void CountDailyQuest(int kind)
    {
        StartDailyQuest(Today);
        if (kind == GameTables.DailyQuest.GetPropTable(754))
        {
            DailyQuestDone++;
        }
    }

    /// <summary>
    /// Gems, coins and gacha coupons go to the money table, anything else is a card.
    /// </summary>
    public void ReceiveItem(short itemNo, int count)
    {
        if (itemNo == (short)ItemId.GEM || itemNo == (short)ItemId.COIN || itemNo == (short)ItemId.EVENT_COUPON)
        {
            Money.SetPropTable(itemNo, Money.GetPropTable(itemNo) + count);
            return;
        }
        player_card_info card;
        if (!Cards.GetCardTable(itemNo, out card))
        {
            card = GameServer.Props(new player_card_info(), (int)PLAYER_CARD_INFO.CARD_NO, itemNo);
            Cards.SetCardTable(itemNo, card);
        }
        card.SetPropTable((short)PLAYER_CARD_INFO.CARD_CNT, card.GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT) + count);
    }
}
