/*
 * Fills one row of a cup ranking list from a server rank record. UICupDetailScrollManager starts
 * it as a coroutine for each entry. SetRankInfo serves the live class ranking and
 * SetHistoryRankInfo the history ranking. Both read the same numbered properties from the record
 * and work out a rank change from RankData and the surrounding table. They then toggle the row's
 * sprites and labels and wait on AssetBundleManager texture loads for the car icon and the country
 * flag. Once the flag load has finished they raise onItemReady a single time, and the list manager
 * counts these calls to know when every row is done.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using tellalix;
using tellalix.protocol;
using Common;

public class CupDetailScrollItemManager : MonoBehaviour {

	public GameObject m_goCarInfo;

	public UISprite m_spGrade;
	public UILabel m_lbCarLv;
	public UITexture m_txCarIcon;

	public GameObject m_goRankInfo;

	public UISprite m_spDiffArrow;
	public UISprite m_spPrizeExp;
	public UISprite m_spPrizeCoupon;
	public UISprite m_spPrizeCnt;

	public UILabel m_lbRank;
	public UILabel m_lbDiff;
	public UILabel m_lbPrizeCnt;

	public UITexture m_txFlag;

	/// <summary>
	/// m_spBg is shown on other players' rows and m_spBgOn on the local player's row; SetRankInfo
	/// always shows exactly one of them.
	/// </summary>
	public UISprite m_spBg;
	public UISprite m_spBgOn;

	public UILabel m_lbPlayerName;
	public UILabel m_lbRaceTime;

	/// <summary>
	/// Raised after the flag texture load and then cleared, so each subscriber hears from a row
	/// once per SetRankInfo or SetHistoryRankInfo run.
	/// </summary>
	public event OnItemReady onItemReady;
	public delegate void OnItemReady();

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// rank is this row's key in the table; rankTable is the whole table, read only when the
	/// current rank is empty, to count timed rows below this one.
	/// </summary>
	public IEnumerator SetRankInfo(int rank, player_cup_class_rank_info rankInfo, player_cup_class_rank_table_info rankTable)
	{
		Int64 playerId = AuthConnector.playerID;

		uint upperId = (uint)rankInfo.GetPropTable(213);
		uint lowerId = (uint)rankInfo.GetPropTable(212);
		// Rebuilds the 64-bit player id from two 32-bit halves; casting through uint keeps the low
		// half from sign-extending into the high half, e.g. upper 1 and lower 5 give 4294967301.
		Int64 targetPlayerId = ((Int64)upperId << 32) | lowerId;
		int carNo = rankInfo.GetPropTable(303);
		int carLv = rankInfo.GetPropTable(324);
		int raceTime = rankInfo.GetPropTable(361);
		int prizeExp = rankInfo.GetPropTable(540);
		int prizeType = rankInfo.GetPropTable(389);
		string targetPlayerName = rankInfo.GetTextTable(403);
		string targetPlayerCountryId = rankInfo.GetTextTable(356);

		// The trigger component must sit on the same GameObject; it receives the car number and
		// level cut down to short.
		CarDetailInfoScrollItemTrigger cidsitt = this.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>();
		cidsitt.carNo = (short)carNo;
		cidsitt.carLv = (short)carLv;

		// 現在のCupの首位が何位か調べる
		game_cup_class_info cci = null;
		int topCupId = 0;
		if( CupManager.instance.CupClassInfo.GetClassTable( (short)CupManager.instance.SelectClassNo, out cci )){
			// topCupId ends as the key of the last cup the enumeration yields; if GetClassTable
			// returns false it stays 0.
			foreach (KeyValuePair<short, game_cup_info> cup in cci.GetCupTable()) 
			{
				topCupId = (int)cup.Key;
			}
		}else{
			//	取得失敗
		}

		// 現在順位とタイム差を計算
		int currentRank = 0;
		int defectTime = 0;
		int nowPlayerTime = 0;
		RankData.instance.CupClassRankData(topCupId, CupManager.instance.SelectClassNo, targetPlayerId, rank, raceTime, out nowPlayerTime, out nowPlayerTime);
		RankData.instance.CupClassRankDataInTrack(topCupId, CupManager.instance.SelectClassNo, targetPlayerId, rank, raceTime, out defectTime, out currentRank);

		// 自分の現在の順位が記録なしの場合、自分より遅い記録の数を調べて加算する。
		int diff_num = 0;
		// With an empty current rank, diff_num counts the rows keyed after this rank that have a
		// time; otherwise it is defectTime minus rank. Example: rank 3, timed rows at keys 4 and 5
		// and an empty one at 6 give 2.
		if(Util.IsEmptyRaceTime(currentRank))
		{
			Dictionary<short, player_cup_class_rank_info>.Enumerator it = rankTable.GetRankTable().GetEnumerator();
			while( it.MoveNext() )
			{
				KeyValuePair<short, player_cup_class_rank_info> rank_prog = it.Current;
				if(rank_prog.Key > rank)
				{
					if(!Util.IsEmptyRaceTime(rank_prog.Value.GetPropTable(361)))
					{
						diff_num++;
					}
				}
			}
		}
		else
		{
			// A defectTime of 0 or less leaves diff_num at 0, which hides the arrow later;
			// defectTime 7 at rank 4 gives +3.
			if(defectTime > 0)
			{
				diff_num = defectTime - rank;
			}
		}

		// 自分の時は背景を変える。
		if(playerId == targetPlayerId)
		{
			m_spBg.gameObject.SetActive(false);
			m_spBgOn.gameObject.SetActive(true);
		}
		else
		{
			m_spBg.gameObject.SetActive(true);
			m_spBgOn.gameObject.SetActive(false);
		}
		
		//-----------------------------------------------
		// レアな報酬時は文字の代わりに表示
		if(prizeExp > 0)
		{
			// With a prize count the rank label gives way to a prize sprite: type 765 shows
			// m_spPrizeExp, type 320 shows m_spPrizeCoupon, and any other type leaves both as they
			// were; a count of 3 shows "x3".
			m_lbRank.gameObject.SetActive(false);

			if(prizeType == 765)
			{
				m_spPrizeExp.gameObject.SetActive(true);
				m_spPrizeCoupon.gameObject.SetActive(false);
			}
			else if(prizeType == 320)
			{
				m_spPrizeExp.gameObject.SetActive(false);
				m_spPrizeCoupon.gameObject.SetActive(true);
			}
			
			m_spPrizeCnt.gameObject.SetActive(true);
			m_lbPrizeCnt.text = "x" + prizeExp.ToString();
		}
		else
		{
			// Without a prize, every prize element is hidden and the rank label comes back,
			// undoing what an earlier prize row set.
			m_lbRank.gameObject.SetActive(true);

			m_spPrizeExp.gameObject.SetActive(false);
			m_spPrizeCoupon.gameObject.SetActive(false);
			m_spPrizeCnt.gameObject.SetActive(false);
			m_lbPrizeCnt.gameObject.SetActive(false);
		}

		// 自分のタイムだけ表示させる条件
		if(Util.IsEmptyRaceTime(raceTime))
		{
			// A row with no time shows "-" and blanks the level and grade; the texture callback
			// only sets a material and hides the car icon, so the loaded image is never displayed.
			m_lbRank.text = "-";
			m_lbCarLv.text = string.Empty;
			m_spGrade.spriteName = string.Empty;
			m_spDiffArrow.gameObject.SetActive(false);

			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_1111",
				(Texture2D texture) =>
				{
					m_txCarIcon.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					m_txCarIcon.gameObject.SetActive(false);
				}));
		}
		else
		{
			//-----------------------------------------------
			// 順位の差表示
			if(diff_num != 0)
			{
				// The label shows the size of the change and the sign picks the arrow; -2 shows
				// "2" with comm_rank_down.
				m_lbDiff.text = Mathf.Abs(diff_num).ToString();
				if(diff_num > 0)
				{
					m_spDiffArrow.spriteName = "comm_rank_up";
				}
				else if(diff_num < 0)
				{
					m_spDiffArrow.spriteName = "comm_rank_down";
				}
				m_lbDiff.gameObject.SetActive(true);
				m_spDiffArrow.gameObject.SetActive(true);
			}
			else
			{
				m_spDiffArrow.gameObject.SetActive(false);
			}
			
			m_lbRank.text = rank.ToString();
			m_lbCarLv.text = carLv.ToString();

			// Integer division takes the class from the thousands, and the sprite index is one
			// lower: car 3012 gives class 3 and "cup_list_car_c2".
			int class_no = carNo / 1000;
			m_spGrade.spriteName = "cup_list_car_c" + (class_no - 1).ToString();

			// The coroutine waits for the icon load, so the flag load below starts only after it
			// has finished.
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_" + carNo.ToString(),
				(Texture2D texture) =>
				{
					m_txCarIcon.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					m_txCarIcon.mainTexture = texture;
					m_txCarIcon.gameObject.SetActive(true);
				}));
		}

		// Name and time are set in both branches; RaceTimeToString also receives an empty time.
		m_lbRaceTime.text = Util.RaceTimeToString(raceTime);
		m_lbPlayerName.text = targetPlayerName;
		
		// The country id text is used directly as the asset name; MakePixelPerfect sizes the flag
		// to its texture.
		yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", targetPlayerCountryId,
			(Texture2D texture) =>
			{
				m_txFlag.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				m_txFlag.mainTexture = texture;
				m_txFlag.MakePixelPerfect();
				m_txFlag.gameObject.SetActive(true);
			}));

		if(onItemReady != null)
		{
			onItemReady();
		}
		// Cleared after the call so that a reused row does not notify old listeners again.
		onItemReady = null;
	}

	/// <summary>
	/// Same steps as SetRankInfo over a history table, with two differences: the background is only
	/// switched to m_spBgOn for the local player and is left as it is for others, and a row with no
	/// time hides the car icon without loading a texture.
	/// </summary>
	public IEnumerator SetHistoryRankInfo( int rank, player_cup_class_rank_info rankInfo, player_cup_history_rank_table_info rankTable )
	{
		Int64 playerId = AuthConnector.playerID;
		
		uint upperId = (uint)rankInfo.GetPropTable(213);
		uint lowerId = (uint)rankInfo.GetPropTable(212);
		Int64 targetPlayerId = ((Int64)upperId << 32) | lowerId;
		int carNo = rankInfo.GetPropTable(303);
		int carLv = rankInfo.GetPropTable(324);
		int raceTime = rankInfo.GetPropTable(361);
		int prizeExp = rankInfo.GetPropTable(540);
		int prizeType = rankInfo.GetPropTable(389);
		string targetPlayerName = rankInfo.GetTextTable(403);
		string targetPlayerCountryId = rankInfo.GetTextTable(356);

		CarDetailInfoScrollItemTrigger cidsitt = this.gameObject.GetComponent<CarDetailInfoScrollItemTrigger>();
		cidsitt.carNo = (short)carNo;
		cidsitt.carLv = (short)carLv;

		// 現在のCupの首位が何位か調べる
		game_cup_class_info cci = null;
		int topCupId = 0;
		if( CupManager.instance.CupClassInfo.GetClassTable( (short)CupManager.instance.SelectClassNo, out cci ) )
		{
			foreach( KeyValuePair<short, game_cup_info> cup in cci.GetCupTable() )
			{
				topCupId = (int)cup.Key;
			}
		}else{
			//	取得失敗
		}

		// 現在順位とタイム差を計算
		int currentRank = 0;
		int defectTime = 0;
		int nowPlayerTime = 0;
		RankData.instance.CupClassRankData(topCupId, CupManager.instance.SelectClassNo, targetPlayerId, rank, raceTime, out nowPlayerTime, out nowPlayerTime);
		RankData.instance.CupClassRankDataInTrack(topCupId, CupManager.instance.SelectClassNo, targetPlayerId, rank, raceTime, out defectTime, out currentRank);

		// 自分の現在の順位が記録なしの場合、自分より遅い記録の数を調べて加算する。
		int diff_num = 0;
		if(Util.IsEmptyRaceTime(currentRank))
		{
			// Same counting as in SetRankInfo; the history table yields the same key and record
			// types.
			Dictionary<short, player_cup_class_rank_info>.Enumerator it = rankTable.GetRankTable().GetEnumerator();
			while( it.MoveNext() )
			{
				KeyValuePair<short, player_cup_class_rank_info> rank_prog = it.Current;
				if(rank_prog.Key > rank)
				{
					if(!Util.IsEmptyRaceTime(rank_prog.Value.GetPropTable(361)))
					{
						diff_num++;
					}
				}
			}
		}
		else
		{
			if(defectTime > 0)
			{
				diff_num = defectTime - rank;
			}
		}

		// 自分の時は背景を変える。
		if(playerId == targetPlayerId)
		{
			m_spBg.gameObject.SetActive(false);
			m_spBgOn.gameObject.SetActive(true);
		}
		
		//-----------------------------------------------
		// レアな報酬時は文字の代わりに表示
		if(prizeExp > 0)
		{
			if(prizeType == 765)
			{
				m_spPrizeExp.gameObject.SetActive(true);
				m_spPrizeCoupon.gameObject.SetActive(false);
			}
			else if(prizeType == 320)
			{
				m_spPrizeExp.gameObject.SetActive(false);
				m_spPrizeCoupon.gameObject.SetActive(true);
			}

			m_lbRank.gameObject.SetActive(false);
			
			m_spPrizeCnt.gameObject.SetActive(true);
			m_lbPrizeCnt.text = "x" + prizeExp.ToString();
		}
		else
		{
			m_lbRank.gameObject.SetActive(true);

			m_spPrizeExp.gameObject.SetActive(false);
			m_spPrizeCoupon.gameObject.SetActive(false);
			m_spPrizeCnt.gameObject.SetActive(false);
			m_lbPrizeCnt.gameObject.SetActive(false);
		}

		// 自分のタイムだけ表示させる条件
		if(Util.IsEmptyRaceTime(raceTime))
		{
			m_lbRank.text = "-";
			m_lbCarLv.text = string.Empty;
			m_spGrade.spriteName = string.Empty;
			m_spDiffArrow.gameObject.SetActive(false);
			// Hidden directly here, so no texture load happens for a row with an empty time.
			m_txCarIcon.gameObject.SetActive(false);
		}
		else
		{
			//-----------------------------------------------
			// 順位の差表示
			if(diff_num != 0)
			{
				m_lbDiff.text = Mathf.Abs(diff_num).ToString();
				if(diff_num > 0)
				{
					m_spDiffArrow.spriteName = "comm_rank_up";
				}
				else if(diff_num < 0)
				{
					m_spDiffArrow.spriteName = "comm_rank_down";
				}
				m_lbDiff.gameObject.SetActive(true);
				m_spDiffArrow.gameObject.SetActive(true);
			}
			else
			{
				m_spDiffArrow.gameObject.SetActive(false);
			}
			
			m_lbRank.text = rank.ToString();
			m_lbCarLv.text = carLv.ToString();
			
			int class_no = carNo / 1000;
			m_spGrade.spriteName = "cup_list_car_c" + (class_no - 1).ToString();
			
			yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("PartsCar", "parts_car_" + carNo.ToString(),
				(Texture2D texture) =>
				{
					m_txCarIcon.material = new Material(Shader.Find("Unlit/Transparent Colored"));
					m_txCarIcon.mainTexture = texture;
					m_txCarIcon.gameObject.SetActive(true);
				}));
		}
		
		m_lbRaceTime.text = Util.RaceTimeToString(raceTime);
		m_lbPlayerName.text = targetPlayerName;
		
		// onItemReady below fires only after this flag load has completed.
		yield return StartCoroutine(AssetBundleManager.instance.LoadTexture("NationalFlag", targetPlayerCountryId,
			(Texture2D texture) =>
			{
				m_txFlag.material = new Material(Shader.Find("Unlit/Transparent Colored"));
				m_txFlag.mainTexture = texture;
				m_txFlag.MakePixelPerfect();
				m_txFlag.gameObject.SetActive(true);
			}));
		
		if(onItemReady != null)
		{
			onItemReady();
		}
		onItemReady = null;
	}

}
