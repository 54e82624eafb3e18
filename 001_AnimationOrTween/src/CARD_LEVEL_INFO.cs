/// <summary>
/// Enum with a single member, NEED_EXP, whose value is fixed at 312.
/// </summary>
public enum CARD_LEVEL_INFO
{
	NEED_EXP = 312
}
