using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using tellalix.protocol;
using Xunit;

public class CupTests
{
	const string Cup = "UI Root/Camera/UIChallengeCup(Clone)";
	const string Rows = Cup + "/Scroll View_cupDetailScrollView/Grid/";
	const string Result = "RaceResult(Clone)/UI Root/Camera/Panel/";

	/// <summary>
	/// A player the server holds from before this login, at a level that opens the cup and the league (as
	/// races' EXP would have raised it), who has already had today's attendance stamp.
	/// </summary>
	public static Player Register(GameServer server, int level)
	{
		Player player = Player.New(1, "RACER", "KR", 15301);
		GameServer.Props(player.Level, (int)PropType.USER_LEVEL, level);
		player.LastAttendance = Player.Today;
		server.Players[player.Id] = player;
		return player;
	}

	/// <summary>The class list's entries (the grid's first child is the entries' prefab).</summary>
	static void TapClass(int classNo)
	{
		UICamera.Notify(GameObject.Find(Cup + "/Scroll View_cupClassScrollView/Grid").transform.GetChild(classNo).gameObject, "OnClick", null);
	}

	static void OpenCup(List<string> log)
	{
		GameObject.Find("UI Root/Camera/Main(Clone)").GetComponent<UIMain>().onCupButtonClicked();
		// The class entries show the chances a class gives; the screen takes taps once all are ready.
		Host.Shows(log, Cup + "/Scroll View_cupClassScrollView/Grid/m_goCupClassScrollItem(Clone)/m_lbRemainCnt: " + GameTables.CupChances);
		Host.Ready(GameObject.Find(Cup).GetComponent<UICupMain>(), "enableClick");
	}

	[Fact]
	public void APlayerJoinsACupClassOfTheCarsGradeSeesItsRankingAndGoesToTheGarage()
	{
		List<string> log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Player player = Register(server, 8);
			Host.StartRegistered();
			OpenCup(log);

			// Class 2 asks for a grade 2 car; the first car is grade 1.
			TapClass(2);
			Host.Shows(log, "UI Root/Camera/Panel-Popup/singlePopup/Label-Desc: " + string.Format(Localization.Localize("LABEL_EMPTY_CAR"), 2));
			PlayerLoop.Run(1f);
			GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>().ClickSingleBtn();
			PlayerLoop.Run(1f);
			Assert.Empty(player.CupEntries);

			TapClass(1);
			PlayerLoop.Run(1f);
			GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>().ClickChooseRightBtn();
			Host.Shows(log, Rows + "0004/m_lbPlayerName: RACER");
			Assert.Contains("label " + Rows + "0001/m_lbPlayerName: ACE", log);
			Assert.Contains("label " + Cup + "/m_lbCoinCnt: 4,900", log);
			Assert.Equal(GameTables.CupChances, player.CupEntries[GameTables.CupNo(server.CupSeason, 1)].Chances);
			Assert.Equal(GameTables.CupChances, CupManager.instance.RemainChance[1]);
			Assert.True(Party.PartytrackData.instance.IsItPlayedBefore(Party.PartytrackData.Activity.FIRST_CUP_ENTER));
			Assert.Empty(PlayerLoop.Exceptions);

			// The start button takes taps once the ranking has slid in.
			PlayerLoop.Run(2f);
			GameObject.Find(Cup).SendMessage("OnStartButtonClicked");
			Assert.True(Host.Shown("UI Root/Camera/DualGarage(Clone)"));
			Assert.Equal(GameManager.RaceMode.RACE_CHALLENGE, GameManager.raceMode);
		}
	}

	/// <summary>
	/// A joined class's start opens the race preparation: two items bought, a third slot bought with gems,
	/// then the start takes a chance, the fuel (the gasoline table's) and the coins, and hands the answer's
	/// key, the car's level stats and the items to RaceManager, which moves to the race scene; the race
	/// keeps the best time and pays coins by position.
	/// </summary>
	[Fact]
	public void ACupRaceUsesAChanceKeepsTheBestTimeAndPaysCoinsByPosition()
	{
		List<string> log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Player player = Register(server, 8);
			player.CupEntries[GameTables.CupNo(server.CupSeason, 1)] = new Player.CupEntry { ClassNo = 1, Chances = 3 };
			Host.StartRegistered();
			OpenCup(log);
			TapClass(1);
			Host.Shows(log, Rows + "0004/m_lbPlayerName: RACER");

			PlayerLoop.Run(2f);
			GameObject.Find(Cup).SendMessage("OnStartButtonClicked");
			Host.StartRaceFromTheGarage(garage =>
			{
				garage.SelectItem(22601);
				garage.SelectItem(22602);
				garage.EffectLock3();
				GameObject.Find("Panel-Popup").GetComponent<PopupUIManager>().ClickSingleBtn();
				PlayerLoop.Run(1f);
				garage.SelectItem(22603);
			});
			Assert.Equal(2, player.CupEntries[GameTables.CupNo(server.CupSeason, 1)].Chances);
			Assert.Equal(2, CupManager.instance.RemainChance[1]);
			Assert.Equal(3, player.ItemSlots);
			Assert.Equal(20, player.GetMoney(ItemId.GEM));
			Assert.Equal(90, player.Car(1201).GetPropTable((short)PropType.CAR_FUEL));
			Assert.Contains("label UI Root/Camera/DualGarage(Clone)/labelPlayerItemCoin: 600", log);
			RaceData race = RaceManager.instance.raceData;
			Assert.True(race.nitroCharger && race.nitroTank && race.cheer);
			Assert.Equal(24f, race.raceCarData[0].speedP3);
			Assert.NotEqual(0, RaceManager.raceServerKey);
			Host.FinishRace(2, 91.25f);
			Host.Shows(log, Result + "Cup(Clone)/labelRecordAfterValue: 01:31.250");
			GameObject.Find(Result + "Cup(Clone)").SendMessage("EndSpriteResultAnimation");
			Host.Shows(log, Result + "Cup(Clone)/labelGainCoinValue: 150");
			GameObject.Find(Result + "Cup(Clone)").SendMessage("OnNextButtonClicked");
			// From no time to second, past BOLT and COMET.
			Host.Shows(log, Result + "CupRankChange(Clone)/goRankUnder/Label_rank: 2");
			Assert.Contains("label " + Result + "CupRankChange(Clone)/goRankAbove/Label_name: BOLT", log);
			Assert.Equal(91250, player.CupEntries[GameTables.CupNo(server.CupSeason, 1)].BestTime);
			Assert.Equal(5150 - 600, player.Money.GetPropTable((short)ItemId.COIN));
		}
	}

	[Fact]
	public void TheLastResultsListTheCupsOfPastSeasonsWithTheirRanking()
	{
		List<string> log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			server.CupSeason = 1;
			Player player = Register(server, 8);
			player.CupEntries[GameTables.CupNo(0, 2)] = new Player.CupEntry { ClassNo = 2, BestTime = 100500, CarNo = (short)CAR_NO.KM_K3, CarLevel = 1 };
			Host.StartRegistered();
			OpenCup(log);
			GameObject.Find(Cup).SendMessage("OnLastResultButtonClicked");
			const string History = "UI Root/Camera/UIChallengeCupHistory(Clone)";
			Host.Shows(log, History + "/Scroll View_cupClassScrollView/Grid/m_goCupClassScrollItem(Clone)/m_lbTrackName: TRACK_NAME_2TN_ADD_REVERSE");
			PlayerLoop.Run(0.5f);
			UICamera.Notify(GameObject.Find(History + "/Scroll View_cupClassScrollView/Grid").transform.GetChild(1).gameObject, "OnClick", null);
			Host.Shows(log, History + "/Scroll View_cupDetailScrollView/Grid/0003/m_lbPlayerName: RACER");
			Assert.Contains("label " + History + "/Scroll View_cupDetailScrollView/Grid/0003/m_lbRaceTime: 01:40.500", log);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
