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
}
