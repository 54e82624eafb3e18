using UnityEngine;

/// <summary>
/// The prefabs of the project's Resources folder that the code loads by path, and the project component
/// at each one's root (the prefab files are engine data that does not exist here; the rest of each prefab
/// is made blank on demand); and the length of the prefabs' inspector arrays that the code indexes.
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
		PlayerLoop.ArrayLengths.Clear();
		foreach (string screen in new[] { "UIMain", "UIMission", "UIMissionStage", "GarageUIManager", "GachaUIManager" })
			PlayerLoop.ArrayLengths[screen + ".tutorialCharacter"] = 2;
		PlayerLoop.ArrayLengths["UIMain.tutorialObject"] = 2;
		PlayerLoop.ArrayLengths["UIMission.tutorialObject"] = 5;
		PlayerLoop.ArrayLengths["UIMissionStage.tutorialObject"] = 3;
		PlayerLoop.ArrayLengths["GarageUIManager.tutorialObject"] = 19;
		PlayerLoop.ArrayLengths["GachaUIManager.tutorialObject"] = 7;
		PlayerLoop.ArrayLengths["GameUIHandler.tutorialStep"] = 4;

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
