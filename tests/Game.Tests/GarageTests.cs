/*
 * Drives the garage and collection screens against the local game server. It tunes a car with two
 * cards and sells cards, builds a car from a card, moves the title car to it so the old one can be
 * broken up, and opens a Kia car's info. Cards go straight into the server's player and are handed
 * to DataManager, and the checks compare server state with logged labels.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
	static T Open<T>(string path) where T : Component
	{
		Assert.True(Host.Shown(path));
		PlayerLoop.Run(1f);
		// The object is found by its last path segment alone, e.g. "UI
		// Root/Camera/DualGarage(Clone)" gives "DualGarage(Clone)", after one second of frames
		// past its showing.
		return GameObject.Find(path.Substring(path.LastIndexOf('/') + 1)).GetComponent<T>();
	}

	/// <summary>Cards the player has won, on the server and, as its answers give them, on the client.</summary>
	static Player GiveCards(GameServer server, params short[] cards)
	{
		Player player = server.Players[AuthConnector.playerID];
		foreach (short card in cards) player.AddCards(card, 1);
		// Gives the client the same card table at once, so the screens list the cards without a
		// server answer.
		DataManager.instance.UpdatePlayerCardInfoDic(player.Cards.GetCardTable());
		return player;
	}

	[Fact]
	public void TheGarageTunesTheCarWithTwoCardsAndSellsACardThroughThePopup()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Host.StartToMainMenu("racer").onGarageButtonClicked();
			Player player = GiveCards(server, 1211, 2201, 3201, 1201);
			int coins = player.GetMoney(ItemId.COIN);
			GarageUIManager garage = Open<GarageUIManager>("UI Root/Camera/DualGarage(Clone)");

			garage.TuningCar();
			garage.OpenTuningCardList();
			PlayerLoop.Run(0.5f);
			garage.SelectCardItem(1211);
			garage.SelectCardItem(2201);
			garage.CloseTuningDetail();
			garage.StartTuning();
			PlayerLoop.Run(1f);
			garage.SkipTuningSlideEffect();
			// The two tuning cards leave the engine at level 6 and cost 1500 coins.
			Assert.Equal(6, player.Car(1201).GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL));
			Assert.Contains("label UI Root/Camera/DualGarage(Clone)/labelTuningCarLvl: 6", log);
			// N0 with the invariant culture groups thousands with commas, so 4900 reads "4,900".
			Assert.Contains("label UI Root/Camera/DualGarage(Clone)/labelTuningPlayerCoin: " + (coins - 1500).ToString("N0", System.Globalization.CultureInfo.InvariantCulture), log);

			garage.CloseCardList();
			garage.InitCardList();
			PlayerLoop.Run(0.5f);
			garage.SelectCardItem(3201);
			// Card 3201 sells for 1500: the balance was coins - 1500 after tuning and is back to
			// coins after this sale.
			garage.SellCard();
			GameObject.Find("Panel-Popup").GetComponent<PopupUIManager>().ClickChooseRightBtn();
			PlayerLoop.Run(1f);
			Assert.Equal(0, player.CardCount(3201));
			Assert.Equal(coins, player.GetMoney(ItemId.COIN));
			Assert.Contains("label UI Root/Camera/DualGarage(Clone)/labelCardListPlayerCoin: " + coins.ToString("N0", System.Globalization.CultureInfo.InvariantCulture), log);

			// The card of the selected car's own number sells at its own price, not the last card's.
			garage.SelectCardItem(1201);
			garage.SellCard();
			GameObject.Find("Panel-Popup").GetComponent<PopupUIManager>().ClickChooseRightBtn();
			PlayerLoop.Run(1f);
			// Card 1201 adds 500, a price of its own.
			Assert.Equal(coins + 500, player.GetMoney(ItemId.COIN));
			Assert.Empty(PlayerLoop.Exceptions);
			Host.Leave(garage);
		}
	}

	/// <summary>The car's item in the garage's car list, tapped.</summary>
	static void TapCar(int carNo)
	{
		// Every CardListItemTrigger with that car number is tapped.
		foreach (CardListItemTrigger item in Object.FindObjectsOfType(typeof(CardListItemTrigger))) if (item.selectedCarNo == carNo) item.SelectCardItem();
		PlayerLoop.Run(0.5f);
	}

	/// <summary>
	/// A car built from its card in the garage becomes the title car through the title toggle; the
	/// former title car, which the garage would not break up, then is.
	/// </summary>
	[Fact]
	public void TheTitleCarMovesToABuiltCarAndTheFormerOneCanThenBeBrokenUp()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Host.StartToMainMenu("racer").onGarageButtonClicked();
			Player player = GiveCards(server, 1211);
			GarageUIManager garage = Open<GarageUIManager>("UI Root/Camera/DualGarage(Clone)");
			PopupUIManager popup = GameObject.Find("Panel-Popup").GetComponent<PopupUIManager>();
			garage.InitCardList();
			PlayerLoop.Run(0.5f);
			garage.SelectCardItem(1211);
			garage.BuildCard();
			popup.ClickChooseRightBtn();
			Assert.True(PlayerLoop.RunUntil(() => player.Car(1211) != null, 20f));
			// The build effect's animation events, then its close.
			PlayerLoop.Run(0.5f);
			garage.ReverseWhiteEffect();
			garage.EndWhiteEffect();
			garage.SkipAnimation();
			Host.Ready(garage);
			garage.CloseEffectView();
			garage.CloseCardList();
			Host.Ready(garage);

			TapCar(1201);
			// Car 1201 is still the title car, so the break is refused with a single-button popup.
			garage.BreakCar();
			Assert.Contains("label UI Root/Camera/Panel-Popup/singlePopup/Label-Desc: POPUP_BREAK_TITLECAR_DISABLE_DESC", log);
			popup.ClickSingleBtn();
			Host.Ready(garage);
			TapCar(1211);
			garage.ChangeTitleCar();
			// The client's title car is awaited first, then the server's player must agree.
			Assert.True(PlayerLoop.RunUntil(() => DataManager.instance.titleCarNo == 1211, 20f));
			Assert.Equal(1211, player.TitleCar);

			TapCar(1201);
			garage.BreakCar();
			popup.ClickChooseRightBtn();
			// With 1211 now the title car, the same break goes through and the server drops car
			// 1201.
			Assert.True(PlayerLoop.RunUntil(() => player.Car(1201) == null, 20f));
			Assert.Empty(PlayerLoop.Exceptions);
			Host.Leave(garage);
		}
	}

	[Fact]
	public void TheCollectionListsTheBrandsCarsAndTheCarInfoPopupShowsOne()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Host.StartToMainMenu("racer").ShowCollection();
			CarCollectionUIManager collection = Open<CarCollectionUIManager>("UI Root/Camera/CarCollection(Clone)");
			collection.ShowKiaCarList();
			PlayerLoop.Run(1f);
			// In the Kia list the first item is an owned car at level 1 and the second is named
			// Ray; tapping the first's icon names it Picanto in the info popup.
			Assert.Contains("label UI Root/Camera/CarCollection(Clone)/panelCollectionScrollView/Grid/Item(Clone)/CarItem0/UI-CarInfo/UI-Existed/Label-Level: 1", log);
			Assert.Contains("label UI Root/Camera/CarCollection(Clone)/panelCollectionScrollView/Grid/Item(Clone)/CarItem1/UI-CarInfo/Label-CarName: Ray", log);

			GameObject.Find("UI Root/Camera/CarCollection(Clone)/panelCollectionScrollView/Grid/Item(Clone)/CarItem0").GetComponent<CarDetailInfoScrollItemTrigger>().OnCarIconClicked();
			PlayerLoop.Run(0.5f);
			Assert.True(Host.Shown("UI Root/Camera/Panel-CarInfoPopup/goCarInfo"));
			Assert.Contains("label UI Root/Camera/Panel-CarInfoPopup/labelCarName: Picanto", log);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
