/*
 * Level key 324, the same as player_car_info_key.CAR_LEVEL.
 */
namespace tellalix.protocol
{
	public enum PlayerCarProp
	{
		LEVEL = 324
	}
}
