/*
 * Shows a cup race's outcome: time before and after with the difference, a success or fail header,
 * and a coin count-up, then routes the OK button. SetResult must run first: it decides success,
 * scales and stores the times, and sets currentState. EndSpriteResultAnimation then runs the coin
 * coroutine, which either opens the limited shop popup or shows the buttons and enables clicks;
 * the shop's purchase callback does the same later. NextButtonAction hands a first success to the
 * sibling CupRankChange, with a rank table chosen by the change condition, and closes to the main
 * screen otherwise.
 */
using UnityEngine;
using System.Collections;

public class CupResultHandler : MonoBehaviour {

	public UILabel labelGainCoinValue;

	public UILabel labelRecordAfterValue;

	public UILabel labelRecordBeforeValue;

	public UILabel labelRecordDiffValue;

	public UILabel labelButtonOk;

	/// <summary>
	/// Both are hidden in SetResult and shown again after the coin count-up or by the shop
	/// callback.
	/// </summary>
	public GameObject spriteButtonRetry;
	public GameObject spriteButtonOK;

	public UISprite spriteButtonOkPressed;

	public UISprite spriteButtonRetryPressed;

	/// <summary>
	/// リザルト画面のヘッダー
	/// </summary>
	public GameObject m_goHeaderSuccess;
	public GameObject m_goHeaderFail;

	// 総当たりランキング
	private tellalix.protocol.player_cup_class_rank_table_info m_rank_table;

	// 一つ上か下以内かでリザルト演出の変更条件
	// 1,2:完全下落
	// 3:一つ下まで
	// 4:一つ上以内
	// 5:完全上昇
	private int m_change_rank_condition;

	// 今回のタイム
	private int m_recent_race_time;

	// 前回のタイム
	private int m_last_race_time;

	/// <summary>
	/// Gate shared by OK, retry, parts and the back key; it stays false during the coin count-up
	/// and while the shop popup is open.
	/// </summary>
	private bool m_clickEnable;
	public bool clickEnable {
		get {
			return m_clickEnable;
		}
		set {
			m_clickEnable = value;
		}
	}

	// 状況によるベースカップリザルトの遷移
	private CUP_RESULT_STATE m_state;	
	public CUP_RESULT_STATE currentState {
		get {
			return m_state;
		}
		set {
			m_state = value;
		}
	}

	/// <summary>
	/// The shop popup opens only when both of these are non-null.
	/// </summary>
	private tellalix.protocol.game_limited_item_info mLimitItemInfo;

	private tellalix.protocol.game_item_info mLimitItemDetailInfo;


	/// <summary>
	/// 獲得コイン数動的更新用
	/// </summary>
	private int m_coinValue;
	/// <summary>
	/// 成功かどうか
	/// </summary>
	private bool mIsSuccess;
	/// <summary>
	/// コインアニメーションで表示中の値
	/// </summary>
	private int m_coinAniValue;

	/// <summary>
	/// Set only when the shop popup opens; OnBackKey checks it for null.
	/// </summary>
	private LimitShopUIManager limitShopManager;

	// 結果状況パターン
	public enum CUP_RESULT_STATE : int {
		/** エラー */
		ERROR = 0,
		/** 最初に成功した */
		SUCCESS_AT_FIRST = 1,
		/** 最初に失敗した */
		FAIL_AT_FIRST = 2,
		/** 最後に成功した */
		SUCCESS_AT_LAST = 3,
	}


	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () {
		BackKeyEventHandler.instance.onBackKeyEvent += new BackKeyEventHandler.OnBackKeyEvent (OnBackKey);
	}

	/// <summary>
	/// Update is called once per frame
	/// </summary>
	void Update () {
	}

    /// <summary>
    /// バックキーを押した時。
    /// </summary>
    private void OnBackKey() {
        // クリック可能状態でないなら抜ける
        if(!clickEnable) {
			return;
		}
		clickEnable = false;

		// Back is ignored while the shop is open; the flag is restored so back works again once
		// the shop closes.
		if (limitShopManager != null && limitShopManager.isOpenShop) {
			clickEnable = true;
			// リミテッドショップが開いてる。
			return;
		}

		// Skips the pressed-button effect and goes straight to state routing.
		this.NextButtonAction ();
    }


	/// <summary>
	/// リザルト情報を設定して、表示に反映させる。
	/// </summary>
	/// <param name="rank">順位。</param>
	/// <param name="raceTime">保持するレースタイム。</param>
	/// <param name="lastRaceTime">前回記録したレースタイム</param>
	/// <param name="coin">Coin.</param>
	/// <param name="rank_table">Rank table.</param>
	/// <param name="change_rank_condition">上下外1||下1||以内||上1||上外</param>
	public void SetResult (int rank, float raceTime, float lastRaceTime, int coin, tellalix.protocol.player_cup_class_rank_table_info rank_table, int change_rank_condition, tellalix.protocol.game_limited_item_info limitedItemInfo, tellalix.protocol.game_item_info limitedItemDetailInfo) {

		m_change_rank_condition = change_rank_condition;
		// A new instance built from rank_table is kept and later given to CupRankChange when the
		// condition is above 1.
		m_rank_table = new tellalix.protocol.player_cup_class_rank_table_info(rank_table);
		mLimitItemInfo = limitedItemInfo;
		mLimitItemDetailInfo = limitedItemDetailInfo;

		bool isSuccess = false;
		// 記録を達成している場合 or 初回である場合
		if (raceTime < lastRaceTime || lastRaceTime == 0.0f) {
			// A lastRaceTime of zero counts as a first race and is always a success.
			isSuccess = true;
		} else {
			isSuccess = false;
		}
		mIsSuccess = isSuccess;

		// Times are scaled by 1000 and truncated, so 61.2345 becomes 61234; the later zero test
		// still holds because 0 stays 0.
		raceTime = raceTime * 1000;
		// 今回のレースの記録保存
		m_recent_race_time = (int)raceTime;

		lastRaceTime = lastRaceTime * 1000;
		// 前回のレースで記録したタイムを保存
		m_last_race_time = (int)lastRaceTime;

		labelRecordAfterValue.text = Common.Util.RaceTimeToString( (int)raceTime );
		labelRecordBeforeValue.text = Common.Util.RaceTimeToString( (int)lastRaceTime );
		// 記録達成によりリザルトの演出が異なる
		if (isSuccess) {
			currentState = CUP_RESULT_STATE.SUCCESS_AT_FIRST;
			// 初回か２回目以降かで条件が変わる
			if (lastRaceTime == 0.0f) {
				// 記録を上書きしていないので、表示を消す
				labelRecordDiffValue.gameObject.SetActive (false);
			} else {
				// A last time of 62000 and a recent 61234 put the text for 766 after a minus sign.
				labelRecordDiffValue.text = "(-" + Common.Util.RaceTimeToString( (int)lastRaceTime - (int)raceTime ) + ")";
			}
			labelRecordDiffValue.color = ColorManager.color_7;	// 水色
			labelButtonOk.text = Localization.Localize("NEXT");
			// クリックはコイン演出の後に有効に
			clickEnable = false;
		} else {
			currentState = CUP_RESULT_STATE.FAIL_AT_FIRST;
			labelRecordDiffValue.text = "(+" + Common.Util.RaceTimeToString( (int)raceTime - (int)lastRaceTime ) + ")";
			labelRecordDiffValue.color = ColorManager.color_5;	// 赤色
            labelButtonOk.text = Localization.Localize ("RUI_BUTTON_COMPLETE");
		}

		// Buttons stay hidden until the coin count-up ends.
		spriteButtonRetry.SetActive(false);
		spriteButtonOK.SetActive(false);

		if(isSuccess) {
			this.m_goHeaderFail.SetActive (false);
			this.m_goHeaderSuccess.SetActive (true);
		}else {
			this.m_goHeaderFail.SetActive (true);
			this.m_goHeaderSuccess.SetActive (false);
		}

		// 動的なコイン量計算のための値を保存しておく
		m_coinValue = coin;
	}

	/// <summary>
	/// 腕を振るアニメーションを開始するエンドポイント
	/// </summary>
	private void StartShakeAnimation() {
		// サウンド再生
		if (mIsSuccess) {
			WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.SUCCESS_WIN );
		} else {
			WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.FAIL_LOSE );
		}
		// スプライトのアニメーション開始
		RaceResultPanelAnimationStarter animationStarter = transform.parent.gameObject.GetComponent<RaceResultPanelAnimationStarter> ();
		// The parent's RaceResultPanelAnimationStarter runs the sprite animation for this object.
		animationStarter.StartShakeAnimation ( this.gameObject );
	}

	public void EndSpriteResultAnimation() {
		StartCoroutine (this.StartCoinAnimation ());
	}

	/// <summary>
	/// コインのアニメーションをスキップする
	/// </summary>
	public void SkipCoinAnimation() {
		// Zero means the count-up has not taken its first step, so skipping is ignored; otherwise
		// the next loop pass shows the full value and the loop ends.
		if (m_coinAniValue == 0) {
			return;
		}
		m_coinAniValue = m_coinValue;
	}

	/// <summary>
	/// コインのアニメーション部分
	/// </summary>
	private IEnumerator StartCoinAnimation () {
		// サウンド再生
		WrtSoundEffect.UISoundEffectPlayer.PlayLoopClip( WrtSoundEffect.EffectName.GET_COIN_LOOP, 1.0f, this.gameObject );

		// Counts up 5 per wait, and WaitForSeconds(0.001) resumes no earlier than the next frame,
		// so roughly one step per frame. With 12 coins it shows 0, 5, 10, then the line after the
		// loop shows 12.
		while (m_coinAniValue <= m_coinValue)
		{
			yield return new WaitForSeconds (0.001f);
			labelGainCoinValue.text = m_coinAniValue.ToString();
			m_coinAniValue += 5;
		}
		labelGainCoinValue.text = m_coinValue.ToString();

		// サウンド停止
		WrtSoundEffect.UISoundEffectPlayer.StopLoopClip( this.gameObject );

		// 限定アイテム情報がある場合はポップアップを出す
		if (mLimitItemInfo != null && mLimitItemDetailInfo != null) {
			// Clicks stay off here; the shop's purchase callback turns them back on.
			yield return new WaitForSeconds (0.3f);
			ShowOpenLimitedShopPopup ();
		} else {
			// Retry appears only after a failure.
			if(mIsSuccess) {
				spriteButtonRetry.SetActive(false);
				spriteButtonOK.SetActive(true);
			} else {
				spriteButtonRetry.SetActive(true);
				spriteButtonOK.SetActive(true);
			}
			clickEnable = true;
		}

		yield break;
	}

	private void ShowOpenLimitedShopPopup()
	{
		clickEnable = false;
		// Found by full scene path on each opening; ShowLimiteItemResult removes this subscription
		// again.
		limitShopManager = GameObject.Find ("RaceResult(Clone)/UI Root/Camera/Panel-LimitSellerPopup").GetComponent<LimitShopUIManager> ();
		limitShopManager.buyLimiteItemResult += ShowLimiteItemResult;
		limitShopManager.OpenLimiteShop (mLimitItemInfo, mLimitItemDetailInfo);
	}

	private void ShowLimiteItemResult()
	{
		// Unsubscribing keeps a later opening to a single registration. Both buttons show and OK
		// reads complete, but currentState is unchanged, so OK still follows the state set in
		// SetResult.
		limitShopManager.buyLimiteItemResult -= ShowLimiteItemResult;
		clickEnable = true;
		spriteButtonRetry.SetActive(true);
		spriteButtonOK.SetActive(true);
        labelButtonOk.text = Localization.Localize ("RUI_BUTTON_COMPLETE");
	}

	/// <summary>
	/// 「OK」ボタンが押されたとき
	/// </summary>
	public void OnNextButtonClicked () {
		// クリックが有効かどうか
		if( !clickEnable ) {
			return;
		}
		clickEnable = false;

		StartCoroutine( NextButtonEffect() );
	}

	/// <summary>
	/// 「OK」ボタンをタップしたときの演出
	/// </summary>
	private IEnumerator NextButtonEffect () {
		spriteButtonOkPressed.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		spriteButtonOkPressed.gameObject.SetActive (false);

		this.NextButtonAction ();
	}

	/// <summary>
	/// 「OK」ボタンを稼働させたときの挙動
	/// </summary>
	private void NextButtonAction () {
			// 状況で次遷移を制定（Inspecterの値に依存しない）
			switch (this.currentState) {
			// 最初に成功した場合
			case CUP_RESULT_STATE.SUCCESS_AT_FIRST:
				// The rank screen is a sibling found by name; it is activated before ShowResult,
				// and this object hides itself. This handler's back-key subscription stays, but
				// every caller has cleared clickEnable, so it returns early.
				GameObject goRank  = this.transform.parent.Find ("CupRankChange(Clone)").gameObject;
				goRank.SetActive (true);
				this.gameObject.SetActive (false);

				// 順位変動の条件によって渡すランキング情報を変える
				CupRankChange script = goRank.GetComponent<CupRankChange>();
				// Conditions 2 to 5 use the table stored in SetResult; 0 or 1 use RaceManager's
				// cup race table.
				if (m_change_rank_condition > 1) {
					script.ShowResult( m_rank_table, m_change_rank_condition, m_recent_race_time, m_last_race_time );
				} else {
					script.ShowResult( RaceManager.instance.raceData.cupRaceRankTable, m_change_rank_condition, m_recent_race_time, m_last_race_time );
                }
                break;
            // 最初に失敗した場合
            case CUP_RESULT_STATE.FAIL_AT_FIRST:
                this.CloseResultUI();
                break;
            // 最後に成功した場合
            case CUP_RESULT_STATE.SUCCESS_AT_LAST:
                this.CloseResultUI();
                break;
            // ERROR or any other state does nothing, and clicks stay disabled.
            default:
                break;
        }
	}

	// パーツ購入ボタン
	public void OnBuyPartsButtonClicked()
	{
		// クリックが有効かどうか
		if( !clickEnable ) {
			return;
		}

		// Sets the parts flag and closes right away, with no pressed effect.
		GameManager.isGoPurchaseParts = true;
		CloseResultUI ();
	}

	// 「やり直す」ボタン
	/// <summary>
	/// 「再挑戦する」ボタンが押されたとき。
	/// </summary>
	public void OnRetryButtonClicked() {
		// クリックが有効かどうか
		if(!clickEnable) {
			return;
		}

		clickEnable = false;

		StartCoroutine ( this.RetryButtonEffect ());
	}

	/// <summary>
	/// 「再挑戦する」ボタンをタップしたときの演出
	/// </summary>
	private IEnumerator RetryButtonEffect() {
		spriteButtonRetryPressed.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		spriteButtonRetryPressed.gameObject.SetActive (false);

		// The retry flag is set before the transition to the main screen starts.
		GameManager.isRaceRetry = true;
		this.CloseResultUI ();
	}

	/// <summary>
	/// リザルトを閉じる
	/// </summary>
	private void CloseResultUI() {

		// 画面遷移
		TransitionManager.instance.TransitionRaceToMain ();
		// バックキー処理の削除
		BackKeyEventHandler.instance.onBackKeyEvent -= new BackKeyEventHandler.OnBackKeyEvent (OnBackKey);
	}
}
