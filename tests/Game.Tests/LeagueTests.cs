/*
 * Runs the league screens end to end against the test server. Each test first writes league fields
 * onto the player's server record, then starts the client and opens the league from the main menu.
 * It checks screens through log lines keyed by object path. LeaguePlayer seeds a player who is
 * already in the current season, and StartLeagueRace taps GO and runs the race start. A season end
 * is simulated by incrementing server.LeagueNo, either before the client starts or between the
 * race start and the finish.
 */
using System.Collections.Generic;
using UnityEngine;
using tellalix.protocol;
using Xunit;

public class LeagueTests
{
	const string Amateur = "UI Root/Camera/LeagueAmateur(Clone)";
	const string League = "UI Root/Camera/League(Clone)";
	/// <summary>
	/// Result ends in '/' and is joined straight to "Panel...", while Amateur and League are joined
	/// with a '/' in each path.
	/// </summary>
	const string Result = "RaceResult(Clone)/UI Root/Camera/";

	static void OpenLeague()
	{
		// Expects the main menu to be loaded already; if Main(Clone) is missing, Find returns null
		// and the call throws.
		GameObject.Find("UI Root/Camera/Main(Clone)").GetComponent<UIMain>().onLeagueGoButtonClicked();
	}

	/// <summary>
	/// A league player (progress 1) of the current season, in class 2.
	/// </summary>
	static Player LeaguePlayer(GameServer server)
	{
		Player player = CupTests.Register(server, 8);
		player.LeagueProgress = 1;
		// Matching the server's current LeagueNo places the player in this season; incrementing
		// server.LeagueNo afterwards turns it into a past season.
		player.LeagueNo = server.LeagueNo;
		player.LeagueClass = player.LeagueLastClass = 2;
		// The reward day is a day count: the current time in seconds divided by 86400, so 172800 s
		// gives day 2. Setting it to today means no daily reward is due until a test moves it
		// back.
		player.LeagueRewardDay = (int)Common.Util.GetCurTime() / (24 * 3600);
		return player;
	}

	/// <summary>The league screen's GO button, then the race preparation screen that it opens.</summary>
	static void StartLeagueRace(string screen)
	{
		// SendMessage passes the GO button object as the argument to the screen's OnClick.
		GameObject.Find(screen).SendMessage("OnClick", GameObject.Find(screen + "/GO"));
		Host.StartRaceFromTheGarage();
	}

	[Fact]
	public void APlayerJoinsTheAmateurLeagueOnEnteringAndSeesEachRacesRankingAndWorldRank()
	{
		List<string> log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Player player = CupTests.Register(server, 8);
			Host.StartRegistered();
			OpenLeague();
			// A freshly registered player entering the league is first asked to join the amateur
			// league.
			Host.Shows(log, "UI Root/Camera/Panel-Popup/choosePopup/Label-Desc: " + Localization.Localize("MUI_LEAGUEJOIN_AMA"));
			PlayerLoop.Run(1f);
			// The choose popup's right button accepts the join, which is expected to raise
			// LeagueProgress to 2.
			GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>().ClickChooseRightBtn();
			Host.Shows(log, Amateur + "/goPanelLeft/TrackRecord/Reward/Label: x0");
			Assert.Equal(2, player.LeagueProgress);
			Assert.Contains("label " + Amateur + "/goTrackList/Track2/TrackName: TRACK_NAME_2TN_ADD_REVERSE", log);
			// The amateur league lists two tracks, so no Track3 row may appear.
			Assert.DoesNotContain(log, line => line.Contains("goTrackList/Track3"));

			// The half-second runs between taps give the screen frames to settle before the next
			// tap is sent.
			PlayerLoop.Run(0.5f);
			Host.Tap(Amateur + "/goTrackList/Track1");
			Host.Shows(log, Amateur + "/goTrackRankList/6/Nickname: RACER");
			Assert.Contains("label " + Amateur + "/goTrackRankList/1/RaceTime: 01:26.000", log);
			PlayerLoop.Run(0.5f);
			Host.Tap(Amateur + "/goTrackList/Track2");
			Host.Shows(log, Amateur + "/goTrackRankList/1/RaceTime: 01:31.000");

			PlayerLoop.Run(0.5f);
			GameObject.Find(Amateur).SendMessage("OnClickWorldRankDetailButton");
			Host.Shows(log, "UI Root/Camera/LeagueWorldRank(Clone)/m_goTopRankScrollView/Grid/Item(Clone)/Label-NickName: DASH");
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	[Fact]
	public void ALeagueRaceKeepsTheTimePaysCoinsAndEXPAndShowsTheRankChange()
	{
		List<string> log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Player player = CupTests.Register(server, 8);
			// Progress 2 and the current season mark the player as already joined, so the screen
			// opens with no join popup.
			player.LeagueProgress = 2;
			player.LeagueNo = server.LeagueNo;
			Host.StartRegistered();
			OpenLeague();
			Host.Shows(log, Amateur + "/goPanelLeft/TrackRecord/Reward/Label: x0");
			PlayerLoop.Run(0.5f);
			Host.Tap(Amateur + "/goTrackList/Track2");
			Host.Shows(log, Amateur + "/goTrackRankList/6/Nickname: RACER");
			PlayerLoop.Run(0.5f);

			StartLeagueRace(Amateur);
			// Second place in 95.5 s; the result shows 01:35.500 and the server keeps the time as
			// 95500 ms.
			Host.FinishRace(2, 95.5f);
			Host.Shows(log, Result + "Panel/League(Clone)/labelRecordAfterValue: 01:35.500");
			// Ending the sprite animation by message brings up the coin line without waiting for
			// the animation.
			GameObject.Find(Result + "Panel/League(Clone)").SendMessage("EndSpriteResultAnimation");
			Host.Shows(log, Result + "Panel/League(Clone)/labelGainCoinValue: 125");
			Assert.True(Host.Shown(Result + "Panel/League(Clone)/spriteButtonOK"));
			GameObject.Find(Result + "Panel/League(Clone)").SendMessage("OnOKButtonClicked");
			// From no time to second on the race, past ECHO and the others.
			Host.Shows(log, Result + "Panel/LeagueRaceRankChange(Clone)/rank6/Label_rank: 2");
			Assert.Contains("label " + Result + "Panel/LeagueRaceRankChange(Clone)/rank2/Label_name: ECHO", log);
			Assert.Equal(95500, player.LeagueTimes[2]);
			// 5125 is the 125 coins shown on the result added to the player's earlier 5000.
			Assert.Equal(5125, player.Money.GetPropTable((short)ItemId.COIN));
			Assert.Equal(30, player.Level.GetPropTable(PlayerLevelInfo.Index.REQUIRE_EXPERIENCE_VALUE));
		}
	}

	[Fact]
	public void ARaceFinishedAfterTheSeasonEndedShowsTheLeagueEnded()
	{
		List<string> log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			LeaguePlayer(server);
			Host.StartRegistered();
			OpenLeague();
			// A class player's league lists a third track, which the amateur screen does not.
			Host.Shows(log, League + "/goTrackList/Track3/Lap/Label: Lap");
			PlayerLoop.Run(0.5f);
			Host.Tap(League + "/goTrackList/Track3");
			PlayerLoop.Run(1f);

			StartLeagueRace(League);
			// The season advances after the race has started but before it finishes, so the finish
			// is refused with the league-ended popup.
			server.LeagueNo++;
			Host.FinishRace(1, 90f);
			Host.Shows(log, Result + "Panel-Popup/singlePopup/Label-Desc: " + Localization.Localize("LUI_LEAGUE_END"));
		}
	}

	[Fact]
	public void TheNextSeasonPaysTheFinalRewardAndKeepsTheSeasonInTheHistory()
	{
		List<string> log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Player player = LeaguePlayer(server);
			// Advancing before the start leaves the player in the previous season, so opening the
			// league shows that season's final reward.
			server.LeagueNo++;
			Host.StartRegistered();
			OpenLeague();
			// No race run: sixth, a class down, 5 gems and a clover.
			Host.Shows(log, League + "/trPanelFinalReward/Rank: #6");
			Assert.Contains("label " + League + "/trPanelFinalReward/Trophy/Label: x5", log);

			GameObject.Find(League).SendMessage("OnFinalRewardClose");
			PlayerLoop.Run(1f);
			Host.Tap(League + "/goPanelTop/Texture/History");
			// History rows are named by season number, so the finished season's row is LeagueNo -
			// 1.
			string season = "UI Root/Camera/LeagueHistory(Clone)/goScroll/UIGrid/" + (server.LeagueNo - 1);
			Host.Shows(log, season + "/ClassNo: 2");
			PlayerLoop.Run(0.5f);
			Host.Tap(season + "/Detail");
			Host.Shows(log, "UI Root/Camera/LeagueHistoryDetail(Clone)/goPanelHistoryList/6/Left/Nickname: RACER");
			Assert.Contains("label UI Root/Camera/LeagueHistoryDetail(Clone)/goPanelHistoryList/1/Left/Nickname: DASH", log);
		}
	}

	[Fact]
	public void ALeaguePlayerIsPaidTheDailyRewardOfTheRankHeld()
	{
		List<string> log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Player player = LeaguePlayer(server);
			// Moving the reward day back by one makes today's daily reward due on entry.
			player.LeagueRewardDay--;
			Host.StartRegistered();
			OpenLeague();
			Host.Shows(log, League + "/trPanelDailyReward/Coin/Label: x100");
		}
	}
}
