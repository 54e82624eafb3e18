/// <summary>
/// Game config table key in the same range as DataManager's config keys.
/// </summary>
public static class GameConfigInfo
{
	public static class Index
	{
		public const short BONUS_COEFFICIEN_LEVELUP = 20010;
	}
}
