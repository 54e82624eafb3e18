/*
 * Answer keys: 396 also appears in EREQ_INFO and the history summary, 533 in EPLAYER_CUP_RANK.
 */
namespace tellalix.protocol
{
	public enum EANSWER_INFO
	{
		CLASSNO = 396,
		REMIAN_COUNT = 533,
		GOAL_CONDITION_ID = 15235
	}
}
