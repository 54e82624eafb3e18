/// <summary>
/// One cost key, 723; the enum names no other value.
/// </summary>
public enum game_gasoline_table_info
{
	GASOLINE_COST = 723
}
