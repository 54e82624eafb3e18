public enum CLAN_SEASON_GRADE
{
	SEASON = 1
}
