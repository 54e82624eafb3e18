using UnityEngine;
using Xunit;

public class GarageTests
{
	static T Open<T>(string path) where T : Component
	{
		Assert.True(Host.Shown(path));
		PlayerLoop.Run(1f);
		return GameObject.Find(path.Substring(path.LastIndexOf('/') + 1)).GetComponent<T>();
	}

	/// <summary>Cards the player has won, on the server and, as its answers give them, on the client.</summary>
	static Player GiveCards(GameServer server, params short[] cards)
	{
		Player player = server.Players[AuthConnector.playerID];
		foreach (short card in cards) player.AddCards(card, 1);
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
			Player player = GiveCards(server, 1211, 2201, 3201);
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
			Assert.Equal(6, player.Car(1201).GetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL));
			Assert.Contains("label UI Root/Camera/DualGarage(Clone)/labelTuningCarLvl: 6", log);
			Assert.Contains("label UI Root/Camera/DualGarage(Clone)/labelTuningPlayerCoin: " + (coins - 1500).ToString("N0", System.Globalization.CultureInfo.InvariantCulture), log);

			garage.CloseCardList();
			garage.InitCardList();
			PlayerLoop.Run(0.5f);
			garage.SelectCardItem(3201);
			garage.SellCard();
			GameObject.Find("Panel-Popup").GetComponent<PopupUIManager>().ClickChooseRightBtn();
			PlayerLoop.Run(1f);
			Assert.Equal(0, player.CardCount(3201));
			Assert.Equal(coins, player.GetMoney(ItemId.COIN));
			Assert.Contains("label UI Root/Camera/DualGarage(Clone)/labelCardListPlayerCoin: " + coins.ToString("N0", System.Globalization.CultureInfo.InvariantCulture), log);
			Assert.Empty(PlayerLoop.Exceptions);
			Host.Leave(garage);
		}
	}

	/// <summary>The car's item in the garage's car list, tapped.</summary>
	static void TapCar(int carNo)
	{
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
			garage.BreakCar();
			Assert.Contains("label UI Root/Camera/Panel-Popup/singlePopup/Label-Desc: POPUP_BREAK_TITLECAR_DISABLE_DESC", log);
			popup.ClickSingleBtn();
			Host.Ready(garage);
			TapCar(1211);
			garage.ChangeTitleCar();
			Assert.True(PlayerLoop.RunUntil(() => DataManager.instance.titleCarNo == 1211, 20f));
			Assert.Equal(1211, player.TitleCar);

			TapCar(1201);
			garage.BreakCar();
			popup.ClickChooseRightBtn();
			Assert.True(PlayerLoop.RunUntil(() => player.Car(1201) == null, 20f));
			Assert.Empty(PlayerLoop.Exceptions);
			Host.Leave(garage);
		}
	}

	/// <summary>
	/// The cup screen's hand-over (class, chances, race mode) opens the garage for a race: two items
	/// bought, a third slot bought with gems, then the start takes the fuel (the gasoline table's) and
	/// coins and hands the answer's key, the car's level stats and the items to RaceManager, which moves
	/// to the race scene.
	/// </summary>
	[Fact]
	public void RacePreparationBuysItemsAndASlotAndTheStartAnswerGoesToRaceManager()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Host.StartToMainMenu("racer");
			int coins = server.Players[AuthConnector.playerID].GetMoney(ItemId.COIN);
			server.Players[AuthConnector.playerID].CupEntries[GameTables.CupNo(server.CupSeason, 1)] = new Player.CupEntry { ClassNo = 1, Chances = 3 };   // joined, as the cup screen's join does
			CupManager.instance.SelectClassNo = 1;
			CupManager.instance.UpdateRemainChance(1, 3);
			GameManager.raceMode = GameManager.RaceMode.RACE_CHALLENGE;
			GameManager.isGarageMode = false;
			main.StartCoroutine(LoadMenuManager.instance.LoadUI("UIDualGarage", "DualGarage", main.gameObject, null, null, true, null));
			GarageUIManager garage = Open<GarageUIManager>("UI Root/Camera/DualGarage(Clone)");

			garage.OpenItemShop();
			PlayerLoop.Run(1f);
			garage.SelectItem(22601);
			garage.SelectItem(22602);
			garage.EffectLock3();
			GameObject.Find("Panel-Popup").GetComponent<PopupUIManager>().ClickSingleBtn();
			PlayerLoop.Run(1f);
			garage.SelectItem(22603);
			garage.StartRace();
			bool raced = PlayerLoop.RunUntil(() => Application.loadedLevelName == "Race", 20);
			// The race's end clears the play flag on the way back; the next start is a fresh one.
			bool cup = GameManager.isPlayChallenge;
			GameManager.isPlayChallenge = false;
			GameManager.raceMode = GameManager.RaceMode.RACE_NONE;
			Assert.True(raced);
			Assert.True(cup);

			Player player = server.Players[AuthConnector.playerID];
			Assert.Equal(3, player.ItemSlots);
			Assert.Equal(20, player.GetMoney(ItemId.GEM));
			Assert.Equal(coins - 600, player.GetMoney(ItemId.COIN));
			Assert.Equal(90, player.Car(1201).GetPropTable((short)PropType.CAR_FUEL));
			RaceData race = RaceManager.instance.raceData;
			Assert.True(race.nitroCharger && race.nitroTank && race.cheer);
			Assert.Equal(24f, race.raceCarData[0].speedP3);
			Assert.NotEqual(0, RaceManager.raceServerKey);
			Assert.Equal(2, CupManager.instance.RemainChance[1]);
			Assert.Contains("label UI Root/Camera/DualGarage(Clone)/labelPlayerItemCoin: 600", log);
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
