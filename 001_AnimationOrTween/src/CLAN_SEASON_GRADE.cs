/// <summary>
/// Enum with a single member, SEASON, whose value is fixed at 2.
/// </summary>
public enum CLAN_SEASON_GRADE
{
	SEASON = 2
}
