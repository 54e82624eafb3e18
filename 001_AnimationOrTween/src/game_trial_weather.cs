/// <summary>
/// Only sunny, 1, is named, the same number as WeatherType.SUNNY.
/// </summary>
public enum game_trial_weather
{
	WEATHER_SUNNY = 1
}
