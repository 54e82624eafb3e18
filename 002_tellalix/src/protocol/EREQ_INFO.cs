/*
 * Request keys; grade 365 and cost 366 match EGAME_CUP's limit grade and cost.
 */
namespace tellalix.protocol
{
	public enum EREQ_INFO
	{
		CAR_GRADE = 365,
		JOIN_COST = 366,
		CLASSNO = 396,
		SERVERID = 531
	}
}
