using System.Reflection;
using tellalix.protocol;
using UnityEngine;
using Xunit;

public class MissionTests
{
	const string Map = "UI Root/Camera/Mission(Clone)";
	const string Stage = "UI Root/Camera/MissionStage(Clone)";

	/// <summary>A race card's start button, then the race preparation screen that it opens.</summary>
	internal static void StartRace(MissionStageItemManager card)
	{
		card.OnStartButtonClicked();
		Host.StartRaceFromTheGarage();
	}

	static MissionStageItemManager Card(int raceNo)
	{
		Assert.True(Host.Shown(Stage + "/m_goPanelMid/m_goMissionStageItemList"));
		MissionStageItemManager found = null;
		PlayerLoop.RunUntil(() =>
		{
			foreach (MissionStageItemManager card in Object.FindObjectsOfType(typeof(MissionStageItemManager))) if (card.raceNo == raceNo && card.m_goButtonGo.activeSelf) found = card;
			return found != null;
		}, 20f);
		PlayerLoop.Run(2f);
		return found;
	}

	/// <summary>
	/// The race's end as the race leaves it to the HUD (the place and the time in RaceManager's race data),
	/// then the result path GameUIHandler takes after a race: the finish request and the result screen.
	/// </summary>
	internal static MissionResultHandler FinishRace(int place, float seconds)
	{
		Host.FinishRace(place, seconds);
		MissionResultHandler result = GameObject.Find("RaceResult(Clone)/UI Root/Camera/Panel/Mission(Clone)").GetComponent<MissionResultHandler>();
		Assert.True(PlayerLoop.RunUntil(() => result.clickEnable, 20f));
		return result;
	}

	/// <summary>
	/// Job 14: the stage map from the main menu; a locked stage's icon does nothing; stage 1 opens with
	/// its two races, raced in order; the first finish ranks A and the second, run in S time, clears the
	/// stage at A on average with a level-up; the map then opens stage 2.
	/// </summary>
	[Fact]
	public void StagesOpenInOrderAndEachFinishShowsItsRankAndLevel()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Host.StartToMainMenu("racer");
			Host.Shown("UI Root/Camera/Main(Clone)/PanelMid");
			main.onMissionButtonClicked();
			Assert.True(Host.Shown(Map + "/goStageArea1/2"));
			PlayerLoop.Run(1f);
			Assert.Equal("ms_map_lock", GameObject.Find(Map + "/goStageArea1/2/StageIcon").GetComponent<UISprite>().spriteName);
			Host.Tap(Map + "/goStageArea1/2");
			Assert.False(Host.Shown(Stage, 2f));

			Host.Tap(Map + "/goStageArea1/1");
			Assert.True(Host.Shown(Stage + "/m_goPanelMid/m_goMissionStageItemList"));
			PlayerLoop.Run(2f);
			Assert.Contains("label " + Stage + "/m_goPanelMid/m_goMissionStageItemList/m_goMissionStageItem(Clone)/m_lbMissionDetail: MODE_BOSS", log);

			Player player = server.Players[AuthConnector.playerID];
			StartRace(GameObject.Find(Stage + "/m_goPanelMid/m_goMissionStageItemList/m_goMissionStageItem(Clone)").GetComponent<MissionStageItemManager>());
			MissionResultHandler result = FinishRace(2, 95f);
			Assert.Equal("RUI_MISSION_SUCCESS", result.labelResult.text);
			Assert.Equal("ms_rank_1", result.m_spBCD.spriteName);
			Assert.Equal("01:35.000", result.labelResultTime.text);

			// Back to the stage: race 1 cleared, race 2 open; an S time clears it with a level-up.
			result.OnOKButtonClicked();
			Assert.True(Host.Shown(Stage + "/m_goPanelMid/m_goMissionStageItemList"));
			PlayerLoop.Run(3f);
			MissionStageItemManager race2 = null;
			foreach (MissionStageItemManager card in Object.FindObjectsOfType(typeof(MissionStageItemManager))) if (card.raceNo == 2) race2 = card;
			Assert.True(race2.m_goButtonGo.activeInHierarchy);
			StartRace(race2);
			result = FinishRace(1, 80f);
			Assert.True(result.m_goResultRank_S.activeSelf);
			result.EndSpriteResultAnimation();
			Assert.True(PlayerLoop.RunUntil(() => result.m_lbLvPopupLevelValue.text == "2", 20f));
			Assert.True(result.spriteLvUp.gameObject.activeSelf);
			Assert.Equal(2, player.LevelNo);

			// The stage clears at A (the races' S and A) for its coupons; the map then opens stage 2.
			result.OnLevelUpPopupOkBtnClicked();
			Assert.True(PlayerLoop.RunUntil(() => result.clickEnable, 20f));
			result.OnOKButtonClicked();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Stage + "/m_goSimpleWorldRankInStageClear/Label_rank_value: #1"), 20f));
			UIMissionStage stage = GameObject.Find(Stage).GetComponent<UIMissionStage>();
			Assert.True(stage.m_goClearRankAni_A.activeSelf);
			Assert.False(stage.m_goClearRankAni_S.activeSelf);
			Assert.Equal(1, player.Stages.GetStageTable()[1].GetPropTable(358));
			Assert.Equal(2, player.Stages.GetStageTable()[1].GetPropTable(504));
			stage.StartCouponRewardCounting();
			Assert.True(PlayerLoop.RunUntil(() => stage.m_lbRewardCouponCnt.text == "x 90", 20f));
			Assert.Equal(3 + 90, player.Money.GetPropTable((short)ItemId.EVENT_COUPON));
			stage.CloseStageRanking();
			Assert.True(Host.Shown(Map + "/goStageArea1/2"));
			PlayerLoop.Run(2f);
			UIMission map = GameObject.Find(Map).GetComponent<UIMission>();
			map.aniNewStageNormal.PlayParticle();
			map.aniNewStageNormal.Stop();
			PlayerLoop.Run(1f);
			Assert.Equal("ms_map_unlock", GameObject.Find(Map + "/goStageArea1/2/StageIcon").GetComponent<UISprite>().spriteName);
			Host.Tap(Map + "/goStageArea1/2");
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Stage + "/m_goPanelMid/m_goMissionStageItemList/m_goMissionStageItem(Clone)/m_lbCarRecomLvCnt: 2"), 20f));
			Assert.Equal(2, player.StageCurrent.GetPropTable(605));
		}
	}

	/// <summary>
	/// Job 15: the special missions from the stage map; mission 2's first race lost (4th, the
	/// mission wants 2nd) and then won; its Boss race clears the run: a trophy, the coupons, the
	/// world rank and the clear popup with the trophy's bonus popup.
	/// </summary>
	[Fact]
	public void ASpecialMissionRunClearsForATrophyAndItsWorldRank()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Host.StartToMainMenu("racer");
			Host.Shown("UI Root/Camera/Main(Clone)/PanelMid");
			main.onMissionButtonClicked();
			Assert.True(Host.Shown(Map + "/goStageArea1/1"));
			PlayerLoop.Run(1f);
			GameObject.Find(Map).GetComponent<UIMission>().OnSpecialMissionClicked();
			const string List = "UI Root/Camera/UISpecialMissionMain(Clone)/m_goMissionScrollView/Grid";
			Assert.True(Host.Shown(List + "/2"));
			PlayerLoop.Run(1f);
			Assert.Contains("label " + List + "/2/m_lbDifficultyNo: 2", log);
			GameObject.Find("UI Root/Camera/UISpecialMissionMain(Clone)").GetComponent<UISpecialMissionMain>().OnMissionSelected(GameObject.Find(List + "/2/m_goBg"));

			Player player = server.Players[AuthConnector.playerID];
			StartRace(Card(1));
			MissionResultHandler result = FinishRace(4, 85f);
			Assert.Equal("RUI_MISSION_FAIL", result.labelResult.text);
			result.OnOKButtonClicked();
			StartRace(Card(1));
			FinishRace(2, 85f).OnOKButtonClicked();
			StartRace(Card(2));
			result = FinishRace(1, 50f);
			Assert.True(result.m_goResultRank_S.activeSelf);
			Assert.Equal(31, player.Money.GetPropTable((short)ItemId.GEM));
			Assert.Equal(3, player.DailyQuestDone);
			Assert.Equal(3 + 200, player.Money.GetPropTable((short)ItemId.EVENT_COUPON));
			Assert.Equal(1, player.SpecialMissions.GetProgressTable()[2].GetPropTable(742));

			result.OnOKButtonClicked();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Stage + "/m_goSimpleWorldRankInStageClear/Label_rank_value: #1"), 20f));
			UIMissionStage stage = GameObject.Find(Stage).GetComponent<UIMissionStage>();
			Assert.True(stage.m_goClearRankAni_S.activeSelf);
			stage.StartCouponRewardCounting();
			Assert.True(PlayerLoop.RunUntil(() => stage.m_goSPMBonusPopup.activeSelf && log.Contains("label " + Stage + "/m_lbSPMBonusDesc: SUI_REWARD_POPUP_DESC"), 20f));
		}
	}

	/// <summary>The clan mission screen's race start, then the race preparation screen that it opens.</summary>
	static void StartClanMissionRace()
	{
		GameObject.Find("UI Root/Camera/ClanMission(Clone)").GetComponent<UIClanMissionMain>().StartClanMissionRace();
		Host.StartRaceFromTheGarage();
	}

	/// <summary>
	/// Job 16: a plain clan member is offered a clan mission by a stage clear (key 1) and makes it; the
	/// co-op screen lists it, its detail shows the race and the goal time; a race over the goal time
	/// fails, one within it completes the mission, and the member takes its badges once.
	/// </summary>
	[Fact]
	public void AClanMissionMadeFromAStageClearIsRacedAndRewarded()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Host.StartToMainMenu("racer");
			Player player = server.Players[AuthConnector.playerID];
			foreach (Clan clan in server.Clans.Values) if (clan.Name == "NIGHT RUNNERS") server.JoinClan(player, clan, (int)CLAN_PLAYER_CLASS.STANDARD);
			player.ClanMissionKey = 1;
			StageManager.instance.clanMissionKey = 1;
			int made = 0;
			StageManager.instance.RequestMakeClanMission(result => made = result);
			Assert.True(PlayerLoop.RunUntil(() => made == 1, 20f));
			Assert.Equal(1, StageManager.instance.clanMissionNo);

			Host.Shown("UI Root/Camera/Main(Clone)/PanelMid");
			main.onCooperationButtonClicked();
			const string Screen = "UI Root/Camera/ClanMission(Clone)";
			Assert.True(Host.Shown(Screen + "/panelClanMissionScrollView/Grid/Item(Clone)"));
			PlayerLoop.Run(1f);
			GameObject.Find(Screen + "/panelClanMissionScrollView/Grid/Item(Clone)").GetComponent<ClanMissionItemTrigger>().SelectItem();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Screen + "/panelDetail/Label-GoalTime: 01:30.000"), 20f));
			Assert.Contains("label " + Screen + "/panelDetail/Label-LapCount: 3 Lap", log);

			const string Result = "RaceResult(Clone)/UI Root/Camera/Panel/ClanMission(Clone)";
			StartClanMissionRace();
			Host.FinishRace(1, 95f);
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Result + "/m_lbDiffRaceTime: +00:05.000"), 20f));
			Assert.True(GameObject.Find(Result + "/m_goHeaderFail").activeSelf);
			GameObject.Find(Result).GetComponent<ClanMissionResultHandler>().OnOkButtonClicked();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Screen + "/panelDetail/Label-JoinUserCount: 1/2"), 20f));
			// The mission's history lists the member's race under the member's class.
			Assert.Contains("label " + Screen + "/panelClanMissionDetailScrollView/Grid/Item(Clone)/Label-Position: CLAN_NORMALCLASS", log);
			Assert.Equal(1, ClanMissionManager.instance.mClanLoseCount);

			StartClanMissionRace();
			Host.FinishRace(1, 80f);
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Result + "/m_lbDiffRaceTime: -00:10.000"), 20f));
			Assert.True(GameObject.Find(Result + "/m_goHeaderSuccess").activeSelf);
			GameObject.Find(Result).GetComponent<ClanMissionResultHandler>().OnOkButtonClicked();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Screen + "/detailResultObject[2]/Label-Btn: BTN_COMISSIONREWARD_2"), 20f));
			PlayerLoop.Run(1f);
			UIClanMissionMain screen = GameObject.Find(Screen).GetComponent<UIClanMissionMain>();
			screen.RequestReward();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Screen + "/panelRewardPopup/Label-Desc: COMISSION_POPUP_CLEAR_2"), 20f));
			Assert.Equal(10, DataManager.instance.playerClanBadge);
			screen.RequestReward();
			PlayerLoop.Run(1f);
			Assert.Equal(10, player.Money.GetPropTable(321));
		}
	}
}
