/// <summary>
/// Enum with a single member, MORE, whose value is fixed at 1.
/// </summary>
public enum CLAN_SCROLL_UPDATE
{
	MORE = 1
}
