/// <summary>
/// Rank row field ids: 212 and 213 match EPLAYER_CUP_RANK, and 403 matches player_table_const.
/// </summary>
public enum player_league_history_rank_infoFieldID
{
	NO_LOW = 212,
	NO_HIGH = 213,
	CARNO = 303,
	CAR_LVL = 324,
	GRADE = 405,
	COUNTRY_CODE = 356,
	NICKNAME = 403
}
