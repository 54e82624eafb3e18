/*
 * Cup rank fields; the player id halves 212 and 213 match player_league_history_rank_infoFieldID.
 */
namespace tellalix.protocol
{
	public enum EPLAYER_CUP_RANK
	{
		PLAYERID_LOW32 = 212,
		PLAYERID_HIGH32 = 213,
		PLAYER_LEVEL = 313,
		PLAYER_GRADE = 368,
		PLAYER_ID = 369,
		REMAIN_COUNT = 533
	}
}
