using System;
using System.Collections.Generic;
using JsonFx.Json;
using tellalix.protocol;
using UnityEngine;

public partial class GarageUIManager : MonoBehaviour
{
	// A second copy of GarageUIManager.cs's GarageState, with other values: kept, out of the build.
#if false
	private enum GarageState
	{
		STATE_NONE = 0,
		STATE_GARAGE_MAIN = 1,
		STATE_GARAGE_RACE = 2,
		STATE_GARAGE_TUNING = 3,
		STATE_GARAGE_TUNING_DETAIL = 4,
		STATE_GARAGE_CARD_LIST = 5,
		STATE_GARAGE_COMPOUND = 6,
		STATE_GARAGE_COMPOUND_DETAIL = 7
	}
#endif

	/// <summary>
	/// The answer handler of StartCupRace, with the garage that sent the request and the class it
	/// started.
	/// </summary>
	private sealed partial class CupRaceStartAnswer
	{
		internal GarageUIManager garage;
		internal int classNo;

		/// <summary>
		/// Handles the server's answer to a cup race start. Result 1 is success, 23204 shows an
		/// invalid-cup popup, and any other code goes to the generic error display.
		/// </summary>
		internal void OnAnswer(gc_ls_player_cup_race_start_ans ans)
		{
			int result = ans.GetResult();
			if (result == 1)
			{
				// A positive value is an achievement number to report. Zero or less means nothing
				// was earned.
				int achievementNo = ans.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
				if (achievementNo > 0)
				{
					GoogleAchieveManager.SendAchievement(achievementNo);
				}
				RaceManager.raceServerKey = ans.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_RANDOM_TICK_KEY);
				// Cars and money are updated before the coin display refreshes, so the shown coins
				// match the answer.
				DataManager.instance.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());
				DataManager.instance.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
				garage.ShowPlayerCoin();
				int remainChance = ans.GetAnswerInfo().GetPropTable((short)tellalix.protocol.EANSWER_INFO.REMIAN_COUNT);
				CupManager.instance.UpdateRemainChance(classNo, remainChance);
				// The answer's tables are copied into new objects before the coroutine starts, so
				// the race setup holds its own copies rather than the answer's instances.
				Dictionary<short, player_cup_position_car_info> positionTable = new Dictionary<short, player_cup_position_car_info>(ans.GetPositionTableInfo().GetPositionTable());
				player_cup_class_rank_table_info rankTable = new player_cup_class_rank_table_info(ans.GetRankTable());
				int result1 = ans.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT1);
				int result2 = ans.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT2);
				int result3 = ans.GetAnswerInfo().GetPropTable((short)PlayerAnswerInfoPropType._CPROP_PLAYER_START_RACE_RESULT3);
				short[] gameItems = new short[ans.GetGameItems().Length];
				Array.Copy(ans.GetGameItems(), gameItems, ans.GetGameItems().Length);
				player_ghost_play_table_info ghostTable = new player_ghost_play_table_info(ans.GetGhostTableInfo());
				// Ghost data arrives compressed and is unpacked in place. An empty array is left
				// as it is, so Decompress never sees zero bytes.
				if (ghostTable.GetGhostInfo().Length > 0)
				{
					byte[] ghostInfo = Decompress(ghostTable.GetGhostInfo());
					ghostTable.SetGhostInfo(ghostInfo);
				}
				game_car_level_stat_info carLevelStat = new game_car_level_stat_info(ans.GetCarLevelStatInfo());
				garage.StartCoroutine(garage.InitCupRace(positionTable, rankTable, ghostTable, result1, result2, result3, gameItems, carLevelStat));
			}
			else if (result == (int)CupManager.CupErrorCode.ERROR_CODE_INVALID_CUP_NO)
			{
				popupUIManager.OpenSinglePopup(Localization.Localize("CUI_POPUP_TITLE"), Localization.Localize("CUI_POPUP_INVALID_CUP_NO"), Localization.Localize("OK"), 22);
			}
			else
			{
				garage.ShowErrorResult(result);
			}
		}
	}
}
