public static class PlayerStageCurrent
{
	public static class Index
	{
		public const short ACHIEVE_HIGHEST_FLAG_ = 504;
	}

	/// <summary>
	/// The rank sprite is "ms_rank_" + (flag - 1), so FIRST shows ms_rank_0.
	/// </summary>
	public enum AchieveHighestFlag_
	{
		FIRST = 1,
		S_RANK = 2,
		A_RANK = 3,
		B_RANK = 4,
		C_RANK = 5
	}
}
