/*
 * Fills a six-row league race result board and plays its reveal sequence. ShowResult uses the
 * condition value to pick which race rank table to read. It writes each entry's name, time, rank
 * and flag into the rows rank1..rank6 and records the player's current and previous row. Unless
 * the condition is 1, a chain of tween callbacks then fades the player's time from the previous
 * value to the new one, and then either shows the shortfall label with a retry button or slides
 * the player's row up one place at a time. The next button, the retry button and the back key
 * share one flag, so only the first of them acts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tellalix.protocol;
using WrtSoundEffect;
using Common;

public class LeagueRaceRankChange : MonoBehaviour {

	public UILabel labelNotEnough;
	public UILabel labelSubTitle;
	public UISprite spriteNextButtonPressed;
	public GameObject spriteButtonRetry;
	public UISprite spriteButtonRetryPressed;
	public RankChangeAnimationHandler aniRankChangeEnd;

	/// <summary>
	/// Copy of the rank table, handed to LeagueRankChange when the condition is 4.
	/// </summary>
	private player_league_rank_table_info m_rankTable;
	private int m_ChangeRankCondition;
	private int m_playerCurRaceRank;
	private int m_playerLastRaceRank;
	private int m_playerLastRaceTime;
	private int m_playerCurRaceTime;
	private int m_rivalRowNum;
	private int m_notEnoughValue;
	/// <summary>
	/// Set true once ShowResult has filled the rows; the next button, the retry button and the back
	/// key each clear it before acting, so only the first input is taken.
	/// </summary>
	private bool clickEnable;
	/// <summary>
	/// Race time per rank, indexed by key minus one, so keys must stay in 1..6; read later to
	/// compute the gap to the entry one place above the player.
	/// </summary>
	private int[] m_raceTimeArray = new int[6];
	/// <summary>
	/// Row objects by display slot; slot 0 stays empty so that rank numbers index directly.
	/// </summary>
	private GameObject[] m_RowTable = new GameObject[7];
	/// <summary>
	/// Local Y of each row slot, 80 units apart, from 160 at slot 1 down to -240 at slot 6; slot 0
	/// is unused.
	/// </summary>
	private int[] m_row_Y_Value = {0, 160, 80, 0, -80, -160, -240};

	//**************************************************************************
	// This method is executed at initialization.
	//**************************************************************************
	void Start () {
		// Paired with the removal in CloseResultUI, so the handler stays subscribed until the
		// result screen closes.
		BackKeyEventHandler.instance.onBackKeyEvent += OnBackKey;
	}

	//**************************************************************************
	// This method is executed every frame.
	//**************************************************************************
	void Update () {

	}

	/// <summary>
	/// The back key takes the next-button path without the pressed-sprite delay.
	/// </summary>
	void OnBackKey()
	{
		if (!clickEnable) {
			return;
		}
		clickEnable = false;
		NextButtonAction ();
	}

	/// <summary>
	/// Condition values: below 2 reads the race table held by RaceManager instead of the one passed
	/// in; below 3 keeps entries in their own rank order; 3 and above places rows by previous rank
	/// and shows up/down changes; 1 skips the time animation; 4 hands over to LeagueRankChange on
	/// next.
	/// </summary>
	public void ShowResult(player_league_race_rank_table_info raceRankTable, player_league_rank_table_info rankTable, int change_rank_condition, int recentRaceTime, int lastRaceTime)
	{
		bool changeRankOrder = false;
		bool recentCopyRacer = false;
		int recentCopyRacerRank = 0;

		m_ChangeRankCondition = change_rank_condition;
		m_rankTable = new player_league_rank_table_info (rankTable);

		Dictionary<short, player_league_race_rank_info> league_race_rank_table = raceRankTable.GetLeagueRaceRankTable();

		m_playerCurRaceTime = recentRaceTime;
		m_playerLastRaceTime = lastRaceTime;

		// コピー車順位
		if (change_rank_condition < 3) {
			changeRankOrder = false;
			if (change_rank_condition < 2) {
				league_race_rank_table = RaceManager.instance.raceData.leagueRaceRankTable.GetLeagueRaceRankTable();
			} else {
			}
		} else {
			// じっさいの順位
			changeRankOrder = true;
		}

		// サブタイトルにトラック情報
		int trackNo = RaceManager.instance.raceData.trackNo;
		// Track direction is passed as 2 for a reverse track and 1 otherwise.
		int direction = (RaceManager.instance.raceData.isReverseTrack ? 2 : 1);
		int weather = RaceManager.instance.raceData.weather;
		int obstacles = RaceManager.instance.raceData.obstacles;
		this.labelSubTitle.text =  GarageDataManager.GetTrackName (trackNo, direction, weather, obstacles);

		// タイムが付いているプレイヤーの数を確定
		int numberPdTime = 0;
		// numberPdTime counts entries with a non-empty last race time; it becomes the row slot for
		// a player who has no previous time.
		foreach (var info in league_race_rank_table) {
			int lastRaceTimeTmp = info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__LAST_RACE_TIME);
			int diff = info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__DIFF_RANK);

			if (Util.IsEmptyRaceTime(lastRaceTimeTmp) == false) {
				// 空タイムでない
				++numberPdTime;
			}
		}

		string rankStr = "rank";
		// Caches the direct children rank1..rank6 into slots 1..6, so each of those children must
		// exist.
		for(int i = 1; i < 7; ++i) {
			GameObject res = transform.Find (rankStr + i.ToString()).gameObject;
			m_RowTable [i] = res;
		}

		foreach (var info in league_race_rank_table)
		{
			uint plyID_h =  (uint)(info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_H));
			uint plyID_l =  (uint)(info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_L));
			// Rebuilds the 64-bit player ID from its high and low 32-bit halves for comparison
			// with AuthConnector.playerID.
			long plyID = (long)plyID_h << 32 | (long)plyID_l;

			int lastRaceTimeTmp = info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__LAST_RACE_TIME);
			int point = info.Value.GetPropTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__POINT);
			
			int diff = 0;
			// With changeRankOrder, diff is the entry's previous rank (falling back to its key
			// when that is zero) and chooses the row the entry is drawn in; otherwise each entry
			// uses its own key's row.
			if (changeRankOrder == true) {
				diff = info.Value.GetPropTable(CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__DIFF_RANK);
				if (diff == 0) {
					diff = info.Key;
				}
			}
			else
			{
				diff = info.Key;
			}

			string nameStr = info.Value.GetTextTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__NAME);
			string country = info.Value.GetTextTable (CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__COUNTRY);

			GameObject rankRow = m_RowTable [diff];

			// The raw time is stored before empty values are blanked to 0 for display.
			m_raceTimeArray [info.Key - 1] = lastRaceTimeTmp;

			if (Util.IsEmptyRaceTime(lastRaceTimeTmp) == true) {
				lastRaceTimeTmp = 0;
			}

			// The emptiness test is on the lastRaceTime argument. When it holds, the player's slot
			// is remembered and diff moves to numberPdTime, which then drives the rank change and
			// the stored previous rank; the row swap itself happens after the loop.
			if (plyID == AuthConnector.playerID && Util.IsEmptyRaceTime(lastRaceTime) == true) {
				// プレイヤーかつ、空タイム
				// 「タイム無」のカーは別の場所に表示する
				// 一連の処理が終わった後に入れ替える
				recentCopyRacer = true;
				recentCopyRacerRank = diff;
				diff = numberPdTime;
			}

			rankRow.transform.Find ("Label_name").gameObject.GetComponent<UILabel> ().text = nameStr;
			rankRow.transform.Find ("Label_time").gameObject.GetComponent<UILabel>().text = Util.RaceTimeToString(lastRaceTimeTmp);
			// Without reordering, the player's row shows the new race time instead of the table's
			// stored time.
			if (plyID == AuthConnector.playerID && !changeRankOrder) {
				rankRow.transform.Find("Label_time").gameObject.GetComponent<UILabel>().text = Util.RaceTimeToString(recentRaceTime);
			}
			// Positive means the previous rank number was larger, so the entry moved up; e.g. diff
			// 5 and key 3 give 2 with the up arrow. Labels and arrows start hidden and are shown
			// by OnTweenPosEnded.
			int changeRankDiff=diff-info.Key;
			if (diff != 0 && changeRankOrder == true && changeRankDiff > 0) {
				// Ｕｐ
				rankRow.transform.Find ("Label_diff").GetComponent<UILabel>().text = Mathf.Abs(diff - info.Key).ToString();
				rankRow.transform.Find ("Label_diff").gameObject.SetActive (false);
				rankRow.transform.Find ("Sprite_arrow").GetComponent<UISprite>().spriteName = "comm_rank_up";
				rankRow.transform.Find ("Sprite_arrow").gameObject.SetActive (false);
				labelNotEnough.gameObject.SetActive (false);
			} else if (diff != 0 && changeRankOrder == true && changeRankDiff < 0) {
				// Ｄｏｗｎ
				rankRow.transform.Find ("Label_diff").GetComponent<UILabel>().text = Mathf.Abs(diff - info.Key).ToString();
				rankRow.transform.Find ("Label_diff").gameObject.SetActive (false);
				rankRow.transform.Find ("Sprite_arrow").GetComponent<UISprite>().spriteName = "comm_rank_down";
				rankRow.transform.Find ("Sprite_arrow").gameObject.SetActive (false);
				labelNotEnough.gameObject.SetActive (false);
			}  else {
				// 差分なし
				rankRow.transform.Find ("Label_diff").GetComponent<UILabel>().text = string.Empty;
				rankRow.transform.Find ("Label_diff").gameObject.SetActive (false);
				rankRow.transform.Find ("Sprite_arrow").GetComponent<UISprite>().spriteName = string.Empty;
				rankRow.transform.Find ("Sprite_arrow").gameObject.SetActive (false);

				// For a player below first place with no rank change, the gap is the new time
				// minus the time stored for rank key-1 (index key-2); e.g. key 3 reads
				// m_raceTimeArray[1]. That slot is filled only if its entry was enumerated before
				// the player's.
				if( plyID == AuthConnector.playerID && info.Key!=1){
					int timeDiffer=0;
					int tempNumber=info.Key - 1;
					timeDiffer = recentRaceTime - m_raceTimeArray[tempNumber - 1];
					m_notEnoughValue = timeDiffer;
					this.labelNotEnough.text = string.Format(Localization.Localize("RUI_LEAGUE_NOT_ENOUGH"), Util.RaceTimeToString(Mathf.Abs(timeDiffer)) );
					this.labelNotEnough.gameObject.SetActive(false);
				}
			}
			// Reordered entries without a race time show "-" as their rank and no change marker.
			if (changeRankOrder == true && lastRaceTimeTmp == 0) {
				rankRow.transform.Find ("Label_rank").gameObject.GetComponent<UILabel> ().text = "-";
				rankRow.transform.Find ("Label_diff").GetComponent<UILabel>().text = string.Empty;
				rankRow.transform.Find ("Sprite_arrow").gameObject.SetActive (false);
				rankRow.transform.Find ("Sprite_arrow").GetComponent<UISprite>().spriteName = string.Empty;
				rankRow.transform.Find ("Label_diff").gameObject.SetActive (false);
			} else {
				rankRow.transform.Find ("Label_rank").gameObject.GetComponent<UILabel> ().text = info.Key.ToString();
			}

			// The player's previous slot is diff (numberPdTime after the no-time switch); the
			// first rival is the row just above it.
			if (plyID == AuthConnector.playerID) {
				m_playerCurRaceRank = info.Key;


				m_playerLastRaceRank = diff;
				m_rivalRowNum = m_playerLastRaceRank - 1;
				rankRow.transform.Find ("Sprite_selected").gameObject.SetActive (true);
			}

			UITexture texFlag = rankRow.transform.Find ("Texture_flag").gameObject.GetComponent<UITexture> ();
			// Flag textures load asynchronously; the callback applies the texture to this row's
			// UITexture once it arrives.
			StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", country, (Texture2D texture) => {
				texFlag.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				texFlag.mainTexture = texture;
				texFlag.MakePixelPerfect();
			}));
		
			rankRow.SetActive (true);
			// Set only when at least one entry exists, so an empty table leaves every input
			// disabled.
			clickEnable = true;
		}
		// Swaps both the slot references and the world positions, so the player's no-time row and
		// the row at numberPdTime trade places on screen and in m_RowTable.
		if (recentCopyRacer) {
			GameObject tempRowObj = m_RowTable [numberPdTime];
			m_RowTable [numberPdTime] = m_RowTable [recentCopyRacerRank];
			m_RowTable [recentCopyRacerRank] = tempRowObj;

			Vector3 tmpPos = m_RowTable[numberPdTime].transform.position;
			m_RowTable[numberPdTime].transform.position = m_RowTable[recentCopyRacerRank].transform.position;
			m_RowTable[recentCopyRacerRank].transform.position = tmpPos;
		}
		// Condition 1 leaves the board static and skips the animation chain.
		if (m_ChangeRankCondition != 1) {
			// 通常
			StartDisappearTimeAnimation();
		}
	}

	/// <summary>
	/// First step of the chain: shows the previous time on the player's row and, after 0.5 s,
	/// tweens its colour from the tint to white over 0.2 s; the one-shot callback then runs
	/// StartAppearTimeAnimation.
	/// </summary>
	void StartDisappearTimeAnimation() {
		m_RowTable [m_playerLastRaceRank].transform.Find ("Label_time").GetComponent<UILabel> ().text = Util.RaceTimeToString(m_playerLastRaceTime);

		TweenColor scriptColor = m_RowTable [m_playerLastRaceRank].transform.Find ("Label_time").gameObject.AddComponent<TweenColor> ();
		scriptColor.from = new Color (225/255.0f, 174/255.0f, 46/255.0f, 1.0f);
		scriptColor.to = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		scriptColor.delay = 0.5f;
		scriptColor.duration = 0.2f;
		EventDelegate.Add (scriptColor.onFinished, StartAppearTimeAnimation, true);
		scriptColor.PlayForward ();
	}

	/// <summary>
	/// Second step: puts in the new time and tweens back to the tint. Conditions above 2 continue
	/// to the row slide and the others to the shortfall label. A new TweenColor component is added
	/// at each step.
	/// </summary>
	void StartAppearTimeAnimation() {
		m_RowTable [m_playerLastRaceRank].transform.Find ("Label_time").GetComponent<UILabel> ().text = Util.RaceTimeToString(m_playerCurRaceTime);

		TweenColor scriptColor = m_RowTable [m_playerLastRaceRank].transform.Find ("Label_time").gameObject.AddComponent<TweenColor> ();
		scriptColor.from = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		scriptColor.to = new Color (225/255.0f, 174/255.0f, 46/255.0f, 1.0f);
		scriptColor.delay = 0;
		scriptColor.duration = 0.2f;
		if (m_ChangeRankCondition > 2) {
			EventDelegate.Add (scriptColor.onFinished, StartChangePosAnimation, true);
		} else {
			EventDelegate.Add (scriptColor.onFinished, TurnOnLabelNotEnough, true);
		}
		scriptColor.PlayForward ();
	}

	/// <summary>
	/// Shows the gap label and retry button only when ShowResult computed a nonzero gap.
	/// </summary>
	void TurnOnLabelNotEnough() {
		if (m_notEnoughValue != 0) {
			this.labelNotEnough.gameObject.SetActive(true);
			spriteButtonRetry.SetActive (true);
		} else {
			this.labelNotEnough.gameObject.SetActive(false);
			spriteButtonRetry.SetActive (false);
		}
	}


	/// <summary>
	/// Recursive through each player tween's onFinished: every call moves the player's row up one
	/// slot and the rival down one, then decrements m_rivalRowNum until it falls below the new
	/// rank. E.g. previous 5, current 3: the first call moves the player from y -160 to -80 after
	/// 1.0 s, the second from -80 to 0 after 0.15 s, and the third ends. m_RowTable is not
	/// reordered, so m_RowTable[m_playerLastRaceRank] stays the player's row.
	/// </summary>
	void StartChangePosAnimation() {
		// メッセージの取りこぼしが出るとずれる

		if (m_rivalRowNum >= m_playerCurRaceRank) {
			// プレイヤーが移動していることをアニメーション
			TweenPosition scriptPosPlayer = m_RowTable [m_playerLastRaceRank].AddComponent<TweenPosition> ();
			scriptPosPlayer.from = new Vector3 (0, m_row_Y_Value [m_rivalRowNum + 1], 0);
			scriptPosPlayer.to = new Vector3 (0, m_row_Y_Value [m_rivalRowNum], 0);
			scriptPosPlayer.duration = 0.2f;

			// 相手が移動したことをアニメーション
			TweenPosition scriptPosRival = m_RowTable [m_rivalRowNum].AddComponent<TweenPosition> ();
			scriptPosRival.from = new Vector3 (0, m_row_Y_Value [m_rivalRowNum], 0);
			scriptPosRival.to = new Vector3 (0, m_row_Y_Value [m_rivalRowNum + 1], 0);
			scriptPosRival.duration = 0.2f;

			// 次のアニメーションのセットアップ
			EventDelegate.Add (scriptPosPlayer.onFinished, StartChangePosAnimation, true);

			// アニメーション開始のタイミングを調整
			if (m_rivalRowNum == m_playerLastRaceRank - 1) {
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
			// No rival is left (or the player never moved up): place the end animation at the
			// player's new slot and reveal the markers.
			Vector3 pos = aniRankChangeEnd.transform.localPosition;
			pos.y = m_row_Y_Value [m_playerCurRaceRank];
			aniRankChangeEnd.transform.localPosition = pos;

			aniRankChangeEnd.Play ();
			OnTweenPosEnded ();
		}
	}

	/// <summary>
	/// Plays the rank-up sound after the same delay as the tween it accompanies.
	/// </summary>
	IEnumerator PlaySound(float time) {
		yield return new WaitForSeconds(time);
		UISoundEffectPlayer.PlayClip (EffectName.RECORD_UP);
	}

	/// <summary>
	/// Activates the change labels and arrows on all six rows, including rows whose text and sprite
	/// were cleared.
	/// </summary>
	public void OnTweenPosEnded () {
		string rankStr = "rank";
		for(int i = 1; i < 7; ++i) {
			GameObject res = transform.FindChild (rankStr + i.ToString()).gameObject;
			res.transform.Find ("Label_diff").gameObject.SetActive (true);
			res.transform.Find ("Sprite_arrow").gameObject.SetActive (true);
		}
	}

	public void OnNextButtonClicked() {
		if (!clickEnable) {
			return;
		}
		clickEnable = false;
		StartCoroutine (NextButtonEffect ());
	}
	
	/// <summary>
	/// Shows the pressed sprite for 0.3 s before acting.
	/// </summary>
	IEnumerator NextButtonEffect() {
		spriteNextButtonPressed.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		spriteNextButtonPressed.gameObject.SetActive (false);
		NextButtonAction ();
	}
	
	
	/// <summary>
	/// Hides this board. Condition 4 opens the sibling LeagueRankChange board with the saved rank
	/// table; other values leave the race screen.
	/// </summary>
	void NextButtonAction() {
		this.gameObject.SetActive (false);

		if (m_ChangeRankCondition == 4) {
			GameObject leagueRankChangeObj = transform.parent.Find("LeagueRankChange(Clone)").gameObject;
			if (leagueRankChangeObj) {
				leagueRankChangeObj.SetActive (true);
				LeagueRankChange leagueRankChange = leagueRankChangeObj.GetComponent<LeagueRankChange> ();
				leagueRankChange.ShowResult (m_rankTable);
			}
		} else {
			CloseResultUI ();
		}
	}

	public void OnRetryButtonClicked() {
		if (!clickEnable) {
			return;
		}
		clickEnable = false;
		StartCoroutine (RetryButtonEffect ());
	}
	
	/// <summary>
	/// Sets GameManager.isRaceRetry after the 0.3 s pressed effect and before leaving.
	/// </summary>
	IEnumerator RetryButtonEffect() {
		spriteButtonRetryPressed.gameObject.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		spriteButtonRetryPressed.gameObject.SetActive (false);
		GameManager.isRaceRetry = true;
		CloseResultUI ();
	}

	/// <summary>
	/// Leaves the race screen and detaches the back-key handler added in Start.
	/// </summary>
	void CloseResultUI() {
		// 戻る
		TransitionManager.instance.TransitionRaceToMain ();
		BackKeyEventHandler.instance.onBackKeyEvent -= OnBackKey;
	}
}
