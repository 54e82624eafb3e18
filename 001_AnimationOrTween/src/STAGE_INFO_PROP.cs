/// <summary>
/// Holds one short compile-time key constant, STAGE_INFO_STATE, for stage info.
/// </summary>
public static class STAGE_INFO_PROP
{
	public const short STAGE_INFO_STATE = 602;
}
