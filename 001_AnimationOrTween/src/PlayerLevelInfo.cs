/// <summary>
/// REQUIRE_EXPERIENCE_VALUE, 312, is the key GetPlayerExpSlider reads as each level's exp
/// threshold.
/// </summary>
public static class PlayerLevelInfo
{
	public static class Index
	{
		public const short REQUIRE_EXPERIENCE_VALUE = 312;
	}
}
