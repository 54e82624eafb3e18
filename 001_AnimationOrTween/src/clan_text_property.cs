/// <summary>
/// Two clan text keys, two apart: name 15107 and welcome 15109.
/// </summary>
public enum clan_text_property
{
	CLAN_TEXT_NAME = 15107,
	CLAN_TEXT_WELCOME = 15109
}
