/// <summary>
/// Short keys for request tables; nested CAR_NO uses 303, the key RaceManager reads car numbers
/// under.
/// </summary>
public static class PLAYER_REQUEST_INFO
{
	public const short COST = 366;
	public const short REQUEST_CARD_NO = 652;

	public enum REQUEST_CAR_INFO
	{
		CAR_NO = 303
	}
}
