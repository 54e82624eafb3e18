/// <summary>
/// Gacha info keys; 162 to 164 are in a row, and the others are spread up to 747.
/// </summary>
public enum game_gacha_info_key
{
	ICON = 162,
	BTN_PAY_TYPE = 163,
	CLOVER_REQ = 164,
	CURRENT_EVENT_ID = 219,
	COST = 513,
	CUR_LUCKY_POINTS = 747
}
