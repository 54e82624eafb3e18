/// <summary>
/// One message number key, 15143, one below message_const's 15144.
/// </summary>
public enum message_board_const
{
	MESSAGE_INT256_NO = 15143
}
