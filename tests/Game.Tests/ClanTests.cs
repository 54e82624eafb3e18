/*
 * Drives the clan screens end to end as the content server's seeded players, through the game's
 * own screen scripts, and checks what the screens show and what the server's player records hold
 * afterwards. Each test resets the static world with Host.Reset, keeps its log for the Host.Shows
 * checks, and opens a GameServer in a using block so it is disposed when the test ends. It then
 * starts as a player id and calls the screens' handlers as taps would, running frames with
 * PlayerLoop.Run or RunUntil between steps. The helpers StartAs, Screen, PopupOk and OpenClanRace
 * carry the shared start-up and navigation steps, and most tests end by asserting that PlayerLoop
 * collected no exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tellalix.protocol;
using UnityEngine;
using Xunit;

public class ClanTests
{
	/// <summary>
	/// The start-up job as one of the server's own players (a registered id logs straight in), to the
	/// main menu, with no race played yet in this run of the game.
	/// </summary>
	static UIMain StartAs(long playerId)
	{
		// GameManager.raceMode is static, so a mode left by an earlier test would survive
		// Host.Reset here; the race tests below assert that it changes to a clan match mode.
		GameManager.raceMode = GameManager.RaceMode.RACE_NONE;
		// The earlier value is kept so that the finally can restore it; a null value there removes
		// the variable again.
		string before = Environment.GetEnvironmentVariable("CALRELOR_USER_ID");
		Environment.SetEnvironmentVariable("CALRELOR_USER_ID", playerId.ToString());
		try
		{
			// The finally runs before the caller gets the main menu, so the chosen id is set only
			// while the start-up job runs.
			return Host.StartRegistered();
		}
		finally
		{
			Environment.SetEnvironmentVariable("CALRELOR_USER_ID", before);
		}
	}

	/// <summary>The screen's script once the screen at UI Root/Camera/NAME(Clone) is there.</summary>
	static T Screen<T>(string name) where T : Component
	{
		// Host.Shown must report the clone first, which also makes the Find below non-null.
		Assert.True(Host.Shown("UI Root/Camera/" + name + "(Clone)"));
		PlayerLoop.Run(0.3f);
		// The path includes "(Clone)", because the screen is an instance made from its prefab.
		T screen = GameObject.Find("UI Root/Camera/" + name + "(Clone)").GetComponent<T>();
		// A screen's buttons take taps once its server answer has come (its enableClick).
		if (typeof(T).GetField("enableClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null) Host.Ready(screen, "enableClick");
		return screen;
	}

	static void PopupOk()
	{
		GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>().ClickSingleBtn();
		PlayerLoop.Run(0.3f);
	}

	/// <summary>
	/// Player 1101 cannot pay for a clan, so the first make attempt fails with DESC3; the player
	/// then joins SHARKS from the recommended list, and the coins must be unchanged, because
	/// joining costs nothing.
	/// </summary>
	[Fact]
	public void ANonMemberWhoCannotAffordAClanJoinsARecommendedOne()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			StartAs(1101).OnClanClick();
			Screen<UINonClanner>("NonClanner").OnClanCreate();
			UIClanCreate create = Screen<UIClanCreate>("ClanCreate");
			// The label's text is set directly, in place of typing into the name field.
			create.labelClanName.text = "ROOKIES";
			create.OnClanCreateBtn();
			Host.Shows(log, "UI Root/Camera/Panel-Popup/singlePopup/Label-Desc: CLAN_CLANMAKING_FAIL_DESC3");
			PopupOk();
			// Coins are read after the failed attempt, so the comparison at the end covers only
			// the join.
			int coins = server.Players[1101].Money.GetPropTable((short)ItemId.COIN);

			// Back leaves the make screen and returns to NonClanner, where the recommend button
			// is.
			create.OnBack();
			Screen<UINonClanner>("NonClanner").OnClanRecommend();
			Host.Shows(log, "UI Root/Camera/ClanRecommend(Clone)/goScroll/UIGrid/1/Name: SHARKS");
			// The Detail object of grid row 1 is passed as the tapped object; it is the row that
			// shows SHARKS.
			Screen<UIClanRecommend>("ClanRecommend").OnClanInfo(GameObject.Find("UI Root/Camera/ClanRecommend(Clone)/goScroll/UIGrid/1/Detail"));
			Screen<UIClanInfoPopup>("ClanInfoPopup").OnJoin();
			Host.Shows(log, "UI Root/Camera/Clanner(Clone)/trPanel/MyClan/ClanName/Label: SHARKS");

			Player rookie = server.Players[1101];
			Assert.Equal("SHARKS", rookie.Clan.Name);
			Assert.Equal((int)CLAN_PLAYER_CLASS.STANDARD, rookie.ClanClass);
			Assert.Equal(coins, rookie.Money.GetPropTable((short)ItemId.COIN));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	/// <summary>
	/// An empty name is refused with DESC2; after the OK, EAGLES is made by 1102, who becomes its
	/// master, and the make cost comes off both the server's coins and the client's DataManager.
	/// </summary>
	[Fact]
	public void MakingAClanRefusesAnEmptyNameThenTakesTheConfigsCoins()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			StartAs(1102).OnClanClick();
			Screen<UINonClanner>("NonClanner").OnClanCreate();
			UIClanCreate create = Screen<UIClanCreate>("ClanCreate");
			create.OnClanCreateBtn();
			Host.Shows(log, "UI Root/Camera/Panel-Popup/singlePopup/Label-Desc: CLAN_CLANMAKING_FAIL_DESC2");
			PopupOk();
			create.labelClanName.text = "EAGLES";
			// Read just before the successful tap, so both differences below are exactly
			// GameTables.ClanMakeCost.
			int coins = server.Players[1102].Money.GetPropTable((short)ItemId.COIN);
			create.OnClanCreateBtn();
			Host.Shows(log, "UI Root/Camera/Clanner(Clone)/trPanel/MyClan/ClanName/Label: EAGLES");

			Player richie = server.Players[1102];
			Assert.Equal(richie, richie.Clan.Master);
			Assert.Equal(7, richie.Clan.LimitLevel);
			Assert.Equal(coins - GameTables.ClanMakeCost, richie.Money.GetPropTable((short)ItemId.COIN));
			Assert.Equal(coins - GameTables.ClanMakeCost, DataManager.instance.playerCoin);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	/// <summary>
	/// A new player's mailbox holds the invites of the clans open from level 1: the invite message asks,
	/// its OK shows the clan's popup, and its Join makes the player a member.
	/// </summary>
	[Fact]
	public void AnInviteShowsItsClanAndJoinsItWhenAccepted()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			// A new player named "racer", not one of the seeded ids, so this run covers the
			// new-player mailbox.
			Host.StartToMainMenu("racer").onMessageButtonClicked();
			Host.Shows(log, "UI Root/Camera/Message(Clone)/panelMessageScrollView/Grid/Item(Clone)/Label-Title: NIGHT RUNNERS");
			PlayerLoop.Run(0.3f);
			// Each message item is matched by its title label, and only the NIGHT RUNNERS invite
			// is selected.
			foreach (MessageItemTrigger item in GameObject.FindObjectsOfType(typeof(MessageItemTrigger)))
				if (item.transform.Find("Label-Title").GetComponent<UILabel>().text == "NIGHT RUNNERS") item.SelectMessage();
			Host.Shows(log, "UI Root/Camera/Panel-Popup/choosePopup/Label-Desc: NIGHT RUNNERS invites you to join.");
			// The choose popup's right button is the one that accepts the invite and opens the
			// clan's popup.
			GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>().ClickChooseRightBtn();
			Host.Shows(log, "UI Root/Camera/ClanInfoPopup(Clone)/goPanel/ClanName: NIGHT RUNNERS");
			Screen<UIClanInfoPopup>("ClanInfoPopup").OnJoin();
			Host.Shows(log, "UI Root/Camera/Clanner(Clone)/trPanel/MyClan/ClanName/Label: NIGHT RUNNERS");
			// AuthConnector.playerID is the id the server gave the new player at start-up.
			Assert.Equal("NIGHT RUNNERS", server.Players[AuthConnector.playerID].Clan.Name);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	/// <summary>
	/// Master 1001 of a clan matched against SHARKS: the badge gacha spends 5 of the 10 keys and
	/// gives one card, the timeline's chat opens and closes, and an invite by nickname from the
	/// member list reaches player 1101.
	/// </summary>
	[Fact]
	public void AMemberTakesTheDailyKeysOpensTheChestAndTheChatAndInvitesFromTheMemberList()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			StartAs(1001).OnClanClick();
			UIClanner clanner = Screen<UIClanner>("Clanner");
			Host.Shows(log, "UI Root/Camera/Clanner(Clone)/trPanel/EnemyClan/ClanName/Label: SHARKS");
			Host.Shows(log, "UI Root/Camera/Clanner(Clone)/trPanelTop/Key/Sprite/Value: 10");
			clanner.OnBadgeGacha();
			Host.Shows(log, "UI Root/Camera/Clanner(Clone)/trPanelTop/Key/Sprite/Value: 5");
			Player maverick = server.Players[1001];
			// Single fails unless the player holds exactly one card entry, and that entry's count
			// must be 1.
			Assert.Equal(1, maverick.Cards.GetCardTable().Values.Single().GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT));
			clanner.OnGachaResultClose();
			PlayerLoop.Run(0.5f);

			// The clan chat opens over the screen, and its close button closes it.
			clanner.OnTimeLineOpen();
			// The timeline is made under the Clanner clone, and its Chat child is looked up after
			// the open call.
			GameObject chat = GameObject.Find("UI Root/Camera/Clanner(Clone)/prefTimeline(Clone)/Chat");
			Assert.True(chat.activeSelf);
			// The close handler lives on the UIClanTimeLine at the chat's parent, the timeline
			// clone.
			chat.transform.parent.GetComponent<UIClanTimeLine>().OnChatClose();
			Assert.False(chat.activeSelf);

			clanner.OnClanMember();
			UIClanMember members = Screen<UIClanMember>("ClanMember");
			Host.Shows(log, "UI Root/Camera/ClanMember(Clone)/goScroll/UIGrid/3/Left/Name: ICEMAN");
			members.OnInvite();
			UIClanInvitePopup invite = Screen<UIClanInvitePopup>("ClanInvitePopup");
			invite.inputNickname.value = "ROOKIE";
			invite.OnInvite();
			Host.Shows(log, "UI Root/Camera/Panel-Popup/singlePopup/Label-Desc: CLAN_INVITE_SUCCESS_DESC");
			// The invite is stored on player 1101 as the inviting clan's number, and it must be
			// the only one.
			Assert.Equal(maverick.Clan.No, server.Players[1101].ClanInvites.Values.Single());
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	/// <summary>
	/// Kicking a member while the member rows are still being built must leave 11 rows, with no
	/// member listed twice.
	/// </summary>
	[Fact]
	public void AMemberKickedWhileTheListIsBuiltLeavesEachOtherMemberListedOnce()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			// FALCONS has grown to twelve: the rows are still being built when the kick's answer comes.
			for (long id = 1201; id <= 1208; id++)
			{
				// The eight extra players join 1001's clan as STANDARD members before the client
				// starts, so the list loads with all of them.
				server.Players[id] = Player.New(id, "WINGMAN", "US", 15301);
				server.JoinClan(server.Players[id], server.Players[1001].Clan, (int)CLAN_PLAYER_CLASS.STANDARD);
			}
			StartAs(1001).OnClanClick();
			Screen<UIClanner>("Clanner").OnClanMember();
			Host.Shows(log, "UI Root/Camera/ClanMember(Clone)/goScroll/UIGrid/1/Left/Name: GOOSE");
			UIClanMember members = GameObject.Find("UI Root/Camera/ClanMember(Clone)").GetComponent<UIClanMember>();
			// The Edit object of grid row 1 (GOOSE) is passed as the tapped object, which opens
			// the manage popup for that member.
			members.OnClanMember(members.transform.Find("goScroll/UIGrid/1/Edit").gameObject);
			Screen<UIClanMemberManage>("ClanMemberManagePopup").OnKick();
			// RunUntil returns false once the 20 seconds run out, so the assert fails if the kick
			// never reaches the server.
			Assert.True(PlayerLoop.RunUntil(() => server.Players[1002].Clan == null, 20f));
			Host.Shows(log, "UI Root/Camera/ClanMember(Clone)/goPanelTop/MemberCount/Sprite/Label: 11/" + DataManager.instance.clanMaxPlayerCount);
			PlayerLoop.Run(3f);
			// Twelve members minus the kicked one gives 11; three more seconds let the row
			// building finish before the count.
			Assert.Equal(11, members.transform.Find("goScroll/UIGrid").childCount);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	/// <summary>
	/// Member 1003 leaves FALCONS by toggling Yes on the leave row and confirming in the popup;
	/// afterwards the server holds no clan for the player, the client's clan mission number is -1,
	/// and the menu's clan button opens NonClanner.
	/// </summary>
	[Fact]
	public void AMemberWhoLeavesFindsTheMenuOpeningNonClanner()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			StartAs(1003).OnClanClick();
			UIClanner clanner = Screen<UIClanner>("Clanner");
			Host.Shows(log, "UI Root/Camera/Clanner(Clone)/trPanel/MyClan/ClanName/Label: FALCONS");
			clanner.OnManage();
			UIClanManage manage = Screen<UIClanManage>("ClanManage");
			// The toggle's value is set directly; the confirmation that follows is tapped in the
			// choose popup.
			manage.trLeave.Find("Yes").GetComponent<UIToggle>().value = true;
			GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>().ClickChooseRightBtn();
			PlayerLoop.Run(0.3f);
			manage.OnClose();
			UIMain main = Screen<UIMain>("Main");
			PlayerLoop.Run(1f);
			Assert.Null(server.Players[1003].Clan);
			Assert.Equal(-1, PlayerDataManager.instance.maxClanMissionNo);
			main.OnClanClick();
			Assert.True(Host.Shown("UI Root/Camera/NonClanner(Clone)"));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	/// <summary>
	/// Master 1021 of TORTOISES sets the break-up from the manage screen; the server then holds a
	/// nonzero BreakUpAt, and the reopened screen offers the cancel row, which sets it back to 0.
	/// </summary>
	[Fact]
	public void TheMasterDisbandsTheClanADayLaterAndCanCancelIt()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			StartAs(1021).OnClanClick();
			UIClanner clanner = Screen<UIClanner>("Clanner");
			Host.Shows(log, "UI Root/Camera/Clanner(Clone)/trPanel/MyClan/ClanName/Label: TORTOISES");
			clanner.OnManage();
			UIClanManage manage = Screen<UIClanManage>("ClanManage");
			manage.trBreakUp.Find("Yes").GetComponent<UIToggle>().value = true;
			manage.OnClose();
			// Closing the manage screen sends the choice, so the test waits on the server's record
			// and not on the screen.
			Assert.True(PlayerLoop.RunUntil(() => server.Players[1021].Clan.BreakUpAt > 0, 5f));
			PlayerLoop.Run(1f);

			// Closing the manage screen returns to Clanner, whose script is fetched again before
			// the manage screen is reopened.
			Screen<UIClanner>("Clanner").OnManage();
			manage = Screen<UIClanManage>("ClanManage");
			Assert.True(manage.trCancleBreakUp.gameObject.activeSelf);
			Host.Shows(log, "UI Root/Camera/ClanManage(Clone)/inputWelcome/RemainBreakUpTime: CLAN_BREAKUP_REMAIN");
			manage.trCancleBreakUp.Find("Yes").GetComponent<UIToggle>().value = true;
			manage.OnClose();
			Assert.True(PlayerLoop.RunUntil(() => server.Players[1021].Clan.BreakUpAt == 0, 5f));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	/// <summary>The clan match list of master 1001's clan, opened from the clan screen.</summary>
	static UIClanRace OpenClanRace(List<string> log)
	{
		// The enemy clan's name (SHARKS) is waited for before the match is started from the clan
		// screen.
		StartAs(1001).OnClanClick();
		UIClanner clanner = Screen<UIClanner>("Clanner");
		Host.Shows(log, "UI Root/Camera/Clanner(Clone)/trPanel/EnemyClan/ClanName/Label: SHARKS");
		clanner.ClanRaceStart();
		UIClanRace clanRace = Screen<UIClanRace>("ClanRace");
		// Row 1 of the attack list (FINN) must be shown before the list is handed to a test.
		Host.Shows(log, "UI Root/Camera/ClanRace(Clone)/trAttackRaceInfo/1/Left/Name: FINN");
		PlayerLoop.Run(1f);
		return clanRace;
	}

	/// <summary>
	/// A member without a clan record asks for the defence list and gets an error: each OK asks
	/// again once, as one handler stays on the popup.
	/// </summary>
	[Fact]
	public void TheDefenceListErrorAsksAgainOnceAtEachOk()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIClanRace clanRace = OpenClanRace(log);
			// With a ClanRecordTime of 0, the server answers the defence list request with an
			// error.
			server.Players[1001].ClanRecordTime = 0;
			clanRace.OnDefence();
			PlayerLoop.Run(1f);
			PopupOk();
			// Two OKs, two repeated asks: the handler count below shows that the repeated asks
			// have not stacked handlers.
			PopupOk();
			PopupUIManager popup = GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>();
			// The popup's private delegate field is read by reflection, so its invocation list can
			// be counted.
			Delegate handlers = (Delegate)typeof(PopupUIManager).GetField("pushSinglePopupBtn", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(popup);
			// Exactly one of the delegate's handlers may target this UIClanRace.
			Assert.Single(handlers.GetInvocationList(), handler => handler.Target == clanRace);
		}
	}

	[Fact]
	public void AnAttackPickedFromTheClanRaceListBeatsTheDefendersTimeForTheClansPoints()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIClanRace clanRace = OpenClanRace(log);
			// The Go object of attack row 1 is passed as the tapped button, which sets the attack
			// race mode.
			clanRace.OnAttackRaceClick(GameObject.Find("UI Root/Camera/ClanRace(Clone)/trAttackRaceInfo/1/Go"));
			Assert.Equal(GameManager.RaceMode.RACE_CLAN_MATCH_ATTACK, GameManager.raceMode);

			Host.StartRaceFromTheGarage();
			Host.FinishRace(1, 60f);
			Host.Shows(log, "RaceResult(Clone)/UI Root/Camera/Panel/ClanAttack(Clone)/m_lbRemainChance: 2");
			// The clan's match points end at twice GameTables.ClanAttackPoints once this attack is
			// counted.
			Assert.Equal(2 * GameTables.ClanAttackPoints, server.Players[1001].Clan.MatchPoint);
			// The car's fuel must equal its maximum minus the cost in entry 1 of the gasoline
			// table, so the race took exactly one race's fuel.
			Assert.Equal(GameTables.Cars.GetCarTable()[(short)CAR_NO.KM_MORNING].GetPropTable((short)PropType.CAR_FUEL_MAX) - GameTables.Gasoline.GetGasolineTable()[1].GetPropTable((short)game_gasoline_table_info.GASOLINE_COST), server.Players[1001].Cars.GetCarTable()[(short)CAR_NO.KM_MORNING].GetPropTable((short)PropType.CAR_FUEL));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	[Fact]
	public void ARevengeThatBeatsTheAttackersTimeWinsTheRevengePoints()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIClanRace clanRace = OpenClanRace(log);
			clanRace.OnDefence();
			// Row 0 of the defence list shows a lost defence, which is the one that can be
			// avenged.
			Host.Shows(log, "UI Root/Camera/ClanRace(Clone)/goScroll/UIGrid/0/Result/Label: CLAN_LOSING");
			PlayerLoop.Run(1f);
			// The object named 0 in row 0 is passed as the tapped revenge button.
			clanRace.OnRevengeRaceClick(GameObject.Find("UI Root/Camera/ClanRace(Clone)/goScroll/UIGrid/0/0"));
			Assert.Equal(GameManager.RaceMode.RACE_CLAN_MATCH_DEFENCE, GameManager.raceMode);

			Host.StartRaceFromTheGarage();
			Host.FinishRace(1, 60.4f);
			// 60.4 seconds shows as 01:00.400 in the race time label.
			Host.Shows(log, "RaceResult(Clone)/UI Root/Camera/Panel/ClanDefence(Clone)/m_lbRaceTime: 01:00.400");
			Assert.True(GameObject.Find("RaceResult(Clone)/UI Root/Camera/Panel/ClanDefence(Clone)/m_goHeaderSuccess").activeSelf);
			// The match points equal one attack's points plus the revenge's points.
			Assert.Equal(GameTables.ClanAttackPoints + GameTables.ClanRevengePoints, server.Players[1001].Clan.MatchPoint);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	[Fact]
	public void ARecordRaceKeepsTheMembersBestTimeOnTheClansTrack()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			StartAs(1021).OnClanClick();
			UIClanner clanner = Screen<UIClanner>("Clanner");
			Host.Shows(log, "UI Root/Camera/Clanner(Clone)/trPanel/MyClan/ClanName/Label: TORTOISES");
			clanner.OnClanRaceAttend();
			UIClanPracticeRace practice = Screen<UIClanPracticeRace>("PracticeRace");
			// The entry count starts at 0 of 1, and it must still be 1 after the two races below.
			Host.Shows(log, "UI Root/Camera/PracticeRace(Clone)/trEntryCount/Value/Label: 0/1");
			foreach (float seconds in new[] { 70f, 75f })
			{
				practice.OnRaceInfo();
				Assert.Equal(GameManager.RaceMode.RACE_CLAN_MATCH_RECORD, GameManager.raceMode);
				Host.StartRaceFromTheGarage();
				Host.FinishRace(1, seconds);
				// RaceTimeToString takes milliseconds, so 70 seconds is passed as 70000.
				Host.Shows(log, "RaceResult(Clone)/UI Root/Camera/Panel/ClanRecord(Clone)/m_lbCurrentRaceTime: " + Common.Util.RaceTimeToString((int)(seconds * 1000)));
				PlayerLoop.Run(1f);
				GameObject.Find("RaceResult(Clone)/UI Root/Camera/Panel/ClanRecord(Clone)").GetComponent<ClanRecordResultHandler>().OnOkButtonClicked();
				// After the result's OK, the practice screen is fetched again, and its script is
				// used for the next race.
				practice = Screen<UIClanPracticeRace>("PracticeRace");
			}
			// After the 75-second race, the label still reads the 70-second time.
			Host.Shows(log, "RaceResult(Clone)/UI Root/Camera/Panel/ClanRecord(Clone)/m_lbLastRaceTime: 01:10.000");
			// The kept record is the faster time in milliseconds: 70 × 1000 = 70000.
			Assert.Equal(70000, server.Players[1021].ClanRecordTime);
			Assert.Equal(1, server.Players[1021].Clan.EntryCount);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	/// <summary>
	/// A clan member's race garage for a stage race: the rent toggle lists the clan mates' title cars
	/// and the day's rents left, and the race starts in a mate's car, which takes one of the rents.
	/// </summary>
	[Fact]
	public void AMemberStartsAStageRaceInAClanMatesRentedCar()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			// Member 1003 of FALCONS opens stage one through RaceTests' helper.
			RaceTests.OpenStageOne(StartAs(1003));
			PlayerLoop.Run(1f);
			GameObject.Find("UI Root/Camera/MissionStage(Clone)/m_goPanelMid/m_goMissionStageItemList/m_goMissionStageItem(Clone)").GetComponent<MissionStageItemManager>().OnStartButtonClicked();
			GarageUIManager garage = Host.RaceGarage();

			Host.Tap("UI Root/Camera/DualGarage(Clone)/toggleRent[1]");
			garage.ChangeRentMode();
			// Before any rent is used, the count shows the whole GameTables.RentsPerDay.
			Host.Shows(log, "UI Root/Camera/DualGarage(Clone)/labelRentCount: " + GameTables.RentsPerDay);
			PlayerLoop.Run(1f);
			// The card item that belongs to user 1001 is picked, so the race uses MAVERICK's car.
			foreach (CardListItemTrigger item in GameObject.FindObjectsOfType(typeof(CardListItemTrigger))) if (item.userNo == 1001) item.SelectCardItem();
			Host.Shows(log, "UI Root/Camera/DualGarage(Clone)/labelRentUser: MAVERICK");
			Host.StartRaceFromTheGarage();
			// Starting the race uses one of 1003's rents for the day.
			Assert.Equal(1, server.Players[1003].RentsToday());
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
