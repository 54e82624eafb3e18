using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using tellalix.protocol;

public class IABManager : MonoBehaviour {
	public static IABManager instance;
	private Dictionary<string, string> mPurchasePriceDic;
	private bool mIsInitialed;

    public delegate void PurchaseItemSuccess(string receipt, string info);
    public delegate void PurchaseItemFail(string errorCode);
    public delegate void PurchaseItemCancel();
    public delegate void PurchaseItemFinish();
    public event PurchaseItemSuccess purchaseItemSuccess;
    public event PurchaseItemFail purchaseItemFail;
    public event PurchaseItemCancel purchaseItemCancel;
    public event PurchaseItemFinish purchaseItemFinish;

    private List<GoogleProductItem> consumeList = new List<GoogleProductItem>();
    private int consumeListIndex = 0;
    private List<Dictionary<string, object>> inAppPurchaseList;
	
	public Dictionary<string, string> purchasePriceDic
	{
		get{ return mPurchasePriceDic; }
	}
	void Awake()
	{
		if(instance == null)
		{
			instance = this;
			mIsInitialed = false;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
	public void InitializeStore()
	{
		if(mIsInitialed == true)
			return;

		mIsInitialed = true;
#if UNITY_ANDROID
		CalreLorIABHelper.android.IABEnableLogging(false);
        CalreLorIABHelper.android.IABInit(Common.Def.GOOGLE_PLAY_PUBLIC_KEY(), false);
#elif UNITY_IOS
#else
#endif
	}
    public void InitStoreItemList()
    {
        NetSender<gc_ls_game_store_code_req, gc_ls_game_store_code_ans> loader = new NetSender<gc_ls_game_store_code_req, gc_ls_game_store_code_ans>();
        game_request_info request = new game_request_info();
        request.SetPropTable((short)PropertyInfo_Connect_request.PLATFORM, (int)AuthConnector.platformNo);
        loader.GetReq().SetRequestInfo(request);

        loader.Send(delegate(gc_ls_game_store_code_ans answer)
        {
            gc_ls_game_store_code_ans ans = answer;
            int result = ans.GetResult();
            if (result == Common.Def.DONE)
            {
                CalreLorIABHelper.android.queryInventory(ans.GetStoreCodeList());
            }
            else
            {
                GameManager.instance.LoadStoreItemDataFail();
            }
            return;
        });
    }
	public void PurchaseFinish(string sku, string transactionID, bool isPaidItem)
	{
#if UNITY_ANDROID
        CalreLorIABHelper.android.consumeProduct(sku, isPaidItem);
#elif UNITY_IOS
#else
#endif
	}
	public void PurchaseItem(string sku, short itemNo, string itemName, int itemCost)
	{
#if UNITY_ANDROID
		CalreLorIABHelper.android.purchaseProduct(sku);
	#elif UNITY_IOS
		CalreLorIABHelper.iOS.purchaseProductItem(sku);
#else
#endif
	}
	public void ShowSuccessPopup()
	{
        purchaseItemFinish();
	}
	public void ShowCancelPopup()
	{
        purchaseItemCancel();
	}
	public void ShowErrorPopup(string code)
	{
        purchaseItemFail(code);
	}
    public void PurchaseSuccess(string receipt, string sig)
    {
        purchaseItemSuccess(receipt, sig);
    }

	public void onProductData(string msg)
	{
		Dictionary<string, object> json = Json.Deserialize(msg) as Dictionary<string, object>;
        Dictionary<string, object> result = (Dictionary<string, object>)json["result"];
        List<object> productList = (List<object>)result["productList"];

		if(mPurchasePriceDic != null)
		{
			mPurchasePriceDic.Clear ();
			mPurchasePriceDic = null;
		}
		mPurchasePriceDic = new Dictionary<string, string> ();

		for(int i=0; i < productList.Count; i++)
		{
		    Dictionary<string, object> product = (Dictionary<string, object>)productList[i];
			string id = (string)product["productId"];
			string price = (string)product["price"];
			mPurchasePriceDic.Add (id, price);
		}
        CalreLorIABHelper.iOS.finishPendingTransactionsEx();
	}

	public void onFailedToProductData(string msg)
	{
		GameManager.instance.LoadStoreItemDataFail();
	}

	public void onPurchaseProductItem(string msg)
	{
		Dictionary<string, object> json = Json.Deserialize(msg) as Dictionary<string, object>;
        Dictionary<string, object> result = (Dictionary<string, object>)json["result"];

		string receipt = (string)result["receipt"];
        string transactionId = (string)result["transactionId"];
        PurchaseSuccess(receipt, transactionId);
	}

	public void onFailedToPurchaseProductItem(string msg)
	{
		Dictionary<string, object> json = Json.Deserialize(msg) as Dictionary<string, object>;
		long statusCode = (long)json["statusCode"];

        if (statusCode == 2L)
        {
            ShowCancelPopup();
        }
        else
        {
            ShowErrorPopup(statusCode.ToString());
        }
	}

    public void onFinishPendingTransactionsEx(string msg)
    {
		Dictionary<string, object> json = Json.Deserialize(msg) as Dictionary<string, object>;
        Dictionary<string, object> result = (Dictionary<string, object>)json["result"];
        List<object> pendingList = (List<object>)result["pendingList"];

        inAppPurchaseList = new List<Dictionary<string, object>>();

        for (int i = 0; i < pendingList.Count; i++)
        {
            Dictionary<string, object> purchaseItem = (Dictionary<string, object>)pendingList[i];
            inAppPurchaseList.Add(purchaseItem);
        }
        CheckConsumeListIOS();
    }

    public void CheckConsumeListIOS()
    {
        if (inAppPurchaseList.Count <= 0)
        {
            onConsumeProducts(string.Empty);
            return;
        }

        Dictionary<string, object> inAppPurchaseInfo = inAppPurchaseList[consumeListIndex];
        string id = (string)inAppPurchaseInfo["id"];
        string signature = (string)inAppPurchaseInfo["receipt"];
        string transactionID = (string)inAppPurchaseInfo["transaction_id"];

        ShopDataManager.instance.RequestBuyProductItem(0, id, transactionID, signature, CheckedConsumeIOS);
    }

    public void CheckedConsumeIOS(int buyStatus)
    {
        if (buyStatus < 4)
        {
            Dictionary<string, object> inAppPurchaseInfo = inAppPurchaseList[consumeListIndex];
            string transactionID = (string)inAppPurchaseInfo["transaction_id"];

            CalreLorIABHelper.iOS.finishTransaction(transactionID, true);
            consumeListIndex++;

            if (consumeListIndex == inAppPurchaseList.Count)
            {
                onConsumeProducts(string.Empty);
            }
            else
            {
                CheckConsumeListIOS();
            }
        }
        else
        {
            onConsumeProducts(string.Empty);
        }
    }

	public void onIABInit(string msg)
	{

	}

	public void onFailedToIABInit(string msg)
	{

	}

	public void onQueryInventory(string msg)
	{
        consumeListIndex = 0;
		Dictionary<string, object> json = Json.Deserialize(msg) as Dictionary<string, object>;
        Dictionary<string, object> result = (Dictionary<string, object>)json["result"];
        List<object> skuInfoList = (List<object>)result["skuinfo"];

		if(mPurchasePriceDic != null)
		{
			mPurchasePriceDic.Clear ();
			mPurchasePriceDic = null;
		}
		mPurchasePriceDic = new Dictionary<string, string> ();

		for(int i=0; i < skuInfoList.Count; i++)
		{
		    Dictionary<string, object> skuInfo = (Dictionary<string, object>)skuInfoList[i];
			string id = (string)skuInfo["productId"];
			string price = (string)skuInfo["price"];
			mPurchasePriceDic.Add (id, price);
		}

		List<object> purchaseInAppList = (List<object>)result["purchase"];

        inAppPurchaseList = new List<Dictionary<string, object>>();
        for (int i = 0; i < purchaseInAppList.Count; i++)
        {
            Dictionary<string, object> purchaseItem = (Dictionary<string, object>)purchaseInAppList[i];
            string itemType = (string)purchaseItem["itemType"];
            string productId = (string)purchaseItem["productId"];
            if ("inapp".Equals(itemType))
            {
                inAppPurchaseList.Add(purchaseItem);
            }
        }
        CheckConsumeList();
	}

    public void CheckConsumeList()
    {
        if (inAppPurchaseList.Count <= 0)
        {
            onConsumeProducts(string.Empty);
            return;
        }

        Dictionary<string, object> inAppPurchaseInfo = inAppPurchaseList[consumeListIndex];
        string id = (string)inAppPurchaseInfo["productId"];
        string signature = (string)inAppPurchaseInfo["signature"];
        string originalJson = (string)inAppPurchaseInfo["originalJson"];
            
        ShopDataManager.instance.RequestBuyProductItem(0, id, signature, originalJson, CheckedConsume);
    }

    public void CheckedConsume(int buyStatus)
    {
        if (buyStatus < 4)
        {
            Dictionary<string, object> inAppPurchaseInfo = inAppPurchaseList[consumeListIndex];
            string id = (string)inAppPurchaseInfo["productId"];
            bool isPaidItem = true;

            consumeList.Add(new GoogleProductItem(id, isPaidItem));

            if (consumeListIndex == inAppPurchaseList.Count - 1)
            {
                CalreLorIABHelper.android.consumeProducts(consumeList);
            }
            else
            {
                consumeListIndex++;
                CheckConsumeList();
            }
        }
        else
        {
            onConsumeProducts(string.Empty);
        }
    }

	public void onFailedToQueryInventory(string msg)
	{
		GameManager.instance.LoadStoreItemDataFail();
	}

	public void onPurchaseProduct(string msg)
	{
		Dictionary<string, object> json = Json.Deserialize(msg) as Dictionary<string, object>;
		Dictionary<string, object> result = json["result"] as Dictionary<string, object>;
		Dictionary<string, object> purchase = result["purchase"] as Dictionary<string, object>;
        string signature = purchase["signature"] as string;
        string originalJson = purchase["originalJson"] as string;

		PurchaseSuccess(originalJson, signature);
	}

	public void onFailedToPurchaseProduct(string msg)
	{
		Dictionary<string, object> json = Json.Deserialize(msg) as Dictionary<string, object>;
		long statusCode = (long)json["statusCode"];

        if (statusCode == -205L)
        {
            ShowCancelPopup();
        }
        else
        {
            ShowErrorPopup(statusCode.ToString());
        }
    }

	public void onConsumeProduct(string msg)
	{
		Dictionary<string, object> json = Json.Deserialize(msg) as Dictionary<string, object>;
		long statusCode = (long)json["statusCode"];
        ShowSuccessPopup();
	}

	public void onFailedToConsumeProduct(string msg)
	{

	}

	public void onConsumeProducts(string msg)
	{
		GameManager.instance.TransitionToMainMenu();
	}

	public void onFailedToConsumeProducts(string msg)
	{

	}

	public void onGetRejoinTimestamp(string msg)
	{
	}

    public void onFailedToGetRejoinTimestamp(string msg)
    {
    }
}
