using UnityEngine;
using Xunit;

/// <summary>
/// The start-up's talk with the content server stand-in: the server info, the bundle list and the
/// language files, through BundleData and WWWDownloader.
/// </summary>
public class BundleTests
{
	/// <summary>
	/// The game server in this process, the client pointed at it, and the Initial scene's objects
	/// that BundleData talks through.
	/// </summary>
	internal static GameServer StartServer()
	{
		GameServer server = GameServer.Start();
		server.Log = line => { };
		Config.BASE_URL = server.ContentUrl;
		new GameObject("AuthConnector").AddComponent<AuthConnector>();
		new GameObject("WWWDownloader").AddComponent<WWWDownloader>();
		return server;
	}

	[Fact]
	public void NoServerInfoWithoutAServer()
	{
		Host.Reset();
		StartServer().Dispose();
		Assert.False(BundleData.CheckAssetBundles());
	}

	[Fact]
	public void LanguageFilesFromTheServerLocalizeTheTexts()
	{
		Host.Reset();
		using (GameServer server = StartServer())
		{
			Assert.True(BundleData.CheckAssetBundles());
			bool done = false;
			BundleData.GetLanguageFile(() => done = true);
			Assert.True(PlayerLoop.RunUntil(() => done, 10f));
			Localization.instance.InitLoadTextAsset(BundleData.fontInfo, BundleData.languageFiles);
			Localization.instance.currentLanguage = "French";
			Assert.Equal("[French] Quit the game?", Localization.Localize("QUIT_DESC"));
		}
	}
}
