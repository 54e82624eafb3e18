using UnityEngine;

/// <summary>
/// The prefabs of the project's Resources folder that the code loads by path, and the project component
/// at each one's root (the prefab files are engine data that does not exist here; the rest of each prefab
/// is made blank on demand); and the lengths of the prefabs' serialized arrays that the code indexes.
/// </summary>
public static class Prefabs
{
	public static void Register()
	{
		Resources.Prefabs.Clear();
		Resources.Prefabs["NewUser/Panel-PlayerInfo"] = "InitialPlayerInfo";
		Resources.Prefabs["NewUser/Panel-Country"] = "InputCountryCode";
		Resources.Prefabs["Popup/Panel-Popup"] = "PopupUIManager";
		Resources.Prefabs["Hud/HUD_UI"] = "GameUIHandler";
		Resources.Prefabs["Sounds/StartSound"] = "StartSoundHandler";
		Resources.Prefabs["Race/League"] = "LeagueResultHandler";
		Resources.Prefabs["Race/LeagueRaceRankChange"] = "LeagueRaceRankChange";
		Resources.Prefabs["Race/LeagueRankChange"] = "LeagueRankChange";
		Resources.Prefabs["Race/Mission"] = "MissionResultHandler";
		Resources.Prefabs["Race/Cup"] = "CupResultHandler";
		Resources.Prefabs["Race/CupRankChange"] = "CupRankChange";
		Resources.Prefabs["Race/ClanMission"] = "ClanMissionResultHandler";
		Resources.Prefabs["Race/ClanRecord"] = "ClanRecordResultHandler";
		Resources.Prefabs["Race/ClanAttack"] = "ClanAttackResultHandler";
		Resources.Prefabs["Race/ClanDefence"] = "ClanDefenceResultHandler";

		// The serialized arrays that the code indexes, with the lengths the prefabs give them.
		PlayerLoop.ArrayLengths.Clear();
		PlayerLoop.ArrayLengths["UIMissionStage.uiTrackRankResult"] = 4;
		PlayerLoop.ArrayLengths["UIMissionStage.m_goStageClearDiamonds"] = 5;
		PlayerLoop.ArrayLengths["UIMissionStage.m_lbCICouponCnt"] = 5;
		PlayerLoop.ArrayLengths["UIMissionStage.m_goCIRewardList"] = 5;
		PlayerLoop.ArrayLengths["UIMissionStage.m_spBestClearRankDiamond"] = 5;
		PlayerLoop.ArrayLengths["SpecialMissionItemManager.m_goRaceList"] = 4;
		PlayerLoop.ArrayLengths["SpecialMissionItemManager.m_goTrophyList"] = 3;
		PlayerLoop.ArrayLengths["UIClanMissionMain.spriteCarTypeIcon"] = 2;
		PlayerLoop.ArrayLengths["UIClanMissionMain.detailResultObject"] = 3;
	}
}
