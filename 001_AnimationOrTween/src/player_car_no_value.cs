/// <summary>
/// Two versions numbered 1 and 2, so the default 0 has no name.
/// </summary>
public enum player_car_no_value
{
	NORMAL_VER = 1,
	SPECIAL_VER = 2
}
