/// <summary>
/// Crew level stat property key, 702, of the shop discount rate.
/// </summary>
public enum CrewLevelStatInfoPropType
{
	_CPROP_IM019_SHOP_DISCOUNT_RATE = 702
}
