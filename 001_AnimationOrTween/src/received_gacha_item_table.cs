/// <summary>
/// One key, 366, the same number as money_table.CASH_AMOUNT.
/// </summary>
public enum received_gacha_item_table
{
	GACHA_RECEIVED_ITEM_TABLE_INT256_KEY1 = 366
}
