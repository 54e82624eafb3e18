/*
 * Drives the mission stage screen: it loads the mission atlas texture, builds one row per race in
 * the current stage or special mission, and plays the cleared and turn-on animations once every
 * row reports ready. After a clear it shows a results popup that counts up the coupon reward and
 * may show a special-mission bonus popup. It also runs the tutorial speech steps, the world-rank
 * and clear-info panels, and the navigation to other menus. A single enableClick flag acts as a
 * shared click lock. Most handlers check and clear it, and animations, popup callbacks and
 * ResumeView set it again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PelteRa.NET.Network;
using tellalix.protocol;
using System;
using Party;

/// <summary>
/// Start → LoadAtlas → InitInstance → ShowMissionStage or ShowSPMissionStage → OnItemReady per row
/// → ShowMIssionStageAnimation is the required startup order; the UI panels stay inactive until the
/// atlas texture is in place.
/// </summary>
public class UIMissionStage : MonoBehaviour {
	
	public GameObject m_goPanelMid;
	public GameObject m_goPanelBot;
	public GameObject m_goPanelTop;
	public GameObject m_goPanelClearInfo;
	public UILabel[] m_lbCICouponCnt;
	public GameObject[] m_goCIRewardList;
	public UILabel m_lbCITrophyCnt;
	public UISprite m_spCITrophy;
	public UISprite m_spCITrophyChecked;
	public GameObject m_goCITrophySPM;
	public GameObject[] m_goCITrophySPMList;
	public GameObject m_goMissionStageItemList;
	public GameObject m_goMissionStageItem;
	public GameObject m_goBackButtonMain;
	public UISprite m_spBackButtonPressed;
	public UILabel m_lbTitle;
	public GameObject m_goWorldRanking;
	public UISprite m_spWordRankPressed;
	public UILabel m_lbWorldRankCnt;	
	public UILabel m_lbUnRanked;
	public UILabel m_lbSuffix;
	public UISprite m_spBestClearRank;		
	public UISprite m_spBestRankSBg;
	public UISprite[] m_spBestClearRankDiamond;
	
	public UIAtlas atlasMission;
	public GameObject m_goHelp;
	
	private PopupUIManager popupUIManager;
	/// <summary>
	/// Click lock shared by all handlers; it starts false, so nothing responds until the stage
	/// animation or a popup callback sets it.
	/// </summary>
	private bool enableClick						= false;
	/// <summary>
	/// Row that plays the cleared animation. It is set only when the animation flag is on and the
	/// row's race equals the last played race.
	/// </summary>
	private GameObject	m_goCompleteAnimationTarget = null;
	/// <summary>
	/// Row that plays the turn-on animation; if several uncleared rows qualify, the last one built
	/// wins.
	/// </summary>
	private GameObject	m_goTurnOnAnimationTarget	= null;
	/// <summary>
	/// Counts OnItemReady calls until it matches the race count, then resets to 0.
	/// </summary>
	private int itemReadyCalled = 0;
	
	/// <summary>
	/// Localized tutorial text for the current step, shown by LoadString or SkipTutorialComment.
	/// </summary>
	private string fullComment = string.Empty;
	public UIPanel	panelTutorial;
	public UILabel	labelTutorial;
	public GameObject[]	tutorialCharacter;
	public GameObject[]	tutorialObject;
	/// <summary>
	/// While true, the start and back buttons are ignored; the hardware back key checks only
	/// enableClick.
	/// </summary>
	private bool mIsOpenTutorial = false;
	/// <summary>
	/// True when the current tutorial step has finished; ShowTutorialComment refuses to start a new
	/// step while it is false.
	/// </summary>
	private bool mIsTutorialComplete = true;
	/// <summary>
	/// Row whose race the tutorial race starts; for tutorial 3 it ends up as the last row built,
	/// for tutorial 1 or 2 it is race 1.
	/// </summary>
	private MissionStageItemManager tutorialMission = null;
	public UISprite tutorialDimBG;
	/// <summary>
	/// When true, the chain of tutorial steps stops and StartTutorialRace is allowed to run.
	/// </summary>
	private bool mIsTutorialEnableKey = false;
	/// <summary>
	/// False while a step's text is still pending; the first SkipTutorialComment call sets it, and
	/// a second call advances to the next step.
	/// </summary>
	private bool mIsTutorialSkip = false;
	
	//Stage Clear popup****************************************
  	public UIPanel    	panelStageClear;
	
	public GameObject 	m_goClearRankAni_A;
	public GameObject 	m_goClearRankAni_BCD;
	public UISprite 	m_spBCD;
	public GameObject 	m_goClearRankAni_S;
	public GameObject[] uiTrackRankResult;
	
	public GameObject[]	m_goStageClearDiamonds;
	
	public GameObject 	m_goReawrdCoupon;
	public UILabel		m_lbRewardCouponCnt;

	public UIButton		btnClose;
	public UIButton		btnBuyCard;
	public GameObject	m_goSimpleWorldRankInStageClear;
	public UILabel		labelEnableCoupon;
	
	public Animation	m_aniStageComplete;

	public GameObject	m_goSPMBonusPopup;
	public UILabel		m_lbSPMBonusDesc;
	public GameObject	m_goSPMBonusClosePressed;
	public UISprite		m_spSPMBonusGoods;
	public SPMRewardOpenAniHandler m_aniSPMOpenAniHandler;
	public GameObject	m_goSPMBonusOkPressed;
	
	/// <summary>
	/// Number of entries in the current progress table, read in ShowStageClear; SetTrackRanking
	/// shows that many of its four slots.
	/// </summary>
	private int mTrackCount;
	/// <summary>
	/// Clear rank from StageManager.curStageRank; 1 selects the S animation, 2 the A animation, 3
	/// to 5 the shared animation.
	/// </summary>
	private int mStageAchieveNo = 0;

	/// <summary>
	/// True only while the coupon count-up is running, so SkipRewardGage does nothing once it has
	/// finished.
	/// </summary>
	private bool isRewardEffect		= false;
	private int totalRewardCount	= 0;
	private int curRewardCount		= 0;

	/// <summary>
	/// Any nonzero tutorial value locks the start and back buttons from the first frame.
	/// </summary>
	void Start () {
		if( DataManager.instance.tutorial != 0 )
		{
			mIsOpenTutorial = true;
		}
		StartCoroutine( LoadAtlas() );
	}

	void Update () {
	}

	/// <summary>
	/// Closes the top-most open layer, in this order: clear info, stage-clear popup, bonus popup;
	/// only when none is open does it leave the screen. The lock is taken first and then released
	/// for the close cases so repeated presses are still accepted.
	/// </summary>
	void OnBackKey()
	{
		if (!enableClick) return;
		enableClick = false;

		if (m_goPanelClearInfo.activeInHierarchy) {
			enableClick = true;
			m_goPanelClearInfo.SetActive(false);
		}
		else if(panelStageClear.gameObject.activeInHierarchy)
		{
			// CloseStageRanking checks enableClick itself, so the lock must be released before
			// calling it or the call would return at once.
			enableClick = true;
			CloseStageRanking();
		}
		else if(m_goSPMBonusPopup.gameObject.activeInHierarchy)
		{
			enableClick = true;
			m_goSPMBonusPopup.SetActive(false);
		}		
		else {
			if(StageManager.instance.isSpecialMission){
				StartCoroutine( LoadUI("UIMission","UISpecialMissionMain") );			
			}else{
				StartCoroutine( LoadUI("UIMission","Mission") );				
			}			
		}
	}
	
	/// <summary>
	/// The atlas texture must be loaded before InitInstance builds rows that use its sprites, which
	/// is why the panels are switched on only afterwards.
	/// </summary>
	IEnumerator LoadAtlas()
	{
		yield return StartCoroutine( LoadAtalsTexture( atlasMission, "MissionAtlas" ) );
		
		InitInstance();
		
		m_goPanelMid.SetActive( true );
		m_goPanelBot.SetActive( true );
		m_goPanelTop.SetActive( true );
		yield return null;
	}
	
	/// <summary>
	/// Waits on the asset bundle loader and sets the loaded texture as the atlas material's main
	/// texture inside the callback.
	/// </summary>
	IEnumerator LoadAtalsTexture(UIAtlas atlas,string fileName)
	{
		yield return StartCoroutine ( AssetBundleManager.instance.LoadAtlasTexture("UIAtlasTexture",fileName, (Texture2D texture) => {
			atlas.spriteMaterial.mainTexture = texture;
		}));
	}
		
	/// <summary>
	/// Builds one row per entry of the stage race table. Each row is waited on in turn, so rows are
	/// set up one after another in table order.
	/// </summary>
	IEnumerator ShowMissionStage()
	{
		// Returning from a race shows the dark loading overlay and clears both play flags, so the
		// overlay shows only on the first build after a race.
		if( GameManager.isPlayMission || GameManager.isPlaySpecialMission )
		{
            LoadMenuManager.instance.ShowDarkLoadingProgress();
			GameManager.isPlayMission				= false;
			GameManager.isPlaySpecialMission			= false;
		}
		
		int lastRaceNo = StageManager.instance.raceNo;
		
		foreach(KeyValuePair<Int16, game_stage_race_info> race in StageManager.instance.raceTable.GetStageRaceTable())
		{
			int raceNo = (int)race.Key;
			// Rows are laid out 120 units apart from y = 210, for example race 1 at 210 and race 3
			// at 210 + 2 × -120 = -30.
			int START_POSITION = 210;
			int POSITION_INDEX = -120;
			
			GameObject missionStageItem = NGUITools.AddChild(m_goMissionStageItemList, m_goMissionStageItem);			
			missionStageItem.transform.localPosition = new Vector3(0, START_POSITION + ((raceNo-1) * POSITION_INDEX), 0);
			
			player_stage_current_info current_info;
			// current_info stays null for races the player has no entry for, and those rows end up
			// DISABLE.
			StageManager.instance.player_stage_current_table.GetStageCurrentTable((short)raceNo, out current_info);

			int race_complete = 0;
			if(current_info != null )
			{
				race_complete			 = current_info.GetPropTable((short)606);
				if(race_complete > 0)
				{
				}
			}

			MissionStageItemManager.ItemState state = MissionStageItemManager.ItemState.DISABLE;
			// With the animation flag set, the just-cleared race gets NEED_ANIMATION_CLEARED and
			// any uncleared race with an entry gets NEED_ANIMATION_TURN_ON. Without the flag the
			// same cases map to the static CLEARED and TURN_ON states.
			bool needAni = GameManager.needMissionAnimation;
            if (needAni)
            {
                if (current_info != null)
                {
                    if (race_complete > 0)
                    {
                        if (lastRaceNo == raceNo)
                        {
                            state = MissionStageItemManager.ItemState.NEED_ANIMATION_CLEARED;
                            m_goCompleteAnimationTarget = missionStageItem;
                        }
                        else
                        {
                            state = MissionStageItemManager.ItemState.CLEARED;
                        }
                    }
                    else
                    {
                        state = MissionStageItemManager.ItemState.NEED_ANIMATION_TURN_ON;
                        m_goTurnOnAnimationTarget = missionStageItem;
                    }
                }
                else
                {
                    state = MissionStageItemManager.ItemState.DISABLE;
                }
            }
            else
            {
                if (current_info != null)
                {
                    if (race_complete > 0)
                    {
                        state = MissionStageItemManager.ItemState.CLEARED;
                    }
                    else
                    {
                        state = MissionStageItemManager.ItemState.TURN_ON;
                    }
                }
                else
                {
                    state = MissionStageItemManager.ItemState.DISABLE;
                }
            }
			
			MissionStageItemManager mgr = missionStageItem.GetComponent<MissionStageItemManager>();
			// Subscribed before SetMissionRaceInfo runs so a ready signal raised during setup is
			// still counted.
			mgr.onItemReady += OnItemReady;
			
			yield return StartCoroutine(mgr.SetMissionRaceInfo(race.Key, race.Value, current_info, state));
			
			// Picks the row the tutorial race uses: for tutorial 3 it is overwritten on every
			// pass, and for tutorials 1 and 2 it is the row for race 1.
			if( DataManager.instance.tutorial == 3 )
			{
				tutorialMission = mgr;
			}
			else if( DataManager.instance.tutorial == 2 )
			{
				if( raceNo == 1 )
				{
					tutorialMission = mgr;
				}
			}
			else if( DataManager.instance.tutorial == 1 )
			{
				if( raceNo == 1 )
				{
					tutorialMission = mgr;
				}
			}
		}	
	}
	
	/// <summary>
	/// Same row building as ShowMissionStage, but driven by the selected special mission's race
	/// table and its progress table.
	/// </summary>
	IEnumerator ShowSPMissionStage()
	{
        if (GameManager.isPlayMission || GameManager.isPlaySpecialMission)
        {
            LoadMenuManager.instance.ShowDarkLoadingProgress();
			GameManager.isPlayMission             = false;
			GameManager.isPlaySpecialMission      = false;           
        }
		
		
		int lastRaceNo = StageManager.instance.raceNo;
		int missionNo = StageManager.instance.selectedSpecialMissionNo;
		
		game_mission_info missionInfo;
		// If the mission number is not in the table, missionInfo stays null, and the foreach below
		// dereferences it.
		StageManager.instance.specialMissionTable.GetMissionTable().TryGetValue((Int16)missionNo, out missionInfo);
		
		player_mission_progress_info missionProgressInfo;
		StageManager.instance.specialMissionProgressTable.GetProgressTable().TryGetValue((Int16)missionNo, out missionProgressInfo);
		

		foreach(KeyValuePair<Int16, game_mission_race_info> race in missionInfo.GetRaceTableInfo().GetMissionRaceTable())
		{
			
			int raceNo = (int)race.Key;
			int START_POSITION = 210;
			int POSITION_INDEX = -120;
			
			GameObject missionStageItem = NGUITools.AddChild(m_goMissionStageItemList, m_goMissionStageItem);			
			missionStageItem.transform.localPosition = new Vector3(0, START_POSITION + ((raceNo-1) * POSITION_INDEX), 0);
			
			
			player_mission_progress_race_info current_info = null;
			// With no progress record every row stays null and ends up DISABLE.
			if(missionProgressInfo != null) missionProgressInfo.GetRaceProgressTable().TryGetValue((Int16)raceNo, out current_info);
			
			int race_complete = 0;
			
			if(current_info != null )
			{

				race_complete			 = current_info.GetPropTable((short)606);
				if(race_complete > 0)
				{
				}
			}
			
			
			MissionStageItemManager.ItemState state = MissionStageItemManager.ItemState.DISABLE;
			
			bool needAni = GameManager.needMissionAnimation;
			
			if(needAni)
			{
				if(current_info != null)
				{
					if(race_complete > 0)
					{
						if(lastRaceNo == raceNo)
						{
							state = MissionStageItemManager.ItemState.NEED_ANIMATION_CLEARED;
							m_goCompleteAnimationTarget = missionStageItem;
								
						}else
						{
							state = MissionStageItemManager.ItemState.CLEARED;
						}
					}else
					{
						state = MissionStageItemManager.ItemState.NEED_ANIMATION_TURN_ON;
						m_goTurnOnAnimationTarget = missionStageItem;

					}
					
				}else
				{
					state = MissionStageItemManager.ItemState.DISABLE;
				}
				
			}else
			{
				if(current_info != null)
				{
					
					if(race_complete > 0)
					{
						state = MissionStageItemManager.ItemState.CLEARED;
					}else
					{
						state = MissionStageItemManager.ItemState.TURN_ON;
					}
				}else
				{
					state = MissionStageItemManager.ItemState.DISABLE;
				}
				
				
			}
			
			MissionStageItemManager mgr = missionStageItem.GetComponent<MissionStageItemManager>();
			mgr.onItemReady += OnItemReady;

			yield return StartCoroutine(mgr.SetSpMissionRaceInfo(race.Key, race.Value, current_info, state));
			
			
			if( DataManager.instance.tutorial == 3 )
			{
				tutorialMission = mgr;
			}
			else if( DataManager.instance.tutorial == 2 )
			{
				if( raceNo == 1 )
				{
					tutorialMission = mgr;
				}
			}
			else if( DataManager.instance.tutorial == 1 )
			{
				if( raceNo == 1 )
				{
					tutorialMission = mgr;
				}
			}
		}
	}
	
	/// <summary>
	/// Called once by each row. When the count reaches the race count for the current mode, it
	/// destroys the previous menu and starts the row animations.
	/// </summary>
	void OnItemReady()
	{
		itemReadyCalled++;
		
		int maxRace = 0;
		if(StageManager.instance.isSpecialMission)
		{
			int missionNo = StageManager.instance.selectedSpecialMissionNo;
			// Indexes the mission table directly, so the selected special mission must be present.
			maxRace = StageManager.instance.specialMissionTable.GetMissionTable()[(Int16)missionNo].GetRaceTableInfo().GetMissionRaceTable().Count;
		}else
		{
			maxRace = StageManager.instance.raceTable.GetStageRaceTable().Count;
		}
		
		if( itemReadyCalled == maxRace ){
			LoadMenuManager.instance.DestroyBeforeMenu(atlasMission.name);
			StartCoroutine( ShowMIssionStageAnimation() );
			// Resetting the counter lets a later rebuild count from zero again.
			maxRace = 0;
			itemReadyCalled = 0;
		}
	}
	
	/// <summary>
	/// Waits 0.3 s, then plays the cleared animation and 0.9 s later the turn-on animation. If
	/// there is a cleared row but no row to turn on, it opens the stage-clear popup instead and
	/// leaves clicks locked until the reward count-up ends.
	/// </summary>
	IEnumerator ShowMIssionStageAnimation()
	{
		yield return new WaitForSeconds( 0.3f );
		
		// Both targets set means a race was cleared and another is next, so clicks unlock after
		// the turn-on starts.
		if( m_goCompleteAnimationTarget != null && m_goTurnOnAnimationTarget != null )
		{
			MissionStageItemManager mgr = m_goCompleteAnimationTarget.GetComponent<MissionStageItemManager>();
			mgr.StartRaceCompleteAnimation();
			
			yield return new WaitForSeconds( 0.9f );
			
			MissionStageItemManager mgr2 = m_goTurnOnAnimationTarget.GetComponent<MissionStageItemManager>();
			mgr2.StartTurnOnRaceAnimation();
			
			enableClick = true;
		}else if( m_goCompleteAnimationTarget != null && m_goTurnOnAnimationTarget == null )
		{

			MissionStageItemManager mgr = m_goCompleteAnimationTarget.GetComponent<MissionStageItemManager>();
			mgr.StartRaceCompleteAnimation();
			
			yield return new WaitForSeconds( 0.9f );
			
			// Show Stage Clear popup
			ShowStageClear();
		}else
		{
			enableClick = true;
		}

		// Tutorial 3 opens the tutorial panel at step 109 with every tutorial object hidden.
		if( DataManager.instance.tutorial == 3 )
		{
			mIsOpenTutorial = true;
			
			NGUITools.SetActive( panelTutorial.gameObject, true );
			foreach( GameObject go in tutorialObject )
			{
				NGUITools.SetActive( go, false );
			}
			mIsTutorialEnableKey = false;
			mIsTutorialComplete = true;
			GameManager.tutorialIndex = 109;
			ShowTutorialComment();
		}
		else if( DataManager.instance.tutorial == 2 )
		{
			mIsOpenTutorial = true;
			
			// For tutorial 2, if the index is already 114 the panel is not opened here.
			if( GameManager.tutorialIndex == 114 )
			{
			}
			else
			{
				NGUITools.SetActive( panelTutorial.gameObject, true );
				foreach( GameObject go in tutorialObject )
				{
					NGUITools.SetActive( go, false );
				}
				mIsTutorialEnableKey = false;
				mIsTutorialComplete = true;
				GameManager.tutorialIndex = 116;
				ShowTutorialComment();
			}
		}
		yield return null;
	}

	/// <summary>
	/// Starts one tutorial step. It returns early while the step key is enabled or the previous
	/// step is unfinished, and marks the step unfinished before it loads the text. After 0.1 s
	/// LoadString shows the text and calls SkipTutorialComment.
	/// </summary>
	void ShowTutorialComment()
	{
		if ( mIsTutorialEnableKey || !mIsTutorialComplete ){
			return;
		}
		
		mIsTutorialComplete = false;
		mIsTutorialSkip = false;
		NGUITools.SetActive( tutorialObject[0], false );
		
		// Step 136 has no text of its own; it goes straight to SkipTutorialComment, which fades
		// the guide out.
		if( GameManager.tutorialIndex == 136 )
		{
			SkipTutorialComment();
			return;
		}
		
		// The localization key is built from the index, for example step 116 reads "TUTODIAL_116".
		string realMSGString = string.Format("TUTODIAL_{0}", GameManager.tutorialIndex);
		fullComment = Localization.Localize(realMSGString);
		
		labelTutorial.text = string.Empty;

		// Each step sets the dim background and chooses one of two guide characters: steps 109,
		// 117 and 132 to 135 use character 0, and step 116 uses character 1.
		switch(GameManager.tutorialIndex)
		{
		case 132:
		case 133:
		case 134:
		case 135:
		case 117:
		case 109:
			if( GameManager.tutorialIndex == 109 )
			{
				tutorialDimBG.alpha = 0.01f;	
			}
			if( GameManager.tutorialIndex == 117 )
			{
				NGUITools.SetActive( tutorialObject[2], false );
			}
			
			if( GameManager.tutorialIndex == 133 )
			{
				tutorialDimBG.alpha = 0.7f;
			}
			NGUITools.SetActive( tutorialCharacter[0], true );
			NGUITools.SetActive( tutorialCharacter[1], false );
			break;
		case 116:
			tutorialDimBG.alpha = 0.1f;
			NGUITools.SetActive( tutorialCharacter[0], false );
			NGUITools.SetActive( tutorialCharacter[1], true );
			break;
		}
		
		Invoke("LoadString", 0.1f);
	}

	/// <summary>
	/// Runs from Invoke; if the step was already skipped and finished it does nothing. Otherwise it
	/// shows the full text and finishes the step through SkipTutorialComment.
	/// </summary>
	void LoadString()
	{
		if ( mIsTutorialSkip && mIsTutorialComplete ){
			return;
		}
		
		labelTutorial.text = fullComment;
		
		SkipTutorialComment();
		
	}
	
	/// <summary>
	/// The first call in a step cancels the pending LoadString, shows the text, applies the step's
	/// effects and marks the step complete. A later call schedules TutorialCommentComplete after
	/// 0.2 s, which starts the next step.
	/// </summary>
	public void SkipTutorialComment()
	{
		if ( !mIsTutorialSkip ){
			mIsTutorialSkip = true;
			
			CancelInvoke("LoadString");
			
			labelTutorial.text = fullComment;
			
			switch(GameManager.tutorialIndex)
			{
			// Steps 109 and 117 show tutorialObject[1] and enable the key, which stops the step
			// chain and lets StartTutorialRace run.
			case 117:
			case 109:
				NGUITools.SetActive( tutorialObject[1], true );
				mIsTutorialEnableKey = true;
				break;
			case 116:
				NGUITools.SetActive( tutorialObject[0], true );
				NGUITools.SetActive( tutorialObject[2], true );
				// Advances the index, for example 116 → 117, so the next ShowTutorialComment shows
				// the following step.
				GameManager.tutorialIndex++;
				break;
			case 132:
			case 133:
			case 134:
			case 135:
				NGUITools.SetActive( tutorialObject[0], true );
				GameManager.tutorialIndex++;
				break;
			// The final step clears the stage progress table and plays the fade-out tweens on the
			// text and guide icon.
			case 136:
				mIsTutorialEnableKey = true;
				StageManager.instance.player_stage_current_table.GetStageCurrentTable().Clear();
				UITexture charIcon = tutorialCharacter[0].gameObject.transform.Find("GuideIcon").GetComponent<UITexture>();
				labelTutorial.gameObject.GetComponent<TweenAlpha>().Play(true);
				charIcon.gameObject.GetComponent<TweenAlpha>().Play(true);
				break;
			}
			
			mIsTutorialComplete = true;
		}else
		{
			Invoke("TutorialCommentComplete", 0.2f);
		}
	}

	/// <summary>
	/// Starts the next step only when the current one is complete, and cancels any repeated
	/// scheduling first.
	/// </summary>
	void TutorialCommentComplete(){
		if ( !mIsTutorialComplete ){
			return;
		}
		
		CancelInvoke("TutorialCommentComplete");
		
		ShowTutorialComment();
	}
	
	public void TutorialFinish()
	{
		NGUITools.SetActive( panelTutorial.gameObject, false );
		StartCoroutine( LoadUI("UIMain","Main") );
	}
	
	/// <summary>
	/// Allowed only after a step has enabled the key; it starts the garage for tutorialMission's
	/// race as a normal mission race.
	/// </summary>
	public void StartTutorialRace()
	{
		if( !mIsTutorialEnableKey ){
			return;
		}
		
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.BASIC );
		
		NGUITools.SetActive( panelTutorial.gameObject, false );

		StageManager.instance.raceNo = tutorialMission.raceNo;
		GameManager.raceMode = GameManager.RaceMode.RACE_MISSION;
		GameManager.isGarageMode = false;
		
		StartCoroutine( LoadUI("UIDualGarage","DualGarage") );
	}

	/// <summary>
	/// Hides every best-rank diamond, then reads property 504 of the player's stage or mission
	/// progress record into diamondCnt. 0 hides the rank sprite.
	/// </summary>
	void ShowMyBestClearRank()
	{
		for(int i = 0; i < m_spBestClearRankDiamond.Length; i++){
			m_spBestClearRankDiamond[i].gameObject.SetActive(false);
		}
		
		int diamondCnt = 0;
		
		if(StageManager.instance.isSpecialMission){
			
			player_mission_progress_info mission_progress_info = null;
			int missionNo = StageManager.instance.selectedSpecialMissionNo;
			
			StageManager.instance.specialMissionProgressTable.GetProgressTable().TryGetValue((Int16)missionNo, out mission_progress_info);
			
				
			if(mission_progress_info != null){
				diamondCnt = mission_progress_info.GetPropTable((short)504);
			}
						
		}else{
			
			player_stage_info playerStageInfo = null;
			int stageNo = StageManager.instance.stageNo;
			
			StageManager.instance.player_stage_table.GetStageTable().TryGetValue((Int16)stageNo, out playerStageInfo);
			
			if(playerStageInfo != null){
				diamondCnt = playerStageInfo.GetPropTable((short)504);
			}			
		} 
		

		
		if(diamondCnt == 0){
			m_spBestClearRank.gameObject.SetActive(false);
		}else{
			
			// The sprite name is diamondCnt - 1, for example diamondCnt 2 gives "ms_rank_1".
			m_spBestClearRank.spriteName = "ms_rank_" + (diamondCnt - 1);
			
			// The diamonds shown count from index 0 through Length - diamondCnt inclusive. With
			// five sprites, diamondCnt 2 gives fixedDiamond 3 and shows four diamonds, and
			// diamondCnt 1 shows all five.
			int fixedDiamond = (m_spBestClearRankDiamond.Length - diamondCnt);

			for(int i = 0; i <= fixedDiamond; i++){
				m_spBestClearRankDiamond[i].gameObject.SetActive(true);
			}

			// The extra background appears only for diamondCnt 1, the same value that shows every
			// diamond.
			if(diamondCnt == 1){
				m_spBestRankSBg.gameObject.SetActive(true);
			}else{
				m_spBestRankSBg.gameObject.SetActive(false);
			}
		}

		
	}
	
	/// <summary>
	/// Asks the server for the player's world rank and sets the click lock. Special missions pass
	/// the mission number in place of the stage number, and normal stages pass race 0.
	/// </summary>
	void ShowMyWorldRank()
	{
		
		int stageNo = StageManager.instance.stageNo;
		int raceNo = 0;
		enableClick = false;
		
		if(StageManager.instance.isSpecialMission){
			
			stageNo = StageManager.instance.selectedSpecialMissionNo;
			
			StageManager.instance.RequestSPMissionRaceWorldRanking(stageNo, OnWorldRank);
			
		}else{
			
			StageManager.instance.RequestStageRaceWorldRanking(stageNo, raceNo, OnWorldRank);
			
		}
	}
	
	/// <summary>
	/// Rank 0 shows the unranked label; otherwise the number shows as "#" + rank, for example
	/// "#57". On failure the ranking button is hidden and an error popup opens.
	/// </summary>
	void OnWorldRank(int result)
	{	
		if( result == (int)CONSTS.RESULT_SUCCESS )
		{
			int rank = StageManager.instance.playerStageWorldRankInfo.GetPlayerRank();
			
			if(rank == 0)
			{
				m_lbWorldRankCnt.gameObject.SetActive(false);
				m_lbSuffix.gameObject.SetActive(false);
				m_lbUnRanked.gameObject.SetActive(true);
			}else
			{
				m_lbWorldRankCnt.text = "#"+ rank;
				m_lbWorldRankCnt.gameObject.SetActive(true);
				m_lbSuffix.gameObject.SetActive(true);
				m_lbUnRanked.gameObject.SetActive(false);
			}
			
			m_goWorldRanking.SetActive( true );
		}else
		{
			m_goWorldRanking.SetActive( false );
			ShowErrorResult(result, false);
		}
	}

	//Common Function***************************************************
	#region Common Function
	public void ShowErrorResult(int resultCode, bool isBack)
	{
		string message = Localization.Localize("ERROR_POPUP_TITLE");
		string code = string.Format(Localization.Localize("ERROR_CODE"), resultCode);
		
		if( isBack )
		{
			popupUIManager.OpenSinglePopup( message, code, Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_BACK_SCENE );			
		}
		else
		{
			popupUIManager.OpenSinglePopup( message, code, Localization.Localize("OK"), (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_NORMAL );
		}
	}
	
	public void OnOkBtn(int popupType){
		enableClick = true;
	}
	
	/// <summary>
	/// For the clan mission popup the left button is the one labelled CANCEL, and it returns to the
	/// mission list.
	/// </summary>
	public void OnLeftBtn(int popupType){
		enableClick = true;
		
		if( popupType == (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_CHALLENGE_CLAN_MISSION ){
			
			if(StageManager.instance.isSpecialMission){
				StartCoroutine( LoadUI("UIMission","UISpecialMissionMain") );			
			}else{
				StartCoroutine( LoadUI("UIMission","Mission") );				
			}
		}
	}
	
	/// <summary>
	/// The right button, labelled OK in the clan mission popup, switches to the clan mission UI
	/// with no race mode set.
	/// </summary>
	public void OnRightBtn(int popupType){
		enableClick = true;
		
		if( popupType == (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_CHALLENGE_CLAN_MISSION ){			
			
			GameManager.defaultPath = GameManager.DefaultPath.DEFAULT_PATH_MISSION;			
			GameManager.raceMode = GameManager.RaceMode.RACE_NONE;
			
			StartCoroutine( LoadUI("UIClanMission","ClanMission") );
		} 
	}
	
	public void OnCloseBtn(int popupType){
		enableClick = true;

		if(popupType == (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_CHALLENGE_CLAN_MISSION)
		{
			if(StageManager.instance.isSpecialMission){
				StartCoroutine( LoadUI("UIMission","UISpecialMissionMain") );			
			}else{
				StartCoroutine( LoadUI("UIMission","Mission") );				
			}
		}
	}
	
	#endregion
	
	/// <summary>
	/// Must be paired with RemovePopupDelegate; LoadUI removes these handlers before it leaves the
	/// screen so this object stops receiving back-key and popup events.
	/// </summary>
	void AddPopupDelegate() 
	{
		BackKeyEventHandler.instance.onBackKeyEvent				+= OnBackKey;		
		popupUIManager.pushSinglePopupBtn						+= OnOkBtn;
		popupUIManager.pushChoosePopupLeftBtn					+= OnLeftBtn;
		popupUIManager.pushChoosePopupRightBtn					+= OnRightBtn;
		popupUIManager.pushPopupCloseBtn						+= OnCloseBtn;
	}
	
	void RemovePopupDelegate()
	{
		BackKeyEventHandler.instance.onBackKeyEvent				-= OnBackKey;		
		popupUIManager.pushSinglePopupBtn						-= OnOkBtn;
		popupUIManager.pushChoosePopupLeftBtn					-= OnLeftBtn;
		popupUIManager.pushChoosePopupRightBtn					-= OnRightBtn;	
		popupUIManager.pushPopupCloseBtn						-= OnCloseBtn;
	}

	/// <summary>
	/// Ignored during the tutorial or while locked. It records the row's race, sets the race mode
	/// for the current mission type and opens the garage.
	/// </summary>
	public void OnStartButtonClicked(GameObject target)
	{
		if( mIsOpenTutorial ){
			return;
		}
		
		if (!enableClick) return;
		enableClick = false;
		
		MissionStageItemManager mgr = target.GetComponent<MissionStageItemManager>();
		StageManager.instance.raceNo = mgr.raceNo;
		
		if(StageManager.instance.isSpecialMission){
			GameManager.raceMode = GameManager.RaceMode.RACE_SPECIAL_MISSION;
		}else{
			GameManager.raceMode = GameManager.RaceMode.RACE_MISSION;
		}
		GameManager.isGarageMode = false;
		
		StartCoroutine( LoadUI("UIDualGarage","DualGarage") );
	}

	void InitInstance()
	{
		// Depends on a scene object named "Panel-Popup" that carries a PopupUIManager.
		UIPanel popupPanel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();		
		popupUIManager								= popupPanel.GetComponent<PopupUIManager>() as PopupUIManager;		
		
		AddPopupDelegate();
		
		m_lbWorldRankCnt.gameObject.SetActive(false);
		
		InitButtons();
	
		
		if( StageManager.instance.isSpecialMission ){
			
			int missionNo = StageManager.instance.selectedSpecialMissionDifficultyNo;
			
			m_lbTitle.text =  StageManager.instance.GetDifficultString(missionNo);
			  
		}else
		{
			
			// Stage strings "101" and "102" are shown as the letters A and B; every other stage
			// shows its number string.
			if( StageManager.instance.stageNoString == "101" ){
				m_lbTitle.text = string.Format( Localization.Localize("MUI_STAGE_NO"), "A" );
			}else if( StageManager.instance.stageNoString == "102" ){
				m_lbTitle.text = string.Format( Localization.Localize("MUI_STAGE_NO"), "B" );
			}else{
				m_lbTitle.text = string.Format( Localization.Localize("MUI_STAGE_NO"), StageManager.instance.stageNoString );
			}
			
		}
		
		m_goHelp.SetActive(true);
		
		// The rank request and best-rank display run before the rows are built; the row animation
		// later releases the click lock set by ShowMyWorldRank.
		ShowMyWorldRank();
		ShowMyBestClearRank();
		
		if( StageManager.instance.isSpecialMission )
		{
			StartCoroutine( ShowSPMissionStage() );
		}else{
			StartCoroutine( ShowMissionStage() );
		}
		
	}
	
	
	
	/// <summary>
	/// The back and world-rank buttons get UIButtonMessage components at runtime that call these
	/// methods by name, so renaming OnBackButtonClicked or OnWorldRankClicked breaks the buttons
	/// without a compile error.
	/// </summary>
	void InitButtons()
	{
		UIButtonMessage buttonMessage = m_goBackButtonMain.AddComponent<UIButtonMessage>();
		buttonMessage.target 	   = gameObject;
		buttonMessage.functionName = "OnBackButtonClicked";	
		
		UIButtonMessage buttonMessage2 = m_goWorldRanking.AddComponent<UIButtonMessage>();
		buttonMessage2.target 	   = gameObject;
		buttonMessage2.functionName = "OnWorldRankClicked";
	}
	
	void OnBackButtonClicked(){
		if( mIsOpenTutorial ){
			return;
		}
		
		if (!enableClick) return;
		enableClick = false;
		
		StartCoroutine( BackButtonEffect() );
	}
	
	
	/// <summary>
	/// Shows the pressed sprite for 0.3 s before it navigates, so the press stays visible.
	/// </summary>
	IEnumerator BackButtonEffect()
	{
		m_spBackButtonPressed.gameObject.SetActive( true );
		
		yield return new WaitForSeconds(0.3f);
		
		m_spBackButtonPressed.gameObject.SetActive( false );
		
		if(StageManager.instance.isSpecialMission){
			StartCoroutine( LoadUI("UIMission","UISpecialMissionMain") );			
		}else{
			StartCoroutine( LoadUI("UIMission","Mission") );				
		}
	}
	
	public void OnWorldRankClicked(){
		
		// On normal stages the ranking is disabled during any tutorial and on stage 102; special
		// missions skip this check.
		if(!StageManager.instance.isSpecialMission){
			if( DataManager.instance.tutorial != 0 || StageManager.instance.stageNo == 102 ){
				return;
			}
		}
		
		if (!enableClick) return;
		enableClick = false;
		
		StartCoroutine( WorldRankButtonEffect() );
	}
	
	public void SetEnableClicked( bool enable )
	{
		enableClick = enable;
	}
	
	IEnumerator WorldRankButtonEffect()
	{
		m_spWordRankPressed.gameObject.SetActive( true );
		
		yield return new WaitForSeconds(0.3f);
		
		m_spWordRankPressed.gameObject.SetActive( false );

		StartCoroutine( LoadWorldRank("UIWorldRank","MissionWorldRank") );
	}

	/// <summary>
	/// Clears the mission animation flag so the next build uses the static row states, then unhooks
	/// the handlers before handing the screen to LoadMenuManager.
	/// </summary>
	public IEnumerator LoadUI(string bundleName, string assetName)
	{
        if (GameManager.needMissionAnimation)
        {
            GameManager.needMissionAnimation = false;	
        }
		
		RemovePopupDelegate();
		yield return StartCoroutine( LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasMission ) );		        
	}
	
	/// <summary>
	/// Unlike LoadUI, this keeps the popup and back-key handlers attached and does not clear the
	/// animation flag.
	/// </summary>
	IEnumerator LoadWorldRank(string bundleName, string assetName)
	{
		yield return StartCoroutine( LoadMenuManager.instance.LoadUI(bundleName, assetName, gameObject, atlasMission, null, false ) );
	}

	public void OnSPMBonusCloseClicked(){
		if (!enableClick) return;
		enableClick = false;
		
		StartCoroutine( SPMCloseBtnEffect() );
	}
	
	/// <summary>
	/// Releases the lock before closing the bonus popup and then shows the stage-clear buttons.
	/// </summary>
	IEnumerator SPMCloseBtnEffect()
	{
		m_goSPMBonusClosePressed.SetActive( true );
		
		yield return new WaitForSeconds(0.2f);
		
		m_goSPMBonusClosePressed.SetActive( false );
		
		enableClick = true;
		
		m_goSPMBonusPopup.SetActive(false);
		
		StageClearButtonActivate();
	}
	
	public void OnSPMBonusOKClicked(){
		if (!enableClick) return;
		
		StartCoroutine( SPMBonusOkClickEffect() );
	}
	
	IEnumerator SPMBonusOkClickEffect()
	{
		m_goSPMBonusOkPressed.SetActive( true );

		yield return new WaitForSeconds(0.1f);
		
		m_goSPMBonusOkPressed.SetActive( false );
		
		m_goSPMBonusPopup.SetActive(false);	
		StageClearButtonActivate();
	}
	
	/// <summary>
	/// Raised when the bonus open animation ends. It unlocks clicks, resets the bonus item type to
	/// 0 and sets StageManager.needSPMClearAnimation.
	/// </summary>
	public void OnSPMBonusAnimationEnd(){
		enableClick = true;
		
		StageManager.instance.spMissionBonusItemType = 0;	
		StageManager.instance.needSPMClearAnimation = true;
		
	}
	
	public void SuspendView()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	/// <summary>
	/// Re-enables clicks and refreshes the buy-card button. The button shows only when the gacha
	/// points cover property 513 of gacha entry 1; for example, price 100 and 350 points show a
	/// count of 3.
	/// </summary>
	public void ResumeView()
	{
		NGUITools.SetActive(gameObject, true);
		enableClick = true;
		game_gacha_info gachaInfo = DataManager.instance.gachaTableDictionary[(short)1];
		int cardPrice = gachaInfo.GetPropTable((short)513);
		
		if(cardPrice <= PlayerDataManager.instance.GetPlayerGachaPoint()) {
			int enableCouponCount = PlayerDataManager.instance.GetPlayerGachaPoint() / cardPrice;
			labelEnableCoupon.text = string.Format(Localization.Localize("STAGE_RESULT_COUPONBUY"), enableCouponCount);
			NGUITools.SetActive(btnBuyCard.gameObject, true);	
		}else {
			NGUITools.SetActive(btnBuyCard.gameObject, false);	
		}
	}
	
	public void BuyCarCard()
	{
		if (!enableClick) return;
		enableClick = false;
		
		StartCoroutine( SuspendUI() );
	}
	
	/// <summary>
	/// Opens the gacha UI through LoadMenuManager with this object and no atlas, without removing
	/// the handlers.
	/// </summary>
	IEnumerator SuspendUI()
	{
		yield return StartCoroutine( LoadMenuManager.instance.LoadUI("UIGacha","Gacha",
		                                                             gameObject, 
		                                                             null, 
		                                                             null, 
		                                                             false ));
	}
	
	#region StageClear
	/// <summary>
	/// Opens the results popup with the close and buy buttons hidden and the coupon count at "x 0".
	/// It then fills the rank animation, per-track ranks and diamonds; StartCouponRewardCounting
	/// continues the sequence.
	/// </summary>
	void ShowStageClear()
	{
		labelEnableCoupon.text = string.Empty;
		
		// Stages 1 to 10 send the matching completion event by offset, for example stage 3 sends
		// STAGE_01_COMPLETE + 2.
		if( StageManager.instance.stageNo >= 1 && StageManager.instance.stageNo <= 10)
		{
			PartytrackPlugIn.SendEvent( (PartytrackData.Activity)( (int)PartytrackData.Activity.STAGE_01_COMPLETE + (StageManager.instance.stageNo - 1) ) );
		}
		
		NGUITools.SetActive(panelStageClear.gameObject, true);
		NGUITools.SetActive(m_goReawrdCoupon, true);
		
		NGUITools.SetActive(btnClose.gameObject, false);
		NGUITools.SetActive(btnBuyCard.gameObject, false);

		NGUITools.SetActive(m_goSimpleWorldRankInStageClear, false);
		
		//---데이터 계산 ---
		m_lbRewardCouponCnt.text = string.Format("x {0:n0}", 0);
		
		if( StageManager.instance.isSpecialMission ){
			int missionNo = StageManager.instance.selectedSpecialMissionNo;
			// Indexes the progress table directly, so the selected mission's progress record must
			// be present.
			player_mission_progress_info curProgress_info = StageManager.instance.specialMissionProgressTable.GetProgressTable()[(short)missionNo];

			mTrackCount = curProgress_info.GetRaceProgressTable().Count;
		}else
		{
			player_stage_current_table_info player_stage_current_table = StageManager.instance.player_stage_current_table;
			mTrackCount = player_stage_current_table.GetStageCurrentTable().Count;
		}
		
		int worldRank = StageManager.instance.playerStageWorldRankInfo.GetPlayerRank();
		
		UILabel simpleLabelRank = m_goSimpleWorldRankInStageClear.transform.Find("Label_rank_value").GetComponent<UILabel>();
		simpleLabelRank.text = "#" + worldRank;
		
		mStageAchieveNo = StageManager.instance.curStageRank;
		
		SetStageAchieveRank();
		SetTrackRanking();
		SetDiamond();

		// Property 605 values 101 and 102 leave newStageNo alone; any other value sets it to that
		// value + 1 on normal stages only.
		int player_stage_no = StageManager.instance.player_stage_current_table.GetPropTable( (short)605 );
		
		switch( player_stage_no )
		{
		case 101:
		case 102:
			break;
		default:
			
			if ( !StageManager.instance.isSpecialMission ) {
				StageManager.instance.newStageNo = player_stage_no + 1;
			}
			break;
		}
		
	}
	
	/// <summary>
	/// Values outside 1 to 5 leave all three rank animations as they were. Ranks 3, 4 and 5 share
	/// one animation and set its sprite to "ms_rank_2" through "ms_rank_4".
	/// </summary>
	void SetStageAchieveRank()
	{
		switch( mStageAchieveNo )
		{
		case 1:
			m_goClearRankAni_S.SetActive( true );
			m_goClearRankAni_BCD.SetActive( false );
			m_goClearRankAni_A.SetActive( false );
			break;
		case 2:
			m_goClearRankAni_S.SetActive( false );
			m_goClearRankAni_BCD.SetActive( false );
			m_goClearRankAni_A.SetActive( true );
			break;
		case 3:
		case 4:
		case 5:
			m_goClearRankAni_S.SetActive( false );
			m_goClearRankAni_BCD.SetActive( true );
			m_goClearRankAni_A.SetActive( false );
			m_spBCD.spriteName = "ms_rank_" + (mStageAchieveNo - 1).ToString();
			break;
		default :
			break;
		}
	}
	
	/// <summary>
	/// Fills up to four track slots from keys 1 to mTrackCount in the progress table and hides the
	/// rest; each rank r uses sprite "ms_rank_" + (r - 1).
	/// </summary>
	void SetTrackRanking()
	{
		int trackRank = 0;
		
		for( int i = 0; i < 4; i++ )
		{
			if ( i < mTrackCount )
			{
				if(StageManager.instance.isSpecialMission){
					int missionNo = StageManager.instance.selectedSpecialMissionNo;
					player_mission_progress_info curProgress_info = StageManager.instance.specialMissionProgressTable.GetProgressTable()[(short)missionNo];
					trackRank = curProgress_info.GetRaceProgressTable()[(short)(i + 1)].GetPropTable((short)504);
				}else{
					player_stage_current_table_info player_stage_current_table = StageManager.instance.player_stage_current_table;
					
					player_stage_current_info player_current_info = player_stage_current_table.GetStageCurrentTable()[(short)(i + 1)];
					
					
					trackRank = player_current_info.GetPropTable((short)504);					
				}
				
				NGUITools.SetActive( uiTrackRankResult[i].gameObject, true );
				UISprite spTrackRank = uiTrackRankResult[i].gameObject.transform.Find("Result").Find("Rank").GetComponent<UISprite>();
				spTrackRank.spriteName = "ms_rank_" + (trackRank - 1);
			}else
			{
				NGUITools.SetActive( uiTrackRankResult[i].gameObject, false );
			}
		}
	}
	
	/// <summary>
	/// Shows diamonds at indices 0 through 5 - mStageAchieveNo inclusive: rank 1 shows all five,
	/// rank 3 shows three and rank 5 shows one.
	/// </summary>
	void SetDiamond()
	{
		int fixedDiaCnt = 5 - mStageAchieveNo;
		
		for( int i = 0; i < 5; i++ )
		{
			if ( i <= fixedDiaCnt )
			{
				m_goStageClearDiamonds[i].SetActive( true );
			}else
			{
				m_goStageClearDiamonds[i].SetActive( false );
			}
		}
	}
	
	/// <summary>
	/// Stops the clear animation component and counts the coupon label up from curRewardCount to
	/// the coupon diff. The looping coupon sound repeats every 0.125 s only when there is something
	/// to count.
	/// </summary>
	public void StartCouponRewardCounting()
	{
		m_aniStageComplete.enabled = false;
		
		totalRewardCount = StageManager.instance.playerMissionStageClearRewardCouponDiff;
		NGUITools.SetActive(m_goReawrdCoupon, true);
		
		isRewardEffect = true;
		ShowRewardGage();
		
		if( totalRewardCount != 0 ) {
			InvokeRepeating("PlayCouponGageSound", 0, 0.125f);	
		}
	}
	
	void PlayCouponGageSound()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.COUPON_LOOP );
	}
	
	/// <summary>
	/// Jumps the count to the total and finishes the sequence at once, only while counting is still
	/// running.
	/// </summary>
	public void SkipRewardGage()
	{
		if(isRewardEffect) {
			isRewardEffect = false;
			curRewardCount = totalRewardCount;
			RewardGageComplete();
		}
	}
	
	/// <summary>
	/// Adds one per call and reschedules itself 0.01 s later, so a total of 50 takes fifty calls
	/// before RewardGageComplete runs with the label at "x 50".
	/// </summary>
	void ShowRewardGage()
	{
		if(curRewardCount < totalRewardCount) {
			m_lbRewardCouponCnt.text = string.Format("x {0:n0}", curRewardCount);
			curRewardCount++;
			Invoke("ShowRewardGage", 0.01f);
		}else {
			isRewardEffect = false;
			RewardGageComplete();
		}
	}
	
	/// <summary>
	/// Outside tutorial 2 it cancels both scheduled calls and stops the loop sound. It then writes
	/// the final total and decides what follows: the tutorial close button, the stage 102 tutorial,
	/// a bonus popup, or the normal buttons.
	/// </summary>
	void RewardGageComplete()
	{
		if( DataManager.instance.tutorial != 2 ) {
			CancelInvoke("ShowRewardGage");
			CancelInvoke("PlayCouponGageSound");
			WrtSoundEffect.UISoundEffectPlayer.StopClip( WrtSoundEffect.EffectName.COUPON_LOOP );
		}
		
		m_lbRewardCouponCnt.text = string.Format("x {0:n0}", totalRewardCount);
		
		if( DataManager.instance.tutorial == 2 ) // 튜토리얼의 첫번째 스테이지 클리어
		{
			enableClick = true;
			PartytrackPlugIn.SendEvent(PartytrackData.Activity.FIRST_TUTORIAL_A_COMPLETE);
			labelEnableCoupon.text = string.Empty;
			
			NGUITools.SetActive(btnClose.gameObject, true);
			NGUITools.SetActive(btnBuyCard.gameObject, false);
			
		}
		else if( !StageManager.instance.isSpecialMission && StageManager.instance.stageNo == 102)
		{
			// Finishing stage 102 outside special missions starts tutorial step 132 and locks the
			// start and back buttons.
			mIsOpenTutorial = true;
			PartytrackPlugIn.SendEvent(PartytrackData.Activity.FIRST_TUTORIAL_B_COMPLETE);
			
			NGUITools.SetActive( panelTutorial.gameObject, true );
			foreach( GameObject go in tutorialObject )
			{
				NGUITools.SetActive( go, false );
			}
			mIsTutorialEnableKey = false;
			mIsTutorialComplete = true;
			GameManager.tutorialIndex = 132;
			ShowTutorialComment();
		}
		else
		{
			if( StageManager.instance.isSpecialMission )
			{
				// Only the three bonus item types listed open the bonus popup, each with its own
				// description key and goods sprite; any other type goes straight to the normal
				// buttons.
				switch(StageManager.instance.spMissionBonusItemType)
				{
				case 320:
					StartCoroutine( StartSPMOpenAnimation("MSG_DESC_COUPON", "goods_03") );
					break;
				case 730:
					StartCoroutine( StartSPMOpenAnimation("MSG_DESC_CLOVER", "goods_01") );
					break;
				case 314:
					StartCoroutine( StartSPMOpenAnimation("MSG_DESC_TROPHY" , "goods_02") );
					break;
				default :
					enableClick = true;
					StageClearButtonActivate();
					break;
				}
			}
			else
			{
				enableClick = true;
				StageClearButtonActivate();
			}
		}
	}
	
	/// <summary>
	/// Shows the close button and the small world rank, and shows the buy-card button with the
	/// affordable coupon count when gacha points cover the price, as in ResumeView.
	/// </summary>
	void StageClearButtonActivate()
	{
		game_gacha_info gachaInfo = DataManager.instance.gachaTableDictionary[(short)1];
		int cardPrice = gachaInfo.GetPropTable((short)513);
		
		NGUITools.SetActive(btnClose.gameObject, true);
		NGUITools.SetActive(m_goSimpleWorldRankInStageClear, true);
		
		if(cardPrice <= PlayerDataManager.instance.GetPlayerGachaPoint()) {
			int enableCouponCount = PlayerDataManager.instance.GetPlayerGachaPoint() / cardPrice;
			labelEnableCoupon.text = string.Format(Localization.Localize("STAGE_RESULT_COUPONBUY"), enableCouponCount);
			NGUITools.SetActive(btnBuyCard.gameObject, true);	
		}else {
			NGUITools.SetActive(btnBuyCard.gameObject, false);	
		}
	}
	#endregion

	/// <summary>
	/// Keeps clicks locked for the 0.7 s delay and the whole open animation; OnSPMBonusAnimationEnd
	/// releases them. The description combines the bonus count with the given key.
	/// </summary>
	IEnumerator StartSPMOpenAnimation(string popupDesc, string spriteName)
	{
		enableClick = false;
		yield return new WaitForSeconds(0.7f);
		
		string goods = string.Empty;
		goods = string.Format( Localization.Localize(popupDesc), StageManager.instance.spMissionBonusItemCount);
		m_lbSPMBonusDesc.text = string.Format( Localization.Localize("SUI_REWARD_POPUP_DESC"), goods );
		m_spSPMBonusGoods.spriteName = spriteName;
		
		m_goSPMBonusPopup.SetActive(true);
		
		m_aniSPMOpenAniHandler.onStopAnimation += OnSPMBonusAnimationEnd;
		m_aniSPMOpenAniHandler.Play();
	}
	
	/// <summary>
	/// Clears the current stage or mission progress records, then asks for a clan mission if a clan
	/// mission key is set, or otherwise returns to the mission list.
	/// </summary>
	public void CloseStageRanking()
	{
		if (!enableClick) return;
		enableClick = false;
		
		if(StageManager.instance.isSpecialMission){
			int missionNo = StageManager.instance.selectedSpecialMissionNo;
			StageManager.instance.specialMissionProgressTable.GetProgressTable()[(short)missionNo].GetRaceProgressTable().Clear();
		}else{
			StageManager.instance.player_stage_current_table.GetStageCurrentTable().Clear();
		}
		
		if(StageManager.instance.clanMissionKey > 0)
		{
			StageManager.instance.RequestMakeClanMission(OnMakeClanMission);			
		}
		else
		{
			if(StageManager.instance.isSpecialMission){
				StartCoroutine( LoadUI("UIMission","UISpecialMissionMain") );			
			}else{
				StartCoroutine( LoadUI("UIMission","Mission") );				
			}
		}	
	}
	
	void OnMakeClanMission(int result)
	{
		// On failure an error popup opens, and closing it unlocks clicks.
		if( result == (int)CONSTS.RESULT_SUCCESS ){
			// A positive clan mission number leads to a choice popup whose buttons are handled by
			// OnLeftBtn, OnRightBtn and OnCloseBtn; otherwise the screen returns to the mission
			// list.
			if( StageManager.instance.clanMissionNo > 0 ){
				WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.CLAN_MISSION );
				enableClick = false;
	      		popupUIManager.OpenChoosePopup(Localization.Localize("COMISSION_TITLE"), 
	                                            Localization.Localize("COMISSION_POPUP_STARTMISSION"), 
	                                            Localization.Localize("CANCEL"), 
	                                            Localization.Localize("OK"), 
	                                            (int)PopupUIManager.POPUP_TYPE.POPUP_ERR_CHALLENGE_CLAN_MISSION );
	      	}else
	      	{
				if(StageManager.instance.isSpecialMission){
					StartCoroutine( LoadUI("UIMission","UISpecialMissionMain") );			
				}else{
					StartCoroutine( LoadUI("UIMission","Mission") );				
				}
	      	}
		}else{
			ShowErrorResult(result, false);
		}
	}
	
	//stage clear info
	public void OnStageClearInfoClicked()
	{
		if (!enableClick) return;
		
		int stageCouponCnt = 0;
		int stageTrophyCnt = 0;
		
		if(StageManager.instance.isSpecialMission)
		{
			
			game_mission_info mission_info = null;
			int missionNo = StageManager.instance.selectedSpecialMissionNo;
			
			StageManager.instance.specialMissionTable.GetMissionTable().TryGetValue((Int16)missionNo, out mission_info);
			
			// For special missions the coupon base is mission property 390, and the normal trophy
			// sprite, check and label are hidden.
			stageCouponCnt = mission_info.GetPropTable((short)390);
			
			m_spCITrophyChecked.gameObject.SetActive(false);
			m_spCITrophy.gameObject.SetActive(false);
			m_lbCITrophyCnt.gameObject.SetActive(false);
			
			int maxTrophyCnt = mission_info.GetPropTable((short)744);
			
			player_mission_progress_info mission_progress_info = new player_mission_progress_info();
			// The out parameter replaces the newly created object with whatever the lookup
			// returns.
			StageManager.instance.specialMissionProgressTable.GetProgressTable((Int16)missionNo, out mission_progress_info);
			int curTrophyCnt = 0;
			
			if(mission_progress_info != null){
				curTrophyCnt = mission_progress_info.GetPropTable((short)742);
			}
			
			// Each special-mission marker i shows when i + 1 <= maxTrophyCnt and gets its check
			// when i + 1 <= curTrophyCnt. For example, max 3 and current 1 show three markers with
			// one checked.
			for(int i = 0; i < m_goCITrophySPMList.Length; i++){
				
				if((i + 1) <= maxTrophyCnt){
					m_goCITrophySPMList[i].SetActive(true);
					
					if((i + 1)<= curTrophyCnt){
						m_goCITrophySPMList[i].transform.Find("Sprite_check").gameObject.SetActive(true);
					}else{
						m_goCITrophySPMList[i].transform.Find("Sprite_check").gameObject.SetActive(false);
					}
				}else{
					m_goCITrophySPMList[i].SetActive(false);
				}
			}
			
			m_goCITrophySPM.SetActive(true);
			
		}
		else
		{
			game_stage_info stageInfo = null;
			
			int stageNo = StageManager.instance.stageNo;
			
			StageManager.instance.stage_table.GetStageTable().TryGetValue((Int16)stageNo, out stageInfo);
		
			// Normal stages use stage property 609 as the coupon base and the player's property
			// 504 as stageTrophyCnt.
			stageCouponCnt = stageInfo.GetPropTable((short)609);
			
			player_stage_info playerStageInfo = null;
			
			StageManager.instance.player_stage_table.GetStageTable().TryGetValue((Int16)stageNo, out playerStageInfo);
			
			if(playerStageInfo != null) stageTrophyCnt = playerStageInfo.GetPropTable((short)504);
			
			m_goCITrophySPM.SetActive(false);
			
			// Places the five reward rows 60 units apart from y = 150 down to -90.
			m_goCIRewardList[0].transform.localPosition = new Vector3(  0, 150 , 0);
			m_goCIRewardList[1].transform.localPosition = new Vector3(  0,  90 , 0);
			m_goCIRewardList[2].transform.localPosition = new Vector3(  0,  30 , 0);
			m_goCIRewardList[3].transform.localPosition = new Vector3(  0, -30 , 0);
			m_goCIRewardList[4].transform.localPosition = new Vector3(  0, -90 , 0);
		}
		
		
		int stageCouponDiff;
		
		for(int i = 0; i < 5; i++)
		{
			
			// Rounds a tenth of the base to the nearest multiple of 10, with 5 rounding up. For
			// example, base 250 gives 25 and then 30, and base 120 gives 12 and then 10.
			stageCouponDiff = (int)(stageCouponCnt * 0.1f);
			
			if ( stageCouponDiff % 10 < 5 ) {
				stageCouponDiff = stageCouponDiff + ( -(stageCouponDiff % 10) );
			}else {
				stageCouponDiff = stageCouponDiff + ( 10 - (stageCouponDiff % 10) );
			}
			
			// Row i adds the step (4 - i) times: base 250 with step 30 gives 370, 340, 310, 280
			// and 250 from row 0 to row 4.
			int stageCouponFixedCnt = stageCouponCnt + (stageCouponDiff * (5 - (i + 1)));
			
			m_lbCICouponCnt[i].text = stageCouponFixedCnt.ToString();
		}
		
		m_lbCITrophyCnt.text = DataManager.instance.gameConfigInfo.GetPropTable((short)20001).ToString();
		
		// On normal stages a stageTrophyCnt of 1 shows the check and dims the trophy sprite and
		// label to 0.4 alpha.
		if(stageTrophyCnt == 1 && !StageManager.instance.isSpecialMission){
			m_spCITrophyChecked.gameObject.SetActive(true);
			m_spCITrophy.alpha = 0.4f;
			m_lbCITrophyCnt.alpha = 0.4f;
		}else{
			m_spCITrophyChecked.gameObject.SetActive(false);
		}
		
		enableClick = true;
		
		m_goPanelClearInfo.SetActive(true);
	}
	
	public void OnStageClearInfoCloseClicked()
	{
		m_goPanelClearInfo.SetActive(false);
	}
}
