/// <summary>
/// Two tutorial keys numbered 1 and 2, so the default 0 has no name.
/// </summary>
public enum player_tutorial_info_key
{
	TUTORIAL_LIMIT = 1,
	TUTORIAL_GACHA = 2
}
