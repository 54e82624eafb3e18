/*
 * Shows the cup class ranking after a race as two rows, the player and one neighbour, and plays a
 * fixed sequence on them. ShowResult picks one of two fill routines by the change condition (below
 * 3 the rank is treated as unchanged), and both end by starting a colour tween on the player's
 * time label. That tween flips the label from the last time to the recent one and, when done,
 * either shows the shortfall message or enables the rows' position tweens. OnTweenPosFinished then
 * reveals the rank differences. OK, retry and the back key share enableClick, and all leave
 * through CloseResultUI, which moves to the main screen and removes the back-key handler.
 */
using UnityEngine;
using System.Collections;

public class CupRankChange : MonoBehaviour {

	// 一段目：自分より一つ上のランク
	// 二段目：自分のランク
	public UILabel labelClass;

	/// <summary>
	/// Shortfall message; it gets text only in the unchanged case for a player below first, and is
	/// shown only after the time colour tweens end.
	/// </summary>
	public UILabel labelNotEnough;

	/// <summary>
	/// Row objects; each holds children found by name (Label_rank, Label_name, Label_time,
	/// Label_diff, Sprite_arrow, Texture_flag) and a TweenPosition that stays disabled until
	/// OnTeenColorFinished.
	/// </summary>
	public GameObject goRankAbove;

	public GameObject goRankUnder;

	/// <summary>
	/// Played by OnTweenPosFinished after the rank differences are revealed.
	/// </summary>
	public RankChangeAnimationHandler aniRankChangeEnd;

	/// <summary>
	/// Both buttons are hidden in Start; OK comes back at the end of the tween sequence, and retry
	/// is turned on only in the unchanged case when someone ranks above the player.
	/// </summary>
	public GameObject spriteButtonOk;
	public GameObject spriteButtonRetry;

	public UISprite spriteButtonOkPressed;

	public UISprite spriteButtonRetryPressed;
	/// <summary>
	/// Condition passed to ShowResult; OnTeenColorFinished tests it against 3 the same way
	/// ShowResult does, so both steps take the same path.
	/// </summary>
	private int m_changeCondition;

	/// <summary>
	/// Row whose Label_time the two colour tweens act on; each fill routine sets it before calling
	/// StartDisappearTimeAnimation.
	/// </summary>
	private GameObject m_goTimeAnimationTarget;

	/// <summary>
	/// Times as passed to ShowResult, formatted with RaceTimeToString; the last time is shown
	/// first, then the recent one.
	/// </summary>
	private int m_recentRaceTime;

	private int m_lastRaceTime;

	/// <summary>
	/// Single gate for OK, retry and the back key; clearing it on first use means only one close
	/// runs.
	/// </summary>
	private bool enableClick;

	// Use this for initialization
	void Start () {
		// Buttons start hidden; OnTeenColorFinished or OnTweenPosFinished shows OK again.
		spriteButtonRetry.SetActive(false);
		spriteButtonOk.SetActive(false);
		BackKeyEventHandler.instance.onBackKeyEvent += new BackKeyEventHandler.OnBackKeyEvent (OnBackKey);
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// バックキーを押した際の処理
	/// </summary>
	private void OnBackKey() {
		// クリック可能状態でないなら抜ける
		if(!enableClick) {
			return;
		}
		// Cleared before closing so a further back press or tap cannot start a second transition.
		enableClick = false;
		this.NextButtonAction ();
	}


	/// <summary>
	/// Both rows are re-enabled first because a fill routine may hide one when no neighbour exists.
	/// Conditions below 3 take the unchanged path with recentRaceTime, the rest the changed path
	/// with lastRaceTime. Clicks open right away, so the back key can close before the tweens
	/// finish.
	/// </summary>
	public void ShowResult(tellalix.protocol.player_cup_class_rank_table_info rankTable, int change_rank_condition, int recentRaceTime, int lastRaceTime) {
		labelClass.text = CupManager.instance.GetClassString(CupManager.instance.SelectClassNo);
		m_changeCondition = change_rank_condition;
		m_recentRaceTime = recentRaceTime;
		m_lastRaceTime = lastRaceTime;

		goRankAbove.SetActive (true);
		goRankUnder.SetActive (true);

		if (change_rank_condition < 3) {
			this.RaceRankNotChanged (rankTable, recentRaceTime);
		} else {
			this.RaceRankChanged (rankTable, lastRaceTime);
		}

		// クリックを有効に
		this.enableClick = true;

	}

	private void RaceRankChanged(tellalix.protocol.player_cup_class_rank_table_info rankTable, int lastRaceTime){
		System.Collections.Generic.Dictionary<short, tellalix.protocol.player_cup_class_rank_info> rankInfo = rankTable.GetRankTable ();
		// Counts rows that hold a race time; on a first race this count replaces the player's
		// RACE_COIN value below.
		int recordPersonForNotEmpty = 0;
		foreach (var pair in rankInfo)
		{
			int currentRaceTime = pair.Value.GetPropTable((short)RaceRankRowType.RACE_TIME);
			if (!Common.Util.IsEmptyRaceTime(currentRaceTime))
			{
				recordPersonForNotEmpty++;
			}
		}

		// 自分の情報を取得
		int playerRank = 0;
		int playerCoin = 0;
		int playerRaceTimeAfter = 0;
		string playerName = string.Empty;
		int playerRaceTimeBefore = 0;
		string playerFlagFile = string.Empty;
		foreach (var pair in rankInfo)
		{
            // The player id is stored as two 32-bit halves; high 1 and low 2, for example, give
            // 4294967298, which is compared with AuthConnector.playerID.
            uint uuidHighData = (uint)pair.Value.GetPropTable((short)PlayerRankRowType.FLD_PLAYER_UUID__ID_HIGH);
			uint uuidLowData = (uint)pair.Value.GetPropTable((short)PlayerRankRowType.FLD_PLAYER_UUID__ID_LOW);
			long uuid =	((long)uuidHighData << 32) | uuidLowData;
			// ロングの最大値を超えないので、int64で問題なし。
			if (uuid == AuthConnector.playerID){
				// If no row matches the player, playerRank stays 0.
				playerRank = pair.Key;
				playerCoin = pair.Value.GetPropTable((short)RaceRankRowType.RACE_COIN);
				playerName = pair.Value.GetTextTable((short)RaceRankRowType.PLAYER_NAME_STRING);
				playerRaceTimeAfter = pair.Value.GetPropTable((short)RaceRankRowType.RACE_TIME);
				playerFlagFile = pair.Value.GetTextTable((short)RaceRankRowType.RACE_NATIONAL_FLAG_FILE);
			}
		}

		// 一つ下に落ちた相手の情報を取得
		int aboveRank = 0;
		int aboveCoin = 0;
		string aboveName = string.Empty;
		int aboveRaceTime = 0;
		string aboveFlagNation = string.Empty;
		foreach (var pair in rankInfo)
		{
			// Picks the row one rank below the player (key playerRank + 1); if none exists
			// aboveRaceTime stays 0 and that row is hidden later.
			if (pair.Key == playerRank + 1) {
				aboveRank = pair.Key;
				aboveCoin = pair.Value.GetPropTable((short)RaceRankRowType.RACE_COIN);
				aboveName = pair.Value.GetTextTable((short)RaceRankRowType.PLAYER_NAME_STRING);
				aboveRaceTime = pair.Value.GetPropTable((short)RaceRankRowType.RACE_TIME);
				aboveFlagNation = pair.Value.GetTextTable((short)RaceRankRowType.RACE_NATIONAL_FLAG_FILE);
			}
		}


		// 自分（get赤フチ）
		goRankUnder.transform.Find ("Label_rank").GetComponent<UILabel> ().text = playerRank.ToString ();
		goRankUnder.transform.Find ("Label_name").GetComponent<UILabel> ().text = playerName;
		goRankUnder.transform.Find ("Label_time").GetComponent<UILabel> ().text = Common.Util.RaceTimeToString (playerRaceTimeAfter);
		// Sprite_bg marks the player's row in this path.
		goRankUnder.transform.Find ("Sprite_bg").gameObject.SetActive (true);
		UITexture texFlagPlayer = goRankUnder.transform.Find ("Texture_flag").gameObject.GetComponent<UITexture> ();
		// The flag loads asynchronously; the callback sets a new material, the texture and
		// pixel-perfect size whenever it arrives, which may be after the tweens have begun.
		StartCoroutine (AssetBundleManager.instance.LoadTexture( "NationalFlag", playerFlagFile,
			delegate( Texture2D texture ) {
				// マテリアル設定
				texFlagPlayer.material = new Material( Shader.Find( "Unlit/Transparent Colored" ));
				texFlagPlayer.mainTexture = texture;
				texFlagPlayer.MakePixelPerfect();
			}
		));
		// 初めてレースをする場合はランキングの順位を入れる
		if (Common.Util.IsEmptyRaceTime (lastRaceTime)){
			// A first race has no previous rank value, so the number of rows with a time is used
			// instead.
			playerCoin = recordPersonForNotEmpty;
		}

		// タイムが下がっても表示は0になる。
		int diffRank =  playerCoin - playerRank;
        // The gap between the RACE_COIN value (or that count) and the new rank is shown unsigned;
        // 8 recorded rows and rank 3 give 5. Label and up arrow stay hidden until
        // OnTweenPosFinished.
        goRankUnder.transform.Find ("Label_diff").GetComponent<UILabel> ().text = Mathf.Abs (diffRank).ToString();
		goRankUnder.transform.Find ("Label_diff").gameObject.SetActive (false);
		goRankUnder.transform.Find ("Sprite_arrow").GetComponent<UISprite> ().spriteName = "comm_rank_up";
		goRankUnder.transform.Find ("Sprite_arrow").gameObject.SetActive (false);


		// 相手がいない場合
		if (aboveRaceTime == 0)
		{
			// A zero time is read as no neighbour, so the row is hidden.
			goRankAbove.SetActive (false);
		}
		// 相手がいる場合
		else
		{
			goRankAbove.transform.Find ("Label_rank").GetComponent<UILabel> ().text = aboveRank.ToString ();
			goRankAbove.transform.Find ("Label_name").GetComponent<UILabel> ().text = aboveName;
			goRankAbove.transform.Find ("Label_time").GetComponent<UILabel> ().text = Common.Util.RaceTimeToString (aboveRaceTime);
			UITexture texFlagAbove = goRankAbove.transform.Find ("Texture_flag").gameObject.GetComponent<UITexture> ();
			StartCoroutine (AssetBundleManager.instance.LoadTexture( "NationalFlag", aboveFlagNation,
				delegate( Texture2D texture ) {
					// マテリアル設定
					texFlagAbove.material = new Material( Shader.Find( "Unlit/Transparent Colored" ));
					texFlagAbove.mainTexture = texture;
					texFlagAbove.MakePixelPerfect();
				}
			));
			// Signed, unlike the player's figure: aboveRank minus that row's RACE_COIN value,
			// paired with the down arrow.
			int diffRankAbove = aboveRank - aboveCoin;
            goRankAbove.transform.Find ("Label_diff").GetComponent<UILabel> ().text = diffRankAbove.ToString();
			goRankAbove.transform.Find ("Label_diff").gameObject.SetActive (false);
			goRankAbove.transform.Find ("Sprite_arrow").GetComponent<UISprite> ().spriteName = "comm_rank_down";
			goRankAbove.transform.Find ("Sprite_arrow").gameObject.SetActive (false);
		}

		// 「記録が伸びませんでした…」を消しておく
		labelNotEnough.gameObject.SetActive (false);

		// TweenPositionは一旦無効にしておく
		goRankAbove.GetComponent<TweenPosition> ().enabled = false;
		// Position tweens stay off until OnTeenColorFinished enables them for this path.
		goRankUnder.GetComponent<TweenPosition> ().enabled = false;

		// The player's time label in goRankUnder is the one that flips.
		m_goTimeAnimationTarget = goRankUnder;

		this.StartDisappearTimeAnimation ();
	}


	/// <summary>
	/// 順位
	/// </summary>
	private void RaceRankNotChanged(tellalix.protocol.player_cup_class_rank_table_info rankTable, int recentRaceTime){
		// In this path the player's shown time is recentRaceTime rather than the table's, and the
		// neighbour is the row one rank above.
		System.Collections.Generic.Dictionary<short, tellalix.protocol.player_cup_class_rank_info> rankInfo = rankTable.GetRankTable ();

		// 全ランキング情報を見て、自分の情報だけを保存しておく
		int playerRank = 0;
		string playerName = string.Empty;
		int playerRaceTime = 0;
		string playerFlagFile = string.Empty;
		foreach (var pair in rankInfo)
		{
			uint uuidHighData = (uint)pair.Value.GetPropTable((short)PlayerRankRowType.FLD_PLAYER_UUID__ID_HIGH);
			uint uuidLowData = (uint)pair.Value.GetPropTable((short)PlayerRankRowType.FLD_PLAYER_UUID__ID_LOW);
			long uuid =	((long)uuidHighData << 32) | uuidLowData;
			// ロングの最大値を超えないので、int64で問題なし。
			if (uuid == AuthConnector.playerID){
				playerRank = pair.Key;
				playerName = pair.Value.GetTextTable((short)RaceRankRowType.PLAYER_NAME_STRING);
				playerRaceTime = recentRaceTime;
				playerFlagFile = pair.Value.GetTextTable((short)RaceRankRowType.RACE_NATIONAL_FLAG_FILE);
			}
		}

		// 一つ上のランキング情報を保存しておく（1位ならなし）
		int aboveRank = 0;
		string aboveName = string.Empty;
		int aboveRaceTime = 0;
		string aboveFlagNation = string.Empty;
		foreach (var pair in rankInfo)
		{
			// Key playerRank - 1; for a first-placed player no row matches, so aboveRaceTime stays
			// 0.
			if (pair.Key == playerRank - 1) {
				aboveRank = pair.Key;
				aboveName = pair.Value.GetTextTable((short)RaceRankRowType.PLAYER_NAME_STRING);
				aboveRaceTime = pair.Value.GetPropTable((short)RaceRankRowType.RACE_TIME);
				aboveFlagNation = pair.Value.GetTextTable((short)RaceRankRowType.RACE_NATIONAL_FLAG_FILE);
			}
		}


		GameObject goTop;
		GameObject goUnder;
		// 自分が1位の場合
		if (playerRank == 1) {
			// First place: the player goes in the upper row, and the lower row is hidden further
			// down because no neighbour is found.
			goTop = goRankAbove;
			goUnder = goRankUnder;
			// 「記録が伸びませんでした…」を消しておく
			labelNotEnough.text = string.Empty;
			labelNotEnough.gameObject.SetActive (false);
			spriteButtonRetry.gameObject.SetActive(false);
		} else {
			// Otherwise the player is drawn in the lower object and the rival in the upper one.
			goTop = goRankUnder;
			goUnder = goRankAbove;
			// 「記録が伸びませんでした…」を設定して一旦消しておく
            labelNotEnough.text = string.Format (Localization.Localize("RUI_CUP_NOT_ENOUGH"), Common.Util.RaceTimeToString (Mathf.Abs (playerRaceTime - aboveRaceTime)));
			// The message carries the absolute gap between the recent time and the rival's; 62500
			// and 61000 pass 1500 to RaceTimeToString. It waits for OnTeenColorFinished to appear.
			labelNotEnough.gameObject.SetActive (false);
			spriteButtonRetry.gameObject.SetActive(true);
		}

		// TweenPositionは一旦無効にしておく
		goTop.GetComponent<TweenPosition> ().enabled = false;
		goUnder.GetComponent<TweenPosition> ().enabled = false;

		goTop.transform.Find ("Label_rank").GetComponent<UILabel> ().text = playerRank.ToString ();
		goTop.transform.Find ("Label_name").GetComponent<UILabel> ().text = playerName;
		goTop.transform.Find ("Label_time").GetComponent<UILabel> ().text = Common.Util.RaceTimeToString (playerRaceTime);
		// Sprite_selected marks the player's row in this path.
		goTop.transform.Find ("Sprite_selected").gameObject.SetActive(true);
		UITexture texFlagPlayer = goTop.transform.Find ("Texture_flag").gameObject.GetComponent<UITexture> ();
		StartCoroutine (AssetBundleManager.instance.LoadTexture( "NationalFlag", playerFlagFile,
			delegate( Texture2D texture ) {
				// マテリアル設定
				texFlagPlayer.material = new Material( Shader.Find( "Unlit/Transparent Colored" ));
				texFlagPlayer.mainTexture = texture;
				texFlagPlayer.MakePixelPerfect();
			}
		));
		goTop.transform.Find ("Label_diff").gameObject.SetActive (false);
		goTop.transform.Find ("Sprite_arrow").gameObject.SetActive (false);

		// Both branches flip the player's time; they differ only in whether the neighbour row is
		// filled or hidden.
		if (aboveRaceTime == 0)
		{
			goUnder.SetActive(false);
			m_goTimeAnimationTarget = goTop;
			this.StartDisappearTimeAnimation ();
		}
		else
		{
			goUnder.transform.Find ("Label_rank").GetComponent<UILabel> ().text = aboveRank.ToString ();
			goUnder.transform.Find ("Label_name").GetComponent<UILabel> ().text = aboveName;
			goUnder.transform.Find ("Label_time").GetComponent<UILabel> ().text = Common.Util.RaceTimeToString (aboveRaceTime);
			UITexture texFlagRival = goUnder.transform.Find ("Texture_flag").gameObject.GetComponent<UITexture> ();
			StartCoroutine (AssetBundleManager.instance.LoadTexture( "NationalFlag", aboveFlagNation,
				delegate( Texture2D texture ) {
					// マテリアル設定
					texFlagRival.material = new Material( Shader.Find( "Unlit/Transparent Colored" ));
					texFlagRival.mainTexture = texture;
					texFlagRival.MakePixelPerfect();
				}
			));
			goUnder.transform.Find ("Label_diff").gameObject.SetActive (false);
			goUnder.transform.Find ("Sprite_arrow").gameObject.SetActive (false);

			m_goTimeAnimationTarget = goTop;
			this.StartDisappearTimeAnimation ();
		}
	}
	/// <summary>
	/// Shows the last time, then adds a new TweenColor to the label on each run: highlight colour
	/// to white after 0.5 s, over 0.2 s. The one-shot onFinished then calls
	/// StartAppearTimeAnimation.
	/// </summary>
	private void StartDisappearTimeAnimation () {
		m_goTimeAnimationTarget.transform.Find ("Label_time").GetComponent<UILabel> ().text = Common.Util.RaceTimeToString( m_lastRaceTime );

		TweenColor tweenColor = m_goTimeAnimationTarget.transform.Find ("Label_time").gameObject.AddComponent<TweenColor> ();
		tweenColor.from = new Color (0.88235295f, 0.68235296f, 0.18039216f, 1f);
		tweenColor.to = new Color (1f, 1f, 1f, 1f);
		tweenColor.delay = 0.5f;
		tweenColor.duration = 0.2f;
		EventDelegate.Add (tweenColor.onFinished, new EventDelegate.Callback( this.StartAppearTimeAnimation ) , true);
		tweenColor.PlayForward ();
	}

	/// <summary>
	/// Swaps in the recent time and tweens from white back to the same highlight colour over 0.2 s,
	/// then calls OnTeenColorFinished once.
	/// </summary>
	private void StartAppearTimeAnimation () {
		m_goTimeAnimationTarget.transform.Find ("Label_time").GetComponent<UILabel> ().text = Common.Util.RaceTimeToString( m_recentRaceTime );

		TweenColor tweenColor = m_goTimeAnimationTarget.transform.Find ("Label_time").gameObject.AddComponent<TweenColor> ();
		tweenColor.from = new Color (1f, 1f, 1f, 1f);
		tweenColor.to = new Color (0.88235295f, 0.68235296f, 0.18039216f, 1f);
		tweenColor.delay = 0;
		tweenColor.duration = 0.2f;
		EventDelegate.Add (tweenColor.onFinished, new EventDelegate.Callback( this.OnTeenColorFinished ) , true);
		tweenColor.PlayForward ();
	}

	/// <summary>
	/// Final step of the colour sequence. Below 3 the rows stay put and the shortfall message
	/// (empty for first place) and OK appear; otherwise the position tweens are enabled and OK
	/// appears.
	/// </summary>
	public void OnTeenColorFinished() {
		if (m_changeCondition < 3) {
			this.goRankAbove.GetComponent<TweenPosition> ().enabled = false;
			this.goRankUnder.GetComponent<TweenPosition> ().enabled = false;
			this.labelNotEnough.gameObject.SetActive (true);
			this.spriteButtonOk.SetActive(true);
		} else {
			this.goRankAbove.GetComponent<TweenPosition> ().enabled = true;
			this.goRankUnder.GetComponent<TweenPosition> ().enabled = true;
			this.spriteButtonOk.SetActive(true);
		}
	}

	/// <summary>
	/// Not called within this class; it reveals diff labels and arrows on both rows, plays the
	/// record sound and the end animation, and shows OK.
	/// </summary>
	public void OnTweenPosFinished() {
		goRankUnder.transform.Find ("Label_diff").gameObject.SetActive (true);
		goRankUnder.transform.Find ("Sprite_arrow").gameObject.SetActive (true);
		goRankAbove.transform.Find ("Label_diff").gameObject.SetActive (true);
		goRankAbove.transform.Find ("Sprite_arrow").gameObject.SetActive (true);
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.RECORD_UP );
		this.aniRankChangeEnd.Play ();
		this.spriteButtonOk.SetActive(true);
	}
	/// <summary>
	/// 「OK」ボタンが押されたとき
	/// </summary>
	public void OnNextButtonClicked () {
		// クリックが有効かどうか
		if( !enableClick ) {
			return;
		}
		enableClick = false;

		// The pressed sprite shows for 0.3 s before closing; the flag is already cleared, so taps
		// in that time are ignored.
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
		this.CloseResultUI ();
	}

	// 「やり直す」ボタン
	/// <summary>
	/// 「再挑戦する」ボタンが押されたとき。
	/// </summary>
	public void OnRetryButtonClicked() {
		// クリックが有効かどうか
		if(!enableClick) {
			return;
		}

		enableClick = false;

		StartCoroutine ( this.RetryButtonEffect ());
	}

	/// <summary>
	/// 「再挑戦する」ボタンをタップしたときの演出
	/// </summary>
	private IEnumerator RetryButtonEffect() {
		spriteButtonRetryPressed.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		spriteButtonRetryPressed.gameObject.SetActive (false);

		// Retry differs from OK only in setting GameManager.isRaceRetry before the same close.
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
