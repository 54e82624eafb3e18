using System;
using System.Collections.Generic;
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
		Resources.Prefabs["Hud/HUD_UI"] = "PrefabData,GameUIHandler";
		Resources.Prefabs["Sounds/StartSound"] = "StartSoundHandler";
		Resources.Prefabs["Race/RaceResult"] = "PrefabData";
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
		PlayerLoop.ArrayLengths["CupClassScrollItemManager.m_splRemainParts"] = 3;
		PlayerLoop.ArrayLengths["UIClanMissionMain.spriteCarTypeIcon"] = 2;
		PlayerLoop.ArrayLengths["UIClanMissionMain.detailResultObject"] = 3;
	}

	/// <summary>
	/// Each prefab's references to scripts on its other objects (by the prefab's name): the objects
	/// are named after the fields, as the placeholder rule names the others; and the scripts on
	/// objects whose path has a space, which the class list above can't name (the race result's
	/// limited offer popup).
	/// </summary>
	static readonly Dictionary<string, Action<GameObject>> references = new Dictionary<string, Action<GameObject>>
	{
		{ "HUD_UI", Hud },
		{ "RaceResult", result => result.transform.Find("UI Root/Camera/Panel-LimitSellerPopup").gameObject.AddComponent<LimitShopUIManager>() },
	};

	/// <summary>
	/// The race HUD: the options' toggles, the nitro gauge two levels down under the HUD camera's
	/// anchor, the minimap's eight car markers, and the nitro button's press and let-go, sent to the
	/// HUD's user input.
	/// </summary>
	static void Hud(GameObject hud)
	{
		GameUIHandler ui = hud.GetComponent<GameUIHandler>();
		Children<UIToggle>(ui, "toggleTop", "toggleBehind", "toggleFlip", "toggleMPH", "toggleControl", "toggleSound", "toggleQuality", "toggleEngineSound", "toggleParticle", "toggleShadow");
		ui.sliderNitro.transform.parent = hud.transform.Find("Camera/Anchor");
		UIMiniMapHandler map = ui.ui_object_MiniMap.GetComponent<UIMiniMapHandler>();
		map.marker = new GameObject[8];
		map.markerTrans = new Transform[8];
		for (int i = 0; i < 8; i++)
		{
			map.marker[i] = map.transform.Find("Marker" + i).gameObject;
			map.markerTrans[i] = map.marker[i].transform;
		}
		GameObject nitro = ui.ui_object_Inputs.GetComponent<UIUserInputs>().go_uiHudNitroBoltsRight;
		foreach (UIButtonMessage.Trigger trigger in new[] { UIButtonMessage.Trigger.OnPress, UIButtonMessage.Trigger.OnRelease })
		{
			UIButtonMessage message = nitro.AddComponent<UIButtonMessage>();
			message.target = hud;
			message.trigger = trigger;
			message.functionName = trigger == UIButtonMessage.Trigger.OnPress ? "OnNitroPress" : "OnNitroRelease";
		}
	}

	public static void SetReferences(GameObject prefab)
	{
		if (references.TryGetValue(prefab.name.Replace("(Clone)", ""), out Action<GameObject> set)) set(prefab);
	}

	static void Children<T>(Component script, params string[] fields) where T : Component
	{
		foreach (string field in fields)
			script.GetType().GetField(field).SetValue(script, script.transform.Find(field).GetComponent<T>());
	}
}
