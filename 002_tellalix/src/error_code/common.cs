/*
 * Shared result codes: small values 0, 1 and 3 sit beside system codes from 20001.
 */
namespace tellalix.error_code
{
	public static class common
	{
		public const short success = 1;
		public const short no_ext_data = 0;
		public const short invalid_platform = 3;

		public const short system_error = 20001;
		public const short mismatch_server_data = 20002;

		public const short internal_db_error = 20011;
		public const short link_was_already_activated = 20012;
	}
}
