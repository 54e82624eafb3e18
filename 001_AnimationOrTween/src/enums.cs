public static class enums
{
	public enum GAME_CLAN_MISSION_SUMMARY_I
	{
		DIFFICULTY = 201
	}

	public enum GAME_CLAN_MISSION_INFO_I
	{
		DIFFICULTY = 201,
		MISSION_LEVEL = 15156,
		JOIN_COUNT = 15161,
		RESULT_STATE = 15162,
		RESULT_STATE_UTC_TIME = 15163
	}

	public enum GAME_CLAN_MISSION_INFO_S
	{
		GAME_ID = 403
	}

	/// <summary>
	/// The race keys of the other race tables: track 308, weather 182 (2 is rain), direction 191,
	/// road 476 (1 on-road, 2 off-road, 3 both), laps 357, hurdle 477, best time 361.
	/// </summary>
	public enum GAME_CLAN_MISSION_RACE_INFO_I
	{
		TRACK_VARIATION_ID = 182,
		TIME_OF_DAY = 191,
		TRACK_ID = 308,
		LAP_COUNT = 357,
		BEST_TIME = 361,
		NEED_CAR_CLASS = 476,
		MIRROR = 477
	}

	public enum GAME_CLAN_MISSION_REWARD_TARGET
	{
		FIRST_PLACE = 1,
		SECOND_PLACE = 2,
		THIRD_PLACE = 3
	}
}
