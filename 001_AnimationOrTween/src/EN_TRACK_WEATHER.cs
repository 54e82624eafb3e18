/// <summary>
/// Track weather, dry or wet, numbered from 1; zero matches neither.
/// </summary>
public enum EN_TRACK_WEATHER
{
	Track_Dry = 1,
	Track_Wet = 2
}
