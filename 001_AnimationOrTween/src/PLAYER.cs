/// <summary>
/// An enum with one member, NICKNAME, whose value is 15114.
/// </summary>
public enum PLAYER
{
	NICKNAME = 15114
}
