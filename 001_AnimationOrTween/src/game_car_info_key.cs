/// <summary>
/// Four car-type keys, 472 to 475 in a row: street and off-road, each with a rain variant.
/// </summary>
public enum game_car_info_key
{
	STREET_TYPE = 472,
	OFFROAD_TYPE = 473,
	RAIN_TYPE_ST = 474,
	RAIN_TYPE_OFF = 475
}
