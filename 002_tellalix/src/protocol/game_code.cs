/*
 * Named numeric codes for the game protocol; the members are not listed in value order.
 */
namespace tellalix.protocol
{
	public enum game_code
	{
		PLAYER_ID_LOW = 212,
		PLAYER_ID_HIGH = 213,
		MAIN_CAR = 303,
		PLAYER_LEVEL = 324,
		RACE_TIME = 361,
		RID = 435,
		NAME_ISLAND = 356,
		PLAYER_NAME = 403
	}
}
