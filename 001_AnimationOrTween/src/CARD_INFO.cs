/// <summary>
/// Enum with a single member, PRICE, whose value is fixed at 366.
/// </summary>
public enum CARD_INFO
{
	PRICE = 366
}
