using UnityEngine;
using System.Collections.Generic;
using tellalix.protocol;

/// <summary>
/// The limited offer ("Panel-LimitSellerPopup") that the cup, league and mission result screens
/// open when the race answer carries one. The item is a store product bought as the gem shop's
/// are. buyLimiteItemResult tells the result screen the offer is over, bought or closed.
/// </summary>
public class LimitShopUIManager : ShopUIManager
{
	public delegate void BuyLimiteItemResult();
	public event BuyLimiteItemResult buyLimiteItemResult;

	private game_limited_item_info mLimitItemInfo;

	public void OpenLimiteShop(game_limited_item_info limitItemInfo, game_item_info itemInfo)
	{
		isOpenShop = true;
		mLimitItemInfo = limitItemInfo;
		NGUITools.SetActive(transform.Find("Shop").gameObject, true);
		string price;
		IABManager.instance.purchasePriceDic.TryGetValue(GetSku(), out price);
		transform.Find("Shop/Label-Price").GetComponent<UILabel>().text = price;
		// What the package holds: a count per item (trophies 314, coins 315, coupons 320, ...).
		foreach (KeyValuePair<short, int> item in itemInfo.GetItemTable())
		{
			Transform trItem = transform.Find("Shop/Item" + item.Key);
			trItem.Find("Label").GetComponent<UILabel>().text = string.Format("{0:n0}", item.Value);
			trItem.gameObject.SetActive(true);
		}
	}

	string GetSku()
	{
		return mLimitItemInfo.GetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_ITUNES_NO);
	}

	/// <summary>
	/// Wired to the buy button of the prefab.
	/// </summary>
	public void OnBuyButtonClicked()
	{
		BuyProduct((short)mLimitItemInfo.GetPropTable((short)MT17DataTypes.PROP_TABLE_TYPE_ENUM.PROP_SHOP_REQ_PRODUCT_NO), GetSku());
	}

	protected override void OnBuyFinished()
	{
		CloseShop();
	}

	protected override void CloseShop()
	{
		NGUITools.SetActive(transform.Find("Shop").gameObject, false);
		isOpenShop = false;
		if (buyLimiteItemResult != null)
			buyLimiteItemResult();
	}
}
