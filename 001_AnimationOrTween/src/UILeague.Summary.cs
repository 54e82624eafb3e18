using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tellalix.protocol;

public partial class UILeague : MonoBehaviour
{
	/// <summary>
	/// Fills the screen from the summary: the track list, then the player's rank on each track.
	/// The previous menu stays up as the loading screen until the tracks are built.
	/// </summary>
	IEnumerator OnSetLeagueSummary()
	{
		yield return StartCoroutine(InitTrack());
		ShowLeagueRaceRank();

		if (isShowLoadingScreen)
		{
			LoadMenuManager.instance.DestroyBeforeMenu(atlasLeague.name);
			isShowLoadingScreen = false;
		}
	}

	/// <summary>
	/// Shows the final reward panel of the league that ended: the player's final rank and the
	/// trophies, clovers and coupons of that rank. OnFinalRewardClose closes it.
	/// </summary>
	IEnumerator ShowFinalReward()
	{
		isShowFinalReward = true;

		if (isShowLoadingScreen)
		{
			yield return new WaitForSeconds(0.2f);
		}

		short finalRank = 0;
		foreach (KeyValuePair<short, player_league_rank_info> rankInfo in LeagueManager.instance.league_final_rank_table.GetLeagueRankTable())
		{
			uint high = (uint)rankInfo.Value.GetPropTable(CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_H);
			uint low = (uint)rankInfo.Value.GetPropTable(CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_L);
			if ((((long)high << 32) | (long)low) == AuthConnector.playerID)
			{
				finalRank = rankInfo.Key;
			}
		}
		trPanelFinalReward.Find("Rank").GetComponent<UILabel>().text = "#" + finalRank;

		game_item_info reward;
		if (LeagueManager.instance.final_reward_table.GetRewardItemTable(finalRank, out reward))
		{
			foreach (KeyValuePair<short, int> item in reward.GetItemTable())
			{
				if (item.Key == (short)CardEtt.game_item_info_trophy_cnt)
				{
					trPanelFinalReward.Find("Trophy/Label").GetComponent<UILabel>().text = "x" + item.Value;
				}
				else if (item.Key == (short)CardEtt.game_item_info_user_clover_cnt)
				{
					trPanelFinalReward.Find("Clover/Label").GetComponent<UILabel>().text = "x" + item.Value;
				}
				else if (item.Key == (short)CardEtt.game_item_info_coupon_cnt)
				{
					trPanelFinalReward.Find("Coupon/Label").GetComponent<UILabel>().text = "x" + item.Value;
				}
			}
		}

		trPanelFinalReward.gameObject.SetActive(true);
	}

	/// <summary>
	/// Fills the track rank panel for race trackNo: one row per rank (1 to 6) with nickname and
	/// race time, the player's row highlighted, and the player's world rank on that track, which
	/// becomes the track the world rank screen opens.
	/// </summary>
	IEnumerator ShowTrackRank(int trackNo)
	{
		foreach (Transform child in goTrackRankList.transform)
		{
			Destroy(child.gameObject);
		}

		player_league_race_rank_table_info rankTable;
		if (LeagueManager.instance.all_race_rank_table.GetAllRaceRankTable().TryGetValue((short)trackNo, out rankTable))
		{
			foreach (KeyValuePair<short, player_league_race_rank_info> rankInfo in rankTable.GetLeagueRaceRankTable())
			{
				GameObject goRank = NGUITools.AddChild(goTrackRankList, prefTrackRank);
				goRank.name = rankInfo.Key.ToString();
				goRank.transform.localPosition = trackRankPos[rankInfo.Key];

				int raceTime = rankInfo.Value.GetPropTable((short)CardEtt.player_league_race_rank_info_league_race_time);
				uint high = (uint)rankInfo.Value.GetPropTable((short)CardEtt.player_league_race_rank_table_info_high_reg_guid);
				uint low = (uint)rankInfo.Value.GetPropTable((short)CardEtt.player_league_race_rank_table_info_low_reg_guid);

				goRank.transform.Find("Rank").GetComponent<UILabel>().text = rankInfo.Key.ToString();
				goRank.transform.Find("Nickname").GetComponent<UILabel>().text = rankInfo.Value.GetTextTable(CommonDefinesLeague.LEAGUE_RACE_RANK_INFO_KEY__NAME);
				goRank.transform.Find("RaceTime").GetComponent<UILabel>().text = Common.Util.IsEmptyRaceTime(raceTime) ? string.Empty : Common.Util.RaceTimeToString(raceTime);
				goRank.transform.Find("Highlight").gameObject.SetActive((((long)high << 32) | (long)low) == AuthConnector.playerID);
			}
		}

		// Key 411 is the track's unique number, which keys the world rank tables.
		LeagueManager.instance.selectTrackUniqNo = LeagueManager.instance.leagueRaceInfo[(short)trackNo].GetTrackInfo().GetPropTable((short)411);
		ShowWorldRank(LeagueManager.instance.selectTrackUniqNo);

		goPanelTrackRank.SetActive(true);
		yield return new WaitForEndOfFrame();
	}
}
