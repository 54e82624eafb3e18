using System.Collections.Generic;
using tellalix.protocol;
using Xunit;

public class DataManagerTests
{
	/// <summary>Stores the player info answer as GameManager.RequestPlayerInfoForMain does.</summary>
	static void Login(gc_ls_player_info_ans ans)
	{
		DataManager.instance.moneyInfoDic = new Dictionary<short, int>(ans.GetMoneyInfo().GetPropTable());
		DataManager.instance.levelInfoDic = new Dictionary<short, int>(ans.GetLevelInfo().GetPropTable());
		DataManager.instance.playerCarDictionary = new Dictionary<short, player_car_info>(ans.GetCarTableInfo().GetCarTable());
	}

	[Fact]
	public void PlayerInfoAnswerIsReadBackAsTheScreensReadIt()
	{
		Host.Reset();
		gc_ls_player_info_ans ans = new gc_ls_player_info_ans();
		ans.GetMoneyInfo().SetPropTable(315, 1200);
		ans.GetMoneyInfo().SetPropTable((short)ItemId.GEM, 30);
		ans.GetLevelInfo().SetPropTable(313, 5);
		player_car_info car = new player_car_info();
		car.SetPropTable((short)PLAYER_CAR_INFO.ENGINE_LVL, 7);
		ans.GetCarTableInfo().SetCarTable(1011, car);
		Login(ans);

		Assert.Equal(1200, PlayerDataManager.instance.GetPlayerCoin());
		Assert.Equal(30, PlayerDataManager.instance.GetPlayerStar());
		Assert.Equal(5, PlayerDataManager.instance.GetPlayerLevel());
		Assert.Equal(1200, PlayerDataManager.instance.Get_player_money_info().GetPropTable(315));
		Assert.Equal(7, GarageDataManager.instance.GetCarLevel(1011));
	}

	[Fact]
	public void MoneyUpdateChangesOnlyTheKeysTheAnswerHolds()
	{
		Host.Reset();
		DataManager.instance.moneyInfoDic = new Dictionary<short, int> { { 315, 1000 }, { (short)ItemId.GEM, 30 } };
		DataManager.instance.UpdatePlayerMoneyInfo(new Dictionary<short, int> { { 315, 800 }, { 22601, 2 } });

		Assert.Equal(800, PlayerDataManager.instance.GetPlayerCoin());
		Assert.Equal(30, PlayerDataManager.instance.GetPlayerStar());
		Assert.Equal(2, PlayerDataManager.instance.GetPlayerItemCount(22601));
	}
}
