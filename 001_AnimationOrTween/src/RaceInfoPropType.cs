/// <summary>
/// GarageUIManager.SetTrackInfo reads _CPROP_WEATHER_OPTION as the road (1 on-road, 2 off-road,
/// 3 both) and _CPROP_LAP_COUNT as the weather (2 is rain), so they are the road and weather keys
/// the other race tables use.
/// </summary>
public enum RaceInfoPropType
{
	_CPROP_LAP_COUNT = 182,
	_CPROP_WEATHER_OPTION = 476
}
