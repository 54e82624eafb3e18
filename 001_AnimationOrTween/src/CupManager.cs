/*
 * Keeps the player's cup state on the client and exchanges it with the server. RequestGameCup
 * loads the class table of cups. Most lookups (costs, grade limits, joining, class rank) read that
 * table through the selected class, so it must have loaded before they run. RequestCupRankSummary
 * fills this player's remaining chances per class and the class number the server reports;
 * RequestCupJoin and UpdateChallengeChance change those counts afterwards. The history summary
 * from RequestCupHistoryRankSummary feeds IsClassHistoryExsit, GetSummaryInfoByClassNo and
 * RequestCupHistoryRank. ReloadCupData runs the two loading requests one after another.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CupManager : MonoBehaviour
{
    /// <summary>
    /// Both are -1 until a caller sets them. The selected class picks which class's cups the cost,
    /// grade, join and class rank code reads.
    /// </summary>
    private int mSelectClassNo = -1;
    private int mSelectCupNo = -1;
	/// <summary>
	/// Shared through RemainChance, so callers read and change this same dictionary. The rank
	/// summary and join answers set its entries, and UpdateChallengeChance lowers them.
	/// </summary>
	private Dictionary<int, int> dicRemainChance = new Dictionary<int, int>();		// class_no, remain_chance
	/// <summary>
	/// Entries are only overwritten, never removed, so a class missing from a later RequestGameCup
	/// answer keeps its earlier level.
	/// </summary>
	private Dictionary<int, int> dicLimitLv = new Dictionary<int, int>();			// class_no, limit_lv
    /// <summary>
    /// Null until RequestGameCup succeeds; the selected-class lookups below use it without a null
    /// check.
    /// </summary>
    private tellalix.protocol.game_cup_class_table_info m_CupClassInfo = null;
    private tellalix.protocol.player_cup_rank_summary_table_info mCupRankSummaryTable = null;
    private tellalix.protocol.player_cup_history_rank_summary_table_info mCupHistoryRankSummaryTable = null;

    private static CupManager m_instance;
    /// <summary>
    /// 0 until a rank summary succeeds; it picks which table m_CupRankTableInfo returns.
    /// </summary>
    private int mClassNo = 0;
    /// <summary>
    /// A key of the history summary table, read by RequestCupHistoryRank; IsClassHistoryExsit
    /// returns keys of this kind.
    /// </summary>
    private int mSelectCupHistoryNo = 0;
	public int t1CouponAcquireCnt = 0;

    /// <summary>
    /// Result codes of the cup requests: 1 is success, 23204 an invalid (closed) cup.
    /// </summary>
    public enum CupErrorCode { SUCCEED = 1, ERROR_CODE_INVALID_CUP_NO = 23204 }

    /// <summary>
    /// What GetCupCost finds for a cup: its cost as (cost type, amount) and its properties.
    /// </summary>
    public class CupCost
    {
        public IntegerPair first;
        public CupProps second;
    }

    /// <summary>
    /// A cup's properties as the class list reads them: a key the cup has gives its value as a
    /// uint, any other key null.
    /// </summary>
    public class CupProps
    {
        public tellalix.protocol.game_cup_info cupInfo;

        /// <summary>
        /// Boxing the value lets a caller tell a missing key (null) from a stored 0. The int is
        /// reinterpreted, not range-checked, so a stored -1 comes back as 4294967295.
        /// </summary>
        public object GetPropTable(short key)
        {
            int value;
            if (cupInfo.GetPropTable(key, out value))
                return (uint)value;
            return null;
        }
    }

    private const short CUP_COST_TYPE = 512;   // cost type key of a cup, as the class list reads it

    /// <summary>
    /// The first CupManager to wake becomes the shared instance and survives scene loads. Any later
    /// one destroys its own game object, so the state below lives in a single object.
    /// </summary>
    void Awake()
    {
        if (m_instance == null)
        {
            m_instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Null until some CupManager has run Awake.
    /// </summary>
    public static CupManager instance
    {
        get { return m_instance; }
    }

	/// <summary>
	/// Returns the dictionary itself, not a copy.
	/// </summary>
	public Dictionary<int, int> RemainChance
	{
		get { return dicRemainChance; }
	}

	public Dictionary<int, int> LimitLv
	{
		get { return dicLimitLv; }
	}

    public int SelectCupHistoryNo
    {
        get { return mSelectCupHistoryNo; }
        set { mSelectCupHistoryNo = value; }
    }

    public int SelectClassNo
    {
        get { return mSelectClassNo; }
        set { mSelectClassNo = value; }
    }

    public int SelectCupNo
    {
        get { return mSelectCupNo; }
        set { mSelectCupNo = value; }
    }

    public int ClassNo
    {
        get { return mClassNo; }
    }

    public tellalix.protocol.game_cup_class_table_info CupClassInfo
    {
        get { return m_CupClassInfo; }
    }

    public tellalix.protocol.player_cup_rank_summary_table_info CupRankSummaryTable
    {
        get { return mCupRankSummaryTable; }
    }

    public tellalix.protocol.player_cup_history_rank_summary_table_info CupHistoryRankSummaryTable
    {
        get { return mCupHistoryRankSummaryTable; }
    }

    /// <summary>
    /// The rank table of the class the server reports for this player (ClassNo) in the rank
    /// summary; empty when the summary has none for it.
    /// </summary>
    public tellalix.protocol.player_cup_rank_table_info m_CupRankTableInfo
    {
        get
        {
            tellalix.protocol.player_cup_rank_table_info rankTable = null;
            // When no summary is loaded, or it has no table for ClassNo, a new empty table is made
            // on each read, so changes made to it are not kept.
            if (mCupRankSummaryTable == null || !mCupRankSummaryTable.GetRankSummaryTable((short)mClassNo, out rankTable))
                rankTable = new tellalix.protocol.player_cup_rank_table_info();
            return rankTable;
        }
    }

    public void UpdateRemainChance(int classNo, int remain)
    {
		// Removing first turns the Add into an overwrite: Remove on a missing key does nothing, so
		// Add never meets a duplicate.
		dicRemainChance.Remove(classNo);
        dicRemainChance.Add(classNo, remain);
    }

    /// <summary>
    /// A race of the class's cup was started: the cup becomes the selected cup and the class has one
    /// chance less until the start answer gives the server's count (UpdateRemainChance).
    /// </summary>
    public void UpdateChallengeChance(int classNo, int cupNo)
    {
        mSelectCupNo = cupNo;
        int remain = 0;
        // Only a known, positive count is lowered, e.g. 3 becomes 2. A count of 0 stays 0, and a
        // class with no entry does not get one.
        if (dicRemainChance.TryGetValue(classNo, out remain) && remain > 0)
            UpdateRemainChance(classNo, remain - 1);
    }

    public bool IsCupClosed(int closeTime)
    {
        // The client clock is shifted by Common.Util.timeGap before the comparison. The test is
        // strict, so a time equal to closeTime still counts as open.
        int curTime = (int)Common.Util.GetCurTime() + (int)Common.Util.timeGap;
        if (curTime > closeTime)
            return true;
        else
            return false;
    }

    public string GetTotalChance(int chance)
    {
        return Localization.Localize("TITLE_TOTAL_CHANCE") + " " + chance.ToString();
    }

    public string GetRemainChance(int chance)
    {
        return Localization.Localize("TITLE_REMAIN_CHANCE") + " " + chance.ToString();
    }

    public string GetRemainTime(int closeTime)
    {
        int days = Common.Util.GetCurTimeGapDays(closeTime);
        int hours = Common.Util.GetCurTimeGapHours(closeTime);
        int mins = Common.Util.GetCurTimeGapMinutes(closeTime);

        // Days, hours and minutes are checked in that order, and the first positive one is shown.
        // When none is positive, the seconds label is shown with no number.
        if (days > 0)
            return string.Format(Localization.Localize("LABEL_REMAIN_DAY"), days);
        else if (hours > 0)
            return string.Format(Localization.Localize("LABEL_REMAIN_HOUR"), hours);
        else if (mins > 0)
            return string.Format(Localization.Localize("LABEL_REMAIN_MIN"), mins);
        else
            return Localization.Localize("LABEL_REMAIN_SEC");
    }

	public bool IsCarGradeLimitPassed(int carGradeLimit)
	{
		// Compares the leading decimal digit of each owned car's dictionary key with the limit and
		// returns true at the first match; a player with no cars gets false.
		foreach (KeyValuePair<short, tellalix.protocol.player_car_info> dic in DataManager.instance.playerCarDictionary) 
		{
			string playerCarOid = dic.Key.ToString();
			// Remove(1) keeps only the first character, so a key of 305 gives "3" and grade 3.
			string str = playerCarOid.Remove(1);
			int grade = int.Parse(str);

			if (grade == carGradeLimit)
			{
				return true;
			}
		}

		return false;
	}

    public string GetCarGradeString(int carGrade)
    {
        // Grade 1 reads as a single grade and any other value as a range from 1, e.g. 3 gives
        // "1~3" before the label.
        if (carGrade == 1)
            return carGrade.ToString() + Localization.Localize("LABEL_LIMIT_GRADE");
        else
            return "1~" + carGrade.ToString() + Localization.Localize("LABEL_LIMIT_GRADE");
    }

    public string GetClassString(int classNo)
    {
        // Only classes 1 to 5 have a label; any other number gives an empty string, as in the
        // lookups below.
        if (classNo == 1)
            return Localization.Localize("CUP_LEVEL_1");
        else if (classNo == 2)
            return Localization.Localize("CUP_LEVEL_2");
        else if (classNo == 3)
            return Localization.Localize("CUP_LEVEL_3");
        else if (classNo == 4)
            return Localization.Localize("CUP_LEVEL_4");
        else if (classNo == 5)
            return Localization.Localize("CUP_LEVEL_5");

        return string.Empty;
    }

    public string GetEnabledCupClassString(int playerLv)
    {
        string enabledClassString = string.Empty;

        // Needs CupClassInfo loaded. Every cup whose level limit is at most playerLv overwrites
        // the result. It therefore ends as the class of the last such cup in table order, or empty
        // when no cup qualifies.
        foreach (KeyValuePair<short, tellalix.protocol.game_cup_class_info> classInfo in CupClassInfo.GetClassTable())
        {
            foreach (KeyValuePair<short, tellalix.protocol.game_cup_info> cupInfo in classInfo.Value.GetCupTable())
            {
                int levelLimit = cupInfo.Value.GetPropTable((short)tellalix.protocol.EGAME_CUP.LIMIT_LEVEL);
                if (playerLv >= levelLimit)
                    enabledClassString = GetClassString(classInfo.Key);
            }
        }

        return enabledClassString;
    }

    public string GetClassShieldName(int classNo)
    {
        // Class N maps to the name ending in N-1, e.g. class 3 gives "popup_c2".
        if (classNo == 1)
            return "popup_c0";
        else if (classNo == 2)
            return "popup_c1";
        else if (classNo == 3)
            return "popup_c2";
        else if (classNo == 4)
            return "popup_c3";
        else if (classNo == 5)
            return "popup_c4";

        return string.Empty;
    }

    public Color GetClassBgColor(int classNo)
    {
        if (classNo == 1)
            return new Color(1f, 0.20784314f, 0.20784314f);
        else if (classNo == 2)
            return new Color(0.21960784f, 0.6117647f, 1f);
        else if (classNo == 3)
            return new Color(0.27450982f, 0.78431374f, 0.078431375f);
        else if (classNo == 4)
            return new Color(0.99215686f, 0.18431373f, 0.8352941f);
        else if (classNo == 5)
            return new Color(1f, 0.5568628f, 0.08235294f);

        // Unknown classes get the default Color, with all four channels 0.
        return new Color();
    }

    public string GetClassLocalizeKey(int classNo)
    {
        if (classNo == 1)
            return "LEVEL_1";
        else if (classNo == 2)
            return "LEVEL_2";
        else if (classNo == 3)
            return "LEVEL_3";
        else if (classNo == 4)
            return "LEVEL_4";
        else if (classNo == 5)
            return "LEVEL_5";

        return string.Empty;
    }

    //---^_^---------------------------------------------------------------------------
    // 서버로부터 컵 정보(합류컵 변경)  
    //-----------------------------------------------------------------------------^_^-
    public void RequestGameCup(System.Action<int> OnComplete)
    {
        NetSender<tellalix.protocol.gc_ls_game_cup_req, tellalix.protocol.gc_ls_game_cup_ans> sender = new NetSender<tellalix.protocol.gc_ls_game_cup_req, tellalix.protocol.gc_ls_game_cup_ans>();

        // The answer is handled in this callback. OnComplete fires with the result whether or not
        // it is a success, and on failure the earlier table and levels stay as they were.
        sender.Send(delegate (tellalix.protocol.gc_ls_game_cup_ans answer)
        {
            tellalix.protocol.gc_ls_game_cup_ans ans = answer;
            int result = ans.GetResult();

            if (result == (int)tellalix.protocol.eRESULT.SUCC)
            {
                // The whole class table is replaced by one built from the answer.
                m_CupClassInfo = new tellalix.protocol.game_cup_class_table_info(ans.GetClassTableInfo());

                foreach (KeyValuePair<short, tellalix.protocol.game_cup_class_info> classInfo in m_CupClassInfo.GetClassTable())
                {
                    int classNo = classInfo.Key;

                    foreach (KeyValuePair<short, tellalix.protocol.game_cup_info> cupInfo in classInfo.Value.GetCupTable())
                    {
                        int cupNo = cupInfo.Key;

                        int serverCloseTime = cupInfo.Value.GetPropTable((short)tellalix.protocol.EGAME_CUP.SERVER_CLOSE_TIME);
                        // Called for every cup with its server close time, so the last cup in
                        // table order is the last to set the gap.
                        Common.Util.SetTimeGap(serverCloseTime);

						int limitLv = cupInfo.Value.GetPropTable((short)tellalix.protocol.EGAME_CUP.LIMIT_LEVEL);

						// When a class has several cups, the last one enumerated sets the class's
						// level.
						if (dicLimitLv.ContainsKey(classNo)) 
						{
							dicLimitLv.Remove (classNo);
							dicLimitLv.Add (classNo, limitLv);
						} 
						else
						{
							dicLimitLv.Add(classNo, limitLv);
						}
                    }
                }
            }

			// 콜백함수 호출
			OnComplete(result);
        });
    }

    //---^_^---------------------------------------------------------------------------
    // 서버로부터 컵 랭킹 정보(클라스별 유저수/순위)  
    //-----------------------------------------------------------------------------^_^-
    public void RequestCupRankSummary(System.Action<int> OnComplete)
    {
        NetSender<tellalix.protocol.gc_ls_player_cup_rank_summary_req, tellalix.protocol.gc_ls_player_cup_rank_summary_ans> sender = new NetSender<tellalix.protocol.gc_ls_player_cup_rank_summary_req, tellalix.protocol.gc_ls_player_cup_rank_summary_ans>();

        //---^_^------------------------------------------------------------ 
        // 요청할 데이터_채우기                                              
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());  // 돈
        //---------------------------------------------------_채우기_^_^---

        //---^_^---------------------------------------------------------------------------
        // 서버와 통신 시작 
        sender.Send(delegate (tellalix.protocol.gc_ls_player_cup_rank_summary_ans answer)
        {
            tellalix.protocol.gc_ls_player_cup_rank_summary_ans ans = answer;

            int result = ans.GetResult();
            if (result == (int)tellalix.protocol.eRESULT.SUCC)
            {
                // The class the server places this player in; m_CupRankTableInfo reads that
                // class's table.
                mClassNo = ans.GetAnswerInfo().GetPropTable((short)tellalix.protocol.EANSWER_INFO.CLASSNO);
                mCupRankSummaryTable = new tellalix.protocol.player_cup_rank_summary_table_info(ans.GetRankSummaryTable());

                foreach (KeyValuePair<short, tellalix.protocol.player_cup_rank_table_info> rankTable in mCupRankSummaryTable.GetRankSummaryTable())
                {
                    int classNo = rankTable.Key;

                    foreach (KeyValuePair<short, tellalix.protocol.player_cup_rank_info> rankInfo in rankTable.Value.GetRankTable())
                    {
                        int playerGrade = rankInfo.Value.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_RANK.PLAYER_GRADE);   // 등급
                        int playerLv = rankInfo.Value.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_RANK.PLAYER_LEVEL);      // 레벨
                        int playerId = rankInfo.Value.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_RANK.PLAYER_ID);         // 아이디
                        int remainCount = rankInfo.Value.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_RANK.REMAIN_COUNT);   // 남은 찬스 횟수
                        // Casting each half to uint before widening stops the low half from
                        // sign-extending over the high bits. For example, high 1 and low 5 give
                        // 4294967301.
                        uint playerIdHigh = (uint)rankInfo.Value.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_RANK.PLAYERID_HIGH32);  // 플레이어 아이디
                        uint playerIdLow = (uint)rankInfo.Value.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_RANK.PLAYERID_LOW32);  // 플레이어 아이디
                        long serverPlayerId = ((long)playerIdHigh << 32) | (long)playerIdLow;

                        // Only this player's own row sets the remaining chances for its class;
                        // other rows are read and left alone.
                        if (serverPlayerId == AuthConnector.playerID)
                        {
							dicRemainChance.Remove(classNo);
							dicRemainChance.Add(classNo, remainCount);
                        }
                    }
                }
            }

			// 콜백함수 호출
			OnComplete(result);
        });
    }

    //---^_^------------------------------------------------------------
    // 현재 선택된 컵 클래스에 대한 제한 자동차 등급 
    //---------------------------------_^_^-
    public int GetCarGradeLimit()
    {
        // Defaults to 1 when the selected class is not in the table; needs m_CupClassInfo loaded.
        int carGradeLimit = 1;

        tellalix.protocol.game_cup_class_info classInfo = null;
        if (!m_CupClassInfo.GetClassTable((short)mSelectClassNo, out classInfo))
            return carGradeLimit;

        foreach (KeyValuePair<short, tellalix.protocol.game_cup_info> cupInfo in classInfo.GetCupTable())
        {
            // Each cup overwrites the value, so the last cup of the class gives the limit.
            carGradeLimit = cupInfo.Value.GetPropTable((short)tellalix.protocol.EGAME_CUP.LIMIT_GRADE);    // 자동차 제한 등급
        }

        return carGradeLimit;
    }

    //---^_^------------------------------------------------------------
    // 현재 선택된 컵 클래스에 대한 합류비용 
    //---------------------------------_^_^-
    public int GetClassCost()
    {
        // Same pattern as GetCarGradeLimit: 0 when the class is missing, otherwise the cost of the
        // class's last cup.
        int cost = 0;

        tellalix.protocol.game_cup_class_info classInfo = null;
        if (!m_CupClassInfo.GetClassTable((short)mSelectClassNo, out classInfo))
            return cost;

        foreach (KeyValuePair<short, tellalix.protocol.game_cup_info> cupInfo in classInfo.GetCupTable())
        {
            cost = cupInfo.Value.GetPropTable((short)tellalix.protocol.EGAME_CUP.COST);       // 합류 비용        
        }

        return cost;
    }

    //---^_^------------------------------------------------------------
    // 클래스 목록: 컵 번호와 클래스 번호로 찾는 컵 정보
    //---------------------------------_^_^-
    /// <summary>
    /// The cup with this key in the class, or null when the class or the cup is not in the table.
    /// </summary>
    private tellalix.protocol.game_cup_info GetCupInfo(int cupNo, int classNo)
    {
        tellalix.protocol.game_cup_class_info classInfo = null;
        tellalix.protocol.game_cup_info cupInfo = null;
        if (m_CupClassInfo.GetClassTable((short)classNo, out classInfo))
            classInfo.GetCupTable((short)cupNo, out cupInfo);
        return cupInfo;
    }

    // The join cost of the class's cup; 0 when it is not in the table.
    public int GetClassCost(int cupNo, int classNo)
    {
        tellalix.protocol.game_cup_info cupInfo = GetCupInfo(cupNo, classNo);
        return cupInfo == null ? 0 : cupInfo.GetPropTable((short)tellalix.protocol.EGAME_CUP.COST);
    }

    public int GetClassCostType(int cupNo, int classNo)
    {
        tellalix.protocol.game_cup_info cupInfo = GetCupInfo(cupNo, classNo);
        return cupInfo == null ? 0 : cupInfo.GetPropTable(CUP_COST_TYPE);
    }

    /// <summary>
    /// The cost of the class's cup as (cost type, amount), whatever its type; false when the cup
    /// costs nothing or is not in the table.
    /// </summary>
    public bool GetClassCostWithOutType(int cupNo, int classNo, out IntegerPair cost)
    {
        // cost is always assigned, so on false the caller still gets an empty pair.
        cost = new IntegerPair();
        tellalix.protocol.game_cup_info cupInfo = GetCupInfo(cupNo, classNo);
        // A missing cup and a cost of 0 or less both return false; only a positive cost is added,
        // as (cost type, amount).
        if (cupInfo == null || cupInfo.GetPropTable((short)tellalix.protocol.EGAME_CUP.COST) <= 0)
            return false;

        cost.Add(cupInfo.GetPropTable(CUP_COST_TYPE), cupInfo.GetPropTable((short)tellalix.protocol.EGAME_CUP.COST));
        return true;
    }

    /// <summary>
    /// The cost and info of the cup with this key in whichever class holds it; null when no class
    /// has it.
    /// </summary>
    public CupCost GetCupCost(int cupNo)
    {
        // Needs m_CupClassInfo loaded. Classes are searched in table order, and the first one
        // holding the cup wins.
        foreach (KeyValuePair<short, tellalix.protocol.game_cup_class_info> classInfo in m_CupClassInfo.GetClassTable())
        {
            // A fresh CupCost for each class keeps a failed lookup's out value from ending up in
            // the result that is returned.
            CupCost cupCost = new CupCost();
            cupCost.second = new CupProps();
            if (classInfo.Value.GetCupTable((short)cupNo, out cupCost.second.cupInfo))
            {
                // Its bool is not checked, so a cup with no positive cost comes back with an empty
                // first pair.
                GetClassCostWithOutType(cupNo, classInfo.Key, out cupCost.first);
                return cupCost;
            }
        }
        return null;
    }

    // The car grade limit of the class's cup; 0 when it is not in the table.
    public int GetLimitCarGrade(int cupNo, int classNo)
    {
        tellalix.protocol.game_cup_info cupInfo = GetCupInfo(cupNo, classNo);
        return cupInfo == null ? 0 : cupInfo.GetPropTable((short)tellalix.protocol.EGAME_CUP.LIMIT_GRADE);
    }

    /// <summary>
    /// The key of this cup and class in the history summary (what SelectCupHistoryNo takes), or 0
    /// when the player has no history of it.
    /// </summary>
    public int IsClassHistoryExsit(int cupNo, int classNo)
    {
        if (mCupHistoryRankSummaryTable == null)
            return 0;

        // The first row in table order with this class and a server id equal to cupNo gives its
        // key.
        foreach (KeyValuePair<short, tellalix.protocol.player_cup_history_rank_summary_info> history in mCupHistoryRankSummaryTable.GetRankTable())
        {
            if (history.Value.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_HISTORY_RANK_SUMMARY.CLASSNO) == classNo &&
                history.Value.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_HISTORY_RANK_SUMMARY.SERVERID) == cupNo)
                return history.Key;
        }
        return 0;
    }

    // The class's rows of the history summary; null before the summary is loaded.
    public List<tellalix.protocol.player_cup_history_rank_summary_info> GetSummaryInfoByClassNo(int classNo)
    {
        // Null means no summary is loaded; a loaded summary with no rows for the class gives an
        // empty list.
        if (mCupHistoryRankSummaryTable == null)
            return null;

        List<tellalix.protocol.player_cup_history_rank_summary_info> list = new List<tellalix.protocol.player_cup_history_rank_summary_info>();
        foreach (KeyValuePair<short, tellalix.protocol.player_cup_history_rank_summary_info> history in mCupHistoryRankSummaryTable.GetRankTable())
        {
            if (history.Value.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_HISTORY_RANK_SUMMARY.CLASSNO) == classNo)
                list.Add(history.Value);
        }
        return list;
    }

    //---^_^---------------------------------------------------------------------------
    //  컵 합류 요청
    //-----------------------------------------------------------------------------^_^-
    public void RequestCupJoin(System.Action<int> OnComplete)
    {
        int serverId = 0;
        int joinCost = 0;
        int carGradeLimit = 0;

        tellalix.protocol.game_cup_class_info classInfo = null;
        // When the selected class is not in the table, the method returns before sending, and
        // OnComplete is never called.
        if (!m_CupClassInfo.GetClassTable((short)mSelectClassNo, out classInfo))
            return;

        // Server id, cost and grade limit all come from the last cup of the class.
        foreach (KeyValuePair<short, tellalix.protocol.game_cup_info> cupInfo in classInfo.GetCupTable())
        {
            serverId = cupInfo.Key;
            joinCost = cupInfo.Value.GetPropTable((short)tellalix.protocol.EGAME_CUP.COST);       // 합류 비용
            carGradeLimit = cupInfo.Value.GetPropTable((short)tellalix.protocol.EGAME_CUP.LIMIT_GRADE); // 제한 등급
        }

        NetSender<tellalix.protocol.gc_ls_player_cup_join_req, tellalix.protocol.gc_ls_player_cup_join_ans> sender = new NetSender<tellalix.protocol.gc_ls_player_cup_join_req, tellalix.protocol.gc_ls_player_cup_join_ans>();

        //---^_^------------------------------------------------------------ 
        // 요청할 데이터_채우기                                              
        sender.GetReq().GetRequestInfo().SetPropTable((short)tellalix.protocol.EREQ_INFO.CLASSNO, mSelectClassNo);
        sender.GetReq().GetRequestInfo().SetPropTable((short)tellalix.protocol.EREQ_INFO.SERVERID, serverId);
        sender.GetReq().GetRequestInfo().SetPropTable((short)tellalix.protocol.EREQ_INFO.JOIN_COST, joinCost);
        sender.GetReq().GetRequestInfo().SetPropTable((short)tellalix.protocol.EREQ_INFO.CAR_GRADE, carGradeLimit);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());  // 돈
        //---------------------------------------------------_채우기_^_^---

        //---^_^---------------------------------------------------------------------------
        // 서버와 통신 시작 
        sender.Send(delegate (tellalix.protocol.gc_ls_player_cup_join_ans ans)
        {
            int result = ans.GetResult();
            if (result == (int)tellalix.protocol.eRESULT.SUCC)
            {
                // A positive goal condition id in the answer is passed on as an achievement.
                int goalId = ans.GetAnswerInfo().GetPropTable((short)tellalix.protocol.EANSWER_INFO.GOAL_CONDITION_ID);
                if (goalId > 0)
                {
                    GoogleAchieveManager.SendAchievement(goalId);
                }

                int remainCount = ans.GetAnswerInfo().GetPropTable((short)tellalix.protocol.EANSWER_INFO.REMIAN_COUNT); // 남은찬스횟수
				// The server's count replaces whatever count was held for the selected class,
				// including any local decrease from UpdateChallengeChance.
				dicRemainChance.Remove(mSelectClassNo);
				dicRemainChance.Add(mSelectClassNo, remainCount);

				// The player's money is updated from the money info in the answer.
				DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());

            }

			// 콜백함수 호출
			OnComplete(result);
        });
    }

    //---^_^---------------------------------------------------------------------------
    // 현재 컵에 대한 랭킹정보 요청 
    //-----------------------------------------------------------------------------^_^-
    public void RequestCupClassRank(System.Action<int, tellalix.protocol.player_cup_class_rank_table_info> OnComplete)
    {
        int serverId = 0;

        tellalix.protocol.game_cup_class_info classInfo = null;
        // Same early return as RequestCupJoin: with no selected class in the table, nothing is
        // sent and OnComplete does not fire.
        if (!m_CupClassInfo.GetClassTable((short)mSelectClassNo, out classInfo))
            return;

        foreach (KeyValuePair<short, tellalix.protocol.game_cup_info> cupInfo in classInfo.GetCupTable())
        {
            // The cup key sent as the server id is the last cup of the class.
            serverId = cupInfo.Key;
        }

        NetSender<tellalix.protocol.gc_ls_player_cup_class_rank_req, tellalix.protocol.gc_ls_player_cup_class_rank_ans> sender = new NetSender<tellalix.protocol.gc_ls_player_cup_class_rank_req, tellalix.protocol.gc_ls_player_cup_class_rank_ans>();

        //---^_^------------------------------------------------------------ 
        // 요청할 데이터_채우기                                              
        sender.GetReq().GetRequestInfo().SetPropTable((short)tellalix.protocol.EREQ_INFO.CLASSNO, mSelectClassNo);
        sender.GetReq().GetRequestInfo().SetPropTable((short)tellalix.protocol.EREQ_INFO.SERVERID, serverId);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());  // 돈
        //---------------------------------------------------_채우기_^_^---

        //---^_^---------------------------------------------------------------------------
        // 서버와 통신 시작 
        sender.Send(delegate (tellalix.protocol.gc_ls_player_cup_class_rank_ans ans)
        {
            int result = ans.GetResult();
			// The rank table is handed on whatever the result is, so the caller has to check
			// result.
			OnComplete(result, ans.GetRankTable());
        });
    }

    //---^_^---------------------------------------------------------------------------
    // 과거 컵에 대한 랭킹정보 요청 
    //-----------------------------------------------------------------------------^_^-
    public void RequestCupHistoryRank(System.Action<int, tellalix.protocol.player_cup_history_rank_table_info> OnComplete)
    {
        int classNo = 0;
        int serverId = 0;

        tellalix.protocol.player_cup_history_rank_summary_info cupHistoryInfo = null;
        // Needs RequestCupHistoryRankSummary to have loaded the table, and SelectCupHistoryNo to
        // be one of its keys, such as a key IsClassHistoryExsit returns.
        mCupHistoryRankSummaryTable.GetRankTable((short)mSelectCupHistoryNo, out cupHistoryInfo);

        // The class and server id come from the history row, not from the current selection.
        classNo = cupHistoryInfo.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_HISTORY_RANK_SUMMARY.CLASSNO);
        serverId = cupHistoryInfo.GetPropTable((short)tellalix.protocol.EPLAYER_CUP_HISTORY_RANK_SUMMARY.SERVERID);

        NetSender<tellalix.protocol.gc_ls_player_cup_history_rank_req, tellalix.protocol.gc_ls_player_cup_history_rank_ans> sender = new NetSender<tellalix.protocol.gc_ls_player_cup_history_rank_req, tellalix.protocol.gc_ls_player_cup_history_rank_ans>();

        //---^_^------------------------------------------------------------ 
        // 요청할 데이터_채우기                                              
        sender.GetReq().GetRequestInfo().SetPropTable((short)tellalix.protocol.EREQ_INFO.CLASSNO, classNo);
        sender.GetReq().GetRequestInfo().SetPropTable((short)tellalix.protocol.EREQ_INFO.SERVERID, serverId);
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());  // 돈
        //---------------------------------------------------_채우기_^_^---

        //---^_^---------------------------------------------------------------------------
        // 서버와 통신 시작 
        sender.Send(delegate (tellalix.protocol.gc_ls_player_cup_history_rank_ans ans)
        {
            int result = ans.GetResult();
			// As with the class rank, the table is passed on with any result.
			OnComplete(result, ans.GetHistoryTable());
        });
    }

    //---^_^-------------------------------------------------------
    // 과거 컵에 대한 정보를 요청 
    //-------------------------------------------------------^_^-
    public void RequestCupHistoryRankSummary(System.Action<int, tellalix.protocol.player_cup_history_rank_summary_table_info> OnComplete)
    {
        NetSender<tellalix.protocol.gc_ls_player_cup_history_rank_summary_req, tellalix.protocol.gc_ls_player_cup_history_rank_summary_ans> sender = new NetSender<tellalix.protocol.gc_ls_player_cup_history_rank_summary_req, tellalix.protocol.gc_ls_player_cup_history_rank_summary_ans>();

        //---^_^------------------------------------------------------------ 
        // 요청할 데이터_채우기                                              
        sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());  // 돈
        //---------------------------------------------------_채우기_^_^---

        //---^_^---------------------------------------------------------------------------
        // 서버와 통신 시작 
        sender.Send(delegate (tellalix.protocol.gc_ls_player_cup_history_rank_summary_ans ans)
        {
            int result = ans.GetResult();
            // Unlike the other requests, the stored summary is replaced without checking the
            // result.
            mCupHistoryRankSummaryTable = new tellalix.protocol.player_cup_history_rank_summary_table_info(ans.GetHistorySummaryTable());
			OnComplete(result, ans.GetHistorySummaryTable());
        });
    }

	public IEnumerator ReloadCupData(System.Action<int> OnComplete)
	{
		// A coroutine that runs RequestGameCup and then RequestCupRankSummary, one at a time, and
		// calls OnComplete once with the last result.
		int numOfRequest = 2;
		bool pendingReq = false;
		int result = 1;

		System.Action<System.Action<int>>[] requestAction = new System.Action<System.Action<int>>[numOfRequest];
		requestAction[0] = RequestGameCup;
		requestAction[1] = RequestCupRankSummary;

		for (int i = 0; i < numOfRequest; ++i)
		{
			pendingReq = true;
			// The callback stores the result and clears pendingReq, which the loop below waits on.
			requestAction[i]((int ret)=> { 

				result = ret; 

				pendingReq = false;
			});

			// Waits for one frame end before polling. A callback that has already run has cleared
			// pendingReq, so the loop is skipped.
			yield return new WaitForEndOfFrame();

			// Checks every 0.1 seconds until the callback fires.
			while (pendingReq)
			{
				yield return new WaitForSeconds(0.1f);
			}

			// Any result other than 1 stops the sequence, so the rank summary is not requested
			// after a failed cup load.
			if (result != 1)
				break;
		}

		OnComplete(result);
	}
}
