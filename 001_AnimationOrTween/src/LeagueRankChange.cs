/*
 * Fills a six-row league standings board and animates the player's rank change. ShowResult reads
 * the new standings, plus the player's earlier value from the table held by LeagueManager. It
 * writes rank, name, points and flag into rows rank1..rank6, hides every change marker, and
 * records the player's previous and current rank. When these differ, it swaps the rows back to the
 * previous order and slides the player's row up through a chain of tween callbacks, after which
 * the markers appear. The next button and the back key share one flag, and either one closes the
 * result screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;
using WrtSoundEffect;
using Common;

public class LeagueRankChange : MonoBehaviour {

	/// <summary>
	/// Property keys read from each rank entry: 405 as the point value and 408 as the previous
	/// rank.
	/// </summary>
	private const short RANK_INFO_KEY_POINT = 405;
	private const short RANK_INFO_KEY_BEFORE_RANK = 408;

	public UILabel labelSubTitle;
	public UISprite spriteNextButtonPressed;
	public RankChangeAnimationHandler aniRankChangeEnd;

	private bool clickEnable;
	private int m_playerCurrentRank;
	private int m_playerLastRank;
	private int m_rivalRowNum;
	/// <summary>
	/// Row objects by display slot; slot 0 stays empty.
	/// </summary>
	private GameObject[] m_RowTable = new GameObject[7];
	/// <summary>
	/// Local Y of each slot, 80 units apart, from 160 at slot 1 down to -240 at slot 6.
	/// </summary>
	private int[] m_row_Y_Value = {0, 160, 80, 0, -80, -160, -240};

	//**************************************************************************
	// This method is executed at initialization.
	//**************************************************************************
	void Start () {
		BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;
	}

	//**************************************************************************
	// This method is executed every frame.
	//**************************************************************************
	void Update () {

	}

	void OnBackKey()
	{
		if (!clickEnable) {
			return;
		}
		clickEnable = false;
		NextButtonAction ();
	}

	/// <summary>
	/// Expects entries keyed 1..6 that match the children rank1..rank6, because the equal-rank loop
	/// below reads all six slots.
	/// </summary>
	public void ShowResult(player_league_rank_table_info rankTable)
	{
		Dictionary<short, player_league_rank_info> league_rank_table = rankTable.GetLeagueRankTable ();
		
		// サブタイトルにクラス情報
		this.labelSubTitle.text = LeagueManager.instance.classNoStringLocal;

		// ポイントが付いているプレイヤーの数を確定
		int numberPdTime = 0;
		// numberPdTime counts entries with nonzero points; a player with no earlier value is
		// treated as coming from that slot.
		foreach (var info in league_rank_table) {
			int point = info.Value.GetPropTable (RANK_INFO_KEY_POINT);
			
			if (point != 0) {
				++numberPdTime;
			}
		}

		Dictionary<short, player_league_rank_info> league_rank_table_last = (LeagueManager.instance.league_rank_table).GetLeagueRankTable();
		
		int lastRank = 0;
		
		// lastRank takes the player's RANK_INFO_KEY_POINT value from LeagueManager's stored table
		// and stays 0 if the player is not found there.
		foreach (var info in league_rank_table_last) {
			uint plyID_h =  (uint)(info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_H));
			uint plyID_l =  (uint)(info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_L));
			long plyID = (long)plyID_h << 32 | (long)plyID_l;
			
			if (plyID == AuthConnector.playerID) {
				lastRank = info.Value.GetPropTable (RANK_INFO_KEY_POINT);
			}
		}

		string rankStr = "rank";
		foreach (var info in league_rank_table) {
			uint plyID_h =  (uint)(info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_H));
			uint plyID_l =  (uint)(info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_L));
			long plyID = (long)plyID_h << 32 | (long)plyID_l;
			
			int lastRaceTimeTmp = info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__LAST_RACE_TIME);
			int point = info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__POINT);
			int diff = info.Value.GetPropTable (RANK_INFO_KEY_BEFORE_RANK);
			int rankPoint = info.Value.GetPropTable (RANK_INFO_KEY_POINT);
			string nameStr = info.Value.GetTextTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__NAME);
			string country = info.Value.GetTextTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__COUNTRY);

			// Rows are stored by key, so slot n holds row rankn before any swaps.
			GameObject rankRow = transform.FindChild (rankStr + info.Key.ToString()).gameObject;
			m_RowTable [(int)info.Key] = rankRow;

			if (rankPoint == 0) {
				rankRow.transform.Find ("Label_rank").gameObject.GetComponent<UILabel> ().text = "-";
			} else {
				rankRow.transform.Find ("Label_rank").gameObject.GetComponent<UILabel> ().text = info.Key.ToString();
			}

			rankRow.transform.Find ("Label_name").gameObject.GetComponent<UILabel> ().text = nameStr;
			rankRow.transform.Find ("Label_point").gameObject.GetComponent<UILabel>().text = rankPoint.ToString();

			if (plyID == AuthConnector.playerID && lastRank == 0) {
				// プレイヤーかつ、前回ランク空
				// 今回ランクのレコードが問答無用でベース順位に追加されるのを回避
				diff = numberPdTime;
			}

			// diff is the previous rank, so a value larger than the key means the entry moved up;
			// e.g. previous 5 and now 2 give 3 with the up arrow. Markers stay hidden until
			// OnTweenPosEnded.
			int changeRankDiff=diff-info.Key;
			if (changeRankDiff > 0) {
				// Ｕｐ
				rankRow.transform.Find ("Label_diff").GetComponent<UILabel>().text = Mathf.Abs(diff - info.Key).ToString();
				rankRow.transform.Find ("Label_diff").gameObject.SetActive (false);
				rankRow.transform.Find ("Sprite_arrow").GetComponent<UISprite>().spriteName = "comm_rank_up";
				rankRow.transform.Find ("Sprite_arrow").gameObject.SetActive (false);
			} else if (changeRankDiff < 0) {
				// Ｄｏｗｎ
				rankRow.transform.Find ("Label_diff").GetComponent<UILabel>().text = Mathf.Abs(diff - info.Key).ToString();
				rankRow.transform.Find ("Label_diff").gameObject.SetActive (false);
				rankRow.transform.Find ("Sprite_arrow").GetComponent<UISprite>().spriteName = "comm_rank_down";
				rankRow.transform.Find ("Sprite_arrow").gameObject.SetActive (false);
			}  else {
				// 差分なし
				rankRow.transform.Find ("Label_diff").GetComponent<UILabel>().text = string.Empty;
				rankRow.transform.Find ("Label_diff").gameObject.SetActive (false);
				rankRow.transform.Find ("Sprite_arrow").GetComponent<UISprite>().spriteName = string.Empty;
				rankRow.transform.Find ("Sprite_arrow").gameObject.SetActive (false);
			}
			// Entries with zero points show no change marker at all.
			if (rankPoint == 0) {
				rankRow.transform.Find ("Label_diff").GetComponent<UILabel>().text = string.Empty;
				rankRow.transform.Find ("Label_diff").gameObject.SetActive (false);
				rankRow.transform.Find ("Sprite_arrow").GetComponent<UISprite>().spriteName = string.Empty;
				rankRow.transform.Find ("Sprite_arrow").gameObject.SetActive (false);
			}

			// The first rival is the row one slot above the player's previous rank.
			if (plyID == AuthConnector.playerID) {
				m_playerLastRank = diff;
				m_playerCurrentRank = info.Key;
				m_rivalRowNum = m_playerLastRank - 1;
				rankRow.transform.Find ("Sprite_selected").gameObject.SetActive (true);
			}

			UITexture texFlag = rankRow.transform.Find ("Texture_flag").gameObject.GetComponent<UITexture> ();
			StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", country, (Texture2D texture) => {
				texFlag.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				texFlag.mainTexture = texture;
				texFlag.MakePixelPerfect();
			}));

			rankRow.SetActive (true);
		}

		// No change: keep all markers hidden and skip the animation; this path does not call
		// OnTweenPosEnded.
		if (m_playerCurrentRank == m_playerLastRank) {
			for (int i = 1; i < 7; ++i) {
				m_RowTable [i].transform.Find ("Label_diff").gameObject.SetActive (false);
				m_RowTable [i].transform.Find ("Sprite_arrow").gameObject.SetActive (false);
			}
		}
		else {
			// Moves the player's row back to its previous slot one swap at a time. E.g. current 2
			// and previous 5 give swap(2,5), swap(2,4), swap(2,3). This leaves the player's row at
			// slot 5 and rows 3, 4, 5 at slots 2, 3, 4, which is the previous order. If the player
			// dropped, the loop runs zero times and the animation ends at once.
			for (int i = m_playerLastRank; i > m_playerCurrentRank; i--) {
				swap (m_playerCurrentRank, i);
			}
			StartChangeAnimation ();
		}

		clickEnable = true;
	}


	/// <summary>
	/// Exchanges two slots of m_RowTable and then the world positions of the objects now in them,
	/// so slot order and screen order stay matched.
	/// </summary>
	void swap(int A, int B) {
		GameObject tempRowObj = m_RowTable [A];
		m_RowTable [A] = m_RowTable [B];
		m_RowTable [B] = tempRowObj;
		
		Vector3 tmpPos = m_RowTable[A].transform.position;
		m_RowTable[A].transform.position = m_RowTable[B].transform.position;
		m_RowTable[B].transform.position = tmpPos;
	}

	/// <summary>
	/// Recursive slide: each call moves the row in slot m_playerLastRank up one place and the rival
	/// slot down one, then decrements m_rivalRowNum until it drops below m_playerCurrentRank. The
	/// first step waits 1.0 s and later steps 0.15 s.
	/// </summary>
	void StartChangeAnimation() {
		// メッセージの取りこぼしが出るとずれる

		if (m_rivalRowNum >= m_playerCurrentRank) {
			// プレイヤーが移動していることをアニメーション
			TweenPosition scriptPosPlayer = m_RowTable [m_playerLastRank].AddComponent<TweenPosition> ();
			scriptPosPlayer.from = new Vector3 (0, m_row_Y_Value [m_rivalRowNum + 1], 0);
			scriptPosPlayer.to = new Vector3 (0, m_row_Y_Value [m_rivalRowNum], 0);
			scriptPosPlayer.duration = 0.2f;

			// 相手が移動したことをアニメーション
			TweenPosition scriptPosRival = m_RowTable [m_rivalRowNum].AddComponent<TweenPosition> ();
			scriptPosRival.from = new Vector3 (0, m_row_Y_Value [m_rivalRowNum], 0);
			scriptPosRival.to = new Vector3 (0, m_row_Y_Value [m_rivalRowNum + 1], 0);
			scriptPosRival.duration = 0.2f;

			// 次のアニメーションのセットアップ
			EventDelegate.Add (scriptPosPlayer.onFinished, StartChangeAnimation, true);

			// アニメーション開始のタイミングを調整
			if (m_rivalRowNum == m_playerLastRank - 1) {
				// 最後のアニメーション開始
				scriptPosPlayer.delay = 1.0f;
				scriptPosRival.delay = 1.0f;
				StartCoroutine (PlaySound(1.0f));
			} else {
				scriptPosPlayer.delay = 0.15f;
				scriptPosRival.delay = 0.15f;
				StartCoroutine (PlaySound(0.15f));
			}

			// 次の相手の行番
			m_rivalRowNum--;

			scriptPosPlayer.PlayForward ();
			scriptPosRival.PlayForward ();
		} else {
			// End: place the end animation at the player's new slot and reveal the markers.
			Vector3 pos = aniRankChangeEnd.transform.localPosition;
			pos.y = m_row_Y_Value [m_playerCurrentRank];
			aniRankChangeEnd.transform.localPosition = pos;

			aniRankChangeEnd.Play ();
			OnTweenPosEnded ();
		}
	}
	
	/// <summary>
	/// Sound delayed to match the start of each tween.
	/// </summary>
	IEnumerator PlaySound(float time) {
		yield return new WaitForSeconds(time);
		UISoundEffectPlayer.PlayClip (EffectName.RECORD_UP);
	}

	/// <summary>
	/// Reveals the markers on all six child rows, looked up by name rather than through m_RowTable.
	/// </summary>
	public void OnTweenPosEnded () {
		string rankStr = "rank";
		for(int i = 1; i < 7; ++i) {
			GameObject res = transform.FindChild (rankStr + i.ToString()).gameObject;
			res.transform.Find ("Label_diff").gameObject.SetActive (true);
			res.transform.Find ("Sprite_arrow").gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// The first input clears clickEnable, so later presses and the back key are ignored.
	/// </summary>
	public void OnNextButtonClicked() {
		if (!clickEnable) {
			return;
		}
		clickEnable = false;
		StartCoroutine (NextButtonEffect ());
	}
	
	IEnumerator NextButtonEffect() {
		spriteNextButtonPressed.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		spriteNextButtonPressed.gameObject.SetActive (false);
		NextButtonAction ();
	}
	

	/// <summary>
	/// Next always closes the result screen here.
	/// </summary>
	void NextButtonAction() {
		CloseResultUI ();
	}
	
	/// <summary>
	/// Leaves the race screen and removes the back-key handler added in Start.
	/// </summary>
	void CloseResultUI() {
		// 戻る
		TransitionManager.instance.TransitionRaceToMain ();
		BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;
	}
}
