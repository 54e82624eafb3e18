/*
 * Caches the player's league state on the client and turns it into display strings. It holds
 * regular and amateur league info, rank tables, reward tables and per-track world rankings, plus
 * the player's own rank, points, class and rating. Each request method sends one league-server
 * packet through NetSender and rebuilds the cached tables only when the answer's result is 1, then
 * always hands the result code to the caller's callback. The value in m_leagueProgress decides
 * which league object is read: 1 means game_league_info, and 2 means the amateur info. The two
 * summary answers overwrite that value. The coroutines run requests one after another and stop at
 * the first result that is not 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using tellalix.protocol;

//
// 리그 휘하의 Manager 클래스들
//
public class LeagueManager {
    public int selectedHistoryLeagueNo;
    public int selectedHistoryClassNo;

    /// <summary>
    /// Backing field for the lazily created instance. It is null until the first read of instance.
    /// </summary>
    private static LeagueManager m_instance;
    /// <summary>
    /// These tables stay null until a matching answer arrives. The final-rank, final-reward and
    /// daily-reward tables can be set back to null again, depending on the reward type in a summary
    /// answer.
    /// </summary>
    private player_league_rank_table_info m_league_rank_table = null;
    private player_league_rank_table_info m_league_final_rank_table = null;
    private player_league_all_race_rank_table_info m_all_race_rank_table = null;
    private game_league_reward_table_info m_reward_table_info = null;
    private game_league_reward_table_info m_final_reward_table = null;
    private game_league_reward_table_info m_daily_reward_table = null;
    private game_league_daily_reward_table_info m_daily_rank_reward_table = null;

    /// <summary>
    /// Only one of these two objects is used at a time, chosen by m_leagueProgress: 1 reads
    /// m_leagueInfo, and otherwise the amateur info is read. Reading one before it has been loaded
    /// throws a NullReferenceException.
    /// </summary>
    private game_league_info m_leagueInfo = null;
    private game_amateur_league_info m_amateurLeagueInfo = null;
    /// <summary>
    /// Rebuilt from the race table of whichever league object was last reloaded. It stays null
    /// until then.
    /// </summary>
    private Dictionary<Int16, game_league_race_info> m_leagueRaceInfo = null;

    // 리그 히스토리 요약정보리스트.
    private Dictionary<Int16, player_league_history_summary_info> m_HistorySummaryDic;
    // 리그 히스토리 상세정보리스트.
    private Dictionary<Int16, player_league_history_rank_info> m_HistoryRankInfoDic;

    /// <summary>
    /// Both dictionaries are keyed by the track unique number and are created up front, so they are
    /// never null. The three UpdateLeagueRaceWorldRank methods replace one key at a time, so
    /// entries for tracks missing from later answers are kept.
    /// </summary>
    private Dictionary<Int32, player_world_rank_table_info> m_leagueWorldRankTopDic = new Dictionary<int, player_world_rank_table_info>();
    private Dictionary<Int32, player_world_rank_table_info> m_leagueWorldRankLocalDic = new Dictionary<int, player_world_rank_table_info>();

    /// <summary>
    /// Filled by the summary answers: class number from property 396, last class number from 795
    /// and reward type from 796. Reward type 1 loads the daily reward table, and 2 loads the final
    /// tables.
    /// </summary>
    private int m_classNo = 0;
    private int m_lastClassNo = 0;
    private int m_RewardType = 0;
    private int m_classRating = 0;           // 클래스 실력 평가
    private int m_selectTrackNo = 0;         // 리그 씬에서 선택한 트랙번호 (실제로 선택한 최초 트랙의 번호)
    private int m_selectTrackUniqNo = 0;     // 리그 씬에서 선택한 트랙의 트랙Uniq번호
    /// <summary>
    /// This is the key of the player's own row in the last rank table. It stays 0 until
    /// UpdateLeageuRankTable finds that row.
    /// </summary>
    private int m_leagueRank = 0;            // 리그 순위 번호
    private int m_leagueRaceTime = 0;        // 리그에서 달린 횟수
    private int m_leaguePoint = 0;

    private int m_leagueDailyDays = 0;
    private int m_leagueDailyRank = 0;
    public static int MAX_LEAGUE_POINT = 24;

    /// <summary>
    /// A value of 0 or 3 makes RequestPlayerLeagueRaceRankSummary and RequestGameLeagueData report
    /// 1 without sending anything. A value of 1 or 2 selects which league object is filled and
    /// read.
    /// </summary>
    private int m_leagueProgress = 0;
    private bool m_normalLeagueEnter = false;

    /// <summary>
    /// Set from property 359 of the league object that was last rebuilt. Until then it holds
    /// default(DateTime), which is far in the past, so RemainHour and RemainMinute show "00h" and
    /// "00m".
    /// </summary>
    private DateTime mRemainDateTime;

    /// <summary>
    /// Creates the single instance on first access. Every method here works on the fields of this
    /// one object, so any caller sees the same cache.
    /// </summary>
    public static LeagueManager instance {
        get {
            if ( m_instance == null ) {
                m_instance = new LeagueManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a snapshot. Changes made by a caller alter the cache the
    /// update methods write to.
    /// </summary>
    public Dictionary<int, player_world_rank_table_info> leagueWorldRankTopDic {
        get {
            return m_leagueWorldRankTopDic;
        }
    }

    public Dictionary<int, player_world_rank_table_info> leagueWorldRankLocalDic {
        get {
            return m_leagueWorldRankLocalDic;
        }
    }

    /// <summary>
    /// Stays null until RequestLeagueHistorySummaryData succeeds. A failed request leaves the
    /// previous dictionary in place.
    /// </summary>
    public Dictionary<Int16, player_league_history_summary_info> historySummaryDic {
        get { return m_HistorySummaryDic; }
    }

    public Dictionary<Int16, player_league_history_rank_info> historyRankInfoDic {
        get { return m_HistoryRankInfoDic; }
    }

    ///////////////////////////////////////////////////////////////////
    // 리그서버에서 가져오지 않고 로컬에서 조절해주는 것들
    ///////////////////////////////////////////////////////////////////
    public void UpdateLeagueProgress( int progress ) {
        // Only stores the value; no league data is reloaded. The next request methods choose their
        // branches and early exits by this number.
        m_leagueProgress = progress;
    }

    /// <summary>
    /// RequestPlayerLeagueRaceRankSummaryInLeague sets this to true when the answer reports
    /// progress 1 while the local value was 2 or 3. Nothing in this class sets it back to false, so
    /// callers reset it through the setter.
    /// </summary>
    public bool NewNormalLeagueEnter {
        get {
            return m_normalLeagueEnter;
        }
        set {
            m_normalLeagueEnter = value;
        }
    }

    public int LeagueProgress {
        get { return m_leagueProgress; }
    }

    public int LeagueDailyDays {
        get { return m_leagueDailyDays; }
    }

    public int LeagueDailyRank {
        get { return m_leagueDailyRank; }
    }

    public int RewardType {
        get { return m_RewardType; }
    }

    // 리그 일일 보상 남은시간

    public long DailyRemainCloseTime {
        get {
            // Unix seconds for exactly 24 hours from now in UTC, not the next midnight. For
            // example, if now is 1,700,000,000, the result is 1,700,086,400.
            long time = (long)DateTime.UtcNow.AddDays( 1 ).Subtract( new DateTime( 1970, 1, 1, 0, 0, 0, DateTimeKind.Utc ) ).TotalSeconds;
            return time;
        }
    }

    public string DailyRemainHour {
        get {
            DateTime now = Common.Util.GetCompensationTime();
            DateTime tom = now.AddDays( 1 );
            // Rebuilding the date from year, month and day drops the time of day, so tom is the
            // midnight that starts the next day on the compensated clock. At 21:40 the span is
            // 2h20m, TotalHours is about 2.33, and the string is "2h".
            tom = new DateTime( tom.Year, tom.Month, tom.Day );
            TimeSpan span = tom.Subtract( now );
            if ( span.TotalHours > 0 )
                return (int)span.TotalHours + "h";
            else
                return "00h";
        }
    }

    public string DailyRemainMinute {
        get {
            DateTime now = Common.Util.GetCompensationTime();
            DateTime tom = now.AddDays( 1 );
            tom = new DateTime( tom.Year, tom.Month, tom.Day );
            TimeSpan span = tom.Subtract( now );
            // Minutes is only the minutes part of the span (0 to 59), not the total. A 2h20m span
            // gives "20m", and an exact 3h span gives "00m". Single digits are not padded, so 5
            // minutes gives "5m".
            if ( span.Minutes > 0 )
                return span.Minutes + "m";
            else
                return "00m";
        }
    }

    public string RemainHour {
        get {
            DateTime now = Common.Util.GetCompensationTime();
            // Counts down to the end time stored by the last league reload. Once that moment has
            // passed the span is negative and the hour string becomes "00h".
            TimeSpan span = mRemainDateTime.Subtract( now );
            if ( span.TotalHours > 0 )
                return (int)span.TotalHours + "h";
            else
                return "00h";
        }
    }

    public string RemainMinute {
        get {
            DateTime now = Common.Util.GetCompensationTime();
            // Uses the same minutes-part rule as DailyRemainMinute, but measured against
            // mRemainDateTime instead of the next midnight.
            TimeSpan span = mRemainDateTime.Subtract( now );
            if ( span.Minutes > 0 )
                return span.Minutes + "m";
            else
                return "00m";
        }
    }

    public string LeagueRemainString {
        get {
            Int32 endTimeStamp;
            // Progress 1 reads the regular league's property 359. Any other value, including 0 and
            // 3, reads the amateur object, which must already be loaded.
            if ( m_leagueProgress == 1 ) {
                endTimeStamp = m_leagueInfo.GetPropTable( (short)359 );
            }
            else {
                endTimeStamp = m_amateurLeagueInfo.GetPropTable( (short)359 );
            }

            int timeGapDays = Common.Util.GetCurTimeGapDays( endTimeStamp );
            int iGapHour = Common.Util.GetCurTimeGapHours( endTimeStamp );
            int iGapMin = Common.Util.GetCurTimeGapMinutes( endTimeStamp );

            // The first positive unit wins, in the order days, hours, minutes. When all three gaps
            // are zero or less, the one-minute text is shown, with iGapMin (then zero or negative)
            // as its argument.
            if ( timeGapDays > 0 ) {
                return string.Format( Localization.Localize( "REMAIN_DAY_IN_MAIN" ), timeGapDays );
            }
            else if ( iGapHour > 0 ) {
                return string.Format( Localization.Localize( "REMAIN_HOUR_IN_MAIN" ), iGapHour );
            }
            else if ( iGapMin > 0 ) {
                return string.Format( Localization.Localize( "REMAIN_MIN_IN_MAIN" ), iGapMin );
            }
            else {
                return string.Format( Localization.Localize( "REMAIN_ONE_MINUTE_IN_MAIN" ), iGapMin );
            }
        }
    }

    public string LeagueFightingString {
        get {
            // 1위
            if ( m_leagueRank == 1 ) {
                player_league_rank_info tempInfo;
                if ( league_rank_table.GetLeagueRankTable( 2, out tempInfo ) ) {
                    int point = leaguePoint - tempInfo.GetPropTable( (short)405 );
                    return string.Format( Localization.Localize( "MATCH_POINT_FIRST" ), point ); // 2위와 포인트 차이가 난다 라는 의미.
                }
                return string.Empty;
            }
            // 6위
            else if ( m_leagueRank == 6 ) {
                player_league_rank_info tempInfo;
                if ( league_rank_table.GetLeagueRankTable( 5, out tempInfo ) ) {
                    // The bottom rank shows how many points are needed to pass rank 5, hence the
                    // +1. If rank 5 has 12 and the player has 10, the result is 12 - 10 + 1 = 3.
                    int point = tempInfo.GetPropTable( (short)405 ) - leaguePoint + 1;
                    return string.Format( Localization.Localize( "MATCH_POINT_LAST" ), point ); // 5위와 포인트 차이가 난다 라는 의미.
                }
                return string.Empty;
            }
            // 2~5위
            else {
                player_league_rank_info tempInfo;
                // Every other rank compares with the row one place above. At rank 3 with 10
                // points, against 14 at rank 2, the text gets "2" and 5. A rank of 0, the value
                // before any table arrives, lands here and looks up key -1. The method needs
                // league_rank_table to be non-null.
                if ( league_rank_table.GetLeagueRankTable( (short)( m_leagueRank - 1 ), out tempInfo ) ) {
                    int point = tempInfo.GetPropTable( (short)405 ) - leaguePoint + 1;
                    return string.Format( Localization.Localize( "MATCH_POINT" ), ( m_leagueRank - 1 ).ToString(), point ); // 1~4위의 인물과 포인트 차이가 난다 라는 의미.
                }
                return string.Empty;
            }
        }
    }

    public string classNoStringLocal {
        get {
            // Only class numbers 1 to 5 have labels. Any other value, including the initial 0,
            // gives an empty string.
            if ( m_classNo == 1 ) {
                return Localization.Localize( "LEVEL_1" );
            }
            else if ( m_classNo == 2 ) {
                return Localization.Localize( "LEVEL_2" );
            }
            else if ( m_classNo == 3 ) {
                return Localization.Localize( "LEVEL_3" );
            }
            else if ( m_classNo == 4 ) {
                return Localization.Localize( "LEVEL_4" );
            }
            else if ( m_classNo == 5 ) {
                return Localization.Localize( "LEVEL_5" );
            }
            else {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Gives the same LEVEL_n mapping as classNoStringLocal, but for any class number passed in,
    /// and returns the key without localizing it.
    /// </summary>
    public string GetClassNoKey( int classNo ) {
        if ( classNo == 1 ) {
            return "LEVEL_1";
        }
        else if ( classNo == 2 ) {
            return "LEVEL_2";
        }
        else if ( classNo == 3 ) {
            return "LEVEL_3";
        }
        else if ( classNo == 4 ) {
            return "LEVEL_4";
        }
        else if ( classNo == 5 ) {
            return "LEVEL_5";
        }
        else {
            return string.Empty;
        }
    }

    public int leaguePoint {
        get {
            return m_leaguePoint;
        }
    }

    public int leagueRaceTime {
        get {
            return m_leagueRaceTime;
        }
    }

    public int leagueRank {
        get {
            return m_leagueRank;
        }
    }

    public int classRating {
        get {
            return m_classRating;
        }
    }

    public string classRatingString {
        get {
            // Rating 1, 0 and -1 map to the up, same and down labels. Because the field starts at
            // 0, the "same" label is shown before any rank table has been read.
            if ( m_classRating == 1 ) {
                return Localization.Localize( "LABEL_GRADE_UP" );
            }
            else if ( m_classRating == 0 ) {
                return Localization.Localize( "LABEL_GRADE_SAME" );
            }
            else if ( m_classRating == -1 ) {
                return Localization.Localize( "LABEL_GRADE_DOWN" );
            }
            else {
                return string.Empty;
            }
        }
    }

    public int selectTrackNo {
        get {
            return m_selectTrackNo;
        }
        set {
            m_selectTrackNo = value;
        }
    }

    public int selectTrackUniqNo {
        get {
            return m_selectTrackUniqNo;
        }
        set {
            m_selectTrackUniqNo = value;
        }
    }

    public player_league_all_race_rank_table_info all_race_rank_table {
        get {
            return m_all_race_rank_table;
        }
    }

    public player_league_rank_table_info league_rank_table {
        get {
            return m_league_rank_table;
        }
    }

    public player_league_rank_table_info league_final_rank_table {
        get {
            return m_league_final_rank_table;
        }
    }

    public game_league_reward_table_info reward_table_info {
        get {
            return m_reward_table_info;
        }
    }

    public game_league_reward_table_info final_reward_table {
        get {
            return m_final_reward_table;
        }
    }

    public game_league_reward_table_info daily_reward_table {
        get {
            return m_daily_reward_table;
        }
    }

    public game_league_daily_reward_table_info daily_rank_reward_table {
        get {
            return m_daily_rank_reward_table;
        }
    }

    public game_league_info leagueInfo {
        get {
            return m_leagueInfo;
        }
        set {
            m_leagueInfo = value;
        }
    }

    public game_amateur_league_info amateurLeagueInfo {
        get {
            return m_amateurLeagueInfo;
        }
    }

    /// <summary>
    /// Stays null until one of the league objects has been rebuilt by a request.
    /// </summary>
    public Dictionary<short, game_league_race_info> leagueRaceInfo {
        get { return m_leagueRaceInfo; }
    }

    public int classNo {
        get {
            return m_classNo;
        }
    }

    /// <summary>
    /// Becomes 0 when key 795 is missing from a summary answer, because TryGetValue clears its out
    /// argument on a miss.
    /// </summary>
    public int lastClassNo {
        get {
            return m_lastClassNo;
        }
    }

    // 리그 남은 시간
    public string LeagueRemainTime {
        get {
            // Always reads the regular league object, whatever m_leagueProgress is. Days truncates
            // toward zero: 2 days 23 hours gives "2", and a time one and a half days past gives
            // "-1".
            Int32 endTimeStamp = leagueInfo.GetPropTable( (short)359 );

            DateTime tempEndDataTime = Common.Util.TimestampToDateTime( endTimeStamp );
            return ( tempEndDataTime - Common.Util.GetCompensationTime() ).Days.ToString();
        }
    }

    public void UpdateLeageuRankTable( player_league_rank_table_info table ) {
        // The stored table is the one built here from the argument. Every later read of
        // league_rank_table and the player's rank goes through it.
        m_league_rank_table = new player_league_rank_table_info( table );

        foreach ( KeyValuePair<Int16, player_league_rank_info> pair in m_league_rank_table.GetLeagueRankTable() ) {
            int theKey = pair.Key;
            UInt32 high = (UInt32)pair.Value.GetPropTable( (short)213 );
            UInt32 low = (UInt32)pair.Value.GetPropTable( (short)212 );
            // The player id is assembled from property 213 as the high 32 bits and 212 as the low
            // 32 bits. With high 1 and low 2 it is 4294967298. The UInt32 casts keep a negative
            // low half from sign-extending: low -1 becomes 0xFFFFFFFF instead of setting every
            // high bit.
            Int64 playerID = ( (Int64)high << 32 ) | ( low );
            int nRaceTime = pair.Value.GetPropTable( (short)361 );
            int nPoint = pair.Value.GetPropTable( (short)405 );
            int nClassRating = pair.Value.GetPropTable( (short)410 );
            int nFigningSpirit = pair.Value.GetPropTable( (short)408 );
            int nLightTime = pair.Value.GetPropTable( (short)418 );
            string nickName = pair.Value.GetTextTable( (short)356 );
            string guildName = pair.Value.GetTextTable( (short)403 );



            // Only the player's own row updates the rank, points, race count and rating. If no row
            // matches, the values from the previous table stay.
            if ( playerID == AuthConnector.playerID ) {
                m_classRating = nClassRating;
                m_leagueRank = theKey;
                m_leaguePoint = nPoint;
                m_leagueRaceTime = nRaceTime;
            }
        }
    }

    public void RequestPlayerLeagueAllRace( System.Action<int> OnComplete ) {
        // A global progress of 0 reports success without sending a request, so the callback cannot
        // tell a skipped request from a real one.
        if ( PlayerDataManager.instance.game_league_progress == 0 ) {
            OnComplete( 1 );
            return;
        }

        NetSender<gc_ls_player_league_all_race_rank_req, gc_ls_player_league_all_race_rank_ans> reqLeagueAllRace = new NetSender<gc_ls_player_league_all_race_rank_req, gc_ls_player_league_all_race_rank_ans>();

        reqLeagueAllRace.GetReq().SetMoneyInfo( PlayerDataManager.instance.Get_player_money_info() );
        // The request copies property 306 from m_leagueInfo, so the regular league object must
        // already be loaded.
        reqLeagueAllRace.GetReq().GetRequestInfo().SetPropTable( (short)306, m_leagueInfo.GetPropTable( (short)306 ) );


        reqLeagueAllRace.Send( ( ans ) => {
            int result = ans.GetResult();
            if ( result == 1 ) {
                // 정보 갱신
                m_all_race_rank_table = new player_league_all_race_rank_table_info( ans.GetAllRaceRankTableInfo() );


                foreach ( KeyValuePair<Int16, player_league_race_rank_table_info> pair1 in m_all_race_rank_table.GetAllRaceRankTable() ) {
                    int trackNo = pair1.Key;

                    foreach ( KeyValuePair<Int16, player_league_race_rank_info> pair2 in pair1.Value.GetLeagueRaceRankTable() ) {
                        int theKey2 = pair2.Key;
                        UInt32 high = (UInt32)pair2.Value.GetPropTable( (short)213 );
                        UInt32 low = (UInt32)pair2.Value.GetPropTable( (short)212 );
                        Int64 playerID = ( (Int64)high << 32 ) | ( low );
                        int nLapTime = pair2.Value.GetPropTable( (short)324 );
                        int nPoint = pair2.Value.GetPropTable( (short)361 );
                        int nGroupNo = pair2.Value.GetPropTable( (short)397 );
                        int nTimeStamp = pair2.Value.GetPropTable( (short)407 );
                        string nickName = pair2.Value.GetTextTable( (short)356 );
                        string guildName = pair2.Value.GetTextTable( (short)403 );
                    }
                }
            }
            else {
                // Fail.
            }

            // The callback runs for success and failure alike, and receives the server's result
            // code.
            OnComplete( result );

        } );
    }

    public void RequestPlayerLeagueRaceRankSummaryInLeague( System.Action<int> OnComplete ) {
        // Unlike RequestPlayerLeagueRaceRankSummary, this checks only the global progress. It
        // still sends when the local progress is 0 or 3, and then asks with property 793 instead
        // of 306.
        if ( PlayerDataManager.instance.game_league_progress == 0 ) {
            OnComplete( 1 );
            return;
        }

        NetSender<gc_ls_player_league_race_rank_summary_req, gc_ls_player_league_race_rank_summary_ans> reqLeagueSummary = new NetSender<gc_ls_player_league_race_rank_summary_req, gc_ls_player_league_race_rank_summary_ans>();

        reqLeagueSummary.GetReq().SetMoneyInfo( PlayerDataManager.instance.Get_player_money_info() );
        // Property 799 is set to 1 on every request from this method. The other summary method
        // never sets it.
        reqLeagueSummary.GetReq().GetRequestInfo().SetPropTable( (short)799, 1 );
        if ( m_leagueProgress == 1 ) {
            // 일반리그에서 구한 리그넘버 사용
            reqLeagueSummary.GetReq().GetRequestInfo().SetPropTable( (short)306, m_leagueInfo.GetPropTable( (short)306 ) );
        }
        else if ( m_leagueProgress == 2 || m_leagueProgress == 0 || m_leagueProgress == 3 ) {
            reqLeagueSummary.GetReq().GetRequestInfo().SetPropTable( (short)793, 1 );
        }

        reqLeagueSummary.Send( ( ans ) => {

            gc_ls_player_league_race_rank_summary_ans answer = ans;

            int result = answer.GetResult();
            if ( result == 1 ) {
                Int32 progress = answer.GetAnswerInfo().GetPropTable( (short)PlayerAnswerInfoPropType._CPROP_PLAYER_LAST_COMPLTED_LEAGUE_NO );

                // 리그 서포터에서 슈퍼리그를 정산해 줬을 때 리그 정보가 오면
                if ( progress == 1 ) {
                    // Flags entering the regular league when the answer moves the player to
                    // progress 1 from local progress 2 or 3.
                    if ( m_leagueProgress == 2 || m_leagueProgress == 3 ) {
                        m_normalLeagueEnter = true;
                    }
                }

                if ( progress == 1 && m_leagueProgress != 1 ) {
                    // 일반리그 갱신
                    m_leagueInfo = new game_league_info( answer.GetLeagueInfo() );
                    // The end time, race table, time gap and reward tables all come from the same
                    // freshly built object. This keeps the remaining time and reward lookups in
                    // step with the league just entered.
                    mRemainDateTime = Common.Util.TimestampToDateTime( m_leagueInfo.GetPropTable( (short)359 ) );
                    m_leagueRaceInfo = new Dictionary<Int16, game_league_race_info>( m_leagueInfo.GetRaceTableInfo().GetRaceTable() ); // 유니크넘버 가져오기 위해 필드 정보 저장
                    Common.Util.SetTimeGap( m_leagueInfo.GetPropTable( (short)622 ) ); // gap 타임 setting
                    m_reward_table_info = new game_league_reward_table_info( m_leagueInfo.GetRewardTableInfo() ); // 보상정보 업데이트
                    m_daily_rank_reward_table = new game_league_daily_reward_table_info( m_leagueInfo.GetDailyRewardTableInfo() );
                }
                else if ( progress == 2 && m_leagueProgress != 2 ) {
                    // 아마추어 리그 갱신
                    m_amateurLeagueInfo = new game_amateur_league_info( answer.GetAmateurLeagueInfo() );
                    mRemainDateTime = Common.Util.TimestampToDateTime( m_amateurLeagueInfo.GetPropTable( (short)359 ) );
                    Common.Util.SetTimeGap( m_amateurLeagueInfo.GetPropTable( (short)622 ) ); // gap 타임 setting
                    m_leagueRaceInfo = new Dictionary<Int16, game_league_race_info>( m_amateurLeagueInfo.GetRaceTableInfo().GetRaceTable() ); // 유니크넘버 가져오기 위해 필드 정보 저장
                    m_reward_table_info = new game_league_reward_table_info( m_amateurLeagueInfo.GetRewardTableInfo() ); // 보상정보 업데이트
                }

                // Written only after the comparisons above have used the old value.
                m_leagueProgress = progress;
                m_classNo = answer.GetAnswerInfo().GetPropTable( (short)396 );
                // Uses TryGetValue, so a missing key 795 leaves m_lastClassNo at 0 instead of
                // failing.
                answer.GetAnswerInfo().GetPropTable().TryGetValue( (short)795, out m_lastClassNo );
                m_RewardType = answer.GetAnswerInfo().GetPropTable( (short)796 );

                // money data update
                DataManager.instance.UpdatePlayerMoneyInfo( answer.GetMoneyInfo().GetPropTable() );


                // card data update
                DataManager.instance.UpdatePlayerCardInfoDic( answer.GetCardTableInfo().GetCardTable() );

                // 리그 마감출력 보상 있다면
                if ( m_RewardType == 0 ) {
                    // Reward type 0 clears all three reward tables, so callers see null when there
                    // is nothing to show.
                    m_daily_reward_table = null;
                    m_league_final_rank_table = null;
                    m_final_reward_table = null;
                }
                else if ( m_RewardType == 2 ) {
                    // 리그 종료 보상처리
                    m_league_final_rank_table = new player_league_rank_table_info( answer.GetFinalLeagueRankTable() );
                    // For reward type 2 the final rank and final reward tables are built from the
                    // answer, and the daily reward table is cleared below.
                    m_final_reward_table = new game_league_reward_table_info( answer.GetLeagueFinalRewardTable() );

                    foreach ( KeyValuePair<Int16, player_league_rank_info> pair1 in answer.GetFinalLeagueRankTable().GetLeagueRankTable() ) {
                        foreach ( KeyValuePair<Int16, player_league_final_race_car_info> pair2 in pair1.Value.GetRaceCarTableInfo() ) {
                        }
                    }

                    foreach ( KeyValuePair<Int16, game_item_info> pair1 in answer.GetLeagueFinalRewardTable().GetRewardItemTable() ) {
                        foreach ( KeyValuePair<Int16, int> pair2 in pair1.Value.GetItemTable() ) {
                        }
                    }
                    // Cleared so only the final rewards are shown while a final reward is pending.
                    m_daily_reward_table = null;
                }
                else if ( m_RewardType == 1 ) {
                    // 리그 일일 보상처리
                    // reward_type이 1이면 리그 리워드가 있는 경우이다.
                    m_daily_reward_table = new game_league_reward_table_info( answer.GetLeagueDailyRewardTable() ); // 일일보상 정보 업데이트
                    foreach ( KeyValuePair<Int16, game_item_info> pair1 in answer.GetLeagueDailyRewardTable().GetRewardItemTable() ) {
                        foreach ( KeyValuePair<Int16, int> pair2 in pair1.Value.GetItemTable() ) {
                        }
                    }
                    // The daily day count and rank change only with reward type 1. For any other
                    // type they keep their last values.
                    m_leagueDailyDays = answer.GetAnswerInfo().GetPropTable( (short)797 );
                    m_leagueDailyRank = answer.GetAnswerInfo().GetPropTable( (short)798 );
                    m_league_final_rank_table = null;
                    m_final_reward_table = null;
                }

                // 모든 정보를 다 업데이트 하거나
                m_all_race_rank_table = new player_league_all_race_rank_table_info( answer.GetAllRaceRankTableInfo() );
                // Top and surrounding rankings arrive as one table each, keyed by track. Each
                // track entry replaces the cached one through UpdateLeagueRaceWorldRankTop and
                // UpdateLeagueRaceWorldRankLocal.
                player_league_world_rank_table_info top = new player_league_world_rank_table_info( answer.GetTopRankTableInfo() );
                player_league_world_rank_table_info local = new player_league_world_rank_table_info( answer.GetSurroundRankTableInfo() );

                foreach ( KeyValuePair<Int32, player_world_rank_table_info> pair1 in top.GetLeagueWorldRankTable() ) {
                    UpdateLeagueRaceWorldRankTop( pair1.Key, pair1.Value );
                }

                foreach ( KeyValuePair<Int32, player_world_rank_table_info> pair2 in local.GetLeagueWorldRankTable() ) {
                    UpdateLeagueRaceWorldRankLocal( pair2.Key, pair2.Value );
                }

                // 마지막으로 거의 주요 필수 로직을 일단 업데이트.
                UpdateLeageuRankTable( answer.GetLeagueRankTable() );
            }
            else {
                // Fail.
            }

            // The callback receives the result after all cache updates, so a caller reading the
            // properties inside it sees the new data.
            OnComplete( result );

        } );
    }

    public void RequestPlayerLeagueRaceRankSummary( System.Action<int> OnComplete ) {
        // Returns 1 without a request when either progress is 0 or the local progress is 3. A
        // reply is only requested for local progress 1 or 2.
        if ( PlayerDataManager.instance.game_league_progress == 0 || m_leagueProgress == 0 || m_leagueProgress == 3 ) {
            OnComplete( 1 );
            return;
        }

        NetSender<gc_ls_player_league_race_rank_summary_req, gc_ls_player_league_race_rank_summary_ans> reqLeagueSummary = new NetSender<gc_ls_player_league_race_rank_summary_req, gc_ls_player_league_race_rank_summary_ans>();

        reqLeagueSummary.GetReq().SetMoneyInfo( PlayerDataManager.instance.Get_player_money_info() );
        if ( m_leagueProgress == 1 ) {
            reqLeagueSummary.GetReq().GetRequestInfo().SetPropTable( (short)306, m_leagueInfo.GetPropTable( (short)306 ) );
        }
        else if ( m_leagueProgress == 2 || m_leagueProgress == 0 ) {
            reqLeagueSummary.GetReq().GetRequestInfo().SetPropTable( (short)793, 1 );
        }

        reqLeagueSummary.Send( ( ans ) => {

            gc_ls_player_league_race_rank_summary_ans answer = ans;

            int result = answer.GetResult();
            if ( result == 1 ) {

                Int32 progress = answer.GetAnswerInfo().GetPropTable( (short)PlayerAnswerInfoPropType._CPROP_PLAYER_LAST_COMPLTED_LEAGUE_NO );

                // Same rebuild rule as the in-league version, but without setting the entry flag
                // and without refreshing m_daily_rank_reward_table.
                if ( progress == 1 && m_leagueProgress != 1 ) {
                    m_leagueInfo = new game_league_info( answer.GetLeagueInfo() );
                    mRemainDateTime = Common.Util.TimestampToDateTime( m_leagueInfo.GetPropTable( (short)359 ) );
                    m_leagueRaceInfo = new Dictionary<Int16, game_league_race_info>( m_leagueInfo.GetRaceTableInfo().GetRaceTable() ); // 유니크넘버 가져오기 위해 필드 정보 저장
                    Common.Util.SetTimeGap( m_leagueInfo.GetPropTable( (short)622 ) ); // gap 타임 setting
                    m_reward_table_info = new game_league_reward_table_info( m_leagueInfo.GetRewardTableInfo() );
                }
                else if ( progress == 2 && m_leagueProgress != 2 ) {
                    m_amateurLeagueInfo = new game_amateur_league_info( answer.GetAmateurLeagueInfo() );
                    mRemainDateTime = Common.Util.TimestampToDateTime( m_amateurLeagueInfo.GetPropTable( (short)359 ) );
                    Common.Util.SetTimeGap( m_amateurLeagueInfo.GetPropTable( (short)622 ) ); // gap 타임 setting
                    m_leagueRaceInfo = new Dictionary<Int16, game_league_race_info>( m_amateurLeagueInfo.GetRaceTableInfo().GetRaceTable() ); // 유니크넘버 가져오기 위해 필드 정보 저장
                    m_reward_table_info = new game_league_reward_table_info( m_amateurLeagueInfo.GetRewardTableInfo() );
                }

                m_leagueProgress = progress;

                m_classNo = answer.GetAnswerInfo().GetPropTable( (short)396 );
                answer.GetAnswerInfo().GetPropTable().TryGetValue( (short)795, out m_lastClassNo );
                // Reward types other than 1 and 2 leave the reward tables unchanged here. The
                // in-league version clears them for type 0.
                m_RewardType = answer.GetAnswerInfo().GetPropTable( (short)796 );

                // money data update
                DataManager.instance.UpdatePlayerMoneyInfo( answer.GetMoneyInfo().GetPropTable() );

                // card data update
                DataManager.instance.UpdatePlayerCardInfoDic( answer.GetCardTableInfo().GetCardTable() );

                // 리그 마감출력 보상 있다면
                if ( m_RewardType == 2 ) {
                    m_league_final_rank_table = new player_league_rank_table_info( answer.GetFinalLeagueRankTable() );
                    m_final_reward_table = new game_league_reward_table_info( answer.GetLeagueFinalRewardTable() );
                    m_daily_reward_table = null;
                }
                else if ( m_RewardType == 1 ) {
                    m_daily_reward_table = new game_league_reward_table_info( answer.GetLeagueDailyRewardTable() );
                    m_leagueDailyDays = answer.GetAnswerInfo().GetPropTable( (short)797 );
                    m_leagueDailyRank = answer.GetAnswerInfo().GetPropTable( (short)798 );
                    m_league_final_rank_table = null;
                    m_final_reward_table = null;
                }

                // 모든 정보를 다 업데이트 하거나
                m_all_race_rank_table = new player_league_all_race_rank_table_info( answer.GetAllRaceRankTableInfo() );
                player_league_world_rank_table_info top = new player_league_world_rank_table_info( answer.GetTopRankTableInfo() );
                // Rankings and the player's row are refreshed as in the in-league version, with
                // the rank table applied last.
                player_league_world_rank_table_info local = new player_league_world_rank_table_info( answer.GetSurroundRankTableInfo() );

                foreach ( KeyValuePair<Int32, player_world_rank_table_info> pair1 in top.GetLeagueWorldRankTable() ) {
                    UpdateLeagueRaceWorldRankTop( pair1.Key, pair1.Value );
                }

                foreach ( KeyValuePair<Int32, player_world_rank_table_info> pair1 in local.GetLeagueWorldRankTable() ) {
                    UpdateLeagueRaceWorldRankLocal( pair1.Key, pair1.Value );
                }

                // 마지막으로 거의 주요 필수 로직을 일단 업데이트.
                UpdateLeageuRankTable( answer.GetLeagueRankTable() );
            }
            else {
                // Fail.
                if ( result == (int)ActionResult.RESULT_LEAGUE_ALREADY_FINISHED ) {
                    // When the server says the league has already finished, only the local
                    // progress is updated from the answer, so the next calls take the matching
                    // early-exit or branch.
                    instance.UpdateLeagueProgress( answer.GetAnswerInfo().GetPropTable( (short)PlayerAnswerInfoPropType._CPROP_PLAYER_LAST_COMPLTED_LEAGUE_NO ) );
                }
            }

            OnComplete( result );

        } );
    }

    public void RequestGameLeagueData( System.Action<int> OnComplete ) {
        // Skips the request under the same progress rules as RequestPlayerLeagueRaceRankSummary,
        // reporting 1.
        if ( PlayerDataManager.instance.game_league_progress == 0 || m_leagueProgress == 0 || m_leagueProgress == 3 ) {
            OnComplete( 1 );
            return;
        }

        NetSender<gc_ls_game_league_req, gc_ls_game_league_ans> reqGameLeague = new NetSender<gc_ls_game_league_req, gc_ls_game_league_ans>();

        reqGameLeague.Send( ( answer ) => {

            gc_ls_game_league_ans myAnswer = answer;

            int result = myAnswer.GetResult();
            if ( result == 1 ) {

                // Branches on the local progress without comparing it to anything, so the matching
                // league object is rebuilt on every successful answer. A failed answer changes
                // nothing.
                if ( m_leagueProgress == 1 ) {
                    m_leagueInfo = new game_league_info( myAnswer.GetLeagueInfo() );
                    mRemainDateTime = Common.Util.TimestampToDateTime( m_leagueInfo.GetPropTable( (short)359 ) );
                    m_leagueRaceInfo = new Dictionary<Int16, game_league_race_info>( m_leagueInfo.GetRaceTableInfo().GetRaceTable() ); // 유니크넘버 가져오기 위해 필드 정보 저장
                    Common.Util.SetTimeGap( m_leagueInfo.GetPropTable( (short)622 ) ); // gap 타임 setting
                    m_reward_table_info = new game_league_reward_table_info( m_leagueInfo.GetRewardTableInfo() );
                    m_daily_rank_reward_table = new game_league_daily_reward_table_info( m_leagueInfo.GetDailyRewardTableInfo() );
                }
                else if ( m_leagueProgress == 2 ) {
                    m_amateurLeagueInfo = new game_amateur_league_info( myAnswer.GetAmateurLeagueInfo() );
                    mRemainDateTime = Common.Util.TimestampToDateTime( m_amateurLeagueInfo.GetPropTable( (short)359 ) );
                    Common.Util.SetTimeGap( m_amateurLeagueInfo.GetPropTable( (short)622 ) ); // gap 타임 setting
                    m_leagueRaceInfo = new Dictionary<Int16, game_league_race_info>( m_amateurLeagueInfo.GetRaceTableInfo().GetRaceTable() ); // 유니크넘버 가져오기 위해 필드 정보 저장
                    m_reward_table_info = new game_league_reward_table_info( m_amateurLeagueInfo.GetRewardTableInfo() );
                }
            }

            OnComplete( result );

        } );
    }

    // 리그 역대 우승자 리스트 시즌
    public void RequestLeagueHistorySummaryData( System.Action<int> OnComplete ) {
        NetSender<gc_ls_player_league_history_summary_req, gc_ls_player_league_history_summary_ans> reqLeagueHistorySummayData = new NetSender<gc_ls_player_league_history_summary_req, gc_ls_player_league_history_summary_ans>();

        reqLeagueHistorySummayData.GetReq().SetMoneyInfo( PlayerDataManager.instance.Get_player_money_info() );
        // Sends property 306 from m_leagueInfo, so the regular league object must be loaded before
        // calling this.
        reqLeagueHistorySummayData.GetReq().GetRequestInfo().SetPropTable( (short)306, m_leagueInfo.GetPropTable( (short)306 ) );

        reqLeagueHistorySummayData.Send( ( ans ) => {

            gc_ls_player_league_history_summary_ans answer = ans;

            int result = answer.GetResult();
            if ( result == 1 ) {
                // On success the summary dictionary is replaced by a new one built from the
                // answer. Either way the callback receives the result.
                m_HistorySummaryDic = new Dictionary<Int16, player_league_history_summary_info>( answer.GetHistorySummaryTable().GetHistorySummaryTable() );
                OnComplete( result );
            }
            else {

                OnComplete( result );
            }
        } );
    }

    // 리그 역대 우승자들의 상세정보 리스트
    public void RequestLeagueHistoryDetailData( int leagueNo, int classNo, System.Action<int> OnComplete ) {
        NetSender<gc_ls_player_league_history_rank_req, gc_ls_player_league_history_rank_ans> reqLeagueHistoryDetailData = new NetSender<gc_ls_player_league_history_rank_req, gc_ls_player_league_history_rank_ans>();

        reqLeagueHistoryDetailData.GetReq().SetMoneyInfo( PlayerDataManager.instance.Get_player_money_info() );
        // The league and class numbers come from the caller rather than the cache. This lets past
        // leagues be queried, for example with the selectedHistory fields.
        reqLeagueHistoryDetailData.GetReq().GetRequestInfo().SetPropTable( (short)306, leagueNo );
        reqLeagueHistoryDetailData.GetReq().GetRequestInfo().SetPropTable( (short)396, classNo );

        reqLeagueHistoryDetailData.Send( ( ans ) => {

            gc_ls_player_league_history_rank_ans answer = ans;

            int result = answer.GetResult();
            if ( result == 1 ) {
                // On success the detail dictionary is replaced, holding only the league and class
                // last asked for.
                m_HistoryRankInfoDic = new Dictionary<Int16, player_league_history_rank_info>( answer.GetHistoryRankTable().GetHistoryRankTable() );
                OnComplete( result );
            }
            else {
                OnComplete( result );
            }
        } );
    }

    // 리그 가져오는 함수 모음
    public IEnumerator ReloadLeagueData( System.Action<int> OnComplete ) {
        // Runs as a Unity coroutine: the WaitForEndOfFrame and WaitForSeconds yields only resume
        // when started through StartCoroutine. Requests go strictly one after another.
        int numOfRequest = 2; // 순차적으로 패킷 보내기
        bool pendingReq = false;

        // 결과 라벨
        int result = 1;

        // The array order is the send order. Game league data loads before the summary, so the
        // summary's rank table is applied over freshly loaded league objects.
        System.Action<System.Action<int>>[] requestAction = new System.Action<System.Action<int>>[numOfRequest];
        requestAction[0] = RequestGameLeagueData;
        requestAction[1] = RequestPlayerLeagueRaceRankSummary;

        for ( int i = 0; i < numOfRequest; ++i ) {
            pendingReq = true;
            // The lambda captures result and pendingReq, which are locals of the iterator, so the
            // callback's writes are seen by the polling loop. If a request returns early and calls
            // back at once, pendingReq is already false and the loop below is skipped.
            requestAction[i]( ( int ret ) => {
                result = ret;
                pendingReq = false;
            } );
            yield return new WaitForEndOfFrame();

            // Polls every 0.1 seconds until the callback fires. A request that never calls back
            // keeps this loop running.
            while ( pendingReq == true ) {
                yield return new WaitForSeconds( 0.1f );
            }

            // Stops at the first result that is not 1. Later requests are not sent, and that code
            // is passed on.
            if ( result != 1 ) {
                break;
            }
        }

        // Gets 1 only if every request reported 1, or was skipped by its progress check.
        OnComplete( result );
        yield break;
    }

    // 인게임에 들어가서, 리그를 받아오는 함수 모음
    public IEnumerator ReloadLeagueDataInLeague( System.Action<int> OnComplete ) {
        // Same polling pattern as ReloadLeagueData, but reloads only the game league data and
        // leaves the rank summary as it is.
        int numOfRequest = 1; // 순차적으로 패킷 보내기
        bool pendingReq = false;

        // 결과 라벨
        int result = 1;

        System.Action<System.Action<int>>[] requestAction = new System.Action<System.Action<int>>[numOfRequest];
        requestAction[0] = RequestGameLeagueData;

        for ( int i = 0; i < numOfRequest; ++i ) {
            pendingReq = true;
            requestAction[i]( ( int ret ) => {
                result = ret;
                pendingReq = false;
            } );

            yield return new WaitForEndOfFrame();

            while ( pendingReq == true ) {
                yield return new WaitForSeconds( 0.1f );
            }

            if ( result != 1 ) {
                break;
            }
        }

        OnComplete( result );
        yield break;
    }

    // 리그 레이스별 월드 순위정보 갱신
    public void UpdateLeagueRaceWorldRank( int trackUniqNo, player_world_rank_table_info top, player_world_rank_table_info local ) {
        // Removes and then adds each key, which overwrites any existing entry. Add alone would
        // throw on a duplicate key. Both maps are updated for the same track.
        if ( m_leagueWorldRankTopDic.ContainsKey( trackUniqNo ) ) {
            m_leagueWorldRankTopDic.Remove( trackUniqNo );
        }

        if ( m_leagueWorldRankLocalDic.ContainsKey( trackUniqNo ) ) {
            m_leagueWorldRankLocalDic.Remove( trackUniqNo );
        }
        m_leagueWorldRankTopDic.Add( trackUniqNo, new player_world_rank_table_info( top ) );
        m_leagueWorldRankLocalDic.Add( trackUniqNo, new player_world_rank_table_info( local ) );
    }
    // 리그 레이스별 월드 순위정보 갱신
    public void UpdateLeagueRaceWorldRankTop( int trackUniqNo, player_world_rank_table_info top ) {
        // Overwrites only the top-ranking entry for the track, leaving the local map untouched.
        if ( m_leagueWorldRankTopDic.ContainsKey( trackUniqNo ) ) {
            m_leagueWorldRankTopDic.Remove( trackUniqNo );
        }

        m_leagueWorldRankTopDic.Add( trackUniqNo, new player_world_rank_table_info( top ) );
    }
    // 리그 레이스별 월드 순위정보 갱신
    public void UpdateLeagueRaceWorldRankLocal( int trackUniqNo, player_world_rank_table_info local ) {
        // Overwrites only the surrounding-ranking entry for the track, leaving the top map
        // untouched.
        if ( m_leagueWorldRankLocalDic.ContainsKey( trackUniqNo ) ) {
            m_leagueWorldRankLocalDic.Remove( trackUniqNo );
        }

        m_leagueWorldRankLocalDic.Add( trackUniqNo, new player_world_rank_table_info( local ) );
    }

    private void Start() {
    }

    private void Update() {

    }
}
