/// <summary>
/// One request message key, 780, one below the message box reward flag 781.
/// </summary>
public enum player_request_prop_info_key
{
	PLAYER_REQUEST_MESSAGE_NO = 780
}
