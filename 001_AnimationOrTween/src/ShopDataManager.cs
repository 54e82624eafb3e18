/*
 * Fetches the shop product table and the race item table from the server, caches them, and sends
 * purchase requests for products and item slots. Each request method builds a request with a
 * NetSender, fills its prop and text tables, and sends it with a callback. The matching handler
 * checks the result code and either rebuilds the cached dictionary and key list and raises a
 * success event, or raises errorResult with the code. Product purchases report back through a
 * caller-supplied Action instead of an event. State is reached through a lazily created shared
 * instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tellalix.protocol;

public class ShopDataManager
{
	// result success event
	public delegate void ShopInfoResultSuccess ();
	public event ShopInfoResultSuccess shopInfoResultSuccess;

	// result success event
	public delegate void SelectCarShopInfoResultSuccess (int slotCount, List<short> itemList);
	public event SelectCarShopInfoResultSuccess selectCarShopInfoResultSuccess;

	// result success event
	public delegate void BuySlotResultSuccess (int slotCount);
	public event BuySlotResultSuccess buySlotResultSuccess;

	// result failed event
	public delegate void ErrorResult (int errorCode);
	/// <summary>
	/// Raised with the server's result code when a shop-table, item-table or slot-purchase answer
	/// is not a success; product purchases report failures through their OnComplete callback
	/// instead.
	/// </summary>
	public event ErrorResult errorResult;

	/// <summary>
	/// Created on first read of instance; the constructor is public, so other instances can also
	/// exist, each holding its own caches.
	/// </summary>
	private static ShopDataManager m_instance;
	
	DataManager dataMan;
	
	/// <summary>
	/// Keyed by product number and replaced with a fresh copy of the answer's table on each
	/// successful shop-table answer.
	/// </summary>
	private Dictionary <short, game_shop_product_info> mProductDic;
	public List<short> productList
	{
		get
		{
			return mProductList;
		}
	}
	/// <summary>
	/// Holds the keys of mProductDic in dictionary enumeration order; InitDataList sets it to null
	/// when a new request starts, so productList reads null until the answer arrives.
	/// </summary>
	private List<short> mProductList;

	private Dictionary <short, game_shop_item_info> mSelectCarShopItemDic;
	public List<short> selectCarShopItemList
	{
		get
		{
			return mSelectCarShopItemList;
		}
	}
	private List<short> mSelectCarShopItemList;
	
	public ShopDataManager()
	{
		dataMan = DataManager.instance;
	}
	
	public static ShopDataManager instance
	{
		get
		{
			if (m_instance == null) {
				m_instance = new ShopDataManager ();
			}
			
			return m_instance;
		}
	}

	/// <summary>
	/// Requires a prior successful shop-table answer, because mProductDic is only assigned in
	/// ShopTableResultHandler; unknown indexes return null.
	/// </summary>
	public game_shop_product_info GetItemInfo(short itemIndex)
	{
		if (mProductDic.ContainsKey (itemIndex)) {
			return mProductDic [itemIndex];
		}
		
		return null;		
	}
	
	public game_shop_item_info GetSelectCarShopItemInfo(short itemIndex)
	{
		if (mSelectCarShopItemDic.ContainsKey (itemIndex)) {
			return mSelectCarShopItemDic [itemIndex];
		}
		
		return null;
	}

	/// <summary>
	/// Only the key list is dropped, so GetItemInfo keeps answering from the previous table until a
	/// new successful answer replaces it.
	/// </summary>
	void InitDataList()
	{
		if ( mProductList != null )
		{
			mProductList.Clear();
			mProductList = null;
		}
	}
	
	/// <summary>
	/// itemType is sent as the item-type prop, together with the platform number from
	/// AuthConnector.
	/// </summary>
	public void RequestShopTable( int itemType 
	                             )
	{
		InitDataList();
		NetSender<gc_ls_game_shop_req, gc_ls_game_shop_ans> lobby_item_table_sender;
		lobby_item_table_sender = new NetSender<gc_ls_game_shop_req, gc_ls_game_shop_ans>();

		game_request_info request_info = lobby_item_table_sender.GetReq().GetRequestInfo();
		request_info.SetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_ALL_REQ_ITEM_TYPE, itemType);
		request_info.SetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_ALL_REQ_PLATFORM_NO, (int)AuthConnector.platformNo );
		lobby_item_table_sender.GetReq().SetRequestInfo(request_info);
		lobby_item_table_sender.Send( answer => { ShopTableResultHandler( answer ); } );
	}
	
	public void ShopTableResultHandler( gc_ls_game_shop_ans ans )
	{
		int result = ans.GetResult();
		if( result == (int)MT17DataTypes.RESULT_ENUM.RESULT_SUCCESS )
		{
			mProductList = new List<short>();
			// Copies the answer's table rather than keeping a reference to it.
			mProductDic = new Dictionary<short, game_shop_product_info>(ans.GetProductTableInfo().GetInfoTable());
			foreach(KeyValuePair<short, game_shop_product_info> i in mProductDic)
			{
				mProductList.Add(i.Key);
			}
			shopInfoResultSuccess();
		} else {
			errorResult(result);
		}
	}
	
	/// <summary>
	/// OnComplete receives the bought-cash amount on success or the server's result code on
	/// failure, e.g. a success answer with 100 bought cash gives OnComplete(100). A productNo of 0
	/// leaves the product-number prop unset.
	/// </summary>
	public void RequestBuyProductItem(
	                                  short productNo,
	                                  string productId,
	                                  string signature,
	                                  string receipt,
	                                  Action<int> OnComplete
	)
	{
		player_request_info request_info_ans = new player_request_info();
		if (productNo != 0) {
			request_info_ans.SetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_SHOP_REQ_PRODUCT_NO, (int)productNo);
		}
		request_info_ans.SetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_ALL_REQ_PLATFORM_NO, (int)AuthConnector.platformNo );

		NetSender<gc_ls_player_shop_product_buy_req, gc_ls_player_shop_product_buy_ans> player_product_buy_sender;
		player_product_buy_sender = new NetSender<gc_ls_player_shop_product_buy_req, gc_ls_player_shop_product_buy_ans>();

		player_product_buy_sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		// The receipt goes into the signed-data text slot, and productId into the slot named for
		// the store product number.
		player_product_buy_sender.GetReq().SetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_SIGNED_DATA, receipt);
		player_product_buy_sender.GetReq().SetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_SIGNATURE, 	signature);
		player_product_buy_sender.GetReq().SetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_ITUNES_NO, 	productId);
		player_product_buy_sender.GetReq().SetRequestInfo(request_info_ans);

		player_product_buy_sender.Send( (gc_ls_player_shop_product_buy_ans ans) => {
			int result = 0;
			int result_ans = ans.GetResult();
			if(result_ans == (int)MT17DataTypes.RESULT_ENUM.RESULT_SUCCESS){
				// achievement
				int achieve_int = ans.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ACHIEVE_KEY);
				// Only a positive achievement key is forwarded to GoogleAchieveManager.
				if(achieve_int > 0) {
					GoogleAchieveManager.SendAchievement(achieve_int);
				}

				result = ans.GetAnswerInfo().GetPropTable(
					(short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_SHOP_ANS_BUYED_CASH);
				// Player money and cards are updated from the answer before OnComplete runs, so
				// the callback sees the new values.
				dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
				dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());
			} else {
				result = result_ans;
			}

			OnComplete(result);
		} );
	}
	
	/// <summary>
	/// Sends the current money info and GameManager.raceMode; the answer is handled by
	/// SelectCarShopItemResultHandler.
	/// </summary>
	public void SelectCarShopItemRequest()
	{
		NetSender<gc_ls_player_item_req, gc_ls_player_item_ans> lobby_item_table_sender;
		lobby_item_table_sender = new NetSender<gc_ls_player_item_req, gc_ls_player_item_ans>();

		lobby_item_table_sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

		player_request_info request_info = new player_request_info();
		request_info.SetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_RACE_MODE_TYPE, (short)GameManager.raceMode);

		lobby_item_table_sender.GetReq().SetRequestInfo(request_info);
		lobby_item_table_sender.Send( answer => { SelectCarShopItemResultHandler( answer ); } );
	}
	
	public void SelectCarShopItemResultHandler( gc_ls_player_item_ans ans )
	{
		int result = ans.GetResult();
		if( result == (int)MT17DataTypes.RESULT_ENUM.RESULT_SUCCESS )
		{
			int slotCount = ans.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ITEM_SLOT_COUNT);
			
			// Clear empties the old list object itself, so any listener still holding the list
			// passed with the previous event sees it become empty.
			if( mSelectCarShopItemList != null )
			{
				mSelectCarShopItemList.Clear();
				mSelectCarShopItemList = null;
			}
			
			mSelectCarShopItemList = new List<short>();
			
			if( mSelectCarShopItemDic != null )
			{
				mSelectCarShopItemDic.Clear();
				mSelectCarShopItemDic = null;
			}
			
			// Copies the answer's item table and then rebuilds the key list from it, keeping both
			// in the same enumeration order.
			mSelectCarShopItemDic = new Dictionary<short, game_shop_item_info>(ans.GetItemTableInfo().GetItemTable());
			
			foreach(KeyValuePair<short, game_shop_item_info> i in mSelectCarShopItemDic)
			{
				mSelectCarShopItemList.Add(i.Key);
			}

			// Passes the live cached list, not a copy; the next successful answer clears it.
			selectCarShopInfoResultSuccess(slotCount, mSelectCarShopItemList);
		} else {
			errorResult(result);
		}
	}

	/// <summary>
	/// The cost comes from DataManager.slotCost and the star count from DataManager.playerStar,
	/// with the slot count the caller asks for.
	/// </summary>
	public void RequestBuySlot(int slotCount)
	{
		NetSender<gc_ls_player_buy_item_slot_req, gc_ls_player_buy_item_slot_ans> lobby_item_slot_sender;
		lobby_item_slot_sender = new NetSender<gc_ls_player_buy_item_slot_req, gc_ls_player_buy_item_slot_ans>();

		lobby_item_slot_sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

		player_request_info request_info = new player_request_info();
		request_info.SetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_BUY_CASH, dataMan.slotCost);
		request_info.SetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_STAR, dataMan.playerStar);
		request_info.SetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ITEM_SLOT_COUNT, slotCount);

		lobby_item_slot_sender.GetReq().SetRequestInfo(request_info);
		lobby_item_slot_sender.Send( answer => { ResultBuySlotHandler( answer ); } );
	}
	
	/// <summary>
	/// The slot count raised with the event is the server's value, not the one that was requested.
	/// </summary>
	public void ResultBuySlotHandler( gc_ls_player_buy_item_slot_ans ans )
	{
		int result = ans.GetResult();
		if( result == (int)MT17DataTypes.RESULT_ENUM.RESULT_SUCCESS )
		{
			int slotCount = ans.GetAnswerInfo().GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_PLAYER_ITEM_SLOT_COUNT);
			
			// Money is updated before the event fires, so listeners read the post-purchase
			// balance.
			dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());

			buySlotResultSuccess(slotCount);
		} else {
			errorResult(result);
		}
	}
}
