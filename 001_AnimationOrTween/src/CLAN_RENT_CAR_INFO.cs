/// <summary>
/// Enum with a single member, CAR_NO, whose value is fixed at 555.
/// </summary>
public enum CLAN_RENT_CAR_INFO
{
	CAR_NO = 555
}
