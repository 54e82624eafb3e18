/// <summary>
/// One member, LOGIN_ID, sharing value 403 with TEXT_TYPE.TEXT_KEY_NICK_NAME.
/// </summary>
public enum TextType
{
	LOGIN_ID = 403
}
