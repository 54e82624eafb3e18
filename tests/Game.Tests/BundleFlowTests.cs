using UnityEngine;
using Xunit;

/// <summary>
/// The version check and the bundles through GameManager and AssetBundleManager, against the
/// content server stand-in.
/// </summary>
public class BundleFlowTests
{
	/// <summary>
	/// The Initial scene as the Player makes it, with the dialog's and the download panel's parts
	/// that the scene file would wire.
	/// </summary>
	static GameServer StartInitial()
	{
		GameServer server = BundleTests.StartServer();
		PlayerLoop.Start("Initial");
		PlayerLoop.Run(0.1f);
		return server;
	}


	/// <summary>
	/// The four cases GameManager.OnVersionCheckComplete tells apart: an emergency message, a
	/// forced update, an optional update (a newer version), none (the client's own version 39).
	/// </summary>
	[Theory]
	[InlineData("Closed for repairs.", 39, false, GameManager.GameManagerState.ServerEmergency)]
	[InlineData(null, 40, true, GameManager.GameManagerState.ClientUpdateForce)]
	[InlineData(null, 40, false, GameManager.GameManagerState.ClientUpdateOrCancel)]
	[InlineData(null, 39, false, GameManager.GameManagerState.CheckAssetBundle)]
	public void VersionCheckFollowsTheServerInfo(string emergency, int version, bool essential, GameManager.GameManagerState state)
	{
		Host.Reset();
		using (GameServer server = StartInitial())
		{
			server.EmergencyMessage = emergency;
			server.UpdateInfo["ver"] = version;
			server.UpdateInfo["essential"] = essential;
			GameManager.instance.CheckAssetBundle();
			PlayerLoop.Run(0.1f);
			Assert.Equal(state, GameManager.instance.hubState);
			string shown = GameManager.instance.dialog.descText.text;
			Assert.Equal(emergency ?? (version > 39 ? "A new version of the game is out." : "DOWNLOAD_PROGRESS"), shown);
		}
	}

	/// <summary>
	/// First start: the OK on the download dialog fetches every bundle of the list, then the
	/// language files, and the flow goes on to the login. After the start screen's clear, the
	/// bundles (still open) are offered and fetched again.
	/// </summary>
	[Fact]
	public void TheOkOnTheDownloadDialogFetchesTheBundlesThenTheLanguagesAndAgainAfterTheClear()
	{
		Host.Reset();
		using (GameServer server = StartInitial())
		{
			for (int start = 0; start < 2; start++)
			{
				server.ContentRequests.Clear();
				GameManager.instance.CheckAssetBundle();
				PlayerLoop.Run(0.1f);
				GameObject.Find("/UI/Camera/Panel/DownloadProgress").GetComponent<DownloadProgressManager>().OnTouchYes();
				Assert.True(PlayerLoop.RunUntil(() => GameManager.instance.hubState == GameManager.GameManagerState.PassValidation, 20f));
				foreach (string bundle in BundleData.bundleList.Keys)
					Assert.Contains(Config.BUNDLE_URL.Substring(server.ContentUrl.Length) + bundle, server.ContentRequests);
				Assert.Equal("Quit", Localization.Localize("QUIT_TITLE"));
				GameManager.instance.dialog.OnClearAsset();
				PlayerLoop.Run(0.1f);
			}
		}
	}

	[Fact]
	public void ABundleIsDownloadedOnceAndTakenFromTheCacheAfterwards()
	{
		Host.Reset();
		using (GameServer server = BundleTests.StartServer())
		{
			for (int run = 0; run < 2; run++)
			{
				PlayerLoop.Reset();
				new GameObject("AuthConnector").AddComponent<AuthConnector>();
				new GameObject("WWWDownloader").AddComponent<WWWDownloader>();
				AssetBundleManager manager = new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
				Assert.True(BundleData.CheckAssetBundles());
				Texture2D icon = null;
				manager.StartCoroutine(manager.LoadTexture("CarIcon", "4011", texture => icon = texture));
				Assert.True(PlayerLoop.RunUntil(() => icon != null, 10f));
				Assert.Equal("4011", icon.name);
				Assert.Single(server.ContentRequests.FindAll(path => path.EndsWith("/CarIcon.unity3d")));
			}
		}
	}

	[Fact]
	public void LoadPrefabGivesTheScreenWithItsClass()
	{
		Host.Reset();
		using (GameServer server = BundleTests.StartServer())
		{
			AssetBundleManager manager = new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
			Assert.True(BundleData.CheckAssetBundles());
			GameObject prefab = null;
			manager.StartCoroutine(manager.LoadPrefab<GameObject>("UICrewSystem", "CrewSystemMain", result => prefab = result));
			Assert.True(PlayerLoop.RunUntil(() => prefab != null, 10f));
			Assert.Equal("CrewSystemMain", prefab.name);
			Assert.NotNull(prefab.GetComponent<UICrewSystemMain>());
		}
	}

	/// <summary>
	/// After the login the Main scene opens with the main screen from its bundle; going back
	/// loads Initial again, which GameManager sees came from Main.
	/// </summary>
	[Fact]
	public void InitialToMainOpensTheMainScreenAndBackToInitial()
	{
		Host.Reset();
		using (GameServer server = StartInitial())
		{
			Assert.True(BundleData.CheckAssetBundles());
			TransitionManager.instance.TransitionInitialToMain();
			Assert.True(PlayerLoop.RunUntil(() => Application.loadedLevelName == "Main" && HasChild(GameObject.Find("UI Root/Camera").transform, "Main(Clone)"), 10f));
			Assert.Equal("Initial", TransitionManager.instance.prevSceneName);
			TransitionManager.instance.TransitionMainToInitial();
			PlayerLoop.Run(0.1f);
			Assert.Equal("Initial", Application.loadedLevelName);
			Assert.Equal("Main", TransitionManager.instance.prevSceneName);
		}
	}

	static bool HasChild(Transform parent, string name)
	{
		foreach (Transform child in parent)
			if (child.name == name) return true;
		return false;
	}
}
