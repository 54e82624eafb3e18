/// <summary>
/// Enum with one member, the shop item price property key, valued 366.
/// </summary>
public enum ShopItemInfoPropType
{
	_CPROP_SHOP_ITEM_PRICE = 366
}
