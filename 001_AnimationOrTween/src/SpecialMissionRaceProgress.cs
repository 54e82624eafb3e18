/// <summary>
/// Nested Index class holds one short key constant, ACHIEVE_HIGHEST_FLAG_ (504).
/// </summary>
public static class SpecialMissionRaceProgress
{
	public static class Index
	{
		public const short ACHIEVE_HIGHEST_FLAG_ = 504;
	}
}
