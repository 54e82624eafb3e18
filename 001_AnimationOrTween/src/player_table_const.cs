/// <summary>
/// Badge 321 matches money_table.CASH_BADGE, and 403 matches the nickname and game id keys of other
/// tables.
/// </summary>
public enum player_table_const
{
	PLAYER_INT256_BADGE = 321,
	PLAYER_TEXT_UNIQUE_NO = 403
}
