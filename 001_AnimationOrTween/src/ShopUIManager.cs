using UnityEngine;
using System.Collections.Generic;
using tellalix.protocol;

/// <summary>
/// The gem (trophy) shop on the persistent "Panel-Shop" of the Main scene, opened over the main,
/// gacha, garage, cup, crew scout, mission and special mission screens. ShopDataManager loads the
/// catalogue; a purchase goes through IABManager to the store, its receipt to the server, and the
/// product is then consumed.
/// </summary>
public class ShopUIManager : MonoBehaviour
{
	public delegate void ShopBuyItemResult();
	public event ShopBuyItemResult shopBuyItemResult;

	public delegate void ShopCloseButtnClicked();
	public event ShopCloseButtnClicked shopCloseButtnClicked;

	/// <summary>
	/// True from opening until the close button. The screens under the shop leave the back key and
	/// their own buttons alone meanwhile.
	/// </summary>
	public bool isOpenShop = false;

	private short mBuyProductNo;
	/// <summary>
	/// The store product being bought; null when no purchase is under way.
	/// </summary>
	private string mBuySku;

	public void OpenTrophyShop()
	{
		if (isOpenShop)
			return;

		isOpenShop = true;
		ShopDataManager.instance.shopInfoResultSuccess += ShowProductList;
		ShopDataManager.instance.errorResult += ShowErrorResult;
		ShopDataManager.instance.RequestShopTable((int)ItemId.GEM);
	}

	/// <summary>
	/// Product i of the catalogue goes into the slot "Shop/Grid/Item{i}": its gem count and the
	/// store's price for its product id. A tap on the slot calls OnBuyItem.
	/// </summary>
	void ShowProductList()
	{
		NGUITools.SetActive(transform.Find("Shop").gameObject, true);
		List<short> productList = ShopDataManager.instance.productList;
		for (int i = 0; i < productList.Count; i++)
		{
			game_shop_product_info info = ShopDataManager.instance.GetItemInfo(productList[i]);
			Transform trItem = transform.Find("Shop/Grid/Item" + i);
			string price;
			IABManager.instance.purchasePriceDic.TryGetValue(GetSku(info), out price);
			trItem.Find("Label-Count").GetComponent<UILabel>().text = string.Format("{0:n0}", info.GetPropTable((short)ItemId.GEM));
			trItem.Find("Label-Price").GetComponent<UILabel>().text = price;
			UIButtonMessage message = NGUITools.AddMissingComponent<UIButtonMessage>(trItem.gameObject);
			message.target = gameObject;
			message.functionName = "OnBuyItem";
		}
	}

	protected static string GetSku(game_shop_product_info info)
	{
		return info.GetTextTable((short)MT17DataTypes.TEXT_TABLE_TYPE_ENUM.TEXT_SHOP_REQ_ITUNES_NO);
	}

	public void OnBuyItem(GameObject goItem)
	{
		short productNo = ShopDataManager.instance.productList[int.Parse(goItem.name.Substring("Item".Length))];
		BuyProduct(productNo, GetSku(ShopDataManager.instance.GetItemInfo(productNo)));
	}

	protected void BuyProduct(short productNo, string sku)
	{
		if (mBuySku != null)
			return;

		mBuyProductNo = productNo;
		mBuySku = sku;
		IABManager.instance.purchaseItemSuccess += OnPurchaseSuccess;
		IABManager.instance.purchaseItemFail += OnPurchaseFail;
		IABManager.instance.purchaseItemCancel += OnPurchaseCancel;
		IABManager.instance.purchaseItemFinish += OnPurchaseFinish;
		IABManager.instance.PurchaseItem(sku, productNo, string.Empty, 0);
	}

	/// <summary>
	/// The store took the payment: the server checks the receipt and credits the player, and only
	/// then is the product consumed. The answer is read as IABManager reads it at start-up: below 4
	/// the purchase is accepted.
	/// </summary>
	void OnPurchaseSuccess(string receipt, string signature)
	{
		ShopDataManager.instance.RequestBuyProductItem(mBuyProductNo, mBuySku, signature, receipt, result =>
		{
			if (result < 4)
			{
				IABManager.instance.PurchaseFinish(mBuySku, string.Empty, true);
			}
			else
			{
				OnPurchaseFail(result.ToString());
			}
		});
	}

	void OnPurchaseFinish()
	{
		EndPurchase();
		OnBuyFinished();
	}

	void OnPurchaseCancel()
	{
		EndPurchase();
		ShowPopup(Localization.Localize("BTN_BUY_GEM"), Localization.Localize("PURCHASE_CANCEL"));
	}

	void OnPurchaseFail(string errorCode)
	{
		EndPurchase();
		ShowPopup(Localization.Localize("ERROR_POPUP_TITLE"), string.Format(Localization.Localize("ERROR_CODE"), errorCode));
	}

	void EndPurchase()
	{
		IABManager.instance.purchaseItemSuccess -= OnPurchaseSuccess;
		IABManager.instance.purchaseItemFail -= OnPurchaseFail;
		IABManager.instance.purchaseItemCancel -= OnPurchaseCancel;
		IABManager.instance.purchaseItemFinish -= OnPurchaseFinish;
		mBuySku = null;
	}

	/// <summary>
	/// The money table is already updated from the server's answer; the screen below refreshes its
	/// labels.
	/// </summary>
	protected virtual void OnBuyFinished()
	{
		if (shopBuyItemResult != null)
			shopBuyItemResult();
	}

	void ShowErrorResult(int errorCode)
	{
		ShowPopup(Localization.Localize("ERROR_POPUP_TITLE"), string.Format(Localization.Localize("ERROR_CODE"), errorCode));
	}

	protected void ShowPopup(string title, string desc)
	{
		PopupUIManager popupUIManager = GameObject.Find("Panel-Popup").GetComponent<PopupUIManager>();
		popupUIManager.OpenSinglePopup(title, desc, Localization.Localize("OK"), (int)DefinePopupUI.POPUP_TYPE.NONE);
	}

	/// <summary>
	/// Wired to the close button of the prefab. Ignored while a purchase is under way.
	/// </summary>
	public void OnCloseButtonClicked()
	{
		if (mBuySku != null)
			return;

		CloseShop();
	}

	protected virtual void CloseShop()
	{
		ShopDataManager.instance.shopInfoResultSuccess -= ShowProductList;
		ShopDataManager.instance.errorResult -= ShowErrorResult;
		NGUITools.SetActive(transform.Find("Shop").gameObject, false);
		isOpenShop = false;
		if (shopCloseButtnClicked != null)
			shopCloseButtnClicked();
	}
}
