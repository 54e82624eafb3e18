/*
 * Fills one entry of a cup-class scroll list from a server class record and cached cup, rank and
 * history tables, then tells listeners once that the entry is ready. SetCupInfo copies the class's
 * numbers, cost, chances and limits into the sibling CupClassScrollItemTriger component, where
 * other code reads them. It then picks a layout: the locked layout shows the prize, a class found
 * in history is drawn by SetHistoryInfo, and the other states fill rank and chances through
 * SetJoinedInfo and track and car-fit icons through SetCarAttrib. The selection methods restyle
 * the entry later. SetSelectedState stores a close time that OnEnable turns into a running
 * countdown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;
using WrtSoundEffect;

public class CupClassScrollItemManager : MonoBehaviour
{
	/// <summary>
	/// Raised once per fill, by SetHistoryInfo or at the end of SetCupInfo, and then set to null. A
	/// second fill reaches only listeners added again after that.
	/// </summary>
	public delegate void OnItemReady();
	public event OnItemReady onItemReady;
	public UISprite m_spHurdle;
    public GameObject m_goChanceCounter;

    /// <summary>
    /// SetJoinedInfo shows the first N parts, where N is the player's count read from rank property
    /// 533. With 3 parts and a count of 2, parts 0 and 1 show and part 2 hides.
    /// </summary>
    public UISprite[] m_splRemainParts;
    public UILabel m_lbRemainCnt;

    public GameObject m_goLocked;
    public TweenRotation m_trLockerPivot;
    public UISprite m_spLocker;

	public GameObject m_goPrizeInfo;
    public UISprite m_spContent;
	public UILabel m_lbPrizeCnt;

    public GameObject m_goT1CouponLimit;
    public UILabel m_lbT1CouponRemainCnt;

	public GameObject m_goRankInfo;
    public UISprite m_spRankArrow;
	public UISprite m_spRankNum;
	public UILabel m_lbRankDiff;

    public UISprite m_spTrackAttrib_Left;
    public UISprite m_spTrackAttrib_Right;
    public UISprite m_spSuite_Left;
    public UISprite m_spSuite_Right;
	public UISprite m_spRain;
	public UILabel m_lbHoure;
    public UILabel m_lbMinuite;
	public UILabel m_lbLap;
	public UILabel m_lbLapCnt;
	public UILabel m_lbTrackName;
	public UILabel m_lbDate;
  
	public UISprite m_spClassShield;
    public UISprite m_spJoined;
    public UISprite m_spSelectedLine;
    public UISprite m_spClass;
	public UITexture m_txTrackThumb;
	public UISprite m_spSendClock;
    public UISprite m_spTimerBgNormal;
    public UISprite m_spTimerBgHistory;
    public UILabel m_lbLimitLv;             // 제한 레벨
	public UISprite m_spPrizeIcon;
    public UISprite m_spDim;
    public UILabel m_lbClassNo;             // No
	
    public UISoundEffectPlayer m_sePlayer;

    /// <summary>
    /// Cached in Awake. SetCupInfo fills it, and SetCarAttrib reads its car-grade limit.
    /// </summary>
    private CupClassScrollItemTriger m_triger;
    /// <summary>
    /// Stays zero until SetSelectedState stores a close time. A nonzero value makes OnEnable start
    /// the countdown.
    /// </summary>
    private int m_closeTime;
	
    void Start()
	{
		
	}

    void Awake()
    {
        // Selection, timer and date widgets start hidden, and the selection methods or
        // SetHistoryInfo show them. The lock tween stays off until OnLockedClassClicked.
        m_spSelectedLine.gameObject.SetActive(false);
        m_spTimerBgHistory.gameObject.SetActive(false);
        m_spTimerBgNormal.gameObject.SetActive(false);
        m_spSendClock.gameObject.SetActive(false);
        m_lbDate.gameObject.SetActive(false);
        m_trLockerPivot.enabled = false;
        m_triger = gameObject.GetComponent<CupClassScrollItemTriger>();
        m_closeTime = 0;
        m_spPrizeIcon.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        // Only an entry given a close time by SetSelectedState counts down. Unity stops a
        // MonoBehaviour's coroutines when its object is disabled, so each re-enable starts both
        // coroutines again.
        if( m_closeTime != 0 )
        {
            StartCoroutine(RefreshCloseTime());
            StartCoroutine( m_spSendClock.GetComponent<SendClockManager>().StartSendClockAnimation(m_closeTime));
        }
    }

	void Update()
	{
	
	}

    /// <summary>
    /// Shows the hours and minutes left until m_closeTime, then waits a minute. If the cup is still
    /// open, it starts a fresh copy of itself instead of looping. Once CupManager reports the cup
    /// closed, the labels stay at 0h and 0m and the chain ends.
    /// </summary>
    IEnumerator RefreshCloseTime()
    {
        int hour = 0;
        int minutue = 0;
        Common.Util.GetCurTimeGapHourAndMin( (long)m_closeTime, ref hour, ref minutue);
        m_lbHoure.text = hour.ToString() + "h";
        m_lbMinuite.text = minutue.ToString()+"m";

        m_lbHoure.gameObject.SetActive(true);
        m_lbMinuite.gameObject.SetActive(true);
        m_spTimerBgNormal.gameObject.SetActive(true);
        yield return new WaitForSeconds(60.0f);

        if (CupManager.instance.IsCupClosed(m_closeTime))
        {
            m_lbHoure.text = "0h";
            m_lbMinuite.text = "0m";
        }
        else
        {
            StartCoroutine(RefreshCloseTime());
        }
    }

    public IEnumerator SetCupInfo(int classNo, game_cup_class_info classInfo)
    {
		// The entry is the class's cup (its last, as CupManager takes it), joined when the rank
		// summary gave the player's chances for the class.
		m_triger.classNum = classNo;
		// An empty cup table leaves cupNum at whatever it held before.
		foreach(short cupNo in classInfo.GetCupTable().Keys) m_triger.cupNum = cupNo;
		m_triger.state = CupManager.instance.RemainChance.ContainsKey(classNo) ? CupClassScrollItemTriger.classState.JOINED : CupClassScrollItemTriger.classState.NOT_JOINED;
		// Only the cup whose map class and key both match sets up the click target and the rest of
		// the trigger data. If none matches, those trigger fields keep their earlier values and
		// the button is not wired here.
		foreach(var cupInfo in DataManager.instance.gameCupInfoDictionary)
		{
			if(Common.Util.GetMapClassNo(cupInfo.Value) == classNo)
			{
				if(m_triger.cupNum == cupInfo.Key)
				{
					StartCoroutine(Common.Util.EnablePlayButton(this.transform));
					UIButtonMessage message = this.transform.GetComponent<UIButtonMessage>();
					// A click sends OnClassSelected to the object three levels up the hierarchy.
					message.target = transform.parent.parent.parent.gameObject;
					message.functionName = "OnClassSelected";
					// This value later serves as the key into historyRankTableDic when the class
					// turns out to be cleared.
					m_triger.historyNum = CupManager.instance.IsClassHistoryExsit(m_triger.cupNum, m_triger.classNum);
					m_triger.classCost = CupManager.instance.GetClassCost(m_triger.cupNum, m_triger.classNum);
					
					m_triger.className = CupManager.instance.GetClassString(m_triger.classNum);
					// A class not joined has its cup's chances (502) still to come.
					int chance;
					m_triger.classChance = CupManager.instance.RemainChance.TryGetValue(m_triger.classNum, out chance) ? chance : classInfo.GetPropTable((short)502);
					m_triger.classCloseTime = classInfo.GetPropTable((short)501);
					m_triger.limitCarGrade = CupManager.instance.GetLimitCarGrade(m_triger.cupNum, m_triger.classNum);
					m_triger.classCostType = CupManager.instance.GetClassCostType(m_triger.cupNum, m_triger.classNum);
					
					break;
				}
			}
		}
        m_goRankInfo.SetActive(false);
        m_goChanceCounter.SetActive(false);
		
        CupClassScrollItemTriger.classState state = m_triger.state;
		// A zero car-grade limit forces the not-joined layout, even for a joined class. The JOINED
		// block after the switch reads the trigger's own state, so such a class still gets its
		// chance counter there.
		if(m_triger.limitCarGrade == 0) state = CupClassScrollItemTriger.classState.NOT_JOINED;
        switch (state)
        {
            case CupClassScrollItemTriger.classState.LOCKED:
			{
				
				m_goLocked.SetActive(true);
				m_goPrizeInfo.SetActive(true);
				m_goRankInfo.SetActive(false);

            	// 상금표시
                var brief = CupManager.instance.GetCupCost(m_triger.cupNum);

                if (brief == null)
                {
                    Debug.LogWarning("SetCupInfo brief == null! cupNum : " + m_triger.cupNum);
                    m_goPrizeInfo.SetActive(false);
                    m_goLocked.SetActive(false);
                    m_goRankInfo.SetActive(false);
                    yield break;
                }
				
				// Property 353, when present, is unboxed as a uint and shown as the remaining
				// coupon count.
				object couponNo = brief.second.GetPropTable((short)353);
				if(couponNo != null)
				{
	                m_goT1CouponLimit.SetActive(true);
	                m_lbT1CouponRemainCnt.text = ((uint)couponNo).ToString();
				}
				
                IntegerPair pairCount = brief.first; // TicketNo
				// Only the first pair is used: its key picks the item sprite and its value becomes
				// the prize count.
				foreach (var pair in pairCount)
				{
					
                	// 상품 개수->티켓 번호
					uint count = (uint)pair.Value;
					m_spContent.spriteName = Common.Util.GetItemSpriteName( (short)pair.Key);
	                m_lbPrizeCnt.text = count.ToString();
	                break;
				}
            	break;
			}
            case CupClassScrollItemTriger.classState.NOT_JOINED:
            case CupClassScrollItemTriger.classState.JOINED:
            {
				bool isCleared = false;
				
				// The class counts as cleared when any history table's first summary carries the
				// same cup and class number. Tables with no summaries are skipped.
				foreach(var historyRank in DataManager.instance.historyRankTableDic)
				{
					if(historyRank.Value.Value.summaryInfos.Count == 0) continue;
					
					if(historyRank.Value.Value.summaryInfos[0].GetPropTable((int)EN_CUP_INFO.Int_Cup_No) ==  m_triger.cupNum &&
						historyRank.Value.Value.summaryInfos[0].GetPropTable((int)EN_CUP_INFO.Int_Cup_Class_No) == m_triger.classNum)
					{
						isCleared = true;
						break;
					}
				}
				
				if(isCleared)
				{
	                m_goLocked.SetActive(false);
	                m_goRankInfo.SetActive(true);
	                
	                // A cleared class is drawn wholly by SetHistoryInfo, which raises onItemReady
	                // itself. Once it finishes, this method goes on after the switch, and its own
	                // raise at the end finds the event already null.
	                yield return StartCoroutine(SetHistoryInfo(DataManager.instance.historyRankTableDic[m_triger.historyNum].Value.summaryInfos[0]));
					
					break;
					
				}
				
                m_goLocked.SetActive(false);
				m_goLocked.SetActive(false);
				m_goRankInfo.SetActive(true);
				
                // An alpha of zero makes the locker sprite invisible.
                m_spLocker.color = new Color(255, 255, 255, 0);

                // The rank section is filled unless property 504 holds an empty race time and
                // property 503 equals Block.
                if ((Common.Util.IsEmptyRaceTime(classInfo.GetPropTable((short)504)) &&
                    classInfo.GetPropTable((short)503) == (int)EN_CHECK.Block) == false)
                {
                    SetJoinedInfo(m_triger.classNum, (int)m_triger.cupNum, CupManager.instance.m_CupRankTableInfo);
                }
                
                // For a not-joined class, the chance count from the trigger replaces whatever
                // SetJoinedInfo wrote into the remain label.
                if (state == CupClassScrollItemTriger.classState.NOT_JOINED)
                {
                    m_goChanceCounter.SetActive(false);
                    m_spJoined.gameObject.SetActive(false);
                    m_goPrizeInfo.SetActive(false);
                    m_spRankArrow.gameObject.SetActive(false);
                    
                    m_lbRemainCnt.text = m_triger.classChance.ToString();
                }
                
                break;
            }
            default:
                break;
        }
		
		// When property 504 holds an empty race time, property 503 is Block and the license group
		// is 6, a joined class hides its rank section. Otherwise the class gets its rank filled
		// and shown.
		if(m_triger.state == CupClassScrollItemTriger.classState.JOINED)
		{
			if( Common.Util.IsEmptyRaceTime(classInfo.GetPropTable((short)504)) 
				&& classInfo.GetPropTable((short)503) == (int)EN_CHECK.Block &&
				UserDataManager.instance.GetLicenseGroupNo() == 6)
			{
				m_goRankInfo.gameObject.SetActive(false);
				m_spRankArrow.gameObject.SetActive(false);    
			}
			else 
			{
				SetJoinedInfo(m_triger.classNum, (int)m_triger.cupNum, CupManager.instance.m_CupRankTableInfo);
				m_goRankInfo.gameObject.SetActive(true);
				m_spRankArrow.gameObject.SetActive(true);
			}
			m_goChanceCounter.SetActive(true);	
		}

        // Every track widget is reset to hidden before the per-state setup. The locked layout
        // stops right after this, so it shows no track details and no remain count.
        m_spTrackAttrib_Left.gameObject.SetActive(false);
        m_spTrackAttrib_Right.gameObject.SetActive(false);
        m_spSuite_Left.gameObject.SetActive( false );
        m_spSuite_Right.gameObject.SetActive( false );
        m_spRankNum.gameObject.SetActive(false);
        m_spClassShield.gameObject.SetActive(false);
        m_spRain.gameObject.SetActive(false);
        m_lbHoure.gameObject.SetActive(false);
        m_lbMinuite.gameObject.SetActive(false);
        m_lbLap.gameObject.SetActive(false);
        m_lbLapCnt.gameObject.SetActive(false);
        m_spHurdle.gameObject.SetActive(false);
        m_lbTrackName.gameObject.SetActive(false);
        m_lbTrackName.text = "";

        if( state == CupClassScrollItemTriger.classState.LOCKED )
        {
            m_lbRemainCnt.gameObject.SetActive(false);
			yield break;
        }

        m_lbRemainCnt.gameObject.SetActive(true);

 		// This uses the same hide rule as the JOINED block above, so the arrow stays hidden in
 		// that case and shows in every other one.
 		if(m_triger.state == CupClassScrollItemTriger.classState.JOINED && 
			Common.Util.IsEmptyRaceTime( classInfo.GetPropTable((short)504))
			&& classInfo.GetPropTable((short)503) == (int)EN_CHECK.Block &&
			UserDataManager.instance.GetLicenseGroupNo() == 6)
		{
			m_spRankArrow.gameObject.SetActive(false);
		}
		else
		{
			m_spRankArrow.gameObject.SetActive(true);
		}

        // These are the same property keys that SetHistoryInfo reads from a history summary.
        int trackNo = classInfo.GetPropTable((short)308);
		int weather = classInfo.GetPropTable((short)182);
		int direction = classInfo.GetPropTable((short)191);
		
        int hurdle = classInfo.GetPropTable((short)477);
        int lap = classInfo.GetPropTable((short)357);
		int road = classInfo.GetPropTable((short)476);
        int costType = classInfo.GetPropTable((short)512);
        
        // Track and car-fit icons are set for a joined class. Other classes get them only when a
        // car-grade limit exists.
        if (state == CupClassScrollItemTriger.classState.JOINED)
        {
            SetCarAttrib(road, weather);
        }
        else
        {
			if(m_triger.limitCarGrade != 0)
			{
				SetCarAttrib(road, weather);
			}
        }

        // The shield sprite is always named from the class number, but it shows only in the joined
        // layout.
        m_spClassShield.spriteName = CupManager.instance.GetClassShieldName(m_triger.classNum);

        if (state == CupClassScrollItemTriger.classState.JOINED)
        {
            m_spClassShield.gameObject.SetActive(true);
        }
        else
        {
            m_spClassShield.gameObject.SetActive(false);
        }

        if (hurdle == (int)EN_CHECK.Allow)
        {
            m_spHurdle.gameObject.SetActive(true);
        }
        else
        {
            m_spHurdle.gameObject.SetActive(false);
        }

		m_goT1CouponLimit.SetActive(false);
	    IntegerPair cost;
		// The chip or cash icon applies only when the class has no cost of its own. If a cost
		// exists, the prize section shows, unless the rule on properties 504 and 503 hides it. For
		// license group 6, that rule also hides the rank section.
		bool isCostExist = CupManager.instance.GetClassCostWithOutType(m_triger.cupNum, m_triger.classNum, out cost);
					
		if(costType == (int)EN_COST_TYPE.Cost_Chip && !isCostExist)
		{
	    	m_spPrizeIcon.spriteName =   "race_result_etc_icon_000"; // 칩
		}
		else if (costType == (int)EN_COST_TYPE.Cost_Cash && !isCostExist)
		{
	    	m_spPrizeIcon.spriteName =   "product_date_icon"; // 캐쉬
		}
        else if (isCostExist == false )
        {
            m_spPrizeIcon.spriteName = string.Empty;            
        }
		else
		{
			m_goPrizeInfo.SetActive(true);
			if ((Common.Util.IsEmptyRaceTime( classInfo.GetPropTable((short)504))) 
				&& classInfo.GetPropTable((short)503) == (int)EN_CHECK.Block )
			{
				m_goPrizeInfo.SetActive(false);
				if (UserDataManager.instance.GetLicenseGroupNo() == 6)
				{
					m_goRankInfo.SetActive(false);
				}
			}
		}
		
        // The date is property 454 minus Common.Util.timeGap. The label stays hidden until a
        // selection method or SetHistoryInfo shows it.
        var remainTime = classInfo.GetPropTable((short)454);
        m_lbDate.text = Common.Util.TimeFormatStringDotVer(remainTime - Common.Util.timeGap);

        int raceTime = classInfo.GetPropTable((short)361);
        int rank = classInfo.GetPropTable((short)434);
        // The flag chooses between two rank layouts. The first handles only the not-joined state.
        // The second also handles the joined state and then shows the chance counter.
        if (XlsDatas.instance.Contents.NOTICE_BOARD_REAL)
        {
            switch (state)
            {
                case CupClassScrollItemTriger.classState.NOT_JOINED:
                {
                    if( Common.Util.IsEmptyRaceTime(raceTime) == false)
                    {
						if(UserDataManager.instance.GetLicenseGroupNo() == 6)
						{
							m_goRankInfo.SetActive(false);
							m_spRankArrow.gameObject.SetActive(false);
						}
						else
						{
							m_spRankArrow.gameObject.SetActive(true);
							m_spRankNum.gameObject.SetActive(true);
	                        // The rank digit sprite is named by the rank itself: rank 3 gives
	                        // "cup_letset_3". The "0" sprite stands for no record.
	                        string spriteName = "cup_letset_" + rank.ToString();
	                        m_spRankNum.spriteName = spriteName;
	                        m_spRankNum.MakePixelPerfect();
						}
                    }
                    else
                    {
						if(UserDataManager.instance.GetLicenseGroupNo() == 6)
						{
							m_goRankInfo.SetActive(false);
							m_spRankArrow.gameObject.SetActive(false);
						}
						else
						{
		                    m_spRankNum.spriteName = "cup_letset_0";
							m_spRankNum.gameObject.SetActive(true);
                            m_spRankArrow.gameObject.SetActive(false);
						}
                    }
					
					if (Common.Util.IsEmptyRaceTime(raceTime) == false)
					{
						// The chance counter stays visible only when this class has a history
						// summary and neither the driver-grade limit (property 370) nor the
						// car-grade limit (property 365) is exceeded. The rank of the first
						// summary matching the class replaces the digit, and any exception from
						// setting that sprite is swallowed.
						List<player_cup_history_rank_summary_info> summaryInfoList = CupManager.instance.GetSummaryInfoByClassNo(m_triger.classNum);
						if (summaryInfoList != null && summaryInfoList.Count > 0)
						{
							m_goChanceCounter.gameObject.SetActive(true);
                            
							bool historyExist = false;
							int lastRank = 0;
							for( int count = 0; count < summaryInfoList.Count; ++count)
							{
								var summaryClassNo = summaryInfoList[count].GetPropTable((short)ClassInfo.Int_Class_No);
								if(summaryClassNo == m_triger.classNum)
								{
									lastRank = summaryInfoList[count].GetPropTable((short)ClassInfo.Int_Rank);
									try
{
	m_spRankNum.spriteName = "cup_letset_" + lastRank.ToString();
	m_spRankNum.MakePixelPerfect();
}
catch (System.Exception)
{
}
									historyExist = true;
									break;
								}
							}
							
							var v1 = CupLimitManager.instance.IsOverDriverGrade( classInfo.GetPropTable((short)370));
							var v2 = CupLimitManager.instance.IsOverCarGrade( classInfo.GetPropTable((short)365));
							var isLimited = (v1 || v2);

							if(isLimited || historyExist == false)
							{
								m_goChanceCounter.gameObject.SetActive(false);
							}
						}	
					}    
					break;
				}
			}
		}
		else
		{
			switch (state)
			{
                case CupClassScrollItemTriger.classState.NOT_JOINED:
                {
                    if( Common.Util.IsEmptyRaceTime(raceTime) == false)
                    {
						// Rank 0 hides the arrow, rank 1 picks the up arrow and any other rank
						// picks the down arrow. The digit is then renamed from the rank, so rank 0
						// still ends on "cup_letset_0".
						if (rank == 0)
						{
							m_spRankArrow.gameObject.SetActive(false);
	                        m_spRankNum.spriteName = "cup_letset_0";
						}
						else if (rank == 1)
						{
							m_spRankArrow.spriteName = "comm_rank_up";
						}
		                else
	                    {
	                        m_spRankArrow.spriteName = "comm_rank_down";
	                    }
						
                        string spriteName = "cup_letset_" + rank.ToString();
                        m_spRankNum.spriteName = spriteName;
                    }
                    break;
                }
				case CupClassScrollItemTriger.classState.JOINED:
				{
					// A joined state comes from RemainChance containing this class, so this lookup
					// expects the key. When zero chances are left, the arrow hides.
					if(CupManager.instance.RemainChance[m_triger.classNum] == 0)
					{
						m_spRankArrow.gameObject.SetActive(false);
					}
                    else
                    {
                        m_spRankArrow.gameObject.SetActive(true);
                    }
					break;
				}
			}
			m_goChanceCounter.SetActive(true);			
		}

		// The entry reports it is ready, as SetHistoryInfo does, a frame on: the list counts the entry
		// once this has started.
		yield return null;
		// Firing and then clearing the event keeps listeners from being called twice for one fill.
		if (onItemReady != null)
		{
			onItemReady();
			onItemReady = null;
		}
    }

    /// <summary>
    /// Draws a finished class from a history summary. Property 622 goes to Common.Util.SetTimeGap
    /// before the close date is formatted, and that formatting subtracts Common.Util.timeGap. The
    /// method waits for the track thumbnail to load, then sets the final visibility and the click
    /// target and raises onItemReady.
    /// </summary>
    public IEnumerator SetHistoryInfo(player_cup_history_rank_summary_info history)
	{
		var classNo = history.GetPropTable((short)396);
		var rank = history.GetPropTable((short)434);
		var raceTime = history.GetPropTable((short)361);
		var closeTime = history.GetPropTable((short)359);
		Common.Util.SetTimeGap((long)history.GetPropTable((short)622));
       
		var trackNo = history.GetPropTable((short)308);
		int weather = history.GetPropTable((short)182);
		int direction = history.GetPropTable((short)191);
		int hurdle = history.GetPropTable((short)477);
		int lap = history.GetPropTable((short)357);
		int road = history.GetPropTable((short)476);
        int costType = history.GetPropTable((short)512);
        
        m_spClassShield.spriteName = CupManager.instance.GetClassShieldName(classNo);
        
        if (hurdle == (int)EN_CHECK.Allow)
        {
            m_spHurdle.gameObject.SetActive(true);
        }
        else
        {
            m_spHurdle.gameObject.SetActive(false);
        }

		m_goT1CouponLimit.SetActive(false);
        
		// Both chip and cash cost types clear the prize icon; any other cost type leaves it
		// unchanged.
		if(costType == (int)EN_COST_TYPE.Cost_Chip)
		{
	    	m_spPrizeIcon.spriteName =   string.Empty;
		}
		else if (costType == (int)EN_COST_TYPE.Cost_Cash)
		{
	    	m_spPrizeIcon.spriteName =   string.Empty;
		}
	    
	    m_lbDate.text = Common.Util.TimeFormatStringDotVer(closeTime-Common.Util.timeGap);
		m_lbDate.gameObject.SetActive(true);
		m_spTimerBgHistory.gameObject.SetActive(true);
		 
		if (Common.Util.IsEmptyRaceTime(raceTime) == false)
		{
			m_spRankNum.spriteName =   "cup_letset_" + rank.ToString();
		}
		else
		{
			m_spRankNum.spriteName = "cup_letset_0";
		}
	
		m_lbClassNo.text = classNo.ToString();
		m_spClass.color = CupManager.instance.GetClassBgColor(classNo);
		m_lbLapCnt.text = lap.ToString();
        SetCarAttrib(road, weather);
		
        // The callback builds a new material each time it runs and names the track from its
        // direction, weather and hurdle. The widgets below change only after the load finishes.
        yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("TrackThumbnail", "league_stage_" + trackNo.ToString(), (texture) =>
        {
            m_txTrackThumb.material = new Material(Shader.Find("Unlit/Transparent Colored"));
            m_txTrackThumb.mainTexture = texture;
            m_lbTrackName.text = GarageDataManager.GetTrackName(trackNo, direction, weather, hurdle);
        }));
        m_goPrizeInfo.SetActive(false);
        
        m_goRankInfo.SetActive(true);
        m_goLocked.SetActive(false);
        
        m_spJoined.gameObject.SetActive(false);
		m_goChanceCounter.SetActive(false);
		m_spRankArrow.gameObject.SetActive(false);
        m_lbTrackName.gameObject.SetActive(true);
        m_lbLapCnt.gameObject.SetActive(true);
        m_lbLap.gameObject.SetActive(true);
		
        this.gameObject.SetActive(true);
        UIButtonMessage message = this.gameObject.GetComponent<UIButtonMessage>();
        message.target = transform.parent.parent.parent.gameObject;
        message.functionName = "OnClassSelected";
		
        if (onItemReady != null)
        {
            onItemReady();
			onItemReady = null;
        }
	}

    // Car 스위트 관련
    private void SetCarAttrib(int road, int weather)
    {
        // Each road and weather pair picks a grip property key for each side. A side keeps -1
        // where the road gives it no grip key.
        short spr_left = -1;
        short spr_right = -1;
        m_spSuite_Left.gameObject.SetActive(false);
        m_spSuite_Right.gameObject.SetActive(false);
		
        // A left or right road sets only the left key and puts the info6 sprite in the right slot.
        // Any other weather keeps the rain mark as it was. A road of another kind touches neither
        // attribute sprite.
        if(road == (int)EN_TRACK_ROAD.Track_Left)
		{
            if (weather == (int)EN_TRACK_WEATHER.Track_Dry)
            {
                spr_left = (short)game_car_info.Short_Grip_Left;
                m_spTrackAttrib_Left.spriteName = "comm_trac_m_info3";
                m_spRain.gameObject.SetActive(false);
            }
            else if (weather == (int)EN_TRACK_WEATHER.Track_Wet)
            {
                spr_left = (short)game_car_info.Short_Grip_Left_Rain;
                m_spTrackAttrib_Left.spriteName = "comm_trac_m_info1";
                m_spRain.gameObject.SetActive(true);
            }
            else
            {
                // skip
                m_spTrackAttrib_Left.spriteName = "comm_trac_m_info6";
            }
			
            m_spTrackAttrib_Right.spriteName = "comm_trac_m_info6";
			
            m_spTrackAttrib_Left.gameObject.SetActive(true);
            m_spTrackAttrib_Right.gameObject.SetActive(true);
		}
        else if (road == (int)EN_TRACK_ROAD.Track_Right )
		{
            if (weather == (int)EN_TRACK_WEATHER.Track_Dry)
            {
                spr_left = (short)game_car_info.Short_Grip_Right;
                m_spTrackAttrib_Left.spriteName = "comm_trac_m_info2";
                m_spRain.gameObject.SetActive(false);
            }
            else if (weather == (int)EN_TRACK_WEATHER.Track_Wet)
            {
                spr_left = (short)game_car_info.Short_Grip_Right_Rain;
                m_spTrackAttrib_Left.spriteName = "comm_trac_m_info0";
                m_spRain.gameObject.SetActive(true);
            }
            else
            {
                // skip
                m_spTrackAttrib_Left.spriteName = "comm_trac_m_info6";
            }
			
            m_spTrackAttrib_Right.spriteName = "comm_trac_m_info6";
			
            m_spTrackAttrib_Left.gameObject.SetActive(true);
            m_spTrackAttrib_Right.gameObject.SetActive(true);
		}
		else if (road == (int)EN_TRACK_ROAD.Track_Crossing)
		{
            if (weather == (int)EN_TRACK_WEATHER.Track_Dry)
            {
                spr_left = (short)game_car_info.Short_Grip_Left;
                spr_right = (short)game_car_info.Short_Grip_Right;
                m_spTrackAttrib_Left.spriteName = "comm_trac_m_info3";
                m_spTrackAttrib_Right.spriteName = "comm_trac_m_info2";
                m_spRain.gameObject.SetActive(false);
            }
            else if (weather == (int)EN_TRACK_WEATHER.Track_Wet)
            {
                spr_left = (short)game_car_info.Short_Grip_Left_Rain;
                spr_right = (short)game_car_info.Short_Grip_Right_Rain;
                m_spTrackAttrib_Left.spriteName = "comm_trac_m_info1";
                m_spTrackAttrib_Right.spriteName = "comm_trac_m_info0";
                m_spRain.gameObject.SetActive(true);
            }
            else
            {
                // skip
                m_spTrackAttrib_Left.spriteName = string.Empty;
                m_spTrackAttrib_Right.spriteName = string.Empty;
            }
			
            m_spTrackAttrib_Left.gameObject.SetActive(true);
            m_spTrackAttrib_Right.gameObject.SetActive(true);
		}

        // 조건에 부합하는 차량이 있는가 확인
        if (CupManager.instance.IsCarGradeLimitPassed(m_triger.limitCarGrade))
        {
            // A suit mark shows when an owned car's grade (car number / 1000) equals the class
            // limit and that side's grip property is Allow. For example, car 3012 under limit 3
            // qualifies, since 3012 / 1000 = 3.
            foreach (var playerCarInfo in DataManager.instance.playerCarDictionary)
            {
                var carNo = playerCarInfo.Key;
                var gameCarInfo = GarageDataManager.instance.GetGameCarInfo(carNo);
                if (gameCarInfo.GetPropTable(spr_left) == (int)EN_CHECK.Allow && (m_triger.limitCarGrade == (carNo / 1000)))   // 조건부합 차량을 가지고 있는 경우
                {
                    m_spSuite_Left.gameObject.SetActive(true);
                }

                if (gameCarInfo.GetPropTable(spr_right) == (int)EN_CHECK.Allow && (m_triger.limitCarGrade == (carNo / 1000)))
                {
                    m_spSuite_Right.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            m_spSuite_Left.gameObject.SetActive(false);
            m_spSuite_Right.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the selected layout and stores the close time, but the countdown only starts on the
    /// next OnEnable. Turning off the collider stops the selected entry from taking further clicks.
    /// </summary>
    public void SetSelectedState(int closeTime)
    {
        m_spJoined.gameObject.SetActive(true);
        m_spClassShield.gameObject.SetActive(true);
        m_lbTrackName.gameObject.SetActive(true);
        m_lbLapCnt.gameObject.SetActive(true);
        m_lbLap.gameObject.SetActive(true);

        m_goLocked.SetActive(false);
        m_goPrizeInfo.SetActive(false);
        m_goRankInfo.SetActive(true);
        m_goChanceCounter.SetActive(true);
        m_spSelectedLine.gameObject.SetActive(true);
        m_spTimerBgHistory.gameObject.SetActive(false);
        m_spSendClock.gameObject.SetActive(true);
        m_spTimerBgNormal.gameObject.SetActive(true);
        m_closeTime = closeTime;
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Works like SetSelectedState, but shows the history timer and date instead of the countdown
    /// and leaves m_closeTime unchanged.
    /// </summary>
    public void SetSelectedHistoryState()
    {
        m_spJoined.gameObject.SetActive(false);
        m_spClassShield.gameObject.SetActive(true);
        m_lbTrackName.gameObject.SetActive(true);
        m_lbLapCnt.gameObject.SetActive(true);
        m_lbLap.gameObject.SetActive(true);

        m_goLocked.SetActive(false);
        m_goPrizeInfo.SetActive(false);
        m_goRankInfo.SetActive(true);
        m_goChanceCounter.SetActive(false);
        m_spSelectedLine.gameObject.SetActive(true);
        m_lbDate.gameObject.SetActive(true);
        m_spTimerBgHistory.gameObject.SetActive(true);
        m_spSendClock.gameObject.SetActive(false);
        m_spTimerBgNormal.gameObject.SetActive(false);
        gameObject.GetComponent<BoxCollider>().enabled = false;
    }

    public void SetJoinedState()
    {
        m_spJoined.gameObject.SetActive(true);
        m_goRankInfo.gameObject.SetActive(true);
        m_spRankArrow.gameObject.SetActive(false);
        m_spRankNum.spriteName = "cup_letset_0";
        m_goPrizeInfo.gameObject.SetActive(false);
        m_goChanceCounter.SetActive(true);
        // Every call raises the entry by another 10 local units, so repeated calls add up.
        Vector3 pos = transform.localPosition;
        pos.Set(pos.x, pos.y + 10, pos.z);
        transform.localPosition = pos;
    }
	
    /// <summary>
    /// Finds the player's row in the rank table and takes from it the count from property 533, the
    /// rank and the record. If the player has no row, all three stay 0. An arrow value then comes
    /// from RankData: a positive value means the rank went up and a negative one means it went
    /// down. With realRank 5 and rank 3 the value is 2, shown as an up arrow with "2".
    /// </summary>
    private void SetJoinedInfo(int classNo, int cupNo, player_cup_rank_table_info playerCupRankTable)
    {
        int playerRank = 0;
        int rank = 0;
        int raceTime = 0;
		
        foreach (var playerCupRankInfo in playerCupRankTable.GetRankTable())
        {
            uint pidUpper = (uint)playerCupRankInfo.Value.GetPropTable((short)player_cup_rank_info.Int_Atcd_ID_Upper);
            uint pidLower = (uint)playerCupRankInfo.Value.GetPropTable((short)player_cup_rank_info.Int_Atcd_ID_Lower);
            // Casting the uint lower half to long zero-extends it, so the OR keeps the upper half
            // intact. For example, upper 1 and lower 2 give 4294967298.
            long playerID = ((long)pidUpper) << 32 | ((long)pidLower);

            if (playerID == AuthConnector.playerID)
            {
                playerRank = playerCupRankInfo.Value.GetPropTable((short)533);
                rank = playerCupRankInfo.Value.GetPropTable((short)player_cup_rank_info.Int_Rank);
                raceTime = playerCupRankInfo.Value.GetPropTable((short)player_cup_rank_info.Int_Record);
                break;
            }
        }
		
        int realRank = 0;
        int diff = 0;
        RankData.instance.CupClassRankData(cupNo, classNo, AuthConnector.playerID, rank, raceTime, out realRank, out diff);
        
        int arrowValue = 0;
        // When diff holds an empty race time, the arrow counts the rows keyed above the player's
        // rank that have a record.
        if (Common.Util.IsEmptyRaceTime(diff))
        {
            foreach (var playerCupRankInfo in playerCupRankTable.GetRankTable())
            {
                if (playerCupRankInfo.Key > rank && Common.Util.IsEmptyRaceTime(playerCupRankInfo.Value.GetPropTable((short)player_cup_rank_info.Int_Record)) == false)
                {
                    ++arrowValue;
                }
            }
        }
        else if (realRank > 0)
        {
            arrowValue = realRank - rank;
        }

        for (int count = 0; count < m_splRemainParts.Length; ++count)
        {
            // The label gets the same count on every pass, and it is not written at all when there
            // are no parts.
            m_lbRemainCnt.text = playerRank.ToString();
            if (count < playerRank)
            {
                m_splRemainParts[count].gameObject.SetActive(true);
            }
            else
            {
                m_splRemainParts[count].gameObject.SetActive(false);
            }
        }
        
        if (Common.Util.IsEmptyRaceTime(raceTime))
        {
            m_spRankNum.spriteName = "cup_letset_0";
            m_spRankNum.gameObject.SetActive(true);
            m_spRankArrow.gameObject.SetActive(false);
        }
        else
        {
            m_spRankNum.spriteName = "cup_letset_" + rank.ToString();
            m_spRankNum.gameObject.SetActive(true);
            if (arrowValue == 0)
            {
                m_spRankArrow.gameObject.SetActive(false);
            }
            else if (arrowValue > 0)
            {
                m_spRankArrow.spriteName = "comm_rank_up";
                m_spRankArrow.gameObject.SetActive(true);
                m_lbRankDiff.text = Mathf.Abs(arrowValue).ToString();
            }
            else
            {
                m_spRankArrow.spriteName = "comm_rank_down";
                m_spRankArrow.gameObject.SetActive(true);
                m_lbRankDiff.text = Mathf.Abs(arrowValue).ToString();
            }
        }
    }

    /// <summary>
    /// Each click replays the locker swing from its start, which is why the tween is reset after
    /// playing.
    /// </summary>
    private void OnLockedClassClicked(GameObject target)
    {
        m_trLockerPivot.PlayForward();
        m_trLockerPivot.enabled = true;
        m_trLockerPivot.ResetToBeginning();
    }
}
