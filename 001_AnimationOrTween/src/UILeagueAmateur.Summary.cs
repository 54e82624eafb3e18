using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using tellalix.protocol;
using Common;

public partial class UILeagueAmateur : MonoBehaviour {

	/// <summary>
	/// Fills the screen from the summary: the track list, the player's rank on each track and the
	/// record panel, which reads the track names. The previous menu stays up as the loading
	/// screen until then.
	/// </summary>
	private IEnumerator OnSetLeagueSummary()
	{
		yield return StartCoroutine( InitTrack() );
		ShowLeagueRaceRank();
		InitRecord();

		if( isShowLoadingScreen ){
			LoadMenuManager.instance.DestroyBeforeMenu( atlasLeague.name );
			isShowLoadingScreen = false;
		}
	}

	/// <summary>
	/// Shows the final reward panel of the league that ended: the player's final rank and the
	/// trophies (314), clovers (730) and coupons (320) of that rank. Its OK goes on to the league.
	/// </summary>
	private IEnumerator ShowFinalReward()
	{
		Int16 finalRank = 0;
		foreach( KeyValuePair<Int16, player_league_rank_info> pair in LeagueManager.instance.league_final_rank_table.GetLeagueRankTable() ){
			UInt32 playerIdUpper = (UInt32)pair.Value.GetPropTable( CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_H );
			UInt32 playerIdLower = (UInt32)pair.Value.GetPropTable( CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_L );
			if( (((Int64)playerIdUpper << 32) | (Int64)playerIdLower)==AuthConnector.playerID ){
				finalRank = pair.Key;
			}
		}
		trPanelFinalReward.Find("Rank").GetComponent<UILabel>().text = "#" + finalRank;

		game_item_info reward;
		if( LeagueManager.instance.final_reward_table.GetRewardItemTable( finalRank, out reward ) ){
			foreach( KeyValuePair<Int16, int> item in reward.GetItemTable() ){
				if( item.Key==314 ){
					trPanelFinalReward.Find("Trophy/Label").GetComponent<UILabel>().text = "x" + item.Value;
				}
				if( item.Key==730 ){
					trPanelFinalReward.Find("Clover/Label").GetComponent<UILabel>().text = "x" + item.Value;
				}
				if( item.Key==320 ){
					trPanelFinalReward.Find("Coupon/Label").GetComponent<UILabel>().text = "x" + item.Value;
				}
			}
		}

		trPanelFinalReward.gameObject.SetActive( true );
		yield break;
	}

	/// <summary>
	/// Fills the track rank panel for race trackNo: one row per rank (1 to 6) with nickname and
	/// race time, the player's row highlighted, and the player's world rank on that track, which
	/// becomes the track the world rank screen opens.
	/// </summary>
	private IEnumerator ShowTrackRank( int trackNo )
	{
		foreach( Transform tr in goTrackRankList.transform ){
			Destroy( tr.gameObject );
		}

		player_league_race_rank_table_info rankTable;
		if( LeagueManager.instance.all_race_rank_table.GetAllRaceRankTable().TryGetValue( (Int16)trackNo, out rankTable ) ){
			foreach( KeyValuePair<Int16, player_league_race_rank_info> infoRanking in rankTable.GetLeagueRaceRankTable() ){
				GameObject goRank = NGUITools.AddChild( goTrackRankList, prefTrackRank );
				goRank.name = infoRanking.Key.ToString();
				goRank.transform.localPosition = trackRankPos[infoRanking.Key];

				UInt32 playerIdUpper = (UInt32)infoRanking.Value.GetPropTable( CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_H );
				UInt32 playerIdLower = (UInt32)infoRanking.Value.GetPropTable( CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_L );
				int    raceTime      = infoRanking.Value.GetPropTable( CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__LAST_RACE_TIME );

				goRank.transform.Find("Rank").GetComponent<UILabel>().text = infoRanking.Key.ToString();
				goRank.transform.Find("Nickname").GetComponent<UILabel>().text = infoRanking.Value.GetTextTable( CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__NAME );
				goRank.transform.Find("RaceTime").GetComponent<UILabel>().text = Util.IsEmptyRaceTime(raceTime) ? string.Empty : Util.RaceTimeToString(raceTime);
				goRank.transform.Find("Highlight").gameObject.SetActive( (((Int64)playerIdUpper << 32) | (Int64)playerIdLower)==AuthConnector.playerID );
			}
		}

		// Key 411 is the track's unique number, which keys the world rank tables.
		LeagueManager.instance.selectTrackUniqNo = LeagueManager.instance.leagueRaceInfo[(Int16)trackNo].GetTrackInfo().GetPropTable( 411 );
		ShowWorldRank( LeagueManager.instance.selectTrackUniqNo );

		goPanelTrackRank.SetActive( true );
		yield return new WaitForEndOfFrame();
	}
}
