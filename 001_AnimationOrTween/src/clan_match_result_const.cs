/// <summary>
/// One key, 15125, a little below the clan text keys 15107 and 15109.
/// </summary>
public enum clan_match_result_const
{
	CLAN_MATCH_INT32_RESULT = 15125
}
