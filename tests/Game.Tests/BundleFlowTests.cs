using UnityEngine;
using Xunit;

/// <summary>
/// The bundles through GameManager and AssetBundleManager, against the content server stand-in.
/// </summary>
public class BundleFlowTests
{
	/// <summary>
	/// First start: the OK on the download dialog fetches every bundle of the list, then the
	/// language files, and the flow goes on to the login. After the start screen's clear, the
	/// bundles (still open) are offered and fetched again.
	/// </summary>
	[Fact]
	public void TheOkOnTheDownloadDialogFetchesTheBundlesThenTheLanguagesAndAgainAfterTheClear()
	{
		Host.Reset();
		using (GameServer server = Host.Server())
		{
			void Fetched()
			{
				Assert.True(PlayerLoop.RunUntil(() => GameManager.instance.hubState == GameManager.GameManagerState.PassValidation, 20f));
				foreach (string bundle in BundleData.bundleList.Keys)
					Assert.Contains(Config.BUNDLE_URL.Substring(server.ContentUrl.Length) + bundle, server.ContentRequests);
				Assert.Equal("Quit", Localization.Localize("QUIT_TITLE"));
			}
			Host.StartAndTakeTheDownload();
			Fetched();
			server.ContentRequests.Clear();
			GameManager.instance.dialog.OnClearAsset();
			PlayerLoop.Run(0.1f);
			// The bundle check, as the platform's sign-in calls it at the next start.
			GameManager.instance.CheckAssetBundle();
			Assert.True(Host.Shown("UI/Camera/Panel/Dialog/yesGO"));
			GameManager.instance.dialog.OnClick(DialogController.ButtonEventType.Yes);
			Fetched();
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
