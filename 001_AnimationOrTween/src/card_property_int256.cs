/// <summary>
/// Names the single value 651; any other number cast here is unnamed.
/// </summary>
public enum card_property_int256
{
	CARD_INT256_COUNT = 651
}
