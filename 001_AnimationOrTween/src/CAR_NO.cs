/// <summary>
/// Base car numbers (last digit 1) of the cars with localized model names. The hundreds digit is
/// the brand, and GarageDataManager.GetCarName looks these up only for brand 2; the thousands
/// digit is the grade.
/// </summary>
public enum CAR_NO
{
	KM_MORNING = 1201,
	KM_RAY = 1211,
	KM_PRIDE = 1221,
	KM_K3 = 2201,
	KM_SOUL = 2211,
	KM_K5 = 3201,
	KM_SPORTAGE = 3211,
	KM_K7 = 4201,
	KM_SORENTO = 4211,
	KM_K9 = 5201,
	KM_MOHAVE = 5211
}
