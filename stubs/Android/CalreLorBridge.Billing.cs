// Stands in for Google Play in-app billing behind the same Java class
// com.calrelor.api.CalreLorBridge (CalreLorPluginAndroid sends the IAB calls there). It answers the
// object named at IABInit (the one carrying IABManager) through UnitySendMessage, and it answers
// unpaid: a purchase always comes back cancelled by the user (status -205), and the inventory holds
// no unconsumed purchase. Only a test puts one there, through AddPurchase; nothing else calls it.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace com.calrelor.api
{
	public static partial class CalreLorBridge
	{
		/// <summary>The IAB status of a purchase the user cancelled.</summary>
		const long USER_CANCELLED = -205;
		const string SKU_SEPARATOR = "skuSpliteString";

		static string iabCallbackObject;
		static readonly List<Dictionary<string, object>> inventory = new List<Dictionary<string, object>>();

		/// <summary>
		/// For tests only: puts a paid, unconsumed purchase of productId into the inventory, with the
		/// receipt (originalJson) and signature the store would give.
		/// </summary>
		public static void AddPurchase(string productId, string originalJson, string signature)
		{
			inventory.Add(new Dictionary<string, object> { { "itemType", "inapp" }, { "productId", productId }, { "originalJson", originalJson }, { "signature", signature } });
		}

		/// <summary>Whether a purchase of productId is in the inventory, not yet consumed.</summary>
		public static bool IsOwned(string productId) { return inventory.Exists(p => (string)p["productId"] == productId); }

		public static void IABInit(string iabCallback, string base64PublicKey, bool isTest)
		{
			iabCallbackObject = iabCallback;
			Answer(iabCallbackObject, "onIABInit", OK, null);
		}

		/// <summary>Each requested product with a price, and the unconsumed purchases.</summary>
		public static void queryInventory(string requestSku)
		{
			List<object> skuInfo = new List<object>();
			foreach (string sku in requestSku.Split(SKU_SEPARATOR, StringSplitOptions.RemoveEmptyEntries))
				skuInfo.Add(new Dictionary<string, object> { { "productId", sku }, { "price", "$0.99" } });
			Answer(iabCallbackObject, "onQueryInventory", OK, new Dictionary<string, object> { { "skuinfo", skuInfo }, { "purchase", inventory.ToArray() } });
		}

		public static void purchaseProduct(string sku) { Answer(iabCallbackObject, "onFailedToPurchaseProduct", USER_CANCELLED, null); }

		public static void consumeProduct(string sku, bool isPaidItem)
		{
			if (inventory.RemoveAll(p => (string)p["productId"] == sku) == 0) { Answer(iabCallbackObject, "onFailedToConsumeProduct", -1, null); return; }
			Answer(iabCallbackObject, "onConsumeProduct", OK, new Dictionary<string, object> { { "productId", sku } });
		}

		/// <summary>products: a JSON object of product id to paid flag.</summary>
		public static void consumeProductsV2(string products)
		{
			foreach (string sku in JsonSerializer.Deserialize<Dictionary<string, bool>>(products).Keys)
				inventory.RemoveAll(p => (string)p["productId"] == sku);
			Answer(iabCallbackObject, "onConsumeProducts", OK, null);
		}
	}
}
