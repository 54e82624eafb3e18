/*
 * Cup keys: 365 to 367 are in a row, while the close time 622 stands apart.
 */
namespace tellalix.protocol
{
	public enum EGAME_CUP
	{
		LIMIT_GRADE = 365,
		COST = 366,
		LIMIT_LEVEL = 367,
		SERVER_CLOSE_TIME = 622
	}
}
