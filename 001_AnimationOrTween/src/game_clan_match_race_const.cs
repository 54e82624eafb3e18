/// <summary>
/// One match status key, 15146, close to the message keys 15143 and 15144.
/// </summary>
public enum game_clan_match_race_const
{
	RACE_MATCH_STATUS = 15146
}
