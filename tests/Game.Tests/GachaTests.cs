using UnityEngine;
using Xunit;

public class GachaTests
{
	/// <summary>A new player's gacha screen, from the main menu.</summary>
	static GachaUIManager Open()
	{
		Host.StartToMainMenu("racer").onPartsButtonClicked();
		Assert.True(Host.Shown("UI Root/Camera/Gacha(Clone)"));
		return GameObject.Find("Gacha(Clone)").GetComponent<GachaUIManager>();
	}

	/// <summary>A draw on the tab shown, its two animations skipped, until the screen takes input again.</summary>
	static void Draw(GachaUIManager gacha)
	{
		Host.Ready(gacha);
		gacha.StartGacha();
		PlayerLoop.Run(1f);
		gacha.SkipAnimation();
		PlayerLoop.Run(0.5f);
		gacha.SkipAnimation();
		Host.Ready(gacha);
	}

	/// <summary>
	/// The coupon tab draws the stand-in's cards in turn, the second one is built into a car, and
	/// once the three coupons are spent the client's own check refuses the next draw; the coin
	/// shop sells its first card.
	/// </summary>
	[Fact]
	public void CouponDrawsGiveCardsTheDrawnCarIsBuiltAndAFourthDrawLacksCoupons()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			GachaUIManager gacha = Open();
			int coins = server.Players[AuthConnector.playerID].GetMoney(ItemId.COIN);
			for (int draw = 0; draw < 3; draw++)
			{
				Draw(gacha);
				if (draw == 1)
				{
					gacha.StartBuildCar();
					PlayerLoop.Run(2f);
					gacha.SkipAnimation();
					PlayerLoop.Run(2f);
				}
				gacha.CloseGachaResult();
			}
			Player player = server.Players[AuthConnector.playerID];
			Assert.Equal(new short[] { 1201, 2201 }, player.Cards.GetCardTable().Keys);
			Assert.NotNull(player.Car(1211));
			Assert.Contains("label UI Root/Camera/Gacha(Clone)/labelGachaPoint: 0", log);

			Host.Ready(gacha);
			gacha.StartGacha();
			PlayerLoop.Run(0.5f);
			Assert.Contains("label UI Root/Camera/Panel-Popup/singlePopup/Label-Title: Not enough coupons", log);
			GameObject.Find("Panel-Popup").GetComponent<PopupUIManager>().ClickSingleBtn();
			PlayerLoop.Run(0.5f);

			Host.Ready(gacha);
			gacha.OpenCoinShop();
			PlayerLoop.Run(1f);
			GameObject.Find("UI Root/Camera/Gacha(Clone)/panelCoinShopScrollView/Grid/Item(Clone)/CardItem0").GetComponent<GachaTrigger>().SelectCardItem();
			gacha.PurchaseCard();
			PlayerLoop.Run(1f);
			Assert.Equal(coins - 2000, player.GetMoney(ItemId.COIN));
			Assert.Equal(1, player.CardCount(1211));
			Assert.Empty(PlayerLoop.Exceptions);
			Host.Leave(gacha);
		}
	}

	/// <summary>A car drawn on a brand's gacha tab, of that brand's cars, opens the collection on its brand's tab.</summary>
	[Fact]
	public void ACarFromTheBrandGachaOpensTheCollectionOnItsBrandsTab()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			GachaUIManager gacha = Open();
			Host.Ready(gacha);
			gacha.ShowChoroqGacha();
			Draw(gacha);
			gacha.OpenCarCollection();
			PlayerLoop.Run(2f);
			Assert.Equal(1, server.Players[AuthConnector.playerID].CardCount(1301));
			Assert.Contains("label UI Root/Camera/CarCollection(Clone)/panelCollectionScrollView/Grid/Item(Clone)/CarItem1/UI-CarInfo/Label-CarName: Choroq Q2", log);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
