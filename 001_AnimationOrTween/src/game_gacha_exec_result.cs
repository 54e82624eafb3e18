/// <summary>
/// Two gacha event results in a row: started 23401, finished 23402.
/// </summary>
public enum game_gacha_exec_result
{
	EVENT_STARTED = 23401,
	EVENT_FINISHED = 23402
}
