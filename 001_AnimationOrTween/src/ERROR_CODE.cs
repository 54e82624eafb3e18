/*
 * Server error codes for clan car rental and for splitting a car.
 */
namespace tellalix.autogen
{
	public enum ERROR_CODE
	{
		CLAN_CAR_RENT_NO_SELECT_CAR = 23523,
		SPLIT_CAR_NEED_NEW_CAR = 23801,
		SPLIT_CAR_MUST_HAVE_A_CAR = 23802
	}
}
