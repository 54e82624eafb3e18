/*
 * Client-side error codes with no base_index. Values fall in bands 10002, 10011–10013 and
 * 10021–10025, matching the auth and lobby name prefixes.
 */
namespace tellalix.error_code
{
	public static class client
	{
		public const short network_disabled			= 10002; 
		public const short auth_conn_timeout			= 10011; 
		public const short auth_login_timeout			= 10012; 
		public const short auth_login_deserialize_fail	= 10013; 
		public const short lobby_conn_timeout			= 10021; 
		public const short lobby_login_timeout			= 10022; 
		public const short lobby_login_deserialize_fail	= 10023; 
		public const short lobby_req_timeout			= 10024; 
		public const short lobby_req_deserialize_fail	= 10025; 
	}
}
