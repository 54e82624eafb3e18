/// <summary>
/// Two nested enums; CLOUDY is 2 in the road enum but 1 in the weather enum.
/// </summary>
public static class race_util
{
	public enum GATYA_TRACK_ROAD
	{
		SUNNY = 1,
		CLOUDY = 2,
		MIX = 3
	}

	public enum GATYA_TRACK_WEATHER
	{
		CLOUDY = 1,
		RAIN = 2
	}
}
