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
		Assert.Equal(1, log.FindAll(l => l == "LoadLevel Initial").Count);
		Assert.Equal("Initial", Application.loadedLevelName);
	}

	[Fact]
	public void CryptoManagerValuesAreReadBackAfterThePrefsFileIsReloaded()
	{
		Host.Reset();
		CryptoManager.SetInt("level", 7);
		CryptoManager.SetFloat("volume", 0.25f);
		CryptoManager.SetString("nick", "RACER ONE");
		CryptoManager.Save();
		CryptoManager.SetInt("unsaved", 1);
		PlayerLoop.Reset();
		Assert.Equal(7, CryptoManager.GetInt("level"));
		Assert.Equal(0.25f, CryptoManager.GetFloat("volume"));
		Assert.Equal("RACER ONE", CryptoManager.GetString("nick"));
		Assert.False(CryptoManager.HasKey("unsaved"));
		Assert.Equal(-1, CryptoManager.GetInt("missing", -1));
	}
}

public class StartupFlowTests
{
	[Fact]
	public void ANewPlayerSignsInRegistersAndTheMainMenuShowsWhatTheServerHolds()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Host.StartToMainMenu("racer");
			Player player = server.Players[AuthConnector.playerID];
			Assert.Equal("RACER", player.NickName);
			Assert.Contains("label UI Root/Camera/Main(Clone)/labelPlayerName: RACER", log);
			Assert.Contains("label UI Root/Camera/Main(Clone)/labelPlayerCoin: 5,000", log);
			Assert.Contains("label UI Root/Camera/Main(Clone)/labelPlayerGem: 30", log);
			Assert.Contains("label UI Root/Camera/Main(Clone)/labelPlayerLv: 1", log);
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
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label RequestErrorHandler/m_lbDesc: The servers are under maintenance."), 20));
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
}
