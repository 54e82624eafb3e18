/*
 * Walks a new player from the main menu into the message box and claims message 3. The claim must
 * log a platform achievement and leave the server's player holding only
 * GameTables.ReturnRewardAchievement. Once the popup and the box are closed, the main menu's
 * achievement badge, hidden at the start, must show.
 */
using UnityEngine;
using Xunit;

public class AchievementTests
{
	[Fact]
	public void ClaimingTheReturnGiftUnlocksItsPlatformAchievementAndTheMainMenuShowsTheBadge()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Host.StartToMainMenu("racer");
			Assert.False(main.m_spAchieveBadge.gameObject.activeSelf);
			main.onMessageButtonClicked();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label UI Root/Camera/Message(Clone)/labelMsgCount: 5"), 20));
			MessageUIManager box = GameObject.Find("UI Root/Camera/Message(Clone)").GetComponent<MessageUIManager>();

			box.SelectMessage(3);
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("platform achievement: CgkIpIuh_5gCEAIQGw"), 5));
			Assert.Equal(new[] { GameTables.ReturnRewardAchievement }, server.Players[AuthConnector.playerID].Achievements);

			GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>().ClickSingleBtn();
			box.CloseMessageManager();
			// The count drops from the box's 5 messages to 4 once the claimed one is gone.
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label UI Root/Camera/Main(Clone)/m_lbMessageBadgeCnt: 4"), 20));
			PlayerLoop.Run(0.5f);
			main = GameObject.Find("UI Root/Camera/Main(Clone)").GetComponent<UIMain>();
			Assert.True(main.m_spAchieveBadge.gameObject.activeSelf);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
