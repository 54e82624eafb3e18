/// <summary>
/// Four gacha kinds numbered 1 to 4, so 0 has no name.
/// </summary>
public enum player_gacha_info_key
{
	GACHA_COUPON = 1,
	GACHA_PREMIUM = 2,
	GACHA_CHOROQ = 3,
	GACHA_KIA = 4
}
