using System.Reflection;
using tellalix.protocol;
using UnityEngine;
using Xunit;

public class MissionTests
{
	const string Map = "UI Root/Camera/Mission(Clone)";
	const string Stage = "UI Root/Camera/MissionStage(Clone)";

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// A race card's start button, and the race start as the race preparation screen that it opens
	/// (GarageUIManager.StartMissionRace) sends it with the title car; its answer handed to RaceManager
	/// as the garage hands it, which moves to the race scene.
	/// </summary>
	static void StartStageRace(MissionStageItemManager card)
	{
		StageManager.instance.raceNo = card.raceNo;
		short carNo = (short)DataManager.instance.titleCarNo;
		player_car_info car = DataManager.instance.playerCarDictionary[carNo];
		int raceNo = StageManager.instance.raceNo;
		NetSender<gc_ls_player_stage_race_start_req, gc_ls_player_stage_race_start_ans> sender = new NetSender<gc_ls_player_stage_race_start_req, gc_ls_player_stage_race_start_ans>();
		player_request_info info = sender.GetReq().GetRequestInfo();
		info.SetPropTable(724, car.GetPropTable(724));
		info.SetPropTable(601, StageManager.instance.player_stage_current_table.GetPropTable(605));
		info.SetPropTable(307, raceNo);
		info.SetPropTable(211, StageManager.instance.raceTable.GetStageRaceTable()[(short)raceNo].GetPropTable(211));
		info.SetPropTable(303, carNo);
		info.SetPropTable(324, car.GetPropTable(324));
		sender.Send(ans =>
		{
			Assert.Equal(1, ans.GetResult());
			RaceManager.raceServerKey = ans.GetAnswerInfo().GetPropTable(732);
			DataManager.instance.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());
			GameManager.isPlayMission = true;
			GameManager.needMissionAnimation = true;
			RaceManager.instance.InitializeMission(carNo, raceNo, 0, 0, 0, ans.GetGameItems(), new game_car_level_stat_info(ans.GetCarLevelStatInfo()));
		});
		Assert.True(PlayerLoop.RunUntil(() => Application.loadedLevelName == "Race", 20f));
	}

	/// <summary>
	/// The race's end as the race leaves it to the HUD (the place and the time in RaceManager's race data),
	/// then the result path GameUIHandler takes after a race: the finish request and the result screen.
	/// </summary>
	static MissionResultHandler FinishRace(int place, float seconds)
	{
		RaceData race = RaceManager.instance.raceData;
		race.raceTime[0]._Value = seconds;
		race.racedLap = race.numOfLap;
		GameObject hud = new GameObject("HUD_UI");
		hud.SetActive(false);
		GameUIHandler ui = hud.AddComponent<GameUIHandler>();
		Set(ui, "raceData", race);
		Set(ui, "raceMode", race.raceMode);
		Set(ui, "racePosition", place);
		ui.RequestRaceResult();
		MissionResultHandler result = GameObject.Find("RaceResult(Clone)/UI Root/Camera/Panel/Mission(Clone)").GetComponent<MissionResultHandler>();
		Assert.True(PlayerLoop.RunUntil(() => result.clickEnable, 20f));
		return result;
	}

	/// <summary>
	/// Job 14: the stage map from the main menu; a locked stage does nothing; stage 1 opens with its two
	/// races, raced in order; the first finish ranks A and the second, run in S time, clears the stage
	/// at A on average with a level-up; back on the map stage 2 opens.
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
			Host.Tap(Map + "/goStageArea1/2");
			PlayerLoop.Run(1f);
			Assert.DoesNotContain("request gc_ls_player_stage_new_open_req", log);

			Host.Tap(Map + "/goStageArea1/1");
			Assert.True(Host.Shown(Stage + "/m_goMissionStageItemList"));
			PlayerLoop.Run(2f);
			Assert.Contains("label " + Stage + "/m_goMissionStageItemList/m_goMissionStageItem(Clone)/m_lbMissionDetail: MODE_BOSS", log);

			Player player = server.Players[AuthConnector.playerID];
			StartStageRace(GameObject.Find(Stage + "/m_goMissionStageItemList/m_goMissionStageItem(Clone)").GetComponent<MissionStageItemManager>());
			MissionResultHandler result = FinishRace(2, 95f);
			Assert.Equal("RUI_MISSION_SUCCESS", result.labelResult.text);
			Assert.Equal("ms_rank_1", result.m_spBCD.spriteName);
			Assert.Equal("01:35.000", result.labelResultTime.text);

			// Back to the stage: race 1 cleared, race 2 open; an S time clears it with a level-up.
			result.OnOKButtonClicked();
			Assert.True(Host.Shown(Stage + "/m_goMissionStageItemList"));
			PlayerLoop.Run(3f);
			MissionStageItemManager race2 = null;
			foreach (MissionStageItemManager card in Object.FindObjectsOfType(typeof(MissionStageItemManager))) if (card.raceNo == 2) race2 = card;
			Assert.True(race2.m_goButtonGo.activeInHierarchy);
			StartStageRace(race2);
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
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Stage + "/m_goMissionStageItemList/m_goMissionStageItem(Clone)/m_lbCarRecomLvCnt: 2"), 20f));
			Assert.Equal(2, player.StageCurrent.GetPropTable(605));
		}
	}
}
