// Part of the game servers' stand-in: the main lobby's requests: the event poll (the server's time,
// today's attendance stamp, the daily quest, the cups' newest numbers), the daily quest's reward,
// event codes, the language setting and the notices. The poll also gives the achievements earned
// (15233), the messages in the box (15232), the clan's highest clan mission (15231; -1 when not in a
// clan), the special missions open (607) and no class 1 cup coupons yet (846).
using System.Collections.Generic;
using System.Linq;
using tellalix.protocol;

public partial class GameServer
{
    /// <summary>
    /// The single-use event codes used so far.
    /// </summary>
    readonly HashSet<string> usedCoupons = new HashSet<string> { GameTables.UsedCoupon };

    gc_ls_player_event_polling_ans Handle(gc_ls_player_event_polling_req req, Session session)
    {
        Player player = session.Player;
        int now = Now();
        gc_ls_player_event_polling_ans ans = new gc_ls_player_event_polling_ans();
        int stamp = player.Attend(Player.Today);
        player.StartDailyQuest(Player.Today);
        Props(ans.GetAnswerInfo(), 622, now, 15234, stamp, 15233, player.Achievements.Count,
            15232, player.Mail.Table.GetMsgTable().Count, 15231, MaxClanMissionNo(player), 846, 0,
            (int)PropertyInfo_Answer_ls_to_gc.PLAY_COUNT, GameTables.SpecialMissions.GetMissionTable().Count,
            752, DailyQuestDone(player), 753, player.DailyQuestClaimed ? 1 : 0);
        game_item_info reward;
        if (stamp > 0 && GameTables.DailyRewards.GetItemTable((short)stamp, out reward))
        {
            ans.SetObtainedRewards(reward);
        }
        ans.SetDailyRewardTable(GameTables.DailyRewards);
        ans.SetDailyMissionInfo(GameTables.DailyQuest);
        foreach (KeyValuePair<short, game_cup_class_info> cupClass in GameTables.Cups(now, CupSeason).GetClassTable())
        {
            ans.GetCupNoInfo().SetCupNoTable(cupClass.Key, cupClass.Value.GetCupTable().Keys.Max());
        }
        ans.SetMoneyInfo(player.Money);
        ans.SetCardTableInfo(player.Cards);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    /// <summary>
    /// The quest's coins, once, when today's races reach its goal.
    /// </summary>
    gc_ls_player_daily_mission_reward_ans Handle(gc_ls_player_daily_mission_reward_req req, Session session)
    {
        Player player = session.Player;
        player.StartDailyQuest(Player.Today);
        gc_ls_player_daily_mission_reward_ans ans = new gc_ls_player_daily_mission_reward_ans();
        if (player.DailyQuestClaimed || DailyQuestDone(player) < GameTables.DailyQuest.GetPropTable(752))
        {
            ans.SetResult(tellalix.error_code.lobby.invalid_data_error);
            return ans;
        }
        player.DailyQuestClaimed = true;
        player.ReceiveItem((short)ItemId.COIN, GameTables.DailyQuest.GetPropTable(540));
        Props(ans.GetAnswerInfo(), 752, DailyQuestDone(player), 753, 1);
        ans.SetMoneyInfo(player.Money);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    static int DailyQuestDone(Player player)
    {
        return System.Math.Min(player.DailyQuestDone, GameTables.DailyQuest.GetPropTable(752));
    }

    /// <summary>
    /// Checks the code (text 847) in this order: known, not expired, a single-use code not used yet,
    /// the player's first code of its event, under the player's limit of codes; then gives its
    /// reward.
    /// </summary>
    gc_ls_player_coupon_code_ans Handle(gc_ls_player_coupon_code_req req, Session session)
    {
        Player player = session.Player;
        string code = req.GetTextTable(847);
        gc_ls_player_coupon_code_ans ans = new gc_ls_player_coupon_code_ans();
        GameTables.Coupon coupon;
        if (!GameTables.Coupons.TryGetValue(code, out coupon))
        {
            ans.SetResult(tellalix.error_code.lobby.not_exists_coupon_code);
        }
        else if (coupon.Expired)
        {
            ans.SetResult(tellalix.error_code.lobby.expired_coupon);
        }
        else if (coupon.SingleUse && usedCoupons.Contains(code))
        {
            ans.SetResult(tellalix.error_code.lobby.already_used_coupon);
        }
        else if (player.CouponEvents.Contains(coupon.Event))
        {
            ans.SetResult(tellalix.error_code.lobby.player_already_take_event);
        }
        else if (player.CouponEvents.Count >= GameTables.MaxCouponsPerPlayer)
        {
            ans.SetResult(tellalix.error_code.lobby.player_reach_max_coupon_count);
        }
        else
        {
            if (coupon.SingleUse)
            {
                usedCoupons.Add(code);
            }
            player.CouponEvents.Add(coupon.Event);
            player.ReceiveItem(coupon.ItemNo, coupon.Count);
            ans.SetResult((short)eErrorCode.OK);
        }
        return ans;
    }

    /// <summary>
    /// Keeps the language code (15301..15309) the player chose and answers it.
    /// </summary>
    gc_ls_player_language_set_ans Handle(gc_ls_player_language_set_req req, Session session)
    {
        Player player = session.Player;
        player.Locale = req.GetRequestInfo().GetPropTable((short)server_player_info_type.INFO_LANGUAGE);
        gc_ls_player_language_set_ans ans = new gc_ls_player_language_set_ans();
        Props(ans.GetAnswerInfo(), (int)server_player_info_type.INFO_LANGUAGE, player.Locale);
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }

    gc_ls_player_notice_message_ans Handle(gc_ls_player_notice_message_req req, Session session)
    {
        gc_ls_player_notice_message_ans ans = new gc_ls_player_notice_message_ans();
        ans.GetNoticeInfoList().SetInfoList(GameTables.Notices.Select(text =>
        {
            game_notice_info notice = new game_notice_info();
            notice.SetNoticeMessage(text);
            return notice;
        }).ToArray());
        ans.SetResult((short)eErrorCode.OK);
        return ans;
    }
}
