/*
 * Starts races of several kinds from the garage: clan match defence, attack and record, clan
 * mission, stage mission and special mission. Each Start method builds a request from the cached
 * money info, the selected or rented car, its fuel and the chosen items, then sends it through a
 * NetSender with a delegate that handles the answer. On result 1 the delegate refreshes shared
 * player data, stores the race server key, unpacks ghost data where the answer has it, and starts
 * the matching Init coroutine. Each Init coroutine waits a frame, sets a GameManager mode flag,
 * plays the gas effect, tears the garage down through ReadyToRace and only then hands the race to
 * RaceManager. Other results open a localized popup or go to ShowErrorResult.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.BZip2;
using tellalix.protocol;

public partial class GarageUIManager : MonoBehaviour {

	//--------------------------------------------------------------
	// Start Race
	//--------------------------------------------------------------
	#region Start Race

	private void StartClanMatchDefence()
	{
		// Asks the server to start a clan-match defence race and, on success, hands off to
		// InitClanMatchDefenceRace. The request carries the selected car's current fuel, the clan
		// match season, the selected car number, ClanManager's selected unique number and a
		// snapshot of the chosen items.
		ClanManager clanManager = ClanManager.instance;
		// The two type arguments tie the request type to its answer type; Send later calls the
		// delegate below with the answer.
		NetSender<gc_ls_player_clan_match_defence_race_start_req, gc_ls_player_clan_match_defence_race_start_ans> sender = new NetSender<gc_ls_player_clan_match_defence_race_start_req, gc_ls_player_clan_match_defence_race_start_ans>();
		// Money info is read from PlayerDataManager for the request, but the money in the answer
		// is written into DataManager.
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		player_request_info requestInfo = sender.GetReq().GetRequestInfo();
		player_car_info carInfo = null;
		// Precondition: mSelectCarNo must be a key of playerCarDictionary, because carInfo is used
		// without a null check.
		if (DataManager.instance.playerCarDictionary.ContainsKey(this.mSelectCarNo))
		{
			carInfo = DataManager.instance.playerCarDictionary[this.mSelectCarNo];
		}
		// The car's current fuel is sent as the changed-gasoline value; the fuel bar animation for
		// it runs later in StartGasConsumeEffect.
		int gas = carInfo.GetPropTable((int)PropType.CAR_FUEL);
		requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_CHANGED_CAR_GASOLINE, gas);
		// The numeric keys 15124 and 412 are used as they stand and carry the season and the
		// selected unique number.
		requestInfo.SetPropTable(15124, clanManager.mClanMatchSeason);
		requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_SELECTED_CAR_NO, (int)this.mSelectCarNo);
		requestInfo.SetPropTable(412, clanManager.mSelectUniqueNo);
		// The edited request info is set back on the request before sending, so keep every
		// SetPropTable call above this line.
		sender.GetReq().SetRequestInfo(requestInfo);
		// ToArray takes a snapshot, so changes to mRaceItemList after this point do not reach the
		// request.
		sender.GetReq().SetGameItems(this.mRaceItemList.ToArray());
		sender.Send(delegate(gc_ls_player_clan_match_defence_race_start_ans answer)
		{
			int result = answer.GetResult();
			// Only 1 counts as success; every other value falls through to the popup branches or
			// to ShowErrorResult.
			if (result == 1)
			{
				int achieveToken = answer.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
				// A token of zero or below means there is no achievement to report.
				if (achieveToken > 0)
				{
					GoogleAchieveManager.SendAchievement(achieveToken);
				}
				// The key is stored statically on RaceManager and must be set before the race is
				// initialized, which happens only after the coroutine below runs.
				RaceManager.raceServerKey = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_RANDOM_TICK_KEY);
				// The server's money table replaces the cached one first, so that ShowPlayerCoin
				// displays the amounts after the race cost.
				DataManager.instance.UpdatePlayerMoneyInfo(answer.GetMoneyInfo().GetPropTable());
				this.ShowPlayerCoin();
				DataManager.instance.UpdatePlayerCarInfoDic(answer.GetCarTableInfo().GetCarTable());
				// The three start-race results are read here and passed unchanged through the Init
				// coroutine to RaceManager.
				int teamSkillLv = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT1);
				int teamSkillDur = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT2);
				int teamSkillVol = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT3);
				player_ghost_play_table_info ghostPlayTable = new player_ghost_play_table_info(answer.GetGhostTableInfo());
				// Only a non-empty ghost payload is unpacked; an empty one is kept as it is. If
				// Decompress throws inside, it returns null, and that null is what gets stored.
				if (ghostPlayTable.GetGhostInfo().Length > 0)
				{
					byte[] ghostInfo = GarageUIManager.Decompress(ghostPlayTable.GetGhostInfo());
					ghostPlayTable.SetGhostInfo(ghostInfo);
				}
				// The items are copied into a new array, so the coroutine holds its own array and
				// not the one returned by the answer.
				short[] gameItems = new short[answer.GetGameItems().Length];
				Array.Copy(answer.GetGameItems(), gameItems, answer.GetGameItems().Length);
				game_car_level_stat_info levelStatInfo = new game_car_level_stat_info(answer.GetCarLevelStatInfo());
				// The coroutine runs on this MonoBehaviour, so the garage has to stay alive until
				// the coroutine itself calls ReadyToRace.
				base.StartCoroutine(this.InitClanMatchDefenceRace(ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, gameItems, levelStatInfo));
			}
			else if (result == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_MATCH_PHASE_CHANGE)
			{
				// A clan-match phase change opens a popup of type UPDATE_AND_REFRESH, while a clan
				// ban below opens one of type TRANSITION_TO_MAIN.
				string message = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE2");
				string title = Localization.Localize("CLAN_CLANBATTLE_RACE");
				GarageUIManager.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), POPUP_TYPE.UPDATE_AND_REFRESH);
			}
			else if (result == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN)
			{
				string message = Localization.Localize("CLAN_BAN_POPUP_DESC");
				string title = Localization.Localize("CLAN_CLANBATTLE_RACE");
				GarageUIManager.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), POPUP_TYPE.TRANSITION_TO_MAIN);
			}
			else
			{
				// Any result not handled above is shown through the shared error display.
				this.ShowErrorResult(result);
			}
		});
	}

	/// <summary>
	/// Builds the same request as StartClanMatchDefence and handles the answer the same way, but
	/// uses the attack request and answer types and ends in InitClanMatchAttackRace. A change to
	/// one method usually needs the same change in the other.
	/// </summary>
	private void StartClanMatchAttack()
	{
		ClanManager clanManager = ClanManager.instance;
		NetSender<gc_ls_player_clan_match_attack_race_start_req, gc_ls_player_clan_match_attack_race_start_ans> sender = new NetSender<gc_ls_player_clan_match_attack_race_start_req, gc_ls_player_clan_match_attack_race_start_ans>();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		player_request_info requestInfo = sender.GetReq().GetRequestInfo();
		player_car_info carInfo = null;
		if (DataManager.instance.playerCarDictionary.ContainsKey(this.mSelectCarNo))
		{
			carInfo = DataManager.instance.playerCarDictionary[this.mSelectCarNo];
		}
		// Precondition as in the defence method: the selected car must already be cached, or this
		// dereference fails.
		int gas = carInfo.GetPropTable((int)PropType.CAR_FUEL);
		requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_CHANGED_CAR_GASOLINE, gas);
		// The season and the selected unique number go under the same numeric keys as in the
		// defence request.
		requestInfo.SetPropTable(15124, clanManager.mClanMatchSeason);
		requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_SELECTED_CAR_NO, (int)this.mSelectCarNo);
		requestInfo.SetPropTable(412, clanManager.mSelectUniqueNo);
		sender.GetReq().SetRequestInfo(requestInfo);
		sender.GetReq().SetGameItems(this.mRaceItemList.ToArray());
		sender.Send(delegate(gc_ls_player_clan_match_attack_race_start_ans answer)
		{
			int result = answer.GetResult();
			if (result == 1)
			{
				int achieveToken = answer.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
				if (achieveToken > 0)
				{
					GoogleAchieveManager.SendAchievement(achieveToken);
				}
				RaceManager.raceServerKey = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_RANDOM_TICK_KEY);
				DataManager.instance.UpdatePlayerMoneyInfo(answer.GetMoneyInfo().GetPropTable());
				this.ShowPlayerCoin();
				DataManager.instance.UpdatePlayerCarInfoDic(answer.GetCarTableInfo().GetCarTable());
				int teamSkillLv = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT1);
				int teamSkillDur = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT2);
				int teamSkillVol = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT3);
				player_ghost_play_table_info ghostPlayTable = new player_ghost_play_table_info(answer.GetGhostTableInfo());
				if (ghostPlayTable.GetGhostInfo().Length > 0)
				{
					byte[] ghostInfo = GarageUIManager.Decompress(ghostPlayTable.GetGhostInfo());
					ghostPlayTable.SetGhostInfo(ghostInfo);
				}
				short[] gameItems = new short[answer.GetGameItems().Length];
				Array.Copy(answer.GetGameItems(), gameItems, answer.GetGameItems().Length);
				game_car_level_stat_info levelStatInfo = new game_car_level_stat_info(answer.GetCarLevelStatInfo());
				// This is the only line of the success path that differs from the defence method.
				base.StartCoroutine(this.InitClanMatchAttackRace(ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, gameItems, levelStatInfo));
			}
			else if (result == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_MATCH_PHASE_CHANGE)
			{
				string message = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE2");
				string title = Localization.Localize("CLAN_CLANBATTLE_RACE");
				GarageUIManager.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), POPUP_TYPE.UPDATE_AND_REFRESH);
			}
			else if (result == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN)
			{
				string message = Localization.Localize("CLAN_BAN_POPUP_DESC");
				string title = Localization.Localize("CLAN_CLANBATTLE_RACE");
				GarageUIManager.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), POPUP_TYPE.TRANSITION_TO_MAIN);
			}
			else
			{
				this.ShowErrorResult(result);
			}
		});
	}

	/// <summary>
	/// Starts a clan-match record race. It differs from the attack and defence requests by sending
	/// ClanManager's selected track unique number under key 411 in place of the selected unique
	/// number under 412.
	/// </summary>
	private void StartClanMatchRace()
	{
		ClanManager clanManager = ClanManager.instance;
		NetSender<gc_ls_player_clan_match_record_race_start_req, gc_ls_player_clan_match_record_race_start_ans> sender = new NetSender<gc_ls_player_clan_match_record_race_start_req, gc_ls_player_clan_match_record_race_start_ans>();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		player_request_info requestInfo = sender.GetReq().GetRequestInfo();
		player_car_info carInfo = null;
		if (DataManager.instance.playerCarDictionary.ContainsKey(this.mSelectCarNo))
		{
			carInfo = DataManager.instance.playerCarDictionary[this.mSelectCarNo];
		}
		int gas = carInfo.GetPropTable((int)PropType.CAR_FUEL);
		requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_CHANGED_CAR_GASOLINE, gas);
		requestInfo.SetPropTable(15124, clanManager.mClanMatchSeason);
		requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_SELECTED_CAR_NO, (int)this.mSelectCarNo);
		// Here the track unique number is sent in place of the opponent-side unique number used by
		// attack and defence.
		requestInfo.SetPropTable(411, clanManager.mSelectTrackUniqueNo);
		sender.GetReq().SetRequestInfo(requestInfo);
		sender.GetReq().SetGameItems(this.mRaceItemList.ToArray());
		sender.Send(delegate(gc_ls_player_clan_match_record_race_start_ans answer)
		{
			int result = answer.GetResult();
			if (result == 1)
			{
				int achieveToken = answer.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
				if (achieveToken > 0)
				{
					GoogleAchieveManager.SendAchievement(achieveToken);
				}
				RaceManager.raceServerKey = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_RANDOM_TICK_KEY);
				DataManager.instance.UpdatePlayerMoneyInfo(answer.GetMoneyInfo().GetPropTable());
				this.ShowPlayerCoin();
				DataManager.instance.UpdatePlayerCarInfoDic(answer.GetCarTableInfo().GetCarTable());
				int teamSkillLv = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT1);
				int teamSkillDur = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT2);
				int teamSkillVol = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT3);
				player_ghost_play_table_info ghostPlayTable = new player_ghost_play_table_info(answer.GetGhostTableInfo());
				if (ghostPlayTable.GetGhostInfo().Length > 0)
				{
					byte[] ghostInfo = GarageUIManager.Decompress(ghostPlayTable.GetGhostInfo());
					ghostPlayTable.SetGhostInfo(ghostInfo);
				}
				short[] gameItems = new short[answer.GetGameItems().Length];
				Array.Copy(answer.GetGameItems(), gameItems, answer.GetGameItems().Length);
				game_car_level_stat_info levelStatInfo = new game_car_level_stat_info(answer.GetCarLevelStatInfo());
				// The ghost table is unpacked above on the same terms as in the other clan-match
				// methods before it is passed to InitClanMatchRecordRace.
				base.StartCoroutine(this.InitClanMatchRecordRace(ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, gameItems, levelStatInfo));
			}
			else if (result == 23521)
			{
				// Result 23521 is compared literally. It shows the first phase-change text and
				// leads to the clan main screen, unlike the phase-change popup in attack and
				// defence.
				string message = Localization.Localize("CLAN_CLANBATTLE_PHASECHANGE1");
				string title = Localization.Localize("CLAN_CLANBATTLE_RACE");
				GarageUIManager.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), POPUP_TYPE.TRANSITION_TO_CLANMAIN);
			}
			else if (result == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN)
			{
				string message = Localization.Localize("CLAN_BAN_POPUP_DESC");
				string title = Localization.Localize("CLAN_CLANBATTLE_RACE");
				GarageUIManager.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), POPUP_TYPE.TRANSITION_TO_MAIN);
			}
			else
			{
				this.ShowErrorResult(result);
			}
		});
	}

	/// <summary>
	/// Starts a clan mission race with either the player's own car or a rented one. In rent mode
	/// the car level comes from the rent car info, no fuel is sent and the rent player's number is
	/// attached. On success, the position table is stored on ClanMissionManager before
	/// InitClanMissionRace starts.
	/// </summary>
	private void StartClanMissionRace()
	{
		int mSelectMissionNo = ClanMissionManager.instance.mSelectMissionNo;
		int carLevel = 0;
		int gas = 0;
		// In rent mode, gas stays 0 and is never sent, because a rented car has no entry in the
		// player's fuel data.
		if (this.mIsRentMode)
		{
			player_clan_rent_car_info rentCarInfo = GarageUIManager.garageDataManager.GetRentCarInfo(this.mSelectRentUserNo);
			carLevel = rentCarInfo.GetPropTable((short)PropType.LEVEL);
			// The rented car's level is also stored statically on GarageDataManager, where later
			// code can read it without the rent car info.
			GarageDataManager.rentCarLevel = carLevel;
		}
		else
		{
			player_car_info carInfo = null;
			if (DataManager.instance.playerCarDictionary.ContainsKey(this.mSelectCarNo))
			{
				carInfo = DataManager.instance.playerCarDictionary[this.mSelectCarNo];
			}
			// Own-car path: the same cache precondition holds as in the clan-match methods.
			carLevel = carInfo.GetPropTable((short)PropType.LEVEL);
			gas = carInfo.GetPropTable((int)PropType.CAR_FUEL);
		}
		NetSender<gc_ls_player_clan_mission_race_start_req, gc_ls_player_clan_mission_race_start_ans> sender = new NetSender<gc_ls_player_clan_mission_race_start_req, gc_ls_player_clan_mission_race_start_ans>();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		player_request_info requestInfo = sender.GetReq().GetRequestInfo();
		// The gasoline key is written only for the player's own car, so in rent mode the request
		// carries no fuel value at all.
		if (!this.mIsRentMode)
		{
			requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_CHANGED_CAR_GASOLINE, gas);
		}
		// The mission number, the car level (key 324) and the clan lose count (key 15152) go under
		// numeric keys used as they stand.
		requestInfo.SetPropTable(305, mSelectMissionNo);
		requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_SELECTED_CAR_NO, (int)this.mSelectCarNo);
		requestInfo.SetPropTable(324, carLevel);
		requestInfo.SetPropTable(15152, ClanMissionManager.instance.mClanLoseCount);
		sender.GetReq().SetRequestInfo(requestInfo);
		sender.GetReq().SetGameItems(this.mRaceItemList.ToArray());
		// The rent player number is attached only in rent mode; in own-car mode this field of the
		// request is left as built.
		if (this.mIsRentMode)
		{
			sender.GetReq().SetRentPlayerNo(this.mSelectRentUserNo);
		}
		sender.Send(delegate(gc_ls_player_clan_mission_race_start_ans answer)
		{
			int result = answer.GetResult();
			if (result == 1)
			{
				int achieveToken = answer.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
				if (achieveToken > 0)
				{
					GoogleAchieveManager.SendAchievement(achieveToken);
				}
				RaceManager.raceServerKey = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_RANDOM_TICK_KEY);
				DataManager.instance.UpdatePlayerMoneyInfo(answer.GetMoneyInfo().GetPropTable());
				this.ShowPlayerCoin();
				DataManager.instance.UpdatePlayerCarInfoDic(answer.GetCarTableInfo().GetCarTable());
				// The position table is kept on ClanMissionManager instead of being passed to the
				// coroutine; this answer carries no ghost table.
				ClanMissionManager.instance.mClanMissionPositionTableInfo = new game_race_position_table_info(answer.GetPositionTable());
				int teamSkillLv = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT1);
				int teamSkillDur = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT2);
				int teamSkillVol = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT3);
				short[] gameItems = new short[answer.GetGameItems().Length];
				Array.Copy(answer.GetGameItems(), gameItems, answer.GetGameItems().Length);
				game_car_level_stat_info levelStatInfo = new game_car_level_stat_info(answer.GetCarLevelStatInfo());
				base.StartCoroutine(this.InitClanMissionRace(teamSkillLv, teamSkillDur, teamSkillVol, gameItems, levelStatInfo));
			}
			else if (result == 23601)
			{
				// Result 23601 shows the mission-ended popup and returns to the main screen.
				string title = Localization.Localize("COMISSION_TITLE");
				string message = Localization.Localize("COMISSION_POPUP_ENDMISSION");
				GarageUIManager.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), POPUP_TYPE.TRANSITION_TO_MAIN);
			}
			else if (result == (int)PROTOCOL_ERROR_TYPE.ERROR_CLAN_BAN)
			{
				string message = Localization.Localize("CLAN_BAN_POPUP_DESC");
				string title = Localization.Localize("CLAN_CLANBATTLE_RACE");
				GarageUIManager.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), POPUP_TYPE.TRANSITION_TO_MAIN);
			}
			else
			{
				this.ShowErrorResult(result);
			}
		});
	}

	/// <summary>
	/// Starts a stage mission race, in rent mode or with the player's own car, following the same
	/// car and fuel rules as StartClanMissionRace. The request carries the stage number, the race
	/// number, the race mode and the car level. On success it first updates RankData, then
	/// refreshes shared data and starts InitMissionRace.
	/// </summary>
	private void StartMissionRace()
	{
		// The race mode is read from mRaceInfo under key 211 and sent back under the same key.
		int raceMode = this.mRaceInfo.GetPropTable(211);
		// The stage number is read from the current stage table under key 605 but sent under key
		// 601.
		int stageNo = StageManager.instance.player_stage_current_table.GetPropTable(605);
		int carLevel = 0;
		int gas = 0;
		if (this.mIsRentMode)
		{
			player_clan_rent_car_info rentCarInfo = GarageUIManager.garageDataManager.GetRentCarInfo(this.mSelectRentUserNo);
			carLevel = rentCarInfo.GetPropTable((short)PropType.LEVEL);
			GarageDataManager.rentCarLevel = carLevel;
		}
		else
		{
			player_car_info carInfo = null;
			if (DataManager.instance.playerCarDictionary.ContainsKey(this.mSelectCarNo))
			{
				carInfo = DataManager.instance.playerCarDictionary[this.mSelectCarNo];
			}
			carLevel = carInfo.GetPropTable((short)PropType.LEVEL);
			gas = carInfo.GetPropTable((int)PropType.CAR_FUEL);
		}
		NetSender<gc_ls_player_stage_race_start_req, gc_ls_player_stage_race_start_ans> sender = new NetSender<gc_ls_player_stage_race_start_req, gc_ls_player_stage_race_start_ans>();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		player_request_info requestInfo = sender.GetReq().GetRequestInfo();
		if (!this.mIsRentMode)
		{
			requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_CHANGED_CAR_GASOLINE, gas);
		}
		requestInfo.SetPropTable(601, stageNo);
		requestInfo.SetPropTable(307, StageManager.instance.raceNo);
		requestInfo.SetPropTable(211, raceMode);
		requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_SELECTED_CAR_NO, (int)this.mSelectCarNo);
		requestInfo.SetPropTable(324, carLevel);
		sender.GetReq().SetRequestInfo(requestInfo);
		sender.GetReq().SetGameItems(this.mRaceItemList.ToArray());
		if (this.mIsRentMode)
		{
			sender.GetReq().SetRentPlayerNo(this.mSelectRentUserNo);
		}
		sender.Send(delegate(gc_ls_player_stage_race_start_ans answer)
		{
			int result = answer.GetResult();
			if (result == 1)
			{
				// The first step on success passes mRaceInfo's key 308 value to RankData, before
				// any other data is refreshed.
				RankData.instance.SetMissionIsNewTrackTable(this.mRaceInfo.GetPropTable(308));
				int achieveToken = answer.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
				if (achieveToken > 0)
				{
					GoogleAchieveManager.SendAchievement(achieveToken);
				}
				RaceManager.raceServerKey = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_RANDOM_TICK_KEY);
				DataManager.instance.UpdatePlayerMoneyInfo(answer.GetMoneyInfo().GetPropTable());
				this.ShowPlayerCoin();
				DataManager.instance.UpdatePlayerCarInfoDic(answer.GetCarTableInfo().GetCarTable());
				int teamSkillLv = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT1);
				int teamSkillDur = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT2);
				int teamSkillVol = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT3);
				short[] gameItems = new short[answer.GetGameItems().Length];
				Array.Copy(answer.GetGameItems(), gameItems, answer.GetGameItems().Length);
				game_car_level_stat_info levelStatInfo = new game_car_level_stat_info(answer.GetCarLevelStatInfo());
				base.StartCoroutine(this.InitMissionRace(teamSkillLv, teamSkillDur, teamSkillVol, gameItems, levelStatInfo));
			}
			else
			{
				// Stage missions have no special result codes; every failure goes to
				// ShowErrorResult.
				this.ShowErrorResult(result);
			}
		});
	}

	/// <summary>
	/// Starts a special mission race. It adds the chosen difficulty to the request and, on success,
	/// reports one tracking event per difficulty level. Car, fuel and rent handling match
	/// StartMissionRace.
	/// </summary>
	private void StartSpecialMissionRace()
	{
		int raceMode = this.mSpecialMissionRaceInfo.GetPropTable(211);
		int selectedSpecialMissionNo = StageManager.instance.selectedSpecialMissionNo;
		int selectedSpecialMissionDifficultyNo = StageManager.instance.selectedSpecialMissionDifficultyNo;
		int carLevel = 0;
		int gas = 0;
		if (this.mIsRentMode)
		{
			player_clan_rent_car_info rentCarInfo = GarageUIManager.garageDataManager.GetRentCarInfo(this.mSelectRentUserNo);
			carLevel = rentCarInfo.GetPropTable((short)PropType.LEVEL);
			GarageDataManager.rentCarLevel = carLevel;
		}
		else
		{
			player_car_info carInfo = null;
			if (DataManager.instance.playerCarDictionary.ContainsKey(this.mSelectCarNo))
			{
				carInfo = DataManager.instance.playerCarDictionary[this.mSelectCarNo];
			}
			carLevel = carInfo.GetPropTable((short)PropType.LEVEL);
			gas = carInfo.GetPropTable((int)PropType.CAR_FUEL);
		}
		NetSender<gc_ls_player_mission_race_start_req, gc_ls_player_mission_race_start_ans> sender = new NetSender<gc_ls_player_mission_race_start_req, gc_ls_player_mission_race_start_ans>();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		player_request_info requestInfo = sender.GetReq().GetRequestInfo();
		if (!this.mIsRentMode)
		{
			requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_CHANGED_CAR_GASOLINE, gas);
		}
		requestInfo.SetPropTable(305, selectedSpecialMissionNo);
		requestInfo.SetPropTable(307, StageManager.instance.raceNo);
		requestInfo.SetPropTable(211, raceMode);
		// The difficulty goes into the request under key 201 and is also captured by the answer
		// delegate, where it chooses the tracking event.
		requestInfo.SetPropTable(201, selectedSpecialMissionDifficultyNo);
		requestInfo.SetPropTable((short)PlayerRequestInfoPropType._CPROP_SELECTED_CAR_NO, (int)this.mSelectCarNo);
		requestInfo.SetPropTable(324, carLevel);
		sender.GetReq().SetRequestInfo(requestInfo);
		sender.GetReq().SetGameItems(this.mRaceItemList.ToArray());
		if (this.mIsRentMode)
		{
			sender.GetReq().SetRentPlayerNo(this.mSelectRentUserNo);
		}
		sender.Send(delegate(gc_ls_player_mission_race_start_ans answer)
		{
			int result = answer.GetResult();
			if (result == 1)
			{
				int achieveToken = answer.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
				if (achieveToken > 0)
				{
					GoogleAchieveManager.SendAchievement(achieveToken);
				}
				// Each difficulty from 1 to 6 sends its own event; for example, difficulty 3 sends
				// FIRST_SPECIAL_MISSION_D3_START. Any other value sends none.
				switch (selectedSpecialMissionDifficultyNo)
				{
				case 1:
					PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_SPECIAL_MISSION_D1_START);
					break;
				case 2:
					PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_SPECIAL_MISSION_D2_START);
					break;
				case 3:
					PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_SPECIAL_MISSION_D3_START);
					break;
				case 4:
					PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_SPECIAL_MISSION_D4_START);
					break;
				case 5:
					PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_SPECIAL_MISSION_D5_START);
					break;
				case 6:
					PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_SPECIAL_MISSION_D6_START);
					break;
				}
				RaceManager.raceServerKey = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_RANDOM_TICK_KEY);
				// Here the car table is refreshed before the money table; the two updates do not
				// depend on each other.
				DataManager.instance.UpdatePlayerCarInfoDic(answer.GetCarTableInfo().GetCarTable());
				DataManager.instance.UpdatePlayerMoneyInfo(answer.GetMoneyInfo().GetPropTable());
				this.ShowPlayerCoin();
				int teamSkillLv = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT1);
				int teamSkillDur = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT2);
				int teamSkillVol = answer.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT3);
				short[] gameItems = new short[answer.GetGameItems().Length];
				Array.Copy(answer.GetGameItems(), gameItems, answer.GetGameItems().Length);
				game_car_level_stat_info levelStatInfo = new game_car_level_stat_info(answer.GetCarLevelStatInfo());
				base.StartCoroutine(this.InitSpecialMissionRace(teamSkillLv, teamSkillDur, teamSkillVol, gameItems, levelStatInfo));
			}
			else if (result == 23201)
			{
				// Result 23201 reports an invalid mission number and leads back to the special
				// mission screen.
				string message = Localization.Localize("SUI_POPUP_INVALID_MISSION_NO");
				string title = Localization.Localize("SUI_TITLE");
				GarageUIManager.popupUIManager.OpenSinglePopup(title, message, Localization.Localize("OK"), POPUP_TYPE.TRANSITION_TO_SPECIALMISSION);
			}
			else
			{
				this.ShowErrorResult(result);
			}
		});
	}

	/// <summary>
	/// Unpacks a payload laid out as a 4-byte length followed by BZip2 data. It returns a buffer of
	/// exactly that length, or null if any step throws.
	/// </summary>
	public static byte[] Decompress(byte[] bSource)
	{
		byte[] result;
		try
		{
			MemoryStream memoryStream = new MemoryStream(bSource);
			// BinaryReader reads the Int32 little-endian; for example, the prefix bytes 10 00 00
			// 00 (hex) give a count of 16 and a 16-byte buffer.
			BinaryReader binaryReader = new BinaryReader(memoryStream);
			int count = binaryReader.ReadInt32();
			// ReadInt32 has advanced memoryStream past the 4-byte prefix, so the BZip2 stream
			// starts at the compressed data.
			BZip2InputStream bZip2InputStream = new BZip2InputStream(memoryStream);
			// The buffer size comes only from the prefix. A negative count makes this allocation
			// throw, which the catch below turns into null.
			byte[] buffer = new byte[count];
			// The data is read with a single Read call into the buffer sized from the prefix.
			bZip2InputStream.Read(buffer, 0, buffer.Length);
			bZip2InputStream.Close();
			result = buffer;
		}
		catch (Exception)
		{
			// Any exception, whether from a truncated prefix, corrupt BZip2 data or a bad length,
			// yields null for the caller.
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Callback for LeagueManager.ReloadLeagueData. Result 1 leaves the race for the main screen;
	/// any other result starts another reload with this method as its callback again.
	/// </summary>
	public void OnReloadLeagueData(int result)
	{
		if (result == 1)
		{
			TransitionManager.instance.TransitionRaceToMain();
		}
		else
		{
			// The retry has no counter, so reloading continues for as long as the result is not 1.
			base.StartCoroutine(LeagueManager.instance.ReloadLeagueData(new Action<int>(this.OnReloadLeagueData)));
		}
	}

	/// <summary>
	/// Same retry loop as OnReloadLeagueData. A result of 1 ends the loop here without any further
	/// action.
	/// </summary>
	public void OnReloadCupDataForRemainChance(int result)
	{
		if (result == 1)
		{
		}
		else
		{
			base.StartCoroutine(LeagueManager.instance.ReloadLeagueData(new Action<int>(this.OnReloadCupDataForRemainChance)));
		}
	}

	/// <summary>
	/// Starts a cup race after the start request has succeeded. It passes the selected car,
	/// CupManager's selected class and the server's position, rank and ghost tables on to
	/// RaceManager.
	/// </summary>
	private IEnumerator InitCupRace(Dictionary<short, player_cup_position_car_info> positionTableDic, player_cup_class_rank_table_info rankTable, player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		// Waiting for the end of the frame lets the network answer delegate finish before the
		// garage is torn down.
		yield return new WaitForEndOfFrame();
		// The mode flag is set before the gas effect and before the race is initialized.
		GameManager.isPlayChallenge = true;
		// Yielding the nested coroutine waits until it ends, which takes at least half a second.
		// It is started by its name string, so renaming StartGasConsumeEffect breaks this call.
		yield return base.StartCoroutine("StartGasConsumeEffect");
		// ReadyToRace runs before RaceManager is initialized; mSelectCarNo is still read
		// afterwards from this instance.
		this.ReadyToRace();
		RaceManager.instance.InitializeCup(this.mSelectCarNo, CupManager.instance.SelectClassNo, positionTableDic, rankTable, ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
		yield break;
	}

	/// <summary>
	/// League counterpart of InitCupRace. It sends the first-league-enter event before setting the
	/// flag, and passes LeagueManager's selected track number.
	/// </summary>
	private IEnumerator InitLeagueRace(Dictionary<short, player_league_position_car_info> positionTableDic, player_league_race_rank_table_info rankTable, player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		yield return new WaitForEndOfFrame();
		PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_LEAGUE_ENTER);
		GameManager.isPlayLeague = true;
		yield return base.StartCoroutine("StartGasConsumeEffect");
		this.ReadyToRace();
		RaceManager.instance.InitializeLeague(this.mSelectCarNo, LeagueManager.instance.selectTrackNo, positionTableDic, rankTable, ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
		yield break;
	}

	/// <summary>
	/// Same sequence as the other Init coroutines, with the clan-match attack flag and
	/// RaceManager's attack initializer.
	/// </summary>
	private IEnumerator InitClanMatchAttackRace(player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		yield return new WaitForEndOfFrame();
		GameManager.isPlayClanMatchAttack = true;
		yield return base.StartCoroutine("StartGasConsumeEffect");
		this.ReadyToRace();
		RaceManager.instance.InitializeClanMatchAttack(this.mSelectCarNo, ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
		yield break;
	}

	/// <summary>
	/// Same sequence as InitClanMatchAttackRace, with the defence flag and the defence initializer.
	/// </summary>
	private IEnumerator InitClanMatchDefenceRace(player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		yield return new WaitForEndOfFrame();
		GameManager.isPlayClanMatchDefence = true;
		yield return base.StartCoroutine("StartGasConsumeEffect");
		this.ReadyToRace();
		RaceManager.instance.InitializeClanMatchDefence(this.mSelectCarNo, ghostPlayTable, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
		yield break;
	}

	/// <summary>
	/// Unlike most Init coroutines, this one sends its tracking event before the end-of-frame wait.
	/// Note that InitializeClanRecord takes the ghost table as its first argument, ahead of the car
	/// number.
	/// </summary>
	private IEnumerator InitClanMatchRecordRace(player_ghost_play_table_info ghostPlayTable, int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CLAN_RECORD);
		yield return new WaitForEndOfFrame();
		GameManager.isPlayClanMatchRecord = true;
		yield return base.StartCoroutine("StartGasConsumeEffect");
		this.ReadyToRace();
		RaceManager.instance.InitializeClanRecord(ghostPlayTable, this.mSelectCarNo, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
		yield break;
	}

	/// <summary>
	/// Sends the clan mission event before waiting. It takes no ghost table, because the position
	/// table was already stored on ClanMissionManager.
	/// </summary>
	private IEnumerator InitClanMissionRace(int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.FIRST_CLAN_MISSION_START);
		yield return new WaitForEndOfFrame();
		GameManager.isPlayClanMission = true;
		yield return base.StartCoroutine("StartGasConsumeEffect");
		this.ReadyToRace();
		RaceManager.instance.InitializeClanMission(this.mSelectCarNo, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
		yield break;
	}

	/// <summary>
	/// Sets both the mission flag and needMissionAnimation. The stage-1 tracking event is sent only
	/// after the gas effect ends, and only when StageManager's stageNo is 1.
	/// </summary>
	private IEnumerator InitMissionRace(int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		yield return new WaitForEndOfFrame();
		GameManager.isPlayMission = true;
		GameManager.needMissionAnimation = true;
		yield return base.StartCoroutine("StartGasConsumeEffect");
		if (StageManager.instance.stageNo == 1)
		{
			PartytrackPlugIn.SendEvent(Party.PartytrackData.Activity.MISSION_NO1_START);
		}
		this.ReadyToRace();
		RaceManager.instance.InitializeMission(this.mSelectCarNo, StageManager.instance.raceNo, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
		yield break;
	}

	/// <summary>
	/// Like InitMissionRace, with the special mission flag and no stage-number event.
	/// </summary>
	private IEnumerator InitSpecialMissionRace(int teamSkillLv, int teamSkillDur, int teamSkillVol, short[] items, game_car_level_stat_info levelStatInfo)
	{
		yield return new WaitForEndOfFrame();
		GameManager.isPlaySpecialMission = true;
		GameManager.needMissionAnimation = true;
		yield return base.StartCoroutine("StartGasConsumeEffect");
		this.ReadyToRace();
		RaceManager.instance.InitializeSpecialMission(this.mSelectCarNo, StageManager.instance.raceNo, teamSkillLv, teamSkillDur, teamSkillVol, items, levelStatInfo);
		yield break;
	}

	/// <summary>
	/// Tears the garage down before a race. It removes delegates, drops the scroll list, cancels
	/// pending asset loads, destroys this object and unloads the garage atlas texture.
	/// </summary>
	public void ReadyToRace()
	{
		// Delegates are removed first, so no garage handler can fire while the teardown is in
		// progress.
		this.RemoveAllDelegate();
		if (this.garageScrollList != null)
		{
			// The scroll list is released and its field set to null, which SpendGasComplete then
			// treats as already detached.
			this.garageScrollList.RemoveScrollList();
			this.garageScrollList = null;
		}
		// ClearAssetList also sets isForceRace before any asset requests are dropped.
		this.ClearAssetList();
		if (this != null)
		{
			// The texture unload below still reads atlasGarageV2 from this instance after the
			// destroy call.
			NGUITools.Destroy(base.gameObject);
		}
		// The atlas texture is unloaded from memory and the material's reference to it cleared, so
		// the garage atlas is no longer held during the race.
		Resources.UnloadAsset(this.atlasGarageV2.spriteMaterial.mainTexture);
		this.atlasGarageV2.spriteMaterial.mainTexture = null;
	}

	/// <summary>
	/// Closes the item shop, animates the fuel bar for the player's own car and then waits half a
	/// second, whether or not a bar was shown.
	/// </summary>
	private IEnumerator StartGasConsumeEffect()
	{
		// mIsEnableKey is true only during the CloseItemShop call and is left false afterwards.
		this.mIsEnableKey = true;
		this.CloseItemShop();
		this.mIsEnableKey = false;
		// In rent mode there is no player car fuel to show, so the bar animation is skipped and
		// only the wait remains.
		if (!this.mIsRentMode)
		{
			player_car_info playerCarInfo = GarageUIManager.garageDataManager.GetPlayerCarInfo(this.mSelectCarNo);
			int maxGas = playerCarInfo.GetPropTable((int)PropType.CAR_FUEL_MAX);
			int curGas = playerCarInfo.GetPropTable((int)PropType.CAR_FUEL);
			// The completion handler is attached before SpendGasBar runs, so it is already in
			// place however soon the bar reports success.
			this.garageScrollList.spendGasSuccess += new GarageScrollList.SpendGasSuccess(this.SpendGasComplete);
			this.garageScrollList.SpendGasBar(maxGas, curGas, this.mCurRemainGas, this.mSelectCarNo);
		}
		// The fixed 0.5 second wait is the only delay between the gas effect and ReadyToRace in
		// every Init coroutine.
		yield return new WaitForSeconds(0.5f);
		yield break;
	}

	/// <summary>
	/// Detaches itself from spendGasSuccess so that repeated gas animations do not stack handlers.
	/// The null check covers a scroll list already released by ReadyToRace.
	/// </summary>
	public void SpendGasComplete()
	{
		if (this.garageScrollList != null)
		{
			this.garageScrollList.spendGasSuccess -= new GarageScrollList.SpendGasSuccess(this.SpendGasComplete);
		}
	}

	/// <summary>
	/// Marks the garage as forcing a race and, if AssetBundleManager has pending requests, resets
	/// them and clears its load list. With no pending requests, only the flag changes.
	/// </summary>
	private void ClearAssetList()
	{
		this.isForceRace = true;
		// With zero pending requests the asset manager is left as it is.
		if (AssetBundleManager.instance.numOfPendingRequest > 0)
		{
			foreach (string current in AssetBundleManager.instance.loadAssetList)
			{
			}
			foreach (int current2 in AssetBundleManager.instance.loadAssetIDList)
			{
			}
			// Pending requests are reset before the name list is cleared; loadAssetIDList is left
			// as it is.
			AssetBundleManager.instance.resetPendingReq();
			AssetBundleManager.instance.loadAssetList.Clear();
		}
	}

	#endregion
}
