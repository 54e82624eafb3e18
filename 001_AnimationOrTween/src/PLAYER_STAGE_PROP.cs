/// <summary>
/// PLAYER_STAGE_ARCHIVMENT_COUNT is 504, the same number as
/// PlayerStageCurrent.Index.ACHIEVE_HIGHEST_FLAG_.
/// </summary>
public static class PLAYER_STAGE_PROP
{
	public const short PLAYER_STAGE_CURED_COUNT = 358;
	public const short PLAYER_STAGE_ARCHIVMENT_COUNT = 504;
}
