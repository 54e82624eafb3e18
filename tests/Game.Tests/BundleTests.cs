using System.Collections.Generic;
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

	/// <summary>
	/// The four cases GameManager.OnVersionCheckComplete tells apart: an emergency message, a
	/// forced update, an optional update (a newer version), none (the client's own version 39).
	/// </summary>
	[Theory]
	[InlineData("Closed for repairs.", 39, false)]
	[InlineData(null, 40, true)]
	[InlineData(null, 40, false)]
	[InlineData(null, 39, false)]
	public void ServerInfoGivesTheEmergencyMessageAndTheUpdateInfo(string emergency, int version, bool essential)
	{
		Host.Reset();
		using (GameServer server = StartServer())
		{
			server.EmergencyMessage = emergency;
			server.UpdateInfo["ver"] = version;
			server.UpdateInfo["essential"] = essential;
			Assert.True(BundleData.CheckAssetBundles());
			Assert.Equal(emergency, BundleData.GetEmergencyMessage());
			Dictionary<string, object> updateInfo = BundleData.GetUpdateInfo();
			Assert.Equal((long)version, updateInfo["ver"]);
			Assert.Equal(essential, updateInfo["essential"]);
			Assert.Contains("UIMain.unity3d", BundleData.bundleList.Keys);
		}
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
			Assert.Equal("Quit the game?", Localization.Localize("QUIT_DESC"));
		}
	}
}
