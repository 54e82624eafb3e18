/*
 * Class 396 and server 531, the same two keys that EREQ_INFO uses.
 */
namespace tellalix.protocol
{
	public enum EPLAYER_CUP_HISTORY_RANK_SUMMARY
	{
		CLASSNO = 396,
		SERVERID = 531
	}
}
