/*
 * Shows one special mission entry: its difficulty, which trophies are earned, which race is
 * current, and a countdown to the close time that refreshes every minute. SetMissionItem reads the
 * mission and progress data, marks the trophies and races, then starts the countdown and the clock
 * animation. StartUnCheckAnimation later plays a reset animation on every race. Events from the
 * fourth race then clear the race marks and check and animate the trophy that was held back, and
 * the needSPMTrophyAnimation flag on StageManager is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using Cross;
using Gs.Play.Utils;
using Meta;
using Meta.Sound;
using Tellalix.Meta;
using Tellalix.UI;
using Tellalix.UI.Web;
using UnityEngine;
using Tellalix;

public class SpecialMissionItemManager : MonoBehaviour
{
	public UISprite m_spBgPressed;
	public GameObject m_goBg;
	public UISprite m_spDifficultyNo;
	public UILabel m_lbDifficultyNo;
	public GameObject[] m_goRaceList;
	public GameObject[] m_goTrophyList;
	public UILabel m_lbHoure;
	public UILabel m_lbMinuite;
	public UISprite m_spSendClock;
	public UISprite m_spTimerBgNormal;
	
	int m_closeTime = 0;
	public int m_missionNo = 0;//$t ミッション番号
	int m_todayCount = 0;
	// Use this for initialization
	void Start ()
	{
		// Clicks on the background go to the screen object found by its instance name. If no such
		// object exists, the target is null.
		m_goBg.GetComponent<UIButtonMessage>().target = GameObject.Find("UISpecialMissionMain(Clone)");
	}
	
	// Update is called once per frame
	void Update ()
	{


	}
	
	/// <summary>
	/// Redraws the hours and minutes left until m_closeTime, then waits a minute. It starts itself
	/// again until the cup reports closed, and at that point it pins the labels at 0h 0m.
	/// </summary>
	IEnumerator RefreshCloseTime()
	{
		int h = 0;
		int m = 0;
		
		Common.Util.GetCurTimeGapHourAndMin(m_closeTime, ref h, ref m);
		m_lbHoure.text = h.ToString() + "h";
		m_lbMinuite.text = m.ToString() + "m";
		m_lbHoure.gameObject.SetActive(true);
		m_lbMinuite.gameObject.SetActive(true);
		m_spTimerBgNormal.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(60);
		if(CupManager.instance.IsCupClosed(m_closeTime))
		{
			m_lbHoure.text = "0h";
			m_lbMinuite.text = "0m";
		}
		else
		{
			StartCoroutine(RefreshCloseTime());
		}

	}
	
	/// <summary>
	/// Fills the item from a special mission of the table (305 mission no, 359 close time, 744
	/// trophies to earn) and the player's progress on it (742 trophies earned): the trophies, the
	/// races done up to the current one, and the close countdown. A trophy whose animation is still
	/// to play for the selected mission (needSPMTrophyAnimation) is left unchecked for
	/// OnStopUnCheckAnimation.
	/// </summary>
	public IEnumerator SetMissionItem(tellalix.protocol.game_mission_info missionInfo)
	{
		m_missionNo = missionInfo.GetPropTable((short)305);
		m_closeTime = missionInfo.GetPropTable((short)359);
		m_lbDifficultyNo.text = missionInfo.GetPropTable((short)PropertyInfo_Game_mission.DIFFICULT).ToString();

		tellalix.protocol.player_mission_progress_info progressInfo = null;
		int currentRaceNo = 1;
		m_todayCount = 0;
		if (StageManager.instance.specialMissionProgressTable.GetProgressTable((short)m_missionNo, out progressInfo))
		{
			currentRaceNo = FindCurrentRaceNo(progressInfo);
			m_todayCount = progressInfo.GetPropTable((short)742);
		}

		int maxTrophy = missionInfo.GetPropTable((short)744);
		bool trophyToAnimate = StageManager.instance.needSPMTrophyAnimation && m_missionNo == StageManager.instance.selectedSpecialMissionNo;
		// One trophy is held back: with 3 earned and the animation pending, only trophies 0 and 1
		// show checked, and OnStopUnCheckAnimation checks trophy 2 later.
		int checkedTrophy = trophyToAnimate ? m_todayCount - 1 : m_todayCount;
		for (int i = 0; i < m_goTrophyList.Length; i++)
		{
			m_goTrophyList[i].SetActive(i < maxTrophy);
			m_goTrophyList[i].transform.Find("check_ani").gameObject.SetActive(i < checkedTrophy);
		}

		// Races before the current one get a blue check, and only the current one keeps its
		// sprite. With currentRaceNo 3, races 0 and 1 are checked and race 2 is highlighted.
		for (int i = 0; i < m_goRaceList.Length; i++)
		{
			m_goRaceList[i].transform.Find("check_blue").gameObject.SetActive(i < currentRaceNo - 1);
			m_goRaceList[i].GetComponent<UISprite>().enabled = (i == currentRaceNo - 1);
		}

		StartCoroutine(RefreshCloseTime());
		StartCoroutine(m_spSendClock.GetComponent<SendClockManager>().StartSendClockAnimation(m_closeTime));
		m_spSendClock.gameObject.SetActive(true);
		yield break;
	}

	public IEnumerator ClickedEffect()
	{
		m_spBgPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.2f);
		m_spBgPressed.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Returns the race after the first place where property 606 drops between consecutive races,
	/// or 1 if it never drops. Keys must run from 1 to Count, or the indexer throws.
	/// </summary>
	int FindCurrentRaceNo(tellalix.protocol.player_mission_progress_info progressInfo)
	{

		Dictionary<short, tellalix.protocol.player_mission_progress_race_info> dicProgressRaceInfo = progressInfo.GetRaceProgressTable();
		
		// For values 3, 3, 1 on races 1 to 3: i=1 compares 3 with 3, then i=2 finds 3 > 1 and
		// returns 3. With zero or one race the loop never runs.
		for(int i = 1; i <= dicProgressRaceInfo.Count - 1; i++)
		{
			
			//$t 順位で現在のレースを検索
			//$t 次のレースが一つ前の順位よりも順位が大きくなれば防いだものになるので
			if(dicProgressRaceInfo[(short)i].GetPropTable((short)606) > dicProgressRaceInfo[(short)(i + 1)].GetPropTable((short)606))
			{
				return i + 1;
			}

		}
		
		return 1;
	}
	
	public IEnumerator StartUnCheckAnimation()
	{
	    yield return new WaitForSeconds(0.5f);
	    // Only the fourth race's handler is subscribed to, so the list needs at least four races.
	    m_goRaceList[3].transform.Find("prefab_un_check").GetComponent<SPMUnCheckAnimationHandler>().onChangeSprite += OnChangeSprite;
	    m_goRaceList[3].transform.Find("prefab_un_check").GetComponent<SPMUnCheckAnimationHandler>().onStopAnimation += OnStopUnCheckAnimation;
	    
	    foreach (GameObject pair in m_goRaceList)
	    {
	        pair.transform.Find("prefab_un_check").GetComponent<SPMUnCheckAnimationHandler>().Play();
	    }
	}
	
	/// <summary>
	/// Puts the race row back to its starting look: no checks, and only the first race highlighted.
	/// </summary>
	void OnChangeSprite()
	{
	    for (int i = 0; i < m_goRaceList.Length; i++)
	    {  
	        GameObject checkBlue = m_goRaceList[i].transform.Find("check_blue").gameObject;
	        UISprite uiSprite = m_goRaceList[i].GetComponent<UISprite>();   

	        if (i == 0)
	        {
	            checkBlue.SetActive(false);
	            uiSprite.enabled = true;
	        }
	        else
	        {
	            checkBlue.SetActive(false);
	            uiSprite.enabled = false;
	        }
	        
	    }       
	}
	
	void OnStopUnCheckAnimation()
	{
	    if (StageManager.instance.needSPMTrophyAnimation == true)
	    {
	        // This is the trophy SetMissionItem left unchecked, so m_todayCount must be at least 1
	        // when the flag is set.
	        m_goTrophyList[m_todayCount - 1].transform.Find("check_ani").gameObject.SetActive(true);
	        m_goTrophyList[m_todayCount - 1].transform.Find("check_ani").GetComponent<SPMTrophycheckAnimationHandler>().Play();
	    }
	    // Clearing the flag stops later SetMissionItem calls from holding a trophy back again.
	    StageManager.instance.needSPMTrophyAnimation = false;
	}
}
