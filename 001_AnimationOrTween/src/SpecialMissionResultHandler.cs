/*
 * Shows a special mission's result and animates the experience bar from the old level and fill to
 * the new ones. SetResult fills the labels and sliders, stores the levels and fill fractions, and
 * enables clicks. The first screen click hides the touch prompt and starts RunExpTimer, which
 * moves the bar forward one frame at a time by restarting itself. At its end it shows the final
 * level and the OK button, plus Retry on failure, and re-enables clicks so the exit buttons can
 * leave for the main scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpecialMissionResultHandler : MonoBehaviour
{
	public UILabel labelExpDetail = null;
	public UILabel labelGainCoinValue = null;
	public UILabel labelGoalResultValue = null;
	public UILabel labelGoalValue = null;
	public UILabel labelLVAfter = null;
	public UILabel labelLVBefore = null;
	public UILabel labelResult = null;
	public UILabel labelButtonOk = null;
	public UILabel labelTouchMe = null;
	public UISprite spriteLVAni = null;
	public UISlider sliderExpAfter;
	public UISlider sliderExpBefore = null;
	private PopupUIManager popupUIManager = null;
    public GameObject spriteButtonBuyParts = null;
    public GameObject spriteButtonRetry = null;
    public GameObject spriteButtonOK = null;
    public BoxCollider screenCollider = null;
	private int mBeforeLvl;
	private int mAfterLvl;
	private float mBeforeTuningSlideValue;
	private float mAfterTuningSlideValue;
	private bool m_clickEnable = false;
    private bool mIsMissionSuccess = false;
    /// <summary>
    /// Gate shared by the screen and button handlers: each one ignores input while this is false
    /// and clears it before acting, so a repeated tap does nothing.
    /// </summary>
    public bool clickEnable 
    {
        set {
            m_clickEnable = value;
        }
        get {
            return m_clickEnable;
        }
    }

	private void Start ()
	{
        // The PopupUIManager is taken from the object named Panel-Popup. OnOkBtn is subscribed
        // here, and each exit handler unsubscribes it before leaving.
        UIPanel panel = GameObject.Find("Panel-Popup").GetComponent<UIPanel>();
        popupUIManager = panel.GetComponent<PopupUIManager>();
        AddPopupDelegate();
	}
	
	private void Update ()
	{
	}
	
	public void SetResult (RaceMode mode, bool success, int rank, int lap, int oldLv, int newLv, int oldExp, int newExp, int oldLimitExp, int curLimitExp, int newLimitExp, int coin, int raceRewardCoin, int specialEvent, int conditionLap, int conditionRank)
	{
		mIsMissionSuccess = success;
		mBeforeLvl = oldLv;
		mAfterLvl = newLv;

        if (success) 
		{
			labelResult.text = Localization.Localize ("RUI_MISSION_SUCCESS");
			labelResult.color = Color.red;
			labelButtonOk.text = Localization.Localize ("RUI_BUTTON_OK");
        } 
		else 
		{
			GameManager.needSpecialMissionAnimation = false;
			labelResult.text = Localization.Localize ("RUI_MISSION_FAIL");
			labelResult.color = Color.blue;
			labelButtonOk.text = Localization.Localize ("RUI_BUTTON_COMPLETE");
		}

        // All exit buttons stay hidden, and only the touch prompt and the screen collider are
        // live, until the exp animation finishes.
        spriteButtonRetry.SetActive(false);
        spriteButtonBuyParts.SetActive(false);
        spriteButtonOK.SetActive(false);

        labelTouchMe.gameObject.SetActive(true);
        screenCollider.enabled = true;

		// Modes that reach the default case clear only the goal text; the goal result label keeps
		// whatever it already held.
		switch (mode) {
		case RaceMode.Boss:
            labelGoalValue.text = string.Format(Localization.Localize("CONDITION_1"), conditionRank.ToString(), conditionLap.ToString());
            labelGoalResultValue.text = string.Format(Localization.Localize("RANKING"), rank.ToString());
			break;

		case RaceMode.Normal:
            labelGoalValue.text = string.Format(Localization.Localize("CONDITION_2"), conditionRank.ToString(), conditionLap.ToString());
            labelGoalResultValue.text = string.Format(Localization.Localize("RANKING"), rank.ToString());

			break;

		case RaceMode.Elimination:
		case RaceMode.TimeExtend:
		case RaceMode.Reverse:
            labelGoalValue.text = string.Format(Localization.Localize("CONDITION_3"), conditionLap.ToString());
            labelGoalResultValue.text = string.Format(Localization.Localize("LAP"), lap.ToString());

			break;
		default:	
			labelGoalValue.text = string.Empty;

			break;
		}
		
		labelLVBefore.text = oldLv.ToString();

		// newLv == 1 is tested first, so a player at level 1 before and after takes this branch,
		// where the label shows raw newExp rather than exp above oldLimitExp.
		if (newLv == 1) 
		{
			labelLVAfter.gameObject.SetActive (false);
			spriteLVAni.gameObject.SetActive (false);
            labelExpDetail.text = string.Format("{0}/{1} (+{2})", newExp, (newLimitExp - oldLimitExp), (newExp - oldExp));
			sliderExpBefore.value = (float)(oldExp - oldLimitExp) / (float)(newLimitExp - oldLimitExp);
			sliderExpAfter.value = (float)(newExp - oldLimitExp) / (float)(newLimitExp - oldLimitExp);
			mAfterTuningSlideValue = sliderExpAfter.value;
			mBeforeTuningSlideValue = sliderExpBefore.value;
		} 
		else if (oldLv == newLv) 
		{
			labelLVAfter.gameObject.SetActive (false);
			spriteLVAni.gameObject.SetActive (false);
			// At the same level both fills are measured from oldLimitExp to newLimitExp. For
			// example, limits 100 and 300 with exp going from 150 to 250 give before 0.25, after
			// 0.75 and the text 150/200 (+100).
			labelExpDetail.text = string.Format("{0}/{1} (+{2})", (newExp - oldLimitExp), (newLimitExp - oldLimitExp), (newExp - oldExp));
			sliderExpBefore.value = (float)(oldExp - oldLimitExp) / (float)(newLimitExp - oldLimitExp);
			sliderExpAfter.value = (float)(newExp - oldLimitExp) / (float)(newLimitExp - oldLimitExp);
			mAfterTuningSlideValue = sliderExpAfter.value;
			mBeforeTuningSlideValue = sliderExpBefore.value;
		}
		else 
		{
			// On a level up the after bar shows progress in the new level counted from
			// curLimitExp, while the saved before value is the fill of the old level. For example,
			// limits 100/300/600 with exp going from 200 to 400 give after 100/300 ≈ 0.33, before
			// 100/200 = 0.5 and the text 100/300 (+200).
			labelLVAfter.gameObject.SetActive (true);
			spriteLVAni.gameObject.SetActive (true);
			labelLVAfter.text = newLv.ToString();
            labelExpDetail.text = string.Format("{0}/{1} (+{2})", (newExp - curLimitExp), (newLimitExp - curLimitExp), (newExp - oldExp));
			sliderExpBefore.value = 0;
			sliderExpAfter.value = (float)(newExp - curLimitExp) / (float)(newLimitExp - curLimitExp);
			mAfterTuningSlideValue = sliderExpAfter.value;
			mBeforeTuningSlideValue = (float)(oldExp - oldLimitExp) / (float)(curLimitExp - oldLimitExp);
		}

		
        labelGainCoinValue.text = raceRewardCoin.ToString ();

        clickEnable = true;
	}

	void StartExpSlideEffect ()
	{
		// The coroutine is started by name, and each step of RunExpTimer starts a fresh one
		// instead of looping.
		StartCoroutine ("RunExpTimer");
	}

	IEnumerator RunExpTimer()
	{
		Dictionary<short, tellalix.protocol.game_player_level_info> levelTable = DataManager.instance.gamePlayerLevelInfo;
		float expectMaxExp = 0f;
		float expectMinExp = 0f;

		// Property 312 of the level table for mBeforeLvl and for the next level bounds the range
		// shown in the exp text; it is read again on every step because mBeforeLvl can grow.
		expectMinExp = levelTable[(short)mBeforeLvl].GetPropTable((short)312);
		expectMaxExp = levelTable[(short)(mBeforeLvl + 1)].GetPropTable((short)312);

		float curExp = PlayerDataManager.instance.GetPlayerExp ();


		labelExpDetail.text = string.Format("{0}/{1}", (int)((float)(expectMaxExp - expectMinExp) * mBeforeTuningSlideValue), expectMaxExp - expectMinExp);

		// While levels remain to climb, the after bar is held full and the before bar rises by
		// 0.01 per frame. When it reaches 1 it resets to 0 and mBeforeLvl goes up, so a before
		// value of 0.5 takes about 50 frames to finish its level.
		if (mBeforeLvl < mAfterLvl) 
		{
			sliderExpAfter.value = 1f;

			if (mBeforeTuningSlideValue >= 1f)
			{
				mBeforeTuningSlideValue = 0f;
				sliderExpBefore.value = mBeforeTuningSlideValue;
				
				yield return null;

				mBeforeLvl++;

				StartExpSlideEffect();
			} 
			else 
			{
				sliderExpBefore.value = mBeforeTuningSlideValue;
				mBeforeTuningSlideValue += 0.01f;
				yield return null;

				StartExpSlideEffect();
			}
		} 
		else 
		{
			// On the final level the before bar climbs toward the stored after fill and is then
			// clamped to it, so any overshoot from the 0.01 steps never shows.
			sliderExpAfter.value = mAfterTuningSlideValue;

			if (mBeforeTuningSlideValue >= mAfterTuningSlideValue) 
			{
				mBeforeTuningSlideValue = mAfterTuningSlideValue;
				
				sliderExpBefore.value = mBeforeTuningSlideValue;

                // After a half-second pause the level display collapses to the final level, and
                // clicks are re-enabled for the buttons.
                yield return new WaitForSeconds(0.5f);
                
                labelExpDetail.text = string.Empty;
                labelLVBefore.text = mAfterLvl.ToString();
                labelLVAfter.gameObject.SetActive(false);
                spriteLVAni.gameObject.SetActive(false);
                if (mIsMissionSuccess) 
                {
                    clickEnable = true;
                    spriteButtonOK.SetActive(true);
                }
                else 
                {
                    clickEnable = true;
                    spriteButtonOK.SetActive(true);
                    spriteButtonRetry.SetActive(true);
                }
			} 
			else 
			{
				sliderExpBefore.value = mBeforeTuningSlideValue;
				mBeforeTuningSlideValue += 0.01f;
				yield return null;
				
				StartExpSlideEffect();
			}
		}
	}

    private void RemovePopupDelegate()
    {
        popupUIManager.pushSinglePopupBtn -= OnOkBtn;
    }

    private void AddPopupDelegate()
    {
        popupUIManager.pushSinglePopupBtn += OnOkBtn;
    }

	public void OnOkBtn(int popupType)
	{
		
	}

	public void ShowRaceErrorResult(int result)
	{
		string title = Localization.Localize ("ERROR_POPUP_TITLE");
		string message = string.Format(Localization.Localize ("ERROR_CODE"), result);
		popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), 1);
	}

    /// <summary>
    /// The three exit handlers share one pattern: check and clear clickEnable, unsubscribe OnOkBtn,
    /// then transition to the main scene. The buy-parts and garage handlers first set their
    /// GameManager flag.
    /// </summary>
    public void OnOKButtonClicked()
    {
        if (!clickEnable)
        {
            return;
        }

        clickEnable = false;
        RemovePopupDelegate();
		TransitionManager.instance.TransitionRaceToMain();
    }

    public void OnBuyPartsButtonClicked()
    {
        if (!clickEnable)
        {
            return;
        }

        clickEnable = false;
        GameManager.isGoPurchaseParts = true;
        RemovePopupDelegate();
		TransitionManager.instance.TransitionRaceToMain();
    }

    public void OnGarageButtonClicked()
    {
        if (!clickEnable)
        {
            return;
        }

        clickEnable = false;
        GameManager.isRaceRetry = true;
        RemovePopupDelegate();
		TransitionManager.instance.TransitionRaceToMain();
    }

    /// <summary>
    /// Clicks stay disabled for the whole exp animation; RunExpTimer turns them back on at its end.
    /// </summary>
    public void OnScreenClicked()
    {
        if (!clickEnable)
        {
            return;
        }

		labelTouchMe.gameObject.SetActive (false);
        clickEnable = false;

		StartExpSlideEffect ();
	}
}
