using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartupTests
{
	[Fact]
	public void SplashLoadsInitialOnceAndASecondCopyDestroysItself()
	{
		var log = Host.Reset();
		PlayerLoop.Start("Splash");
		GameObject second = new GameObject("SplashCopy", typeof(GUITexture), typeof(SplashSceneController));
		PlayerLoop.Run(1f);
		Assert.True(second == null);
		Assert.Single(log.FindAll(l => l == "LoadLevel Initial"));
		Assert.Equal("Initial", Application.loadedLevelName);
	}
}

public class StartupFlowTests
{
	/// <summary>
	/// A new player's nickname: one too short, one with a space and one another player holds are each
	/// refused with their text, and nothing is registered; a free one registers, and the main menu shows
	/// what the server holds.
	/// </summary>
	[Fact]
	public void ANewPlayerRegistersAFreeNicknameAndTheMainMenuShowsWhatTheServerHolds()
	{
		const string Info = "UI/Camera/Panel-PlayerInfo(Clone)", Main = "UI Root/Camera/Main(Clone)";
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			server.Players[2] = Player.New(2, "TAKEN", "KR", 15301);
			Host.StartAndTakeTheDownload();
			Assert.True(Host.Shown(Info));
			PlayerLoop.Run(0.1f);
			InitialPlayerInfo info = GameObject.Find(Info).GetComponent<InitialPlayerInfo>();
			void Enter(string nickname, string warning)
			{
				info.labelNickName.text = nickname;
				info.SetPlayerNickName();
				if (warning != null) Host.Shows(log, Info + "/labelNickNameWarning: " + warning);
			}
			Enter("r", "A nickname needs at least 2 characters.");
			Enter("ra cer", "A nickname cannot hold spaces.");
			Enter("taken", "That nickname is taken.");
			Assert.DoesNotContain(log, l => l.Contains("gc_as_player_register_req"));
			Enter("racer", null);
			Host.Shows(log, Main + "/labelPlayerName: RACER");
			Host.Shows(log, Main + "/labelPlayerCoin: 5,000");
			Host.Shows(log, Main + "/labelPlayerGem: 30");
			Host.Shows(log, Main + "/labelPlayerLv: 1");
			Assert.Equal("RACER", server.Players[AuthConnector.playerID].NickName);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	/// <summary>A login the auth server refuses (here: under maintenance) shows the system popup, whose OK quits.</summary>
	[Fact]
	public void ARefusedLoginShowsTheSystemPopupWhoseOkQuits()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			server.Maintenance = true;
			Host.StartAndTakeTheDownload();
			Host.Shows(log, "RequestErrorHandler/m_lbDesc: The servers are under maintenance.");
			RequestErrorHandler.instance.OnOkBtnClicked();
			Assert.True(PlayerLoop.QuitRequested);
		}
	}

	/// <summary>
	/// An auth key that has expired by the lobby login (the nickname took longer than its lifetime): the
	/// platform is initialized again, and the start button logs in to the main menu.
	/// </summary>
	[Fact]
	public void AnExpiredAuthKeyInitializesThePlatformAgainAndTheLoginGoesOn()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			server.AuthKeyLifetime = 1;
			Host.StartAndTakeTheDownload();
			Assert.True(Host.Shown("UI/Camera/Panel-PlayerInfo(Clone)"));
			System.Threading.Thread.Sleep(2100);
			PlayerLoop.Run(0.1f);
			InitialPlayerInfo info = GameObject.Find("UI/Camera/Panel-PlayerInfo(Clone)").GetComponent<InitialPlayerInfo>();
			info.labelNickName.text = "racer";
			info.SetPlayerNickName();
			Assert.True(PlayerLoop.RunUntil(() => log.FindAll(l => l == "log: onInitialize").Count == 2, 20));
			Assert.True(Host.Shown("UI/Camera/Panel/Btn-Start"));
			Host.Tap("UI/Camera/Panel/Btn-Start");
			Assert.True(Host.Shown("UI Root/Camera/Main(Clone)"));
		}
	}

	/// <summary>
	/// The server info's version check: an emergency message and a forced update stop the start, their OK
	/// quits (the update's opening the store page); an optional update's Cancel goes on to the download.
	/// </summary>
	[Theory]
	[InlineData("Closed for repairs.", 39, false, DialogController.ButtonEventType.Yes)]
	[InlineData(null, 40, true, DialogController.ButtonEventType.Yes)]
	[InlineData(null, 40, false, DialogController.ButtonEventType.No)]
	public void TheVersionCheckQuitsForAnEmergencyOrAForcedUpdateAndAnOptionalOneCanBeSkipped(string emergency, int version, bool essential, DialogController.ButtonEventType button)
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			server.EmergencyMessage = emergency;
			server.UpdateInfo["ver"] = version;
			server.UpdateInfo["essential"] = essential;
			TapStart(log, emergency ?? "A new version of the game is out.");
			GameManager.instance.dialog.OnClick(button);
			Assert.Equal(button == DialogController.ButtonEventType.Yes, PlayerLoop.QuitRequested);
			Assert.Equal(emergency == null && essential, log.Contains("open url: " + server.UpdateInfo["install_url"]));
			if (button == DialogController.ButtonEventType.No) Host.Shows(log, Dialog + "DOWNLOAD_PROGRESS");
		}
	}

	/// <summary>
	/// The server can't be reached at the start: the start screen says the bundle list is not found, and
	/// its Retry, once the server is back, goes on to the download.
	/// </summary>
	[Fact]
	public void WithTheServerDownTheStartOffersARetryThatGoesOnOnceItIsBack()
	{
		var log = Host.Reset();
		int port;
		using (GameServer stopped = Host.Server()) port = stopped.ContentPort;
		TapStart(log, "Can not find asset bundle list.");
		using (GameServer server = GameServer.Start(port))
		{
			server.Log = log.Add;
			GameManager.instance.dialog.OnClick(DialogController.ButtonEventType.Yes);
			Host.Shows(log, Dialog + "DOWNLOAD_PROGRESS");
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}

	const string Dialog = "UI/Camera/Panel/Dialog/descText: ";

	/// <summary>The start button, and the dialog that it leads to.</summary>
	static void TapStart(List<string> log, string dialog)
	{
		PlayerLoop.Start("Splash");
		Assert.True(Host.Shown("UI/Camera/Panel/Btn-Start"));
		Host.Tap("UI/Camera/Panel/Btn-Start");
		Host.Shows(log, Dialog + dialog);
	}
}
