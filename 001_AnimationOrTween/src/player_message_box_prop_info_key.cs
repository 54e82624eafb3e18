/// <summary>
/// One reward flag key, 781, next to player_request_prop_info_key's 780.
/// </summary>
public enum player_message_box_prop_info_key
{
	PLAYER_MESSAGE_BOX_REWARD_FLAG = 781
}
