/*
 * Keeps the player's clan state in one lazily created shared instance and fills it from server
 * answers. Each Request method builds a NetSender for one request and answer pair, attaches the
 * player's money info, sends it, and in the answer callback copies the reply into the public
 * fields before calling OnComplete with the result code. Callers can therefore read the updated
 * fields inside OnComplete. RequestPlayerClan fills most fields, among them mClanMatchSeason,
 * which the match record, attack and defence requests send back, and the current settings that
 * RequestPlayerEditClan compares against, so it is normally called first. The remaining helpers
 * turn times, authority levels and child objects into display strings or clean up UI.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Security.AccessControl;
using tellalix.protocol;
using IntDic = System.Collections.Generic.Dictionary<int, int>;

public class ClanManager
{
    /// <summary>
    /// Backing field for the instance property; null until first read.
    /// </summary>
    private static ClanManager m_instance;
    /// <summary>
    /// Creates the manager on first access and returns that same object afterwards, so every caller
    /// shares one set of clan fields.
    /// </summary>
    public static ClanManager instance
    {
        get
        {
            if (m_instance == null)
                m_instance = new ClanManager();
            return m_instance;
        }
    }

    // My Clan
    public clan_info mClanInfo = null;
    /// <summary>
    /// Each list holder is replaced with a new object on a successful answer from its request and
    /// left as it was on failure.
    /// </summary>
    public clan_list_info mClanRecommendList = null;
    public clan_list_info mClanRankList = null;
    public clan_member_list_info mClanMemberList = null;
    public player_clan_rent_car_table_info mClanRentCarTable = null;
    public clan_match_record_list_info mMatchRecordList = null;
    public game_clan_match_race_info mMatchRaceInfo = null;

    //My Clan Last
    public clan_simple_info mEnemyClanInfo = null;
    /// <summary>
    /// Filled from the answer's match result when it carries a result value; cleared to null
    /// together with the two simple infos when it does not.
    /// </summary>
    public clan_match_result_info mLastMatchResultInfo = null;
    public clan_simple_info mClanSimpleInfo1 = null;
    public clan_simple_info mClanSimpleInfo2 = null;

    //History Clan
    public clan_match_result_info mLastestMatchResultInfo = null;
    /// <summary>
    /// Same handling as the last-match group, but from the answer's latest match result.
    /// </summary>
    public clan_simple_info mLastestClanSimpleInfo1 = null;
    public clan_simple_info mLastestClanSimpleInfo2 = null;

    /// <summary>
    /// These clan settings come from clan_info in RequestPlayerClan; RequestPlayerEditClan compares
    /// against them to send only changed values, and then overwrites those the server returns.
    /// </summary>
    public int mClanPublic = 0;
    public int mClanLimitLevel = 0;
    public int mClanAggressive = 0;
    public int mClanPoint = 0;
    public int mClanMemberCount = 0;
    public int mClanRanking = 0;
    public string mClanName = null;
    public string mClanWelcome = null;
    public string mClanMasterName = null;

    /// <summary>
    /// True after a successful RequestPlayerClan, false after NOT_EXIST_MEMBER_CLAN; any other
    /// error leaves it unchanged.
    /// </summary>
    public bool mHaveClan = false;
    /// <summary>
    /// Holds the CLAN_CLASS value from clan_info; RequestPlayerEditClan only sends the break-up
    /// cancel when this is 0, and RequestPlayerEidtClanMamber can lower it to STANDARD.
    /// </summary>
    public int mClanAuthority = 0;

    public int mClanWin = 0;
    public int mClanDraw = 0;
    public int mClanLose = 0;
    public int mClanWinningStreak = 0;
    public int mClanDailyReward = 0;

    public int mClanRankDiff = 0;
    public int mClanSeasonStatus = 0;
    /// <summary>
    /// Seconds from the moment the answer arrived; mExpireTime is the absolute local time derived
    /// from it.
    /// </summary>
    public int mClanSeasonStatusExpireInSec = 0;
    public int mClanMatchSeason = 0;

    public int mClanEntryCount = 0;
    public int mClanPlayerWin = 0;
    public int mClanPlayerLose = 0;
    public int mClanEntryPlayer = 0;

    /// <summary>
    /// -1 means no result; each is reset to -1 when the matching answer table has no result key.
    /// </summary>
    public int mClanLastestMatchResult = -1;
    public int mClanLastMatchResult    = -1;
    public int mClanMatchResult        = -1;
    public int mClanGrade = 0;
    public int mClanMatchPoint = 0;
    public int mClanNo = 0;
    public short[] mPlayerOdds = null;
    

    public int mClanNewbieCount = 0;
    public int mClanRentCount = 0;
    public int mClanMaxRentCount = 0;
    public int mClanRentExpireInSec = 0;
    public int mClanBreakUpInSec = 0;

    /// <summary>
    /// Both are local clock times built from second counts in the answer, so the remaining-time
    /// properties below count down without further requests.
    /// </summary>
    public DateTime mExpireTime;
    public DateTime mBreakUpTime;

    public int mSelectClanNo = 0;
    public int mSelectClanMemberNo = 0;

    /// <summary>
    /// Defaults to the rank list; the enum also allows the recommend list.
    /// </summary>
    public clanInfoType mClanInfoType = clanInfoType.RANK_CLAN_INFO;

    // My Attack
    public clan_match_attack_list_info mMatchAttackList = null;
    public clan_simple_info mMyAttackClanInfo = null;
    public clan_simple_info mEnemyAttackClanInfo = null;
    public int mSelectAttackRaceNo = 0;
    public int mSelectDefenceRaceNo = 0;
    public int mSelectTrackUniqueNo = 0;
    public int mSelectUniqueNo = 0;

    // My Defence
    public clan_simple_info mMyDefenceClanInfo = null;
    public clan_simple_info mEnemyDefenceClanInfo = null;
    public clan_match_defence_list_info mMatchDefenceList = null;
    public game_clan_match_race_info mDefenceRaceInfo = null;

    public int mDefenceCarNo = 0;
    public int mDefenceCarLv = 0;
    public int mDefenceRaceTime = 0;
    public int mDefenceTrackUniqueNo = 0;

    public string mBackAssetName = string.Empty;

    /// <summary>
    /// Shows only the largest non-zero unit left until mBreakUpTime. For 2 days 5 hours it formats
    /// the DAY text with 2; for 0 days 3 hours it formats HOUR with 3.
    /// </summary>
    public string mRemainBreakUpTime
    {
        get
        {
            // A time already passed gives a negative span, so every check below fails and the last
            // branch runs.
            TimeSpan result = mBreakUpTime.Subtract(DateTime.Now);
            if (result.Days > 0)
            {
                return string.Format(Localization.Localize("DAY"), result.Days);
            }
            else if (result.Hours > 0)
            {
                return string.Format(Localization.Localize("HOUR"), result.Hours);
            }
            else if (result.Minutes > 0)
            {
                return string.Format(Localization.Localize("MIN"), result.Minutes);
            }
            else
            {
                // Under one minute left, or past due, both show zero minutes rather than seconds.
                return string.Format(Localization.Localize("MIN"), 0);
            }
        }
    }

    /// <summary>
    /// Same largest-unit rule as mRemainBreakUpTime, but measured to mExpireTime, the season status
    /// expiry.
    /// </summary>
    public string mRemainTime
    {
        get
        {
            TimeSpan result = mExpireTime.Subtract(DateTime.Now);
            if (result.Days > 0)
            {
                return string.Format(Localization.Localize("DAY"), result.Days);
            }
            else if (result.Hours > 0)
            {
                return string.Format(Localization.Localize("HOUR"), result.Hours);
            }
            else if (result.Minutes > 0)
            {
                return string.Format(Localization.Localize("MIN"), result.Minutes);
            }
            else
            {
                return string.Format(Localization.Localize("MIN"), 0);
            }
        }
    }

    /// <summary>
    /// Uses TotalHours, so days are folded in: 1 day 3 hours 15 minutes gives "27h"; past due gives
    /// "00h".
    /// </summary>
    public string mRemainHour
    {
        get
        {
            TimeSpan result = mExpireTime.Subtract(DateTime.Now);
            if (result.TotalHours > 0)
            {
                // The cast drops the fractional hour; the leftover minutes come from
                // mRemainMinute.
                return (int)result.TotalHours + "h";
            }
            else
            {
                return string.Format("00h");
            }
        }
    }

    /// <summary>
    /// Uses only the minutes component of the span, so 27 hours 15 minutes gives "15m"; together
    /// with mRemainHour it reads "27h 15m".
    /// </summary>
    public string mRemainMinute
    {
        get
        {
            TimeSpan result = mExpireTime.Subtract(DateTime.Now);
            // Exactly whole hours, or past due, both give "00m".
            if (result.Minutes > 0)
            {
                return result.Minutes + "m";
            }
            else
            {
                return string.Format("00m");
            }
        }
    }

    /// <summary>
    /// Total matches played, worked out on each read: 5 wins, 1 draw and 2 losses give 8.
    /// </summary>
    public int mClanMatchCount
    {
        get
        {
            return mClanWin + mClanDraw + mClanLose;
        }
    }

    /// <summary>
    /// Loads the player's clan and most of this manager's state in one call; OnComplete gets the
    /// raw result code in every case, including errors.
    /// </summary>
    public void RequestPlayerClan(Action<int> OnComplete)
    {
        NetSender<gc_ls_player_clan_req, gc_ls_player_clan_ans> sender;
        sender = new NetSender<gc_ls_player_clan_req, gc_ls_player_clan_ans>();
        // Sends the latest season number stored in RankData with the request.
        sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_LASTEST_CLAN_MATCH_SEASON, RankData.instance.LastestClanMatchSeason);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        // The last visited time is only sent once one has been stored, that is when it is above 0.
        if (RankData.instance.ClanMemberLastVisitedTime > 0)
        {
            sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_LAST_VISITED_MEMBER_TIME, RankData.instance.ClanMemberLastVisitedTime);
        }
        // The callback runs when the answer arrives; all field updates happen before OnComplete is
        // called.
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    // The daily reward is taken only while the stored value is 0, so later calls
                    // keep the first non-zero value received.
                    if (mClanDailyReward == 0)
                    {
                        mClanDailyReward = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_CLAN_DAILY_REWARD);
                    }

                    mClanRankDiff = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_CLAN_RANK_DIFF);
                    mClanSeasonStatus = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_SEASON_STATUS);
                    // The value under the season status start-time key is stored as a count of
                    // seconds and turned into mExpireTime just below.
                    mClanSeasonStatusExpireInSec = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_SEASON_STATUS_START_TIME);

                    // Converted to an absolute time at the moment of the answer: a value of 3600
                    // makes mExpireTime one hour after this line runs.
                    mExpireTime = DateTime.Now.AddSeconds(mClanSeasonStatusExpireInSec);

                    mClanMatchSeason = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_CLAN_MATCH_SEASON);
                    mClanBreakUpInSec = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_LEAVE_SEC);

                    // Break-up time is derived the same way from the leave seconds.
                    mBreakUpTime = DateTime.Now.AddSeconds(mClanBreakUpInSec);

                    mClanEntryCount = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_CLAN_ENTRY_COUNT);
                    mClanEntryPlayer = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_ENTRY);

                    mClanMatchResult = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_MATCH_RESULT);

                    mClanNewbieCount = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_table_const.PLAYER_CLAN_INT256_NEWBIE_COUNT);

                    // The cached strings and numbers below are all read from this new clan_info,
                    // so they always match it after a successful call.
                    mClanInfo = new clan_info(ans.GetClanInfo());
                    mClanName = mClanInfo.GetTextTable((short)clan_info_const.CLAN_NAME);
                    mClanWelcome = mClanInfo.GetTextTable((short)clan_info_const.CLAN_WELCOME);
                    mClanMasterName = mClanInfo.GetTextTable((short)clan_info_const.CLAN_MASTER_NICK);
                    mClanAggressive = mClanInfo.GetPropTable((short)clan_info_const.CLAN_AGGRESSIVE);
                    mClanPoint = mClanInfo.GetPropTable((short)clan_info_const.CLAN_POINT);
                    mClanMemberCount = mClanInfo.GetPropTable((short)clan_info_const.CLAN_MEMBER_COUNT);
                    mClanRanking = mClanInfo.GetPropTable((short)clan_info_const.CLAN_RANK);
                    mClanLimitLevel = mClanInfo.GetPropTable((short)clan_info_const.CLAN_LIMIT_LEVEL);
                    mClanGrade = mClanInfo.GetPropTable((short)clan_info_const.CLAN_GRADE);
                    mClanAuthority = mClanInfo.GetPropTable((short)clan_info_const.CLAN_CLASS);
                    mClanWin = mClanInfo.GetPropTable((short)clan_info_const.CLAN_WIN);
                    mClanDraw = mClanInfo.GetPropTable((short)clan_info_const.CLAN_DRAW);
                    mClanLose = mClanInfo.GetPropTable((short)clan_info_const.CLAN_LOSE);
                    mClanWinningStreak = mClanInfo.GetPropTable((short)clan_info_const.CLAN_WINNING_STREAK);
                    mClanPublic = mClanInfo.GetPropTable((short)clan_info_const.CLAN_PUBLIC);
                    mClanMatchPoint = mClanInfo.GetPropTable((short)clan_info_const.CLAN_MATCH_POINT);
                    mClanNo = mClanInfo.GetPropTable((short)clan_info_const.CLAN_NO);
                    // Called after mClanNo has been set, so it receives the number from this
                    // answer.
                    GameManager.instance.HasNewClanArticle(mClanNo);

                    // The enemy clan is only read during the SEASON status; in any other status
                    // mEnemyClanInfo keeps whatever it held before.
                    if (mClanSeasonStatus == (int)CLAN_SEASON_GRADE.SEASON)
                    {
                        mEnemyClanInfo = new clan_simple_info(ans.GetEnemyClanInfo());
                        int enemyGrade = mEnemyClanInfo.GetPropTable((short)clan_simple_property.CLAN_GRADE);
                        int enemyRank = mEnemyClanInfo.GetPropTable((short)clan_simple_property.CLAN_RANK);
                        int enemyPoint = mEnemyClanInfo.GetPropTable((short)clan_simple_property.CLAN_POINT);
                        int enemyMatchPoint = mEnemyClanInfo.GetPropTable((short)clan_simple_property.CLAN_MATCH_POINT);
                        int enemyWin = mEnemyClanInfo.GetPropTable((short)clan_simple_property.CLAN_WIN);
                        int enemyDraw = mEnemyClanInfo.GetPropTable((short)clan_simple_property.CLAN_DRAW);
                        int enemyLose = mEnemyClanInfo.GetPropTable((short)clan_simple_property.CLAN_LOSE);
                        int enemyWinningStreak = mEnemyClanInfo.GetPropTable((short)clan_simple_property.CLAN_WINNING_STREAK);
                        string enemyName = mEnemyClanInfo.GetTextTable((short)clan_simple_property.CLAN_NAME);
                    }

                    // The out form writes the result straight into mClanLastMatchResult. When
                    // the key is absent, everything tied to it is cleared and the result is reset
                    // to -1, so an earlier match is not shown.
                    if (ans.GetMatchResult().GetPropTable((short)clan_match_result_const.CLAN_MATCH_INT32_RESULT, out mClanLastMatchResult))
                    {
                        mLastMatchResultInfo = new clan_match_result_info(ans.GetMatchResult());
                        mClanSimpleInfo1 = new clan_simple_info(ans.GetMatchResult().GetClan1Info());
                        mClanSimpleInfo2 = new clan_simple_info(ans.GetMatchResult().GetClan2Info());
                    }
                    else
                    {
                        mLastMatchResultInfo = null;
                        mClanSimpleInfo1 = null;
                        mClanSimpleInfo2 = null;
                        mClanLastMatchResult = -1;
                    }

                    // Same pattern as the block above, for the latest match result and the History
                    // Clan fields.
                    if (ans.GetLatestMatchResult().GetPropTable((short)clan_match_result_const.CLAN_MATCH_INT32_RESULT, out mClanLastestMatchResult))
                    {
                        mLastestMatchResultInfo = new clan_match_result_info(ans.GetLatestMatchResult());
                        mLastestClanSimpleInfo1 = new clan_simple_info(ans.GetLatestMatchResult().GetClan1Info());
                        mLastestClanSimpleInfo2 = new clan_simple_info(ans.GetLatestMatchResult().GetClan2Info());
                    }
                    else
                    {
                        mLastestMatchResultInfo = null;
                        mLastestClanSimpleInfo1 = null;
                        mLastestClanSimpleInfo2 = null;
                        mClanLastestMatchResult = -1;
                    }

					// Money from the answer is applied after the clan fields, just before
					// mHaveClan is set.
					DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
                    mHaveClan = true;
                }
                else if (result == (int)GAME_ERROR.NOT_EXIST_MEMBER_CLAN)
                {
                    // The player has no clan; the other fields are left as they were, so callers
                    // should check mHaveClan first.
                    mHaveClan = false;
                }
                else
                {
                }
                // Called on every outcome with the raw result code.
                OnComplete.Invoke(result);
            });
    }

    /// <summary>
    /// Fetches the recommended clan list; a non-null clanName is sent as a name filter, and null
    /// sends none.
    /// </summary>
    public void RequestPlayerRecommendClan(Action<int> OnComplete, string clanName = null)
    {
        NetSender<gc_ls_player_recommend_clan_req, gc_ls_player_recommend_clan_ans> sender;
        sender = new NetSender<gc_ls_player_recommend_clan_req, gc_ls_player_recommend_clan_ans>();
        if (clanName != null)
        {
            sender.GetReq().GetTextTable().Add((short)clan_text_property.CLAN_TEXT_NAME, clanName);
        }
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    mClanRecommendList = new clan_list_info(ans.GetListInfo());
                }
                else
                {
                }
                OnComplete.Invoke(result);
            });
    }

    /// <summary>
    /// Creates a clan; on success only the money info is updated, and the clan fields and mHaveClan
    /// change only through RequestPlayerClan.
    /// </summary>
    public void RequestPlayerMakeClan(Action<int> OnComplete, string clanName, string clanWelcome, int costCoin, short clanPublic, short clanAgresive, short clanLimitLevel)
    {
        NetSender<gc_ls_player_make_clan_req, gc_ls_player_make_clan_ans> sender;
        sender = new NetSender<gc_ls_player_make_clan_req, gc_ls_player_make_clan_ans>();
        sender.GetReq().GetTextTable().Add((short)clan_text_property.CLAN_TEXT_NAME, clanName);
        // The coin cost travels under the CASH_AMOUNT key of the request info.
        sender.GetReq().GetRequestInfo().SetPropTable((short)money_table.CASH_AMOUNT, costCoin);
        sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_PUBLIC, (int)clanPublic);
        sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_AGGRESSIVE, (int)clanAgresive);
        sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_LIMIT_LEVEL, (int)clanLimitLevel);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
                }
                else
                {
                }
                OnComplete.Invoke(result);
            });
    }

    /// <summary>
    /// Runs a badge gacha and reports to OnComplete the item number received and how much its count
    /// grew, for the effect animation; both are 0 on failure.
    /// </summary>
    public void RequestPlayerBadgeGacha(Action<int, int, int> OnComplete, int costClanBadge, int clanBadge)
    {
        NetSender<gc_ls_player_badge_gacha_run_req, gc_ls_player_badge_gacha_run_ans> sender;
        sender = new NetSender<gc_ls_player_badge_gacha_run_req, gc_ls_player_badge_gacha_run_ans>();
        // The badge cost is sent under the first gacha received-item key, and the badge value
        // under the player badge key.
        sender.GetReq().GetRequestInfo().SetPropTable((short)received_gacha_item_table.GACHA_RECEIVED_ITEM_TABLE_INT256_KEY1, costClanBadge);
        sender.GetReq().GetRequestInfo().SetPropTable((short)player_table_const.PLAYER_INT256_BADGE, clanBadge);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                // Stay 0 if the answer holds neither a badge entry nor a card.
                int receiveItemUniqueNo = 0;
                int receiveItemValue = 0;

                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    // Of the money entries only the two badge kinds are picked; if both appear,
                    // the one later in the table wins.
                    foreach (var item in ans.GetMoneyInfo().GetPropTable())
                    {
                        if (item.Key == (int)money_table.CASH_HIGH_GRADE_BADGE)
                        {
                            receiveItemUniqueNo = item.Key;
                            receiveItemValue = item.Value;
                        }
                        else if (item.Key == (int)money_table.CASH_BADGE)
                        {
                            receiveItemUniqueNo = item.Key;
                            receiveItemValue = item.Value;
                        }
                    }
                    // Any card in the answer overrides the badge picked above; with several cards
                    // the last one wins, and its value is its total count.
                    foreach (var item in ans.GetCardTableInfo().GetCardTable())
                    {
                        receiveItemUniqueNo = (int)item.Key;
                        receiveItemValue = item.Value.GetPropTable((short)card_property_int256.CARD_INT256_COUNT);
                    }

                    // Stays 0 when the received number is neither a badge nor a known card, so the
                    // full received value is passed on.
                    int currentItemValue = 0;
                    // 결과로 받은 재화가 게임 재화인 경우
                    if (receiveItemUniqueNo == (int)money_table.CASH_HIGH_GRADE_BADGE ||
                        receiveItemUniqueNo == (int)money_table.CASH_BADGE)
                    {
                        // DataManager에 배지 재화의 수
                        if (!DataManager.instance.moneyInfoDic.TryGetValue((short)receiveItemUniqueNo, out currentItemValue))
                        {
                            // 배지 재화 갯수가 없는 경우는 없으나 예외처리 해둠
                        }
                    }
                    // 결과로 받은 재화가 카드인 경우
                    else if (GarageDataManager.IsExpCard((short)receiveItemUniqueNo) ||
                             GarageDataManager.instance.IsValidCarCard((short)receiveItemUniqueNo))
                    {
                        // GarageDataManager에 해당 카드의 수
                        currentItemValue = GarageDataManager.instance.GetCarCardCount((short)receiveItemUniqueNo);
                    }

                    // 이펙트 애니용 값 계산                    
                    receiveItemValue -= currentItemValue;

					// The local counts are read before these two updates run, so the difference is
					// taken against the values held before this answer. For example, 150 badges in
					// the answer against 100 stored reports 50.
					DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
					DataManager.instance.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());
                }
                else
                {
                }
                // Always called: with (result, 0, 0) on failure, otherwise with the picked number
                // and the difference.
                OnComplete.Invoke(result, receiveItemUniqueNo, receiveItemValue);
            });
    }

    /// <summary>
    /// Fetches one page of the clan ranking, optionally filtered by name, and stores it in
    /// mClanRankList.
    /// </summary>
    public void RequestPlayerClanRankList(Action<int, int, bool> OnComplete, string clanName = null, int scrollPage = 1)
    {
        NetSender<gc_ls_player_clan_rank_list_req, gc_ls_player_clan_rank_list_ans> sender;
        sender = new NetSender<gc_ls_player_clan_rank_list_req, gc_ls_player_clan_rank_list_ans>();
        if (clanName != null)
        {
            sender.GetReq().GetTextTable().Add((short)clan_text_property.CLAN_TEXT_NAME, clanName);
        }
        // scrollPage defaults to 1, the first page.
        sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_const.PLAYER_CLAN_SCROLL_PAGE, scrollPage);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        // Start at 0 so that a failed answer reports no further pages.
        int scroll_page = 0;
        int scroll_more = 0;
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    mClanRankList = new clan_list_info(ans.GetListInfo());
                    scroll_page = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_const.PLAYER_CLAN_SCROLL_PAGE);
                    scroll_more = ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_const.PLAYER_CLAN_SCROLL_MORE);
                }
                else
                {
                }
                // Passes the requested page and true only when the answer's scroll-more flag
                // equals MORE.
                OnComplete.Invoke(result, scrollPage, (scroll_more == (int)CLAN_SCROLL_UPDATE.MORE ? true : false));
            });
    }

    /// <summary>
    /// Sends only the settings that differ from the cached ones, plus the optional break-up cancel
    /// or forced flag, then applies what the server returns.
    /// </summary>
    public void RequestPlayerEditClan(Action<int> OnComplete, string clanWelcome, short clanPublic, short clanAgresive, short clanLimitLevel, bool cancleBreakUp, bool clanForced)
    {
        NetSender<gc_ls_player_edit_clan_req, gc_ls_player_edit_clan_ans> sender;
        sender = new NetSender<gc_ls_player_edit_clan_req, gc_ls_player_edit_clan_ans>();
        // The short arguments are compared with the int fields after widening, so 1 and 1 count as
        // equal and are not sent.
        if (mClanPublic != clanPublic)
        {
            sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_PUBLIC, (int)clanPublic);
        }
        if (mClanLimitLevel != clanLimitLevel)
        {
            sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_LIMIT_LEVEL, (int)clanLimitLevel);
        }
        if (mClanAggressive != clanAgresive)
        {
            sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_AGGRESSIVE, (int)clanAgresive);
        }
        if (mClanWelcome != clanWelcome)
        {
            sender.GetReq().GetTextTable().Add((short)clan_text_property.CLAN_TEXT_WELCOME, clanWelcome);
        }
        // The cancel is only added when mClanAuthority is 0; it writes 0 under the kick-member
        // key.
        if (cancleBreakUp && mClanAuthority == 0)
        {
            sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_CLAN_KICK_MEMBER, 0);
        }
        // Writes the same kick-member key as the cancel above; when both apply, this write comes
        // second.
        if (clanForced)
        {
            sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_CLAN_KICK_MEMBER, (int)clan_kick_member_result.KICK_MEMBER_YES);
        }
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        // Only fields present in the answer are updated; absent keys leave the cached values as
        // they are.
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    int clanPublicValue = 0;
                    if (ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_PUBLIC, out clanPublicValue))
                    {
                        mClanPublic = clanPublicValue;
                    }
                    int clanLimitLevelValue = 0;
                    if (ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_LIMIT_LEVEL, out clanLimitLevelValue))
                    {
                        mClanLimitLevel = clanLimitLevelValue;
                    }
                    int clanAggressiveVlaue = 0;
                    if (ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_MAKE_AGGRESSIVE, out clanAggressiveVlaue))
                    {
                        mClanAggressive = clanAggressiveVlaue;
                    }
                    int breakUpSec = 0;
                    // Only the seconds count is updated here; mBreakUpTime is not recomputed, so
                    // mRemainBreakUpTime keeps counting to the time set by RequestPlayerClan.
                    if (ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_LEAVE_SEC, out breakUpSec))
                    {
                        mClanBreakUpInSec = breakUpSec;
                    }

                    string welcomText = string.Empty;
                    // The welcome text is taken from the answer's text table, not from the
                    // argument.
                    if (ans.GetTextTable().TryGetValue((short)clan_text_property.CLAN_TEXT_WELCOME, out welcomText))
                    {
                        mClanWelcome = welcomText;
                    }
                }
                else
                {
                }
                OnComplete.Invoke(result);
            });
    }

    /// <summary>
    /// Loads the member list and passes OnComplete the last visited time that was stored before
    /// this call, 0 on failure.
    /// </summary>
    public void RequestPlayerClanMemberList(Action<int, int> OnComplete)
    {
        NetSender<gc_ls_player_clan_member_list_req, gc_ls_player_clan_member_list_ans> sender;
        sender = new NetSender<gc_ls_player_clan_member_list_req, gc_ls_player_clan_member_list_ans>();
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                int visited_time = 0;
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    mClanMemberList = new clan_member_list_info(ans.GetListInfo());
                    int lastvisitedtime = 0;
                    // Read before the update below, so the caller gets the previous visit time
                    // rather than the one just returned.
                    visited_time = RankData.instance.ClanMemberLastVisitedTime;
                    if (ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_LAST_VISITED_MEMBER_TIME, out lastvisitedtime))
                    {
                        // Stored for the next RequestPlayerClan, which sends it when it is above
                        // 0.
                        RankData.instance.ClanMemberLastVisitedTime = lastvisitedtime;
                    }
                }
                else
                {
                }
                OnComplete.Invoke(result, visited_time);
            });
    }

    /// <summary>
    /// Changes one member's class and/or kicks them; each part is only sent when its argument asks
    /// for it.
    /// </summary>
    public void RequestPlayerEidtClanMamber(Action<int> OnComplete, int clanAuthority, int clanForcedFire, long playerNo)
    {
        NetSender<gc_ls_player_edit_clan_member_req, gc_ls_player_edit_clan_member_ans> sender;
        sender = new NetSender<gc_ls_player_edit_clan_member_req, gc_ls_player_edit_clan_member_ans>();
        sender.GetReq().SetPlayerNo(playerNo);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        // A negative clanAuthority means the class is left unchanged and no class key is sent.
        if (clanAuthority >= 0)
        {
            sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_CLAN_CLASS, clanAuthority);
        }

        // Any value other than KICK_MEMBER_YES sends no kick key.
        if (clanForcedFire == (int)clan_kick_member_result.KICK_MEMBER_YES)
        {
            sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_CLAN_KICK_MEMBER, clanForcedFire);
        }
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    int editMemberClass = -1;
                    ans.GetAnswerInfo().GetPropTable((short)player_clan_rent_const.PLAYER_CLAN_INT256_CLAN_CLASS, out editMemberClass);
                    // Only a STANDARD class from the answer is copied into mClanAuthority; any
                    // other value leaves it unchanged.
                    if (editMemberClass == (int)CLAN_PLAYER_CLASS.STANDARD)
                    {
                        mClanAuthority = editMemberClass;
                    }
                }
                else
                {
                }
                OnComplete.Invoke(result);
            });
    }

    /// <summary>
    /// Asks to join the clan with the given number; no local state changes on any result.
    /// </summary>
    public void RequestPlayerJoinClan(Action<int, int> OnComplete, int clanNo)
    {
        NetSender<gc_ls_player_join_clan_req, gc_ls_player_join_clan_ans> sender;
        sender = new NetSender<gc_ls_player_join_clan_req, gc_ls_player_join_clan_ans>();
        sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_property.PLAYER_CLAN_INT256_NO, clanNo);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                // Read before the result check, so the rejoin seconds reach OnComplete on failure
                // as well as success.
                int rejoinSec = ans.GetAnswerInfo().GetPropTable((short)message_id_const.PROPERTY_MESSAGE_CLAN_REJOIN_SECOND);
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                }
                else
                {
                }
                OnComplete.Invoke(result, rejoinSec);
            });
    }

    /// <summary>
    /// Sends a clan invite; the nickname travels under the player unique-no text key, and null
    /// sends no name.
    /// </summary>
    public void RequestPlayerClanInvite(Action<int> OnComplete, string nickname = null)
    {
        NetSender<gc_ls_player_clan_invite_req, gc_ls_player_clan_invite_ans> sender;
        sender = new NetSender<gc_ls_player_clan_invite_req, gc_ls_player_clan_invite_ans>();
        if (nickname != null)
        {
            sender.GetReq().SetTextTable((short)player_table_const.PLAYER_TEXT_UNIQUE_NO, nickname);
        }

        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                }
                else
                {
                }
                OnComplete.Invoke(result);
            });
    }

    /// <summary>
    /// Answers an invitation message with messageReply; like the join request, it reports the
    /// rejoin seconds on every outcome.
    /// </summary>
    public void RequestPlayerClanInviteReply(Action<int, int> OnComplete, int messageNo, int messageReply)
    {
        NetSender<gc_ls_player_clan_invite_reply_req, gc_ls_player_clan_invite_reply_ans> sender;
        sender = new NetSender<gc_ls_player_clan_invite_reply_req, gc_ls_player_clan_invite_reply_ans>();
        sender.GetReq().GetRequestInfo().SetPropTable((short)message_board_const.MESSAGE_INT256_NO, messageNo);
        sender.GetReq().GetRequestInfo().SetPropTable((short)message_const.MESSAGE_INT256_ANER, messageReply);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                int rejoinSec = ans.GetAnswerInfo().GetPropTable((short)message_id_const.PROPERTY_MESSAGE_CLAN_REJOIN_SECOND);
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                }
                OnComplete.Invoke(result, rejoinSec);
            });
    }

    /// <summary>
    /// Loads the clan named in an invitation message and hands it to OnComplete without storing it;
    /// null on failure.
    /// </summary>
    public void RequestPlayerClanInviteMessage(Action<int, clan_info> OnComplete, int messageNo)
    {
        NetSender<gc_ls_player_clan_invite_message_req, gc_ls_player_clan_invite_message_ans> sender;
        sender = new NetSender<gc_ls_player_clan_invite_message_req, gc_ls_player_clan_invite_message_ans>();
        sender.GetReq().GetRequestInfo().SetPropTable((short)message_board_const.MESSAGE_INT256_NO, messageNo);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                clan_info clanInfoTemp = null;
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    clanInfoTemp = new clan_info(ans.GetClanInfo());
                }
                else
                {
                }
                OnComplete.Invoke(result, clanInfoTemp);
            });
    }

    /// <summary>
    /// MASTER gets the gold sprite; every other authority, including SUBMASTER, gets silver.
    /// </summary>
    public string GetClanAuthoritySpriteName(int authority)
    {
        if (authority == (int)CLAN_PLAYER_CLASS.MASTER)
        {
            return "add_clan_member_gold";
        }
        else
        {
            return "add_clan_member_silver";
        }
    }

    /// <summary>
    /// Maps the four known classes to localized labels.
    /// </summary>
    public string GetClanAuthorityString(int authority)
    {
        if (authority == (int)CLAN_PLAYER_CLASS.MASTER)
        {
            return Localization.Localize("CLAN_MASTER");
        }
        else if (authority == (int)CLAN_PLAYER_CLASS.SUBMASTER)
        {
            return Localization.Localize("CLAN_SUBMASTER");
        }
        else if (authority == (int)CLAN_PLAYER_CLASS.EXECUTIVE)
        {
            return Localization.Localize("CLAN_HIGHCLASS");
        }
        else if (authority == (int)CLAN_PLAYER_CLASS.STANDARD)
        {
            return Localization.Localize("CLAN_NORMALCLASS");
        }
        // Any other authority value gives an empty label.
        return string.Empty;
    }

    /// <summary>
    /// Loads the match record list and race info for the season in mClanMatchSeason.
    /// </summary>
    public void RequestPlayerClanMatchRecord(Action<int> OnComplete)
    {
        NetSender<gc_ls_player_clan_match_record_req, gc_ls_player_clan_match_record_ans> sender;
        sender = new NetSender<gc_ls_player_clan_match_record_req, gc_ls_player_clan_match_record_ans>();
        // mClanMatchSeason is only filled by RequestPlayerClan; before that it is 0 and that is
        // what is sent.
        sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_const.PLAYER_CLAN_INT256_CLAN_MATCH_SEASON, mClanMatchSeason);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    mMatchRecordList = new clan_match_record_list_info(ans.GetRecordList());
                    mMatchRaceInfo = new game_clan_match_race_info(ans.GetRaceInfo());
                }
                else
                {
                }
                OnComplete.Invoke(result);
            });
    }

    #region Match requst Attack, Defence
    /// <summary>
    /// Loads the attack match view for the current season: clan 1 is stored as our side and clan 2
    /// as the enemy.
    /// </summary>
    public void RequestClanAttackMatch(Action<int> OnComplete)
    {
        NetSender<gc_ls_player_clan_attack_match_req, gc_ls_player_clan_attack_match_ans> sender;
        sender = new NetSender<gc_ls_player_clan_attack_match_req, gc_ls_player_clan_attack_match_ans>();
        sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_const.PLAYER_CLAN_INT256_CLAN_MATCH_SEASON, mClanMatchSeason);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    mMyAttackClanInfo = new clan_simple_info(ans.GetClan1Info());
                    mEnemyAttackClanInfo = new clan_simple_info(ans.GetClan2Info());
                    mMatchAttackList = new clan_match_attack_list_info(ans.GetInfoList());

                    foreach (clan_match_attack_info attackInfo in ans.GetInfoList().GetInfoList())
                    {
                        game_clan_match_race_info raceInfo = attackInfo.GetRaceInfo();
                        int match_state = raceInfo.GetPropTable((short)game_clan_match_race_const.RACE_MATCH_STATUS);
                    }
                }
                else
                {
                }
                OnComplete.Invoke(result);
            });
    }

    /// <summary>
    /// Loads the defence match view: the defence car, race time and track come from the answer
    /// info, and the clans, list and race info from their own parts.
    /// </summary>
    public void RequestClanDefenceMatch(Action<int> OnComplete)
    {
        NetSender<gc_ls_player_clan_defence_match_req, gc_ls_player_clan_defence_match_ans> sender;
        sender = new NetSender<gc_ls_player_clan_defence_match_req, gc_ls_player_clan_defence_match_ans>();
        sender.GetReq().GetRequestInfo().SetPropTable((short)player_clan_rent_const.PLAYER_CLAN_INT256_CLAN_MATCH_SEASON, mClanMatchSeason);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
        sender.Send((ans) =>
            {
                int result = ans.GetResult();
                if (result == (int)GAME_ERROR.SUCCESS)
                {
                    // Each number is replaced by this answer's value, with no check for a missing
                    // key.
                    mDefenceCarNo = ans.GetAnswerInfo().GetPropTable((short)message_id_const.PROPERTY_CAR_NO);
                    mDefenceCarLv = ans.GetAnswerInfo().GetPropTable((short)message_id_const.PROPERTY_CAR_LV);
                    mDefenceRaceTime = ans.GetAnswerInfo().GetPropTable((short)message_id_const.PROPERTY_CLAN_RACE_TIME);
                    mDefenceTrackUniqueNo = ans.GetAnswerInfo().GetPropTable((short)message_id_const.PROPERTY_CLAN_TRACK_UNIQUE_NO);

                    mMyDefenceClanInfo = new clan_simple_info(ans.GetClan1Info());
                    mEnemyDefenceClanInfo = new clan_simple_info(ans.GetClan2Info());
                    mMatchDefenceList = new clan_match_defence_list_info(ans.GetInfoList());
                    mDefenceRaceInfo = new game_clan_match_race_info(ans.GetRaceInfo());
                }
                else
                {
                }
                OnComplete.Invoke(result);
            });
    }
    #endregion

    /// <summary>
    /// Destroys every child of the given transform, leaving the transform itself in place.
    /// </summary>
    public void RemoveChildren(Transform transform)
    {
        // Unity's Destroy is deferred to the end of the frame, so the children are still there
        // while the loop runs and none is skipped.
        foreach (Transform child in transform)
        {
            GameObject.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Selects which clan list a clan info view refers to; mClanInfoType starts at RANK_CLAN_INFO.
    /// </summary>
    public enum clanInfoType { RANK_CLAN_INFO, RECOMMEND_CLAN_INFO }

    /// <summary>
    /// Clan match results as the server sends them (1 win, 2 loss, 3 victory, 4 defeat, 5 draw);
    /// 1 and 2 are the walkover results.
    /// </summary>
    public enum MatchResultType { WIN = 1 }

    /// <summary>
    /// The reply to a clan invitation; 0 joins the clan (UIClanInfoPopup), 1 turns it down.
    /// </summary>
    public enum ClanInviteReplyResult { REJECT = 1 }

}
