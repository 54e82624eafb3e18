/*
 * Drives the mission result screen after a race. SetResult fills the header, rank badge, goal text
 * and experience bars, and stores the level, slider, coin and card values that later steps read.
 * EndSpriteResultAnimation then starts a chain of coroutines. The experience bar fills first, then
 * the coin count runs, then the experience card count, and last either the level-up popup or the
 * exit buttons appear. The shared clickEnable flag gates the back key and the buttons. Leaving may
 * first reload league data, then CloseMissionResultUI calls the race-to-main transition and drops
 * the back-key handler.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;
using Common;
using PopupManager = PopupUIManager;

public class MissionResultHandler : MonoBehaviour
{
	public UILabel labelExpDetail;
	public UILabel labelGainCoinValue;
	public UILabel labelGainExpCardValue;
	public UILabel labelGoalResultValue;	
	public UILabel labelGoalValue;
	public UILabel labelLVAfter;
	public UILabel labelLVBefore;
	public UILabel labelResult;
	public UILabel labelButtonOk;
	public UISlider sliderExpAfter;
	public UISlider sliderExpBefore;
	public UISprite spriteLvUp;
	public UISprite spriteOkButtonPressed;
	public UISprite spriteRetryButtonPressed;

	public GameObject m_goHeaderSuccess;
	public GameObject m_goHeaderFail;

	public GameObject m_goResultRank_A;
	public GameObject m_goResultRank_BCD;
	public UISprite m_spBCD;
	public GameObject m_goResultRank_S;

	public GameObject goAchieveTimeGap;
	public UILabel labelResultTime;
	public UILabel labelGapTime;	

	/// <summary>
	/// Level before the race, kept unchanged for the level-up popup's unlock comparisons, while
	/// mBeforeLvl is advanced by RunExpTimer each time the bar wraps.
	/// </summary>
	private int mStaticBeforeLvl = 0;
	private int mBeforeLvl = 0;
	private int mAfterLvl = 0;
	/// <summary>
	/// Fill fractions in the 0 to 1 range for the animated bar: the before value is stepped toward
	/// the after value, and in the level-up case it starts at the old level's fraction rather than
	/// the slider's 0.
	/// </summary>
	private float mBeforeTuningSlideValue = 0;
	private float mAfterTuningSlideValue = 0;
	private bool mIsMissionSuccess = false;
	private bool mIsLvUp = false;
	private bool mIsMaxLv = false;
	private PopupUIManager popupUIManager;

	public GameObject spriteButtonRetry;
	public GameObject spriteButtonOK;

	/// <summary>
	/// Guards the back key and the buttons; most handlers clear it on a press, so a second press is
	/// ignored until a later step sets it again.
	/// </summary>
	private bool m_clickEnable = false;
	public bool clickEnable
	{
		get
		{
			return m_clickEnable;
		}
		set
		{
			m_clickEnable = value;
		}
	}
	
	/// <summary>
	/// Both must be non-null for a failed mission to open the limited shop instead of the normal
	/// buttons.
	/// </summary>
	game_limited_item_info mLimitItemInfo;
	game_item_info mLimitItemDetailInfo;

	int m_coinValue = 0;
	int m_expCardValue = 0;
	/// <summary>
	/// Current value of the coin count-up; nothing in this class sets it back to 0, and
	/// SkipCoinAnimation treats 0 as not yet started.
	/// </summary>
	int m_coinAniValue = 0;

	LimitShopUIManager limitShopManager;

	public GameObject m_goLevelUpPopup;
	public UILabel m_lbLvPopupLevelValue;
	public UILabel m_lbLvPopupRentalValue;
	public UILabel m_lbLvPopupCoinBonusValue;
	public UILabel m_lbLvPopupUnlockInfo;
	public UISprite m_spLvPopupOkBtnPressed;
	public UISprite m_spBeamEffect;

	/// <summary>
	/// Parallel lists read by StartStringEffect: the label at index i gets the string at the same
	/// index, so the string list must be at least as long as the label list.
	/// </summary>
	List<UILabel> m_effectLabelList = new List<UILabel>();
	List<string> m_effectAfterStringList = new List<string>();

	void Start()
	{
		// The scene must contain an object named Panel-Popup that carries both UIPanel and
		// PopupUIManager.
		UIPanel popupUIPanel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
		popupUIManager = popupUIPanel.GetComponent<PopupUIManager>();
		
		// Paired with the unsubscribe in CloseMissionResultUI, so the handler stays registered
		// until the screen is left.
		BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;
	}

	void Update()
	{
	}

	void OnBackKey()
	{
		// Clearing the flag first turns repeated back presses into no-ops while the chosen action
		// runs.
		if( !m_clickEnable ) return;
		m_clickEnable = false;

		if(m_goLevelUpPopup.activeInHierarchy)
		{
			CloseLevelUpPopup();
		}
		else if( ( limitShopManager != null ) && ( limitShopManager.isOpenShop == true ) )
		{
			// While the limited shop is open the back key does nothing here; the flag is restored
			// so a later press still works.
			m_clickEnable = true;
		}
		else
		{
			OkButtonAction();
		}

	}

	/// <summary>
	/// Fills the whole result screen in one call and records the fields that RunExpTimer, the
	/// count-up coroutines and ShowButtons read later.
	/// </summary>
	public void SetResult(RaceMode mode, bool success, int rank, int lap, int oldLv, int newLv, int oldExp, int newExp, int oldLimitExp, int curLimitExp, int newLimitExp, int coin, int conditionLap, int conditionRank, game_limited_item_info limitedItemInfo, game_item_info limitedItemDetailInfo, int lackTime, int expCardValue)
	{		
		// Race time in seconds converted to whole milliseconds by truncation, e.g. 83.4567 s
		// becomes 83456.
		int raceTimeMilliSec = (int) (RaceManager.instance.raceData.raceTime[0]._PlainValue * 1000); 
		short stageNo = (short) StageManager.instance.raceNo;

		mIsMissionSuccess = success;

		mLimitItemInfo = limitedItemInfo;
		mLimitItemDetailInfo = limitedItemDetailInfo;

		if( success )
		{
			int gotRank = 0;

			// The best rank comes from the special-mission progress table or the regular stage
			// table, both indexed by the current race number.
			if(StageManager.instance.isSpecialMission)
			{
				int missionNo = StageManager.instance.selectedSpecialMissionNo;
				gotRank = StageManager.instance.specialMissionProgressTable.GetProgressTable()[(short)missionNo].GetRaceProgressTable()[stageNo].GetPropTable(SpecialMissionRaceProgress.Index.ACHIEVE_HIGHEST_FLAG_);
			}
			else
			{
				gotRank = StageManager.instance.player_stage_current_table.GetStageCurrentTable()[stageNo].GetPropTable (PlayerStageCurrent.Index.ACHIEVE_HIGHEST_FLAG_);
			}

			labelResultTime.text = Util.RaceTimeToString(raceTimeMilliSec);

			// Picks the rank badge sprite and the text giving the time still needed for the next
			// rank; FIRST shows the separate badge object with no gap text. If no case matches,
			// the badges and gap text keep their previous state.
			switch (gotRank)
			{
			case (int)PlayerStageCurrent.AchieveHighestFlag_.S_RANK:
				m_spBCD.spriteName = "ms_rank_1";
				labelGapTime.text = string.Format(Localization.Localize("RUI_MISSION_RANKCOUNTER"), "S", Util.RaceTimeToString(lackTime));
				m_goResultRank_A.SetActive( true );
				m_goResultRank_BCD.SetActive( false );
				m_goResultRank_S.SetActive( false );
				break;
			case (int)PlayerStageCurrent.AchieveHighestFlag_.A_RANK:
				m_spBCD.spriteName = "ms_rank_2";
				labelGapTime.text = string.Format(Localization.Localize("RUI_MISSION_RANKCOUNTER"), "A", Util.RaceTimeToString(lackTime));
				m_goResultRank_A.SetActive( false );
				m_goResultRank_BCD.SetActive( true );
				m_goResultRank_S.SetActive( false );
				break;
			case (int)PlayerStageCurrent.AchieveHighestFlag_.B_RANK:
				m_spBCD.spriteName = "ms_rank_3";
				labelGapTime.text = string.Format(Localization.Localize("RUI_MISSION_RANKCOUNTER"), "B", Util.RaceTimeToString(lackTime));
				m_goResultRank_A.SetActive( false );
				m_goResultRank_BCD.SetActive( true );
				m_goResultRank_S.SetActive( false );
				break;
			case (int)PlayerStageCurrent.AchieveHighestFlag_.C_RANK:
				m_spBCD.spriteName = "ms_rank_4";
				labelGapTime.text = string.Format(Localization.Localize("RUI_MISSION_RANKCOUNTER"), "C", Util.RaceTimeToString(lackTime));
				m_goResultRank_A.SetActive( false );
				m_goResultRank_BCD.SetActive( true );
				m_goResultRank_S.SetActive( false );
				break;
			case (int)PlayerStageCurrent.AchieveHighestFlag_.FIRST:
				m_spBCD.spriteName = "ms_rank_0";
				labelGapTime.text = string.Empty;
				m_goResultRank_A.SetActive( false );
				m_goResultRank_BCD.SetActive( false );
				m_goResultRank_S.SetActive( true );
				break;
			}

			// Hidden here and shown again by ShowButtons only when the gap text is non-empty.
			goAchieveTimeGap.SetActive(false);

			labelResult.text = Localization.Localize("RUI_MISSION_SUCCESS");
			labelResult.color = new Color(0.882352948f, 0.682352960f, 0.180392161f); // ＃E1AE2E
			labelButtonOk.text = Localization.Localize("RUI_BUTTON_OK");
		}
		else
		{
			// リタイアだったら「ミッション達成」アニメーションをしないように
			GameManager.needMissionAnimation = false;
			
			labelResult.text = Localization.Localize("RUI_MISSION_FAIL");
			labelResult.color = new Color(0.498039216f, 0.498039216f, 0.498039216f); // ＃7F7F7F
			labelButtonOk.text = Localization.Localize("RUI_BUTTON_COMPLETE");
			m_spBCD.spriteName = string.Empty;
		}
		
		// Both exit buttons stay hidden until ShowButtons runs at the end of the animation chain.
		spriteButtonRetry.SetActive(false);
		spriteButtonOK.SetActive(false);

		UILabel goalResultLabelSuffix = null;

		// Rank-based modes show the finishing rank with an ordinal suffix, lap-based modes show
		// the lap count with a lap suffix, and other modes clear the goal text.
		switch (mode)
		{
		case RaceMode.Boss:
			labelGoalValue.text = string.Format(Localization.Localize("CONDITION_1"), conditionRank.ToString(), conditionLap.ToString());
			labelGoalResultValue.text = rank.ToString();
			goalResultLabelSuffix = labelGoalResultValue.transform.Find("Label_suffix_th").GetComponent<UILabel>();
			goalResultLabelSuffix.gameObject.SetActive(true);
			// Only 1, 2 and 3 get their own suffix; every other rank, including 11 to 13 and 21,
			// gets TH.
			switch (rank)
			{
			case 1:
				goalResultLabelSuffix.text = "ST";
				break;
			case 2:
				goalResultLabelSuffix.text = "ND";
				break;
			case 3:
				goalResultLabelSuffix.text = "RD";
				break;
			default:
				goalResultLabelSuffix.text = "TH";
				break;
			}
			break;
		case RaceMode.Normal:
			labelGoalValue.text = string.Format(Localization.Localize("CONDITION_2"), conditionRank.ToString(), conditionLap.ToString());
			labelGoalResultValue.text = rank.ToString();
			goalResultLabelSuffix = labelGoalResultValue.transform.Find("Label_suffix_th").GetComponent<UILabel>();
			goalResultLabelSuffix.gameObject.SetActive(true);
			switch (rank)
			{
			case 1:
				goalResultLabelSuffix.text = "ST";
				break;
			case 2:
				goalResultLabelSuffix.text = "ND";
				break;
			case 3:
				goalResultLabelSuffix.text = "RD";
				break;
			default:
				goalResultLabelSuffix.text = "TH";
				break;
			}
			break;
		case RaceMode.Elimination:
		case RaceMode.TimeExtend:
		case RaceMode.Reverse:
			labelGoalValue.text = string.Format(Localization.Localize("CONDITION_3"), conditionLap.ToString());
			labelGoalResultValue.text = lap.ToString();
			goalResultLabelSuffix = labelGoalResultValue.transform.Find("Label_suffix_lab").GetComponent<UILabel>();
			goalResultLabelSuffix.gameObject.SetActive(true);
			break;
		default:
			labelGoalValue.text = string.Empty;
			break;
		}

		// The branches below set the bar label and both sliders from experience totals; a fraction
		// is the experience above the level's floor divided by the width of the level.
		labelLVBefore.text = oldLv.ToString();

		mStaticBeforeLvl = oldLv;
		mBeforeLvl = oldLv;
		mAfterLvl = newLv;

		if (newLv == 1) // 超越by倒されてレベルが１になっちゃった場合(Lv0は存在しない)
		{
			// Here the label shows newExp itself rather than its offset from oldLimitExp.
			labelExpDetail.text = string.Format("{0}/{1} [5A99E8](+{2})[-]", newExp, (newLimitExp - oldLimitExp), newExp - oldExp);
			sliderExpBefore.value = (float)(oldExp - oldLimitExp)/(float)(newLimitExp - oldLimitExp);
			sliderExpAfter.value = (float)(newExp - oldLimitExp)/(float)(newLimitExp - oldLimitExp);
			mAfterTuningSlideValue = sliderExpAfter.value;
			mBeforeTuningSlideValue = sliderExpBefore.value;
		}
		else if (newExp == 0) // 最大レベル処理
		{
			labelExpDetail.text = string.Empty;
			sliderExpBefore.value = 1;
			sliderExpAfter.value = 1;
			mAfterTuningSlideValue = sliderExpAfter.value;
			mBeforeTuningSlideValue = sliderExpBefore.value;
			
			// At max level RunExpTimer skips the level-table lookup, and the bar sounds are not
			// played.
			mIsMaxLv = true;
		}
		else if (oldLv == newLv) // 通常はここに入る
		{
			// Example: floor 100, next floor 300, old 150, new 250 gives the label 150/200 (+100),
			// before 0.25 and after 0.75.
			labelExpDetail.text = string.Format("{0}/{1} [5A99E8](+{2})[-]", newExp - oldLimitExp, (newLimitExp - oldLimitExp), newExp - oldExp);
			sliderExpBefore.value = (float)(oldExp - oldLimitExp)/(float)(newLimitExp - oldLimitExp);
			sliderExpAfter.value = (float)(newExp - oldLimitExp)/(float)(newLimitExp - oldLimitExp);
			mAfterTuningSlideValue = sliderExpAfter.value;
			mBeforeTuningSlideValue = sliderExpBefore.value;
		}
		else // レベルが上がる場合
		{
			mIsLvUp = true;
			// Example: old floor 100, current floor 300, next floor 600, old 250, new 400 gives
			// 100/300 (+150). The visible before bar is 0, while the animation starts at 150/200 =
			// 0.75, fills to 1, wraps and stops at 100/300.
			labelExpDetail.text = string.Format("{0}/{1} [5A99E8](+{2})[-]", (newExp - curLimitExp), (newLimitExp - curLimitExp), newExp - oldExp);
			sliderExpBefore.value = 0;
			sliderExpAfter.value = (float)(newExp - curLimitExp)/(float)(newLimitExp - curLimitExp);
			mAfterTuningSlideValue = sliderExpAfter.value;
			mBeforeTuningSlideValue = (float)(oldExp - oldLimitExp) / (float)(curLimitExp - oldLimitExp);
		}

		if( success )
		{
			m_goHeaderFail.SetActive(false);
			m_goHeaderSuccess.SetActive(true);
		}
		else
		{
			m_goHeaderFail.SetActive(true);
			m_goHeaderSuccess.SetActive(false);
			m_goResultRank_A.SetActive( false );
			m_goResultRank_BCD.SetActive( false );
			m_goResultRank_S.SetActive( false );
		}
		// Stored for the count-up coroutines; nothing is shown for them yet.
		m_coinValue = coin;
		m_expCardValue = expCardValue;

		// Enables the back key from this point on, before the animations have run.
		clickEnable = true;
	}

	/// <summary>
	/// Plays the success or failure sound and asks the parent's RaceResultPanelAnimationStarter to
	/// shake this panel, so the parent must carry that component.
	/// </summary>
	void StartShakeAnimation()
	{
		// 成功の時の音
		if (mIsMissionSuccess)
		{
			WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.SUCCESS_WIN);
		}
		else
		{
			WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.FAIL_LOSE);
		}
		
		RaceResultPanelAnimationStarter panelStarter = (this.transform.parent).gameObject.GetComponent<RaceResultPanelAnimationStarter>();
		panelStarter.StartShakeAnimation(this.gameObject);
	}

	/// <summary>
	/// Entry point of the animation chain: experience bar, then coins, then experience cards, then
	/// the popup or the buttons.
	/// </summary>
	public void EndSpriteResultAnimation()
	{
		StartExpSlideEffect();
	}
	
	/// <summary>
	/// Jumps the coin count to its final value; it does nothing while the counter is still 0, which
	/// is before the first step has added to it.
	/// </summary>
	public void SkipCoinAnimation()
	{
		if( m_coinAniValue == 0 ) return;
		m_coinAniValue = m_coinValue;
	}

	/// <summary>
	/// Counts the coin label up in steps of 5 with a short wait per step, then writes the exact
	/// total because the steps can overshoot. Example: 12 coins shows 0, 5, 10, then 12.
	/// </summary>
	IEnumerator StartCoinAnimation()
	{
		WrtSoundEffect.UISoundEffectPlayer.PlayLoopClip(WrtSoundEffect.EffectName.GET_COIN_LOOP, 1f, gameObject);

		while(m_coinAniValue <= m_coinValue)
		{
			yield return new WaitForSeconds(0.001f);
			labelGainCoinValue.text = m_coinAniValue.ToString();
			m_coinAniValue += 5;
		}

		labelGainCoinValue.text = m_coinValue.ToString();
	
		// Stops the loop sound started above on this game object before chaining to the card
		// count.
		WrtSoundEffect.UISoundEffectPlayer.StopLoopClip(gameObject);

		yield return new WaitForSeconds(0.1f);
		StartCoroutine(StartExpCardAnimation());
	}

	/// <summary>
	/// Same count-up in steps of 50 for the experience card value, so 120 shows 0, 50, 100, then
	/// 120. It then chooses between the level-up popup and the buttons.
	/// </summary>
	IEnumerator StartExpCardAnimation()
	{
		int exp = 0;
		WrtSoundEffect.UISoundEffectPlayer.PlayLoopClip(WrtSoundEffect.EffectName.GET_COIN_LOOP, 1f, gameObject);
		while(exp <= m_expCardValue)
		{
			yield return new WaitForSeconds(0.001f);
			labelGainExpCardValue.text = exp.ToString();
			exp += 50;
		}
		labelGainExpCardValue.text = m_expCardValue.ToString();

		WrtSoundEffect.UISoundEffectPlayer.StopLoopClip(gameObject);

		if (mIsLvUp)
		{
			yield return new WaitForSeconds(0.3f);
			ShowLevelUpPopup();
		}
		else
		{
			yield return new WaitForSeconds(0.3f);
			ShowButtons();
		}

	}

	/// <summary>
	/// Last step of the chain. Success shows only OK. A failure opens the limited shop, the tuning
	/// tutorial prompt, or OK plus retry, checked in that order.
	/// </summary>
	void ShowButtons()
	{
		if (mIsMissionSuccess)
		{
			clickEnable = true;
			spriteButtonOK.SetActive(true);
			
			// The gap text is empty after a FIRST rank, so the time-gap panel stays hidden then.
			if( labelGapTime.text.Length > 0 )
			{
				goAchieveTimeGap.SetActive(true);
			}
		}
		else if ((mLimitItemInfo != null) && (mLimitItemDetailInfo != null))
		{
			// ショップGo!
			ShowOpenLimitedShopPopup();
		}
		else if ((DataManager.instance.tutorial == 0) && (DataManager.instance.tutorialEx == 1))
		{
			// チュートリアル時
			popupUIManager.pushChoosePopupLeftBtn += OnLeftBtn;
			// These subscriptions are removed through RemoveChoosePopupDelegate by whichever of
			// the three handlers fires first.
			popupUIManager.pushChoosePopupRightBtn += OnRightBtn;
			popupUIManager.pushPopupCloseBtn += OnCloseBtn;
			
            // Clicks stay off while the tutorial prompt is open; CancelTuningTutorial turns them
            // back on.
            clickEnable = false;

			popupUIManager.OpenChoosePopup(
				Localization.Localize("TUTO_POPUP_TITLE"),
				string.Format(Localization.Localize("TUTO_POPUP_START"), 500),
				Localization.Localize("CANCEL"),
				Localization.Localize("OK"),
				(int)PopupManager.TutorialPopup.TUTORIAL_TUNING
				);
		}
		else
		{
			clickEnable = true;
			spriteButtonOK.SetActive(true);
			spriteButtonRetry.SetActive(true);
		}
	}
	
	/// <summary>
	/// Callback for the tutorial tuning request; the result code is ignored and the normal OK and
	/// retry buttons appear.
	/// </summary>
	public void CancelTuningTutorial(int result)
	{
		clickEnable = true;
		spriteButtonOK.SetActive(true);
		spriteButtonRetry.SetActive(true);
	}

	/// <summary>
	/// Cancel and close both send the tutorial tuning request and show the buttons through its
	/// callback; only the right button leaves to start the tuning tutorial.
	/// </summary>
	public void OnLeftBtn(int popupType)
	{
		RemoveChoosePopupDelegate();
		
		if (popupType == (int)PopupManager.TutorialPopup.TUTORIAL_TUNING)
        {
			GarageDataManager.instance.RequestTutorialTuning(true, CancelTuningTutorial);			
		}
	}

	public void OnRightBtn(int popupType)
	{
		RemoveChoosePopupDelegate();
		
		if (popupType == (int)PopupManager.TutorialPopup.TUTORIAL_TUNING)
        {
			// Flags set before leaving: retry the race and start the tuning tutorial.
			GameManager.isRaceRetry = true;
			GarageDataManager.isStartTuningTutorial = true;
			CloseMissionResultUI();
		}
	}
	
	public void OnCloseBtn(int popupType)
	{
		RemoveChoosePopupDelegate();
		
		if (popupType == (int)PopupManager.TutorialPopup.TUTORIAL_TUNING)
		{
			GarageDataManager.instance.RequestTutorialTuning(true, CancelTuningTutorial);			
		}
	}

	private void RemoveChoosePopupDelegate()
	{
		popupUIManager.pushChoosePopupLeftBtn -= OnLeftBtn;
		popupUIManager.pushChoosePopupRightBtn -= OnRightBtn;
		popupUIManager.pushPopupCloseBtn -= OnCloseBtn;
	}

	/// <summary>
	/// The experience sounds are skipped at max level, where the bar is already full; the coroutine
	/// is started by name, as are its own restarts.
	/// </summary>
	void StartExpSlideEffect()
	{
		if (!mIsMaxLv)
		{
			WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.EXP_START);
			WrtSoundEffect.UISoundEffectPlayer.PlayLoopClip(WrtSoundEffect.EffectName.EXP_LOOP, 1f, gameObject);
		}
		StartCoroutine("RunExpTimer");
	}

	/// <summary>
	/// Runs one step per frame and restarts itself instead of looping. While levels remain to
	/// cross, the before bar climbs by 0.01 to 1, resets to 0 and the level goes up. Once levels
	/// match it climbs to the after fraction, plays the end sound and chains to the coin count.
	/// </summary>
	IEnumerator RunExpTimer()
	{
		Dictionary<Int16, game_player_level_info> levelTable = DataManager.instance.gamePlayerLevelInfo;
		float expectMaxExp = 0;
		float expectMinExp = 0;
		
		if (mIsMaxLv)
		{
			// Pinning the level sends the code below straight to the finishing path, because both
			// fractions are already 1.
			mAfterLvl = mBeforeLvl;
			labelExpDetail.text = string.Format("");
		}
		else
		{
			// The label is rebuilt each step from the level table: level width times the current
			// fraction, so floors 300 and 600 at 0.5 show 150/300. Both levels must exist in the
			// table.
			expectMinExp = levelTable[(Int16)mBeforeLvl].GetPropTable(PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE);
			expectMaxExp = levelTable[(Int16)(mBeforeLvl + 1)].GetPropTable(PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE);
			labelExpDetail.text = string.Format("{0}/{1}", (int)((expectMaxExp - expectMinExp) * mBeforeTuningSlideValue), (expectMaxExp - expectMinExp));
		}
		

		if (mBeforeLvl < mAfterLvl)
		{
			// While levels remain to cross, the after bar is held full.
			sliderExpAfter.value = 1;
			if (mBeforeTuningSlideValue >= 1)
			{
				mBeforeTuningSlideValue = 0;
				sliderExpBefore.value = mBeforeTuningSlideValue;
				yield return 0;
					
				mBeforeLvl++;
				StartCoroutine("RunExpTimer");
			}
			else
			{
				sliderExpBefore.value = mBeforeTuningSlideValue;
				mBeforeTuningSlideValue += 0.01f;
				yield return 0;
				
				StartCoroutine("RunExpTimer");
			}
		}
		else
		{
			sliderExpAfter.value = mAfterTuningSlideValue;
			if (mBeforeTuningSlideValue >= mAfterTuningSlideValue)
			{
				mBeforeTuningSlideValue = mAfterTuningSlideValue;
				sliderExpBefore.value = mBeforeTuningSlideValue;
				
				if (!mIsMaxLv)
				{
					WrtSoundEffect.UISoundEffectPlayer.StopLoopClip(gameObject);
					WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.EXP_END);
				}
				// A short pause with the final bar before the level text updates and the level-up
				// badge appears.
				yield return new WaitForSeconds(0.5f);
				labelExpDetail.text = string.Empty;
				labelLVBefore.text = mAfterLvl.ToString();
				if (mIsLvUp)
				{
					WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.USER_LEVEL_UP);
					spriteLvUp.gameObject.SetActive(true);
				}
				StartCoroutine(StartCoinAnimation());
			}
			else
			{
				sliderExpBefore.value = mBeforeTuningSlideValue;
				mBeforeTuningSlideValue += 0.01f;
				yield return 0;
				
				StartCoroutine("RunExpTimer");
			}
		}
		
	}

	/// <summary>
	/// Finds the shop panel by its full hierarchy path, so that path must exist; the
	/// purchase-result callback brings the buttons back.
	/// </summary>
	void ShowOpenLimitedShopPopup()
	{
		limitShopManager = GameObject.Find("RaceResult(Clone)/UI Root/Camera/Panel-LimitSellerPopup").GetComponent<LimitShopUIManager> ();
		limitShopManager.buyLimiteItemResult += ShowLimiteItemResult;

		limitShopManager.OpenLimiteShop (mLimitItemInfo, mLimitItemDetailInfo);
	}
	
	void ShowLimiteItemResult()
	{
		// The handler removes itself, so a later shop opening does not call it twice.
		limitShopManager.buyLimiteItemResult -= ShowLimiteItemResult;

		clickEnable = true;
		spriteButtonOK.SetActive(true);
		spriteButtonRetry.SetActive(true);
	}
	
	public void RetryReloadLeagueData()
	{
		StartCoroutine(LeagueManager.instance.ReloadLeagueData(OnReloadLeagueData));
	}
	
	private void RemovePopupDelegate()
	{
		popupUIManager.pushSinglePopupBtn -= OnOkBtn;
	}
	
	public void OnOkBtn(int popupType)
	{
		RemovePopupDelegate();
		
		RetryReloadLeagueData();
	}
	
	/// <summary>
	/// Shows an error popup with the code; its OK button retries the league reload, so a failed
	/// reload keeps offering a retry.
	/// </summary>
	public void ShowRaceErrorResult(int result)
	{
		string popupTitle = Localization.Localize("ERROR_POPUP_TITLE");
		string popupText = string.Format(Localization.Localize("ERROR_CODE"),result);
		popupUIManager.pushSinglePopupBtn += OnOkBtn;
		clickEnable = false;
		popupUIManager.OpenSinglePopup(popupTitle, popupText, Localization.Localize("OK"), (int)PopupManager.DefaultPopup.ERROR_POPUP);
	}
	
	/// <summary>
	/// The screen is left only after a successful league reload.
	/// </summary>
	public void OnReloadLeagueData(int result)
	{			
		if (result != (int)DataManager.DmServerResponseResult.SUCCESS)
		{
			ShowRaceErrorResult(result);
			return;
		}
		
		CloseMissionResultUI();
	}

	// "リザルト画面から出る"ボタンを押した時の処理
	public void OnOKButtonClicked()
	{
		if(!clickEnable) return;
		
		clickEnable = false;
		StartCoroutine(OkButtonEffect());
	}
	
	/// <summary>
	/// Shows the pressed sprite for 0.3 s before acting.
	/// </summary>
	IEnumerator OkButtonEffect()
	{
		spriteOkButtonPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		spriteOkButtonPressed.gameObject.SetActive(false);
		OkButtonAction();
	}

	/// <summary>
	/// With non-zero league progress the league data is reloaded first and OnReloadLeagueData
	/// closes the screen; otherwise the screen closes at once.
	/// </summary>
	void OkButtonAction()
	{	
		// リーグリセット
		if (PlayerDataManager.instance.game_league_progress != 0)
		{
			StartCoroutine(LeagueManager.instance.ReloadLeagueData(OnReloadLeagueData));
		}
		else
		{
			CloseMissionResultUI();
		}
	}

	/// <summary>
	/// Leaves the screen with the parts-purchase flag set; this handler does not clear clickEnable.
	/// </summary>
	public void OnBuyPartsButtonClicked()
	{
        if (!clickEnable)
            return;

		GameManager.isGoPurchaseParts = true;
		CloseMissionResultUI();
	}
	
	public void OnRetryButtonClicked()
	{
        if (!clickEnable)
            return;
		
		clickEnable = false;
		StartCoroutine(RetryButtonEffect());
	}

	/// <summary>
	/// Shows the pressed sprite for 0.3 s, then leaves with the retry flag set.
	/// </summary>
	IEnumerator RetryButtonEffect()
	{
		spriteRetryButtonPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		spriteRetryButtonPressed.gameObject.SetActive(false);
		GameManager.isRaceRetry = true;
		CloseMissionResultUI();
	}
	
	/// <summary>
	/// Fills the level-up popup. Coin bonus values are divided by 10 for display, so a stored 25
	/// appears as 2.5.
	/// </summary>
	private void ShowLevelUpPopup()
	{
		m_lbLvPopupLevelValue.text = mAfterLvl.ToString();

		float myBonus = PlayerDataManager.instance.bonusCoinPercentage / 10f;
		
		float bonusAmount = DataManager.instance.gameConfigInfo.GetPropTable(GameConfigInfo.Index.BONUS_COEFFICIEN_LEVELUP) / 10f;
		
		m_lbLvPopupCoinBonusValue.text = myBonus.ToString() + "%(+" + bonusAmount.ToString() + ")";
		
		if( PlayerDataManager.instance.maxClanMissionNo >= 0 )
		{
			// Integer division: level 12 gives 12 / 5 + 3 = 5.
			int maxRental = mAfterLvl / 5 + 3;
			m_lbLvPopupRentalValue.text = maxRental.ToString();
		}
		else
		{
			m_lbLvPopupRentalValue.text = Localization.Localize("RUI_MISSION_JOIN_CLAN");
			m_lbLvPopupRentalValue.color = Color.red;
		}

		// Each check below overwrites effectString, so when several unlocks happen at once only
		// the last match shows. Priority runs from coin shop, cup class, crew and league down to
		// clan and cup menu.
		string effectString = string.Empty;

		if( PlayerDataManager.instance.game_cup_progress != PlayerDataManager.instance.old_gameCupProgress)
		{
			effectString = string.Format(Localization.Localize("RUI_MISSION_OPEN_MENU"), Localization.Localize("TITLE_CHALLENGE_CUP"));
		}
		
		if( PlayerDataManager.instance.game_clan_progress != PlayerDataManager.instance.old_gameClanProgress)
		{
			effectString = string.Format(Localization.Localize("RUI_MISSION_OPEN_MENU"), Localization.Localize("CLAN_CLAN"));
		}

		if( PlayerDataManager.instance.game_league_progress != PlayerDataManager.instance.old_gameLeagueProgress)
		{
			effectString = string.Format(Localization.Localize("RUI_MISSION_OPEN_MENU"), Localization.Localize("LEAGUE_LEAGUE"));
		}

		// 乗員
		string enableCrewMemberBeforeString = CrewDataManager.instance.EnabledCrewMember(mStaticBeforeLvl);
		string enableCrewMemberAfterString = CrewDataManager.instance.EnabledCrewMember(mAfterLvl);
		if( !enableCrewMemberAfterString.Equals(enableCrewMemberBeforeString) )
		{
			effectString = string.Format(Localization.Localize("RUI_MISSION_CREW_INFO"), enableCrewMemberAfterString);
		}

		// CUP
		string enableCupClassBeforeString = CupManager.instance.GetEnabledCupClassString(mStaticBeforeLvl);
		string enableCupClassAfterString = CupManager.instance.GetEnabledCupClassString(mAfterLvl);
		if( !enableCupClassBeforeString.Equals(enableCupClassAfterString) )
		{
			effectString = string.Format(Localization.Localize("RUI_MISSION_CUP_INFO"), enableCupClassAfterString);
		}

		// コインカード販売
		foreach(KeyValuePair<Int16, player_card_coin_shop_info> temp in GachaDataManager.instance.coinShopInfoDic)
		{
			if(temp.Value.GetPropTable(player_card_coin_shop_info.Index.OPEN_USER_LV) == mAfterLvl)
			{
				string cardName = GarageDataManager.GetCardName((Int16)temp.Value.GetPropTable(player_card_coin_shop_info.Index.PRESENT_INDEX));
				effectString = string.Format(Localization.Localize("RUI_MISSION_COIN_SHOP_INFO"), cardName);
				GachaDataManager.instance.isCoinShopNeedNewBtn = true;
				break;
			}
			else
				GachaDataManager.instance.isCoinShopNeedNewBtn = false;
		}

		if(effectString.Length > 0)
		{
			m_lbLvPopupUnlockInfo.text = effectString;
			m_lbLvPopupUnlockInfo.gameObject.SetActive(true);
		}
		else
			m_lbLvPopupUnlockInfo.gameObject.SetActive(false);
		
		m_goLevelUpPopup.SetActive(true);
		WrtSoundEffect.UISoundEffectPlayer.PlayClip(WrtSoundEffect.EffectName.LEVEL_UP_POPUP_PAN);
	}
	
	private void StopLvUpAnimation()
	{
		StartCoroutine(StartStringEffect());
	}
	
	/// <summary>
	/// For each label, moves the beam sprite just right of it, replays its alpha tween, swaps in
	/// the new text after 0.2 s and waits 0.3 s more. Clicks come back on when all labels are done,
	/// or at once if the list is empty.
	/// </summary>
	IEnumerator StartStringEffect()
	{
		int i = 0;
		while(i < m_effectLabelList.Count)
		{
			m_spBeamEffect.transform.localPosition = m_effectLabelList[i].transform.localPosition;
			Vector3 pos = m_spBeamEffect.transform.localPosition;
			pos.x = pos.x + m_effectLabelList[i].width + 10;
			m_spBeamEffect.transform.localPosition = pos;
			m_spBeamEffect.gameObject.SetActive(true);
			m_spBeamEffect.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
			m_spBeamEffect.gameObject.GetComponent<TweenAlpha>().PlayForward();
			yield return new WaitForSeconds(0.2f);

			m_effectLabelList[i].text = m_effectAfterStringList[i];
			
			yield return new WaitForSeconds(0.3f);
			i++;
		}
		clickEnable = true;
	}
	
	/// <summary>
	/// Same single-press guard as the other buttons; the popup closes after the pressed-sprite
	/// delay.
	/// </summary>
	public void OnLevelUpPopupOkBtnClicked()
	{
		if(!clickEnable) return;
		
		clickEnable = false;
		StartCoroutine(LevelUpPopupOkBtnEffect());
	}
	
	IEnumerator LevelUpPopupOkBtnEffect()
	{
		m_spLvPopupOkBtnPressed.gameObject.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		m_spLvPopupOkBtnPressed.gameObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		CloseLevelUpPopup();
	}
	
	/// <summary>
	/// Buttons are shown before the popup is hidden; ShowButtons may open another popup or
	/// re-enable clicks.
	/// </summary>
	private void CloseLevelUpPopup()
	{
		ShowButtons();
		m_goLevelUpPopup.SetActive(false);
	}
	
	/// <summary>
	/// Every way out of the screen in this class ends here, which removes the back-key handler
	/// added in Start.
	/// </summary>
	private void CloseMissionResultUI()
	{
		TransitionManager.instance.TransitionRaceToMain ();
		BackKeyEventHandler.instance.onBackKeyEvent -= this.OnBackKey;
	}

}
