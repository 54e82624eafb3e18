/*
 * Agent error codes, each counting up from base_index 25000.
 */
namespace tellalix.error_code
{
	public static class agent
	{
		public const short base_index = 25000;

		public const short invalid_auth = 25001;
		public const short not_found_user = 25002;
		public const short invalid_down_time = 25003;
	}
}
