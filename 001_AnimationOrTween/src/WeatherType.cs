/// <summary>
/// Two weather kinds numbered from 1, so the default 0 has no name.
/// </summary>
public enum WeatherType
{
	SUNNY = 1,
	RAINY = 2
}
