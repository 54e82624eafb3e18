/*
 * Authentication error codes numbered upward from base_index 21000, from 21001 through 21011.
 * player_state_blocked here is 21004, unrelated to pval.player_state_blocked, which is 10.
 */
namespace tellalix.error_code
{
	public static class auth
	{
		public const short base_index = 21000;

		public const short under_maintenance = 21001;
		public const short client_version_is_mismatch = 21002;
		public const short cannot_find_player = 21003;
		public const short player_state_blocked = 21004;
		public const short invalid_access_token = 21005;
		public const short lost_session = 21006;
		public const short invalid_auth_value = 21007;
		public const short cannot_add_new_player = 21008;
		public const short cannot_find_ideal_lobby_server = 21009;
		public const short no_availale_lobby_server = 21010;
		public const short cannot_activate_lobby_server = 21011;
	}
}
