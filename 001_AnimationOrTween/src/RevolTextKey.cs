/// <summary>
/// Two clan text keys, CLAN_NAME and CLAN_WELCIME, as fixed int values.
/// </summary>
public enum RevolTextKey
{
	CLAN_NAME = 15107,
	CLAN_WELCIME = 15109
}
