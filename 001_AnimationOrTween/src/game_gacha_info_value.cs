/// <summary>
/// Pay types run from 1 to 4. ICON_NEW has the same value 2 as PAY_TYPE_TROPHY, so turning 2 back
/// into a name may give either one.
/// </summary>
public enum game_gacha_info_value
{
	PAY_TYPE_COUPON_TICKET = 1,
	PAY_TYPE_TROPHY = 2,
	PAY_TYPE_CLOVER = 3,
	PAY_TYPE_COIN = 4,
	ICON_NEW = 2
}
