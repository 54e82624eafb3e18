/*
 * Pairs a store product id with a flag telling whether the item is consumable; the one-argument
 * constructor leaves the flag false, which makes the item consumable.
 */
using UnityEngine;

public class GoogleProductItem {
	string productId;
	
	// true = NoneConsumable, false = Consumable
	bool isPaidItem;
	
	public GoogleProductItem(string productId, bool isPaidItem)
	{
		this.productId = productId;
		this.isPaidItem = isPaidItem;
	}

	public GoogleProductItem(string productId)
	{
		this.productId = productId;
		// Default = Consumable
	}

	public string ProductId {
		get { return productId; }
		set { productId = value; }
	}

	public bool IsPaidItem {
		get { return isPaidItem; }
		set { isPaidItem = value; }
	}
}
