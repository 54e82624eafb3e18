/*
 * Race time key 361, the same number as GAME_CLAN_MISSION_RACE_INFO_I.BEST_TIME.
 */
namespace tellalix.protocol
{
	public static class GameProp
	{
		public enum PropName
		{
			RACE_TIME = 361
		}
	}
}
