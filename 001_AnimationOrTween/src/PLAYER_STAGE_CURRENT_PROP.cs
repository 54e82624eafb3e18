/// <summary>
/// Two short property keys, 605 and 606, held as consecutive constants.
/// </summary>
public static class PLAYER_STAGE_CURRENT_PROP
{
	public const short PLAYER_STAGE_CURRENT_NO = 605;
	public const short PLAYER_STAGE_MULTI_RACE_COUNT = 606;
}
