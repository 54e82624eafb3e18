/// <summary>
/// A single league info property key, 306, as an enum value.
/// </summary>
public enum PlayerLeagueInfoPropType
{
	_CPROP_LEAGUE_NO = 306
}
