/// <summary>
/// Manager table property key, 703, of the gasoline sale price.
/// </summary>
public enum CmdPropManagerTable
{
	GASOLINE_PRICE_SALE = 703
}
