using com.calrelor.api;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void AStartUpCreditsAnUnconsumedPurchaseAndTheGemShopListsTheProductsCancelsABuyAndCloses()
	{
		var log = Host.Reset();
		CalreLorBridge.AddPurchase("gem_100", "{\"orderId\":\"GPA.7\",\"productId\":\"gem_100\"}", "sig-7");
		using (GameServer server = Host.Server())
		{
			UIMain main = Host.StartToMainMenu("racer");
			Player player = server.Players[AuthConnector.playerID];
			Assert.Equal(130, player.Money.GetPropTable((short)ItemId.GEM));
			Assert.Contains("label UI Root/Camera/Main(Clone)/labelPlayerGem: 130", log);
			Assert.False(CalreLorBridge.IsOwned("gem_100"));

			main.OpenGemShop();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label UI Root/Camera/Panel-Shop/Shop/Grid/Item2/Label-Count: 300"), 5));
			Assert.Contains("label UI Root/Camera/Panel-Shop/Shop/Grid/Item1/Label-Price: $0.99", log);
			Host.Tap("UI Root/Camera/Panel-Shop/Shop/Grid/Item1");
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label UI Root/Camera/Panel-Popup/singlePopup/Label-Desc: The purchase was cancelled."), 5));
			Assert.Equal(130, player.Money.GetPropTable((short)ItemId.GEM));

			// The shop's close button; the main menu takes taps and its back key again (the day's reward
			// popup and the attendance panel first, then the quit question).
			GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>().ClickSingleBtn();
			GameObject.Find("UI Root/Camera/Panel-Shop").GetComponent<ShopUIManager>().OnCloseButtonClicked();
			for (int i = 0; i < 3; i++) QuitTests.BackKey();
			Assert.Contains("label UI Root/Camera/Panel-Popup/choosePopup/Label-Desc: Quit the game?", log);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
