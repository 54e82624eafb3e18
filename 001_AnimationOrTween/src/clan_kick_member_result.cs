/// <summary>
/// Only the result 1 is named; any other result has no member.
/// </summary>
public enum clan_kick_member_result
{
	KICK_MEMBER_YES = 1
}
