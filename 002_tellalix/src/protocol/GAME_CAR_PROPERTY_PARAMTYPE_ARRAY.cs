namespace tellalix.protocol.defines
{
	/// <summary>
	/// Keys of a car's level limit rows (game_car_level_limit_info): LEVEL is the limit, the same key as
	/// CarProp.CAR_LEVEL_LIMIT.
	/// </summary>
	public enum GAME_CAR_PROPERTY_PARAMTYPE_ARRAY
	{
		LEVEL = CarProp.CAR_LEVEL_LIMIT
	}
}
