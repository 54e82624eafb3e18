using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.calrelor.api;
using PelteRa.NET.Network.TCP;
using PelteRa.NET.Wave;
using tellalix.protocol;
using UnityEngine;
using Xunit;

public class ShopTests
{
	static IABManager StartStore()
	{
		Host.Reset();
		IABManager iab = new GameObject("IABManager").AddComponent<IABManager>();
		iab.InitializeStore();
		return iab;
	}

	[Fact]
	public void PurchaseTheStoreCancelsLeavesGemsAndTakesTheCancelPath()
	{
		IABManager iab = StartStore();
		int gems = PlayerDataManager.instance.GetPlayerStar();
		bool cancelled = false;
		string failed = null;
		iab.purchaseItemCancel += () => cancelled = true;
		iab.purchaseItemFail += code => failed = code;

		iab.PurchaseItem("gem_100", 1, "100 gems", 0);
		PlayerLoop.Run(0.2f);

		Assert.True(cancelled);
		Assert.Null(failed);
		Assert.Equal(gems, PlayerDataManager.instance.GetPlayerStar());
	}

	[Fact]
	public void UnconsumedPurchaseIsSentWithItsReceiptAndSignatureThenConsumed()
	{
		IABManager iab = StartStore();
		CalreLorBridge.AddPurchase("gem_100", "{\"orderId\":\"GPA.1\"}", "sig-1");

		// The lobby: a Wave link on the accepted socket answers the store list and the purchase.
		ulong seed = Common.Def.REVOL_LOBBY_CRYPTO_SEED();
		byte[] key = new byte[8];
		for (int i = 0; i < 8; i++) key[i] = (byte)(seed >> (56 - 8 * i));
		gc_ls_player_shop_product_buy_req bought = null;
		var server = new PacketHandler();
		server.AddDispatcher(gc_ls_game_store_code_req.StaticTypeInfo().Id, (link, stream) =>
		{
			var ans = new gc_ls_game_store_code_ans();
			ans.SetResult(1);
			ans.SetStoreCodeList(new[] { "gem_100" });
			link.Send(ans);
		});
		server.AddDispatcher(gc_ls_player_shop_product_buy_req.StaticTypeInfo().Id, (link, stream) =>
		{
			var req = new gc_ls_player_shop_product_buy_req();
			Assert.True(req.Deserialize(stream));
			bought = req;
			var ans = new gc_ls_player_shop_product_buy_ans();
			ans.SetResult(1);
			ans.GetAnswerInfo().SetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_SHOP_ANS_BUYED_CASH, 1);
			link.Send(ans);
		});
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() =>
		{
			var link = new TCPLink(listener.AcceptSocket(), server);
			link.SetCryptoKey(key);
			link.Start(null, null);
		}).Start();
		try
		{
			LobbyConnector lobby = new GameObject("LobbyConnector").AddComponent<LobbyConnector>();
			Assert.True(lobby.connector.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 2000));
			lobby.connector.Link.SetCryptoKey(key);
			new GameObject("LobbySender").AddComponent<LobbySender>().isDisabled += () => false;

			iab.InitStoreItemList();

			Assert.True(PlayerLoop.RunUntil(() => !CalreLorBridge.IsOwned("gem_100"), 10));
			Assert.Equal("{\"orderId\":\"GPA.1\"}", bought.GetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_SIGNED_DATA));
			Assert.Equal("sig-1", bought.GetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_SIGNATURE));
			Assert.Equal("gem_100", bought.GetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_ITUNES_NO));
		}
		finally
		{
			listener.Stop();
		}
	}

	[Fact]
	public void AStartUpCreditsAnUnconsumedPurchaseAndTheGemShopListsTheProductsAndCancelsABuy()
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
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
