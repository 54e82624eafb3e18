/*
 * Fills a compact world-ranking panel for one stage race. The panel has two fixed rows of slots,
 * one for the top entries and one for entries around the local player, plus one line for the
 * player's own name and rank. ShowSimpleWorldRank first clears every slot through Init, then asks
 * StageManager for the ranking with OnWorldRank as the callback. OnWorldRank reads
 * StageManager.instance.playerStageWorldRankInfo and writes each entry it finds into the slot
 * child named by a 1-based index. Slots with no matching entry keep their cleared text.
 */
using UnityEngine;
using System.Collections.Generic;

using Game;
using tellalix.protocol;
using Common;

public class UIMissionSimpleWorldRank : MonoBehaviour 
{
	/// <summary>
	/// Set to this object in Init. OnWorldRank depends on Init having run first, and
	/// ShowSimpleWorldRank always calls it before the request.
	/// </summary>
	GameObject m_goSimpleWorldRank;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
	private void Init()
	{
		m_goSimpleWorldRank = gameObject;
		
		// Slots are children named "1" up to WORLDRANK_COUNT under TopRankList and PlayerRankList,
		// and each one has to exist for these Find calls to return an object.
		for (int i = 1; i < StageManager.WORLDRANK_COUNT+1; i++)
		{
			GameObject goTopRankList = m_goSimpleWorldRank.transform.Find("TopRankList").gameObject;
			GameObject goTopRank = goTopRankList.transform.Find(i.ToString()).gameObject;
			
			UILabel lbTopLevel = goTopRank.transform.Find("Label_car_lv").GetComponent<UILabel>();
            UILabel lbTopName = goTopRank.transform.Find("Label_nickname").GetComponent<UILabel>();
            UILabel lbTopRank = goTopRank.transform.Find("Label_rank_value").GetComponent<UILabel>();
			UILabel lbTopRecord = goTopRank.transform.Find("Label_time_record").GetComponent<UILabel>();
			UISprite spTopCarGrade = goTopRank.transform.Find("Sprite_carGrade").GetComponent<UISprite>();
			
			// This placeholder level text stays until data arrives, while the other fields are
			// blanked.
			lbTopLevel.text = "LV. - ";
			lbTopName.text = string.Empty;
			lbTopRank.text = string.Empty;
			lbTopRecord.text = string.Empty;
			spTopCarGrade.spriteName = string.Empty;
			
			GameObject goPlayerRankList = m_goSimpleWorldRank.transform.Find("PlayerRankList").gameObject;
			goTopRank = goPlayerRankList.transform.Find(i.ToString()).gameObject;
			
			lbTopLevel = goTopRank.transform.Find("Label_car_lv").GetComponent<UILabel>();
            lbTopName = goTopRank.transform.Find("Label_nickname").GetComponent<UILabel>();
            lbTopRank = goTopRank.transform.Find("Label_rank_value").GetComponent<UILabel>();
			lbTopRecord = goTopRank.transform.Find("Label_time_record").GetComponent<UILabel>();
			spTopCarGrade = goTopRank.transform.Find("Sprite_carGrade").GetComponent<UISprite>();
			
			lbTopLevel.text = "LV. - ";
			lbTopName.text = string.Empty;
			lbTopRank.text = string.Empty;
			lbTopRecord.text = string.Empty;
			spTopCarGrade.spriteName = string.Empty;
			
			// The single PlayerRank line has only a name field and a rank field to clear.
			GameObject goPlayerRank = m_goSimpleWorldRank.transform.Find("PlayerRank").gameObject;
			
			lbTopName = goPlayerRank.transform.Find("Label_nickname").GetComponent<UILabel>();
            lbTopRank = goPlayerRank.transform.Find("Label_rank_value").GetComponent<UILabel>();
			
			lbTopName.text = string.Empty;
			lbTopRank.text = string.Empty;
		}
	}
	
	public void ShowSimpleWorldRank(int stage_no, int race_no)
	{
		Init();
		
		StageManager.instance.RequestStageRaceWorldRanking(stage_no, race_no, OnWorldRank);
	}
	
	public void OnWorldRank(int result)
	{
		// Only result 1 fills the slots and activates the panel; any other result leaves the panel
		// as Init left it.
		if (result == 1)
		{
			// 월드 랭킹을 획득했다.
			int playerRank = StageManager.instance.playerStageWorldRankInfo.GetPlayerRank();
			Dictionary<int, player_world_rank_info> rankDictionary = StageManager.instance.playerStageWorldRankInfo.GetRankTable();

			//For Top Rank
			for(int i = 1; i < StageManager.WORLDRANK_COUNT+1; i++)
			{
				// Rank table keys are rank positions, and a missing key leaves that slot cleared.
				if(rankDictionary.ContainsKey(i))
				{
					uint high = (uint)rankDictionary[i].GetPropTable((short)213);
		            uint low = (uint)rankDictionary[i].GetPropTable((short)212);
		            
		            // The two property values are joined as the high and low 32-bit halves of a
		            // 64-bit id; for example, high 1 and low 5 give 4294967301.
		            long playerID = (long)high << 32 | low;
		            int curRank = rankDictionary[i].GetPropTable((short)435);
		            int carLv = rankDictionary[i].GetPropTable((short)303);
		            int CarExp = rankDictionary[i].GetPropTable((short)324);
		            int remainTime = rankDictionary[i].GetPropTable((short)361);
		            string strNick = rankDictionary[i].GetTextTable((short)403);
		            string strPicURL = rankDictionary[i].GetTextTable((short)356);
					
					GameObject goTopRankList = m_goSimpleWorldRank.transform.Find("TopRankList").gameObject;
					GameObject goTopRank = goTopRankList.transform.Find(i.ToString()).gameObject;
					
					UILabel lbTopLevel = goTopRank.transform.Find("Label_car_lv").GetComponent<UILabel>();
		            UILabel lbTopName = goTopRank.transform.Find("Label_nickname").GetComponent<UILabel>();
		            UILabel lbTopRank = goTopRank.transform.Find("Label_rank_value").GetComponent<UILabel>();
					UILabel lbTopRecord = goTopRank.transform.Find("Label_time_record").GetComponent<UILabel>();
					UISprite spTopCarGrade = goTopRank.transform.Find("Sprite_carGrade").GetComponent<UISprite>();
					
					// The level label shows the value read with key 324; carLv is used only for
					// the star sprite below.
					lbTopLevel.text = "LV. " + CarExp.ToString();
					lbTopName.text = strNick;
					lbTopRank.text = curRank.ToString();
					lbTopRecord.text = Util.RaceTimeToString(remainTime);
					
					// Integer division picks the star sprite: a value of 3500 gives 3, so the
					// sprite name is car_star_s_03.
					int star = (int)(carLv / 1000);
					spTopCarGrade.spriteName = "car_star_s_0" + star.ToString();
				}
			}
			
			//For Player Rank
			if(playerRank != 0)
			{
				// This loop is skipped when playerRank is 0. Slot i shows key playerRank -
				// (WORLDRANK_COUNT - 1) + i, so with WORLDRANK_COUNT 3 and playerRank 10, slots 1
				// to 3 show keys 9, 10 and 11.
				for(int i = 1; i < StageManager.WORLDRANK_COUNT+1; i++)
				{
					int listDicValue = playerRank-(StageManager.WORLDRANK_COUNT -1)+i;
					if(rankDictionary.ContainsKey(listDicValue))
					{
						uint high = (uint)rankDictionary[listDicValue].GetPropTable((short)213);
			            uint low = (uint)rankDictionary[listDicValue].GetPropTable((short)212);
			            
			            long playerID = (long)high << 32 | low;
			            int curRank = rankDictionary[listDicValue].GetPropTable((short)435);
			            int carLv = rankDictionary[listDicValue].GetPropTable((short)303);
			            int CarExp = rankDictionary[listDicValue].GetPropTable((short)324);
			            int remainTime = rankDictionary[listDicValue].GetPropTable((short)361);
			            string strNick = rankDictionary[listDicValue].GetTextTable((short)403);
			            string strPicURL = rankDictionary[listDicValue].GetTextTable((short)356);
						
						GameObject goPlayerRank = m_goSimpleWorldRank.transform.Find("PlayerRank").gameObject;
						
						// Only the entry whose id equals AuthConnector.playerID updates the
						// PlayerRank line; the other entries fill list slots only.
						if (playerID == AuthConnector.playerID)
						{
							UILabel lbPlayerName = goPlayerRank.transform.Find("Label_nickname").GetComponent<UILabel>();
							UILabel lbPlayerRank = goPlayerRank.transform.Find("Label_rank_value").GetComponent<UILabel>();
				
							lbPlayerName.text = strNick;
							lbPlayerRank.text = curRank.ToString();
						}
						
						//PlayerRank List UI
						GameObject goPlayerRankList = m_goSimpleWorldRank.transform.Find("PlayerRankList").gameObject;
						GameObject goPlayerRank_list = goPlayerRankList.transform.Find(i.ToString()).gameObject;
						
						UILabel lbPlayerLevel = goPlayerRank_list.transform.Find("Label_car_lv").GetComponent<UILabel>();
			            UILabel lbPlayerName_list = goPlayerRank_list.transform.Find("Label_nickname").GetComponent<UILabel>();
			            UILabel lbPlayerRank_list = goPlayerRank_list.transform.Find("Label_rank_value").GetComponent<UILabel>();
						UILabel lbPlayerRecord = goPlayerRank_list.transform.Find("Label_time_record").GetComponent<UILabel>();
						UISprite spPlayerCarGrade = goPlayerRank_list.transform.Find("Sprite_carGrade").GetComponent<UISprite>();
						
						lbPlayerLevel.text = "LV. " + CarExp.ToString();
						lbPlayerName_list.text = strNick;
						lbPlayerRank_list.text = curRank.ToString();
						lbPlayerRecord.text = Util.RaceTimeToString(remainTime);
						
						int star = (int)(carLv / 1000);
						spPlayerCarGrade.spriteName = "car_star_s_0" + star.ToString();
					}
				}
			}
			
			// The panel is activated only on a successful result, after all slots are written.
			m_goSimpleWorldRank.SetActive(true);
		}
		else
		{
		}
	}
}
