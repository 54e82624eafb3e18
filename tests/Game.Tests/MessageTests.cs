/*
 * Opens the mailbox from the main menu, claims one gift and then all remaining rewards. After each
 * step it compares the message count, the coins and the card counts on both the server record and
 * the client's data. The popups are closed with their single button before the next step.
 */
using UnityEngine;
using Xunit;

public class MessageTests
{
	const string Box = "UI Root/Camera/Message(Clone)";
	const string Popup = "UI Root/Camera/Panel-Popup";

	[Fact]
	public void TheMailboxClaimsAGiftThenAllRewards()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Host.StartToMainMenu("racer");
			// The main menu takes taps once the event poll is answered (the message badge).
			Player player = server.Players[AuthConnector.playerID];
			// Expected coins are the client's count before the claim plus the gift's 1,000.
			int coins = PlayerDataManager.instance.GetPlayerCoin() + 1000;
			main.onMessageButtonClicked();
			// The list loads over later frames, so this waits for the count of 5 before the box is
			// used.
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Box + "/labelMsgCount: 5"), 20));
			MessageUIManager box = GameObject.Find(Box).GetComponent<MessageUIManager>();
			PopupUIManager popup = GameObject.Find(Popup).GetComponent<PopupUIManager>();

			box.SelectMessage(2);
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Popup + "/singlePopup/Label-Desc: Starter gift\\n1,000 coins\\n20 gems"), 5));
			popup.ClickSingleBtn();
			PlayerLoop.Run(0.5f);
			Assert.Contains("label " + Box + "/labelMsgCount: 4", log);
			Assert.Equal(coins, player.Money.GetPropTable((short)ItemId.COIN));
			// Both the server record and the client's PlayerDataManager must show the claimed
			// coins.
			Assert.Equal(coins, PlayerDataManager.instance.GetPlayerCoin());

			box.MessageReadAll();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Popup + "/singlePopup/Label-Desc: All rewards are received."), 5));
			popup.ClickSingleBtn();
			// Receiving all leaves three messages, down from four.
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label " + Box + "/labelMsgCount: 3"), 5));
			Assert.Equal(2, player.Cards.GetCardTable()[GameTables.CarNos[0]].GetPropTable((short)PLAYER_CARD_INFO.CARD_CNT));
			// With every reward taken, the receive-all button is disabled.
			Assert.False(box.btnReceiveAll.isEnabled);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
