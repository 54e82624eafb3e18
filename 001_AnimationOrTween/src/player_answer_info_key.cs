/// <summary>
/// One reward item key, 15235, shared with achieve_info_prop and EANSWER_INFO.
/// </summary>
public enum player_answer_info_key
{
	PLAYER_ANSWER_REAL_REWARD_ITEM_NO = 15235
}
