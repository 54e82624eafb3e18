/// <summary>
/// Car types 0 to 3: even values are dry and odd values are their rain variants.
/// </summary>
public enum player_car_type
{
	STREET = 0,
	STREET_RAIN = 1,
	OFFROAD = 2,
	OFFROAD_RAIN = 3
}
