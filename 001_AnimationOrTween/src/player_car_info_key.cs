/// <summary>
/// Car level 324 and its progress 326; 325 is not named here.
/// </summary>
public enum player_car_info_key
{
	CAR_LEVEL = 324,
	CAR_LEVEL_PROGRESS = 326
}
