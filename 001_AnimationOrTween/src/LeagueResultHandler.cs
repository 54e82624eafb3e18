/*
 * Drives the league race result screen. SetResult judges from the new and previous times whether
 * the run improved, fills the time labels and headers, and picks the first state. Once
 * EndSpriteResultAnimation is called, coins and then coupons count up, and after that either the
 * limited shop popup opens or the buttons appear. clickEnable is the shared gate for the OK,
 * Retry, buy-parts and Back key handlers. OK leads to the rank change panel after a success and
 * back to the main screen otherwise.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WrtSoundEffect;
using tellalix.protocol;

/**
* @brief リザルト画面の制御ハンドラ
*/
public class LeagueResultHandler : MonoBehaviour {
    /// <summary>
    /// Only SUCCESS_AT_FIRST and FAIL_AT_FIRST are assigned here. OkButtonAction opens the rank
    /// change panel for SUCCESS_AT_FIRST, closes the screen for FAIL_AT_FIRST and SUCCESS_AT_LAST,
    /// and does nothing for ERROR or NEED_PARTS_ANIMATION.
    /// </summary>
    public enum LEAGUE_RESULT_STATE {
        ERROR,
		SUCCESS_AT_FIRST,
		FAIL_AT_FIRST,
		SUCCESS_AT_LAST,
		NEED_PARTS_ANIMATION
	};

    public UILabel labelGainCoinValue;
    public UILabel labelGainCouponValue;
    public UILabel labelRecordAfterValue;
    public UILabel labelRecordBeforeValue;
    public UILabel labelRecordDiffValue;

    public UILabel labelButtonOk;

    public GameObject spriteButtonRetry;
    public GameObject spriteButtonOK;   // 勝利でも失敗でも存在。勝利した時は次、失敗した時はOKとして使かわれる

    public UISprite spriteButtonOkPressed;
    public UISprite spriteButtonRetryPressed;

    public GameObject m_goHeaderSuccess;
    public GameObject m_goHeaderFail;

    /// <summary>
    /// Input gate, turned on at the end of the coupon count when there is no shop, or after the
    /// shop reports a purchase result; each handler clears it before acting so one input is handled
    /// once.
    /// </summary>
    public bool clickEnable {
        get; set;
    }

    public LEAGUE_RESULT_STATE currentState {
        get; set;
    }

    private int m_change_rank_condition;                            /// ランク順位差
    private player_league_race_rank_table_info m_race_rank_table;  /// リーグレースランキングテーブル
    private player_league_rank_table_info m_rank_table;             /// リーグランキングテーブル

    private int m_recent_race_time;   /*!<直近のレースタイム    */
    private int m_last_race_time;     /*!<以前のレースタイム    */

    private game_limited_item_info mLimitItemInfo;
    private game_item_info mLimitItemDetailInfo;
    private int m_coinValue;
	private int m_couponValue;
    private bool mIsSuccess;
    
    /// <summary>
    /// Value currently shown by the coin count-up; it starts at 0 and climbs by 5 per step toward
    /// m_coinValue.
    /// </summary>
    private int m_coinAniValue;
    
    /// <summary>
    /// Set only when the limited shop popup is opened and null otherwise, which OnBackKey checks.
    /// </summary>
    private LimitShopUIManager limitShopManager;

    void Start() {
        spriteButtonOK.SetActive (false);
        spriteButtonRetry.SetActive (false);

        /// Backキー用のイベント登録
        BackKeyEventHandler.instance.onBackKeyEvent += this.OnBackKey;
    }

    // Update is called once per frame
    void Update () {
    }

    /// <summary>
    /// Backキー入力時の処理
    /// </summary>
    void OnBackKey () {
        if (clickEnable == false) {
            return;
        }
        clickEnable = false;
        // While the shop popup is open, Back is ignored here and the gate is reopened; otherwise
        // Back acts like OK but without the pressed-button effect.
        if (limitShopManager != null && limitShopManager.isOpenShop)
        {
            clickEnable = true;
            return;
        }
        OkButtonAction ();
    }

    /// <summary>
    /// レース結果を格納する
    /// </summary>
    /// <param name="rank"> レース順位</param>
    /// <param name="raceTime"> レースタイム </param>
    /// <param name="lastRaceTime"> 前レースタイム </param>
    public void SetResult (int rank,
                           float raceTime,
                           float lastRaceTime,
                           int coin,
                           int coupon,
                           player_league_race_rank_table_info race_rank_table,
                           player_league_rank_table_info rank_table,
                           int change_rank_condition,
                           game_limited_item_info limitedItemInfo,
                           game_item_info limitedItemDetailInfo) {
        m_change_rank_condition = change_rank_condition;
        m_race_rank_table = new player_league_race_rank_table_info (race_rank_table);
        m_rank_table = new player_league_rank_table_info (rank_table);

        mLimitItemInfo = limitedItemInfo;
        mLimitItemDetailInfo = limitedItemDetailInfo;

        /// リザルト画面の結果を格納
        bool is_success;
        // Success means beating the previous time, or having no previous time (0). Example: 62.5 s
        // against 63.1 s is a success, and 63.4 s against 63.1 s is a failure.
        if (raceTime < lastRaceTime || lastRaceTime == 0) {
            is_success = true;
        } else {
            is_success = false;
        }
        
        mIsSuccess = is_success;
        
        // The cast drops any fraction of a millisecond, so 62.5 s is stored as 62500.
        raceTime *= 1000; ///< ms単位に変換
        m_recent_race_time = (int)raceTime;
        lastRaceTime *= 1000; ///< ms単位に変換
        m_last_race_time = (int)lastRaceTime;

        labelRecordAfterValue.text = Common.Util.RaceTimeToString ((int)raceTime);
        labelRecordBeforeValue.text = Common.Util.RaceTimeToString ((int)lastRaceTime);
        
        /// レース結果によるところ
        if (is_success) {
			
			// 前回タイムがなければ差分は表示しない
			if (lastRaceTime == 0)
			{
				labelRecordDiffValue.gameObject.SetActive(false);
			}
            
			else
			
			{
				// The improvement is previous minus new, e.g. 63100 - 62500 = 600, formatted by
				// RaceTimeToString behind a minus sign.
				labelRecordDiffValue.text = "(-" + Common.Util.RaceTimeToString ((int)lastRaceTime - (int)raceTime) + ")";
			}
			
			
            labelRecordDiffValue.color = new Color (90f / 255f, 153 / 255f, 232f / 255f); ///< 青色に設定
			
			
            labelButtonOk.text = Localization.Localize ("NEXT");
            currentState = LEAGUE_RESULT_STATE.SUCCESS_AT_FIRST;
            clickEnable = false;
        } else {
            // On failure the difference is new minus previous, e.g. 63400 - 63100 = 300, shown
            // with a plus sign.
            labelRecordDiffValue.text = "(+" + Common.Util.RaceTimeToString ((int)raceTime - (int)lastRaceTime) + ")";
            labelRecordDiffValue.color = new Color (206f / 255f, 83 / 255f, 15 / 255f); ///< オレンジ色に設定
            currentState = LEAGUE_RESULT_STATE.FAIL_AT_FIRST;

            labelButtonOk.text = Localization.Localize ("RUI_BUTTON_COMPLETE");
        }

        spriteButtonRetry.SetActive(false);
		spriteButtonOK.SetActive(false);
        if (is_success)
		{
			m_goHeaderFail.SetActive (false);
			m_goHeaderSuccess.SetActive (true);
			
		}
		else
		{
			m_goHeaderFail.SetActive (true);
			m_goHeaderSuccess.SetActive (false);
			
		}

        /*リザルトに表示する数値情報。詳しくはリザルト画面で書かれてる。*/
		m_coinValue = coin;
		m_couponValue = coupon;
    }

    /// <summary>
    /// シェイクアニメーション開始
    /// </summary>
    void StartShakeAnimation () {
        // Plays the win or lose sound from the result stored by SetResult, then hands the shake to
        // the RaceResultPanelAnimationStarter on the parent, which must carry that component.
        if (mIsSuccess) {
            UISoundEffectPlayer.PlayClip (EffectName.SUCCESS_WIN);
        } else {
            UISoundEffectPlayer.PlayClip (EffectName.FAIL_LOSE);
        }
        
        RaceResultPanelAnimationStarter scrAnimationStarter =
            this.transform.parent.gameObject.GetComponent<RaceResultPanelAnimationStarter> ();
        scrAnimationStarter.StartShakeAnimation (this.gameObject);
    }

    /// <summary>
    /// スプライト表示アニメーション終了
    /// </summary>
    public void EndSpriteResultAnimation () {
        // Starts the chain: the coin count, then the coupon count, then either the shop popup or
        // the buttons.
        StartCoroutine (StartCoinAnimation ());
    }

    public void SkipCoinAnimation () {
		// Skipping does nothing while the counter is still 0. Otherwise, jumping the counter to
		// the total makes the next loop step print the final value and leave the loop.
		if (m_coinAniValue == 0) {
			return ;	
		}
		m_coinAniValue = m_coinValue;
	}

    IEnumerator StartCoinAnimation () {
        UISoundEffectPlayer.PlayLoopClip (EffectName.GET_COIN_LOOP, 1f, gameObject);

        // Counts up by 5 with one label update per step, and each wait resumes no sooner than the
        // next frame. Example with 12 coins: the label shows 0, 5 and 10, then 15 exceeds 12, the
        // loop ends, and the label is set to exactly 12.
        while (m_coinAniValue <= m_coinValue) {
            yield return new WaitForSeconds (0.001f);
            labelGainCoinValue.text = m_coinAniValue.ToString ();
            m_coinAniValue = m_coinAniValue + 5;
        }
        labelGainCoinValue.text = m_coinValue.ToString ();
        UISoundEffectPlayer.StopLoopClip (gameObject);
        
        yield return new WaitForSeconds (0.1f);
        StartCoroutine (StartCouponAnimation ());
    }

    IEnumerator StartCouponAnimation () {
        int coupon = 0;
        UISoundEffectPlayer.PlayLoopClip (EffectName.COUPON_LOOP, 1f, gameObject);
        // Uses the same stepping as the coin count, but on a local counter that SkipCoinAnimation
        // cannot reach.
        while (coupon <= m_couponValue) {
            yield return new WaitForSeconds (0.001f);
            labelGainCouponValue.text = coupon.ToString ();
            coupon += 5;
        }
        labelGainCouponValue.text = m_couponValue.ToString ();
        UISoundEffectPlayer.StopLoopClip (gameObject);

        // The shop is offered only when both limited item records are present. In that case clicks
        // stay disabled and the buttons stay hidden until the shop calls back.
        if (mLimitItemInfo != null && mLimitItemDetailInfo != null) {
            yield return new WaitForSeconds (0.3f);
            ShowOpenLimitedShopPopup ();
        } else {
            clickEnable = true;
            if (mIsSuccess) {
                spriteButtonRetry.SetActive (false);
                spriteButtonOK.SetActive (true);
            } else {
                spriteButtonRetry.SetActive (true);
                spriteButtonOK.SetActive (true);
            }
        }
    }

    void ShowOpenLimitedShopPopup () {
        clickEnable = false;
        // The shop panel is found by its full scene path, so that hierarchy and those names must
        // exist.
        limitShopManager = GameObject.Find ("RaceResult(Clone)/UI Root/Camera/Panel-LimitSellerPopup").GetComponent<LimitShopUIManager> ();
        limitShopManager.buyLimiteItemResult += ShowLimiteItemResult;
        limitShopManager.OpenLimiteShop (mLimitItemInfo, mLimitItemDetailInfo);
    }

    void ShowLimiteItemResult () {
        // Unsubscribes first, so the callback runs once per opened shop. OK is then relabelled,
        // but currentState is left as SetResult set it.
        limitShopManager.buyLimiteItemResult -= ShowLimiteItemResult;
        clickEnable = true;
        spriteButtonRetry.SetActive (true);
        spriteButtonOK.SetActive (true);
        labelButtonOk.text = Localization.Localize ("RUI_BUTTON_COMPLETE");
    }

    #region Button event
    /// <summary>
    /// OKボタンがクリックされた時
    /// </summary>
    public void OnOKButtonClicked () {
        if (clickEnable == false) {
            return;
        }
        // Clearing the gate before the 0.3 s pressed effect stops a second tap from queuing
        // another action.
        clickEnable = false;
        StartCoroutine (OkButtonEffect ());
    }

    IEnumerator OkButtonEffect () {
        spriteButtonOkPressed.gameObject.SetActive (true);
        yield return new WaitForSeconds (0.3f);
        spriteButtonOkPressed.gameObject.SetActive (false);
        OkButtonAction ();
    }

    void OkButtonAction () {
        if (currentState == LEAGUE_RESULT_STATE.SUCCESS_AT_FIRST) {
            // The rank change panel is a sibling found by name under the same parent. It is
            // activated before this object is hidden, then given the tables and millisecond times
            // kept by SetResult.
            GameObject goLeagueRaceRankChange = gameObject.transform.parent.transform.Find ("LeagueRaceRankChange(Clone)").gameObject;
            goLeagueRaceRankChange.SetActive (true);
            gameObject.SetActive (false);

            LeagueRaceRankChange scrLeagueRaceRankChange = goLeagueRaceRankChange.GetComponent<LeagueRaceRankChange> ();
            scrLeagueRaceRankChange.ShowResult (m_race_rank_table, m_rank_table, m_change_rank_condition, m_recent_race_time, m_last_race_time);
        } else if (currentState == LEAGUE_RESULT_STATE.FAIL_AT_FIRST) {
            CloseResultUI ();
        } else if (currentState == LEAGUE_RESULT_STATE.SUCCESS_AT_LAST) {
            CloseResultUI ();
        } else {

        }
    }

    public void OnBuyPartsButtonClicked () {
        if (clickEnable == false) {
            return;
        }
        // Raises the GameManager flag, then leaves the screen the same way OK does after a
        // failure.
        GameManager.isGoPurchaseParts = true;
        CloseResultUI ();
    }

    /// <summary>
    /// やり直しボタンがクリックされた時
    /// </summary>
    public void OnRetryButtonClicked () {
        if (clickEnable == false) {
            return;
        }
        clickEnable = false;
        StartCoroutine (RetryButtonEffect ());
    }

    IEnumerator RetryButtonEffect () {
        spriteButtonRetryPressed.gameObject.SetActive (true);
        yield return new WaitForSeconds (0.3f);
        spriteButtonRetryPressed.gameObject.SetActive (false);

        GameManager.isRaceRetry = true;
        CloseResultUI ();
    }

    #endregion
    #region private region
    /// <summary>
    /// リザルト画面終了
    /// </summary>
    void CloseResultUI () {
        // The Back key event belongs to a singleton, so without this removal the handler would
        // stay subscribed after the screen is left.
        TransitionManager.instance.TransitionRaceToMain ();

        /// Backキー用のイベント削除
        BackKeyEventHandler.instance.onBackKeyEvent -= this.OnBackKey;
    }
    #endregion
}
