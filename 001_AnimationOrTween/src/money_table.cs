/// <summary>
/// Badge keys 321 and 322, and amount key 366, which several other tables also use.
/// </summary>
public enum money_table
{
	CASH_BADGE = 321,
	CASH_HIGH_GRADE_BADGE = 322,
	CASH_AMOUNT = 366
}
