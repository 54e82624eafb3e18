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

	/// <summary>
	/// A limited offer that the server holds comes with a stage race lost: the result screen opens it
	/// with the store's price and its items; its buy goes to the store, which answers unpaid, and its
	/// close gives the result screen its buttons back.
	/// </summary>
	[Fact]
	public void ALostStageRaceOpensTheLimitedOfferWhoseBuyGoesToTheStoreAndWhoseCloseEndsIt()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			RaceTests.StartStageOne();
			server.Players[AuthConnector.playerID].LimitedOffer = GameTables.LimitedOffer();
			MissionResultHandler result = MissionTests.FinishRace(4, 95f);
			result.EndSpriteResultAnimation();
			const string Offer = "RaceResult(Clone)/UI Root/Camera/Panel-LimitSellerPopup";
			Host.Shows(log, Offer + "/Shop/Item315/Label: 10,000");
			Assert.Contains("label " + Offer + "/Shop/Item320/Label: 5", log);
			Assert.Contains("label " + Offer + "/Shop/Label-Price: $0.99", log);
			LimitShopUIManager shop = GameObject.Find(Offer).GetComponent<LimitShopUIManager>();
			shop.OnBuyButtonClicked();
			Assert.True(PlayerLoop.RunUntil(() => log.Contains("label RaceResult(Clone)/UI Root/Camera/Panel-Popup/singlePopup/Label-Desc: The purchase was cancelled."), 5));
			Assert.True(shop.isOpenShop);
			shop.OnCloseButtonClicked();
			Assert.True(result.spriteButtonRetry.activeSelf);
			Assert.Null(server.Players[AuthConnector.playerID].LimitedOffer);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
