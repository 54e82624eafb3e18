/*
 * Lazily created singleton holding clan mission data fetched from the server, with three request
 * methods built on NetSender. Each request attaches the player's money info and sends. In the
 * answer callback it copies the payload into fields only when the result code is 1, then passes
 * the result to the caller's callback. RequestClanMissionTable fills the available and disabled
 * lists read by ClanMissionScrollList. RequestClanMissionDetail fills the selected mission info,
 * member and lose counts and the history list read by the history view. After a failed request the
 * fields keep their earlier values.
 */
using System;
using UnityEngine;
using tellalix.protocol;

public class ClanMissionManager 
{
	static ClanMissionManager m_instance;
	public game_clan_mission_summary_list_info	mClanMissionAvailableList;		//상점에 올려져 있는 임무 리스트 정보
	public game_clan_mission_summary_list_info	mClanMissionDisableList;		//상점에 올려져 있지 않지만 와이번스 완료에 의해 보이는 임무 리스트 정보
	public game_race_position_table_info		mClanMissionPositionTableInfo;	//경주 포지션 테이블 정보

	public game_clan_mission_info				mMissionInfo;					//선택한 임무 정보
	public player_clan_mission_history_list_info mMissionHistoryList;			//선택한 임무에 대한 기록
	public int									mSelectMissionNo;				//선택 임무 번호
	public game_clan_mission_race_info			mRaceInfo;

	public int									mClanMemberCount;
	public int									mClanLoseCount;

	public int									mOpenBonusPopup;

	/// <summary>
	/// Created on first access and never reset, so data from earlier requests stays in the fields
	/// until a later successful request overwrites it.
	/// </summary>
	public static ClanMissionManager instance
	{
		get{
			if (m_instance == null)
				m_instance = new ClanMissionManager ();
			return m_instance;
		}
	}

	public void RequestClanMissionTable(Action<int> OnComplete)
	{
		NetSender< gc_ls_player_clan_mission_table_req, gc_ls_player_clan_mission_table_ans > request = new NetSender<gc_ls_player_clan_mission_table_req, gc_ls_player_clan_mission_table_ans>();
		request.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

		request.Send(( gc_ls_player_clan_mission_table_ans ans ) =>
		{
			int result = ans.GetResult();
			if(result == 1)
			{
				mClanMissionAvailableList = new game_clan_mission_summary_list_info(ans.GetAvailableListInfo());

				mClanMissionDisableList = new game_clan_mission_summary_list_info(ans.GetDisableListInfo());

			}
			else
			{
				
			}
			
			OnComplete(result);
		});	
	}
	
	public void RequestClanMissionDetail(int missionNo, Action<int> OnComplete)
	{
		// Set before sending and then read back as the request's mission number, so it changes
		// even when the request fails.
		mSelectMissionNo = missionNo;

		NetSender< gc_ls_player_clan_mission_req, gc_ls_player_clan_mission_ans > request = new NetSender<gc_ls_player_clan_mission_req, gc_ls_player_clan_mission_ans>();
		request.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		request.GetReq().GetRequestInfo().SetPropTable((short)Stat.MISSION_NO, mSelectMissionNo);

		request.Send(( gc_ls_player_clan_mission_ans ans ) =>
		{
			int result = ans.GetResult();
			if(result == 1)
			{
				mClanMemberCount = ans.GetAnswerInfo().GetPropTable((short)Stat.VALID_CLAN_MEMBER_COUNT);
				mClanLoseCount = ans.GetAnswerInfo().GetPropTable((short)Stat.CLAN_MISSION_LOSE_COUNT);

				mMissionInfo = new game_clan_mission_info(ans.GetMissionInfo());

				// The race info and its condition table are wrapped one level at a time; the next
				// line reads back the race info attached here to give it its condition table.
				mMissionInfo.SetRaceInfo(new game_clan_mission_race_info(ans.GetMissionInfo().GetRaceInfo()));
				mMissionInfo.GetRaceInfo().SetConditionTable(new game_race_condition_table_info(ans.GetMissionInfo().GetRaceInfo().GetConditionTable()));
				// The history list set here is the only source ShowMissionHistoryList reads, so
				// the detail request must have succeeded before that view is built.
				mMissionHistoryList = new player_clan_mission_history_list_info (ans.GetHistoryListInfo());
			}
			else
			{
				
			}
			
			OnComplete(result);
		});	
	}

	public void RequestClanMissionObtainReward(Action<int, int, int> OnComplete, int missionNo)
	{
		NetSender<gc_ls_player_clan_mission_obtain_reward_req, gc_ls_player_clan_mission_obtain_reward_ans> request = new NetSender<gc_ls_player_clan_mission_obtain_reward_req, gc_ls_player_clan_mission_obtain_reward_ans>();
		request.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		request.GetReq().GetRequestInfo().SetPropTable((short)Stat.MISSION_NO, missionNo);

		// Start at 0, so a result other than 1 reports 0 badges and a target of 0 to the callback.
		int rewardBadge = 0;
		int clanMissionRewardTarget = 0;

		request.Send((gc_ls_player_clan_mission_obtain_reward_ans ans) =>
		{
			int result = ans.GetResult();
			if(result == 1)
			{
				rewardBadge = ans.GetAnswerInfo().GetPropTable((short)Stat.REWARD_CLAN_BADGE);
				clanMissionRewardTarget = ans.GetAnswerInfo().GetPropTable((short)Stat.CLAN_MISSION_REWARD_TARGET);

				// Only the success path refreshes the player's money from the answer.
				DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
			}
			else
			{
				
			}
			
			OnComplete(result, rewardBadge, clanMissionRewardTarget);
		});	
	}

}
