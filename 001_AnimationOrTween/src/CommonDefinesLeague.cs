/// <summary>
/// Keys of a league race rank entry's property table. The player's id is split into a low part
/// (212) and a high part (213), the same values CardEtt uses.
/// </summary>
public static class CommonDefinesLeague
{
	public const short LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_L = 212;
	public const short LEAGUE_RACE_RANK_INFO_KEY__OWN_ID_H = 213;
	public const short LEAGUE_RACE_RANK_INFO_KEY__LAST_RACE_TIME = 361;
	public const short LEAGUE_RACE_RANK_INFO_KEY__POINT = 405;
	public const short LEAGUE_RACE_RANK_INFO_KEY__DIFF_RANK = 406;
	public const short LEAGUE_RACE_RANK_INFO_KEY__COUNTRY = 356;
	public const short LEAGUE_RACE_RANK_INFO_KEY__NAME = 403;
}
