/// <summary>
/// One key, 15144, one above message_board_const's 15143.
/// </summary>
public enum message_const
{
	MESSAGE_INT256_ANER = 15144
}
