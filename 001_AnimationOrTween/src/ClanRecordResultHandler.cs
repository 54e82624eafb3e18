using UnityEngine;
using System.Collections;

/// <summary>
/// Result screen for a clan time trial: shows previous, current and difference times, counts up the
/// coins, and leaves through OK, retry or the back key.
/// </summary>
public class ClanRecordResultHandler : MonoBehaviour {
	////////////////////////////////////////////////
	// 表示更新
	////////////////////////////////////////////////
	public UILabel m_lbGainCoinValue;
	public UILabel m_lbLastRaceTime;
	public UILabel m_lbCurrentRaceTime;
	public UILabel m_lbDiffRaceTime;

	/// <summary>
	/// 「再挑戦する」ボタン
	/// </summary>
    public UISprite m_spRetryButton;
	/// <summary>
	/// 「再挑戦する」ボタン（押したとき）
	/// </summary>
    public UISprite m_spRetryButtonPressed;
	/// <summary>
	/// 「OK」ボタン
	/// </summary>
	public UISprite m_spOkButtonPressed;
	/// <summary>
	/// リザルト画面のヘッダー
	/// </summary>
	public GameObject m_goHeaderSuccess;
	public GameObject m_goHeaderFail;

	////////////////////////////////////////////////
	// クラス内パラメータ
	////////////////////////////////////////////////
	/// <summary>
	/// クリックできるかどうか
	/// </summary>
	private bool clickEnable;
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
		this.OkButtonAction ();
	}

	/// <summary>
	/// リザルト情報を設定して、表示に反映させる。
	/// </summary>
	/// <param name="gainCoinValue">獲得コイン数</param>
	/// <param name="currentRaceTime">今回のレースタイム</param>
	/// <param name="lastRaceTime">前回のレースタイム</param>
	public void SetResult (int gainCoinValue, float currentRaceTime, float lastRaceTime) {
		// Both times are truncated to int before subtracting, so 62.9 against 61.2 gives 62 - 61 =
		// 1, and a gap under a whole unit can read as 0.
		int raceDiff = (int)currentRaceTime - (int)lastRaceTime;

		m_lbLastRaceTime.text = Common.Util.RaceTimeToString( (int)lastRaceTime );
		m_lbCurrentRaceTime.text = Common.Util.RaceTimeToString( (int)currentRaceTime );

		// A last time of exactly 0 means there is no previous record. This sets success, but the
		// if/else below runs as well and takes its else branch.
		if ( lastRaceTime == 0.0f ) {
			// 初回は成功扱い
			this.mIsSuccess = true;
			m_spRetryButton.gameObject.SetActive(false);
			m_lbDiffRaceTime.gameObject.SetActive(false);
		}
		// 前回の記録より遅い場合
		if ( lastRaceTime != 0.0f && raceDiff >= 0 ) {
			this.mIsSuccess = false;
			m_spRetryButton.gameObject.SetActive(true);
			m_lbDiffRaceTime.text = "+" + Common.Util.RaceTimeToString( raceDiff );
			m_lbDiffRaceTime.color = ColorManager.color_5;	// 赤色
		}else {
			this.mIsSuccess = true;
			m_spRetryButton.gameObject.SetActive(false);
			// On a first run raceDiff equals the current time, so this text is set even though the
			// label was hidden above.
			m_lbDiffRaceTime.text = "-" + Common.Util.RaceTimeToString( Mathf.Abs( raceDiff ) );
			m_lbDiffRaceTime.color = ColorManager.color_7;	// 水色
		}

		if(this.mIsSuccess) {
			this.m_goHeaderFail.SetActive (false);
			this.m_goHeaderSuccess.SetActive (true);
		}else {
			this.m_goHeaderFail.SetActive (true);
			this.m_goHeaderSuccess.SetActive (false);
		}

		// 動的なコイン量計算のための値を保存しておく
		m_coinValue = gainCoinValue;

		// クリックを有効にしておく
		clickEnable = true;
	}

	/// <summary>
	/// The header, the retry button and the coins to count up for a result that a clan race screen
	/// (attack, defence, mission) decides itself; clicks are taken from here on.
	/// </summary>
	protected void ShowResult (bool success, bool canRetry, int gainCoinValue) {
		this.mIsSuccess = success;
		m_spRetryButton.gameObject.SetActive (canRetry);
		this.m_goHeaderFail.SetActive (!success);
		this.m_goHeaderSuccess.SetActive (success);
		m_coinValue = gainCoinValue;
		clickEnable = true;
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
		animationStarter.StartShakeAnimation ( this.gameObject );
	}

	public void EndSpriteResultAnimation() {
		StartCoroutine (this.StartCoinAnimation ());
	}

	/// <summary>
	/// コインのアニメーションをスキップする
	/// </summary>
	public void SkipCoinAnimation() {
		// A value of 0 means the count-up has not produced a tick yet. Skipping is ignored until
		// then, so a tap before the animation starts cannot jump ahead.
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

		// The count steps by 5, so the last shown value can fall below the total (e.g. total 12
		// shows 0, 5, 10). Line 169 writes the exact total afterwards. A total of 0 shows one tick
		// of "0".
		while (m_coinAniValue <= m_coinValue)
		{
			// WaitForSeconds cannot be shorter than a frame, so the count effectively advances 5
			// per frame.
			yield return new WaitForSeconds (0.001f);
			m_lbGainCoinValue.text = m_coinAniValue.ToString ();
			m_coinAniValue += 5;
		}
		m_lbGainCoinValue.text = m_coinValue.ToString ();

		// サウンド停止
		WrtSoundEffect.UISoundEffectPlayer.StopLoopClip( this.gameObject );

		yield break;
	}

	/// <summary>
	/// 「OK」ボタンが押されたとき
	/// </summary>
	public void OnOkButtonClicked () {
		// クリックが有効かどうか
		if( !clickEnable ) {
			return;
		}
		clickEnable = false;

		StartCoroutine( OkButtonEffect() );
	}

	/// <summary>
	/// 「OK」ボタンをタップしたときの演出
	/// </summary>
	private IEnumerator OkButtonEffect () {
		this.m_spOkButtonPressed.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		this.m_spOkButtonPressed.gameObject.SetActive (false);

		this.OkButtonAction ();
	}

	/// <summary>
	/// 「OK」ボタンを稼働させたときの挙動
	/// </summary>
	private void OkButtonAction () {
		this.CloseResultUI ();
	}


	/// <summary>
	/// 「再挑戦する」ボタンが押されたとき。
	/// </summary>
	public void OnRetryButtonClicked() {
		// クリックが有効かどうか
		if(!clickEnable) {
			return;
		}
		clickEnable = false;

		StartCoroutine (this.RetryButtonEffect ());
	}

	/// <summary>
	/// 「再挑戦する」ボタンをタップしたときの演出
	/// </summary>
	private IEnumerator RetryButtonEffect() {
		this.m_spRetryButtonPressed.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		this.m_spRetryButtonPressed.gameObject.SetActive (false);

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
