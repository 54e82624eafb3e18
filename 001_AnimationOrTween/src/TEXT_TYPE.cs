/// <summary>
/// One text key, TEXT_KEY_NICK_NAME, sharing value 403 with TextType.LOGIN_ID.
/// </summary>
public enum TEXT_TYPE
{
	TEXT_KEY_NICK_NAME = 403
}
