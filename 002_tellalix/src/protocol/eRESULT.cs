/*
 * Protocol result codes, with success as the only one defined.
 */
namespace tellalix.protocol
{
	public enum eRESULT
	{
		/// <summary>
		/// default(eRESULT) is 0, which is not SUCC.
		/// </summary>
		SUCC = 1
	}
}
