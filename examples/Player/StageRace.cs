using System;
using tellalix.protocol;
using UnityEngine;

/// <summary>
/// Starts a mission stage race in the player's title car the way the mission screens and the race
/// garage start one, for as long as they do not lead there from the Player: the stage's opening and
/// race tables (UIMission.OnStageClick), then the start request and what its answer starts
/// (GarageUIManager.StartMissionRace and InitMissionRace): the server key, the mission flags and
/// RaceManager.InitializeMission, which moves to the Race scene.
/// </summary>
public static class StageRace
{
	public static void Start(int stageNo, int raceNo)
	{
		StageManager stage = StageManager.instance;
		game_stage_info stageInfo;
		stage.stage_table.GetStageTable().TryGetValue((short)stageNo, out stageInfo);
		stage.RequestPlayerStageOpen(stageNo, stageInfo == null ? 0 : stageInfo.GetPropTable(STAGE_INFO_PROP.STAGE_INFO_STATE), opened =>
		{
			if (opened != 1) { PlayerLoop.Report("stage " + stageNo + " not opened: " + opened); return; }
			stage.RequestStageInfo(stageNo, loaded =>
			{
				if (loaded != 1) { PlayerLoop.Report("stage " + stageNo + " race tables not loaded: " + loaded); return; }
				stage.stageNo = stageNo;
				stage.raceNo = raceNo;
				GameManager.raceMode = GameManager.RaceMode.RACE_MISSION;
				SendStart((short)DataManager.instance.titleCarNo);
			});
		});
	}

	static void SendStart(short carNo)
	{
		player_car_info car = DataManager.instance.playerCarDictionary[carNo];
		NetSender<gc_ls_player_stage_race_start_req, gc_ls_player_stage_race_start_ans> sender = new NetSender<gc_ls_player_stage_race_start_req, gc_ls_player_stage_race_start_ans>();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		player_request_info info = sender.GetReq().GetRequestInfo();
		info.SetPropTable(724, car.GetPropTable(724));
		info.SetPropTable(601, StageManager.instance.player_stage_current_table.GetPropTable(605));
		info.SetPropTable(307, StageManager.instance.raceNo);
		info.SetPropTable(211, StageManager.instance.raceTable.GetStageRaceTable()[(short)StageManager.instance.raceNo].GetPropTable(211));
		info.SetPropTable(303, carNo);
		info.SetPropTable(324, car.GetPropTable(324));
		sender.GetReq().SetGameItems(new short[0]);
		sender.Send(ans =>
		{
			if (ans.GetResult() != 1) { PlayerLoop.Report("stage race not started: " + ans.GetResult()); return; }
			RaceManager.raceServerKey = ans.GetAnswerInfo().GetPropTable(732);
			DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
			DataManager.instance.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());
			GameManager.isPlayMission = true;
			GameManager.needMissionAnimation = true;
			RaceManager.instance.InitializeMission(carNo, StageManager.instance.raceNo, ans.GetAnswerInfo().GetPropTable(709), ans.GetAnswerInfo().GetPropTable(710), ans.GetAnswerInfo().GetPropTable(711),
			                                       ans.GetGameItems(), new game_car_level_stat_info(ans.GetCarLevelStatInfo()));
		});
	}
}
