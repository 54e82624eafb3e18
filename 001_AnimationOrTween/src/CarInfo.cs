public static class CarInfo
{
	public enum Property
	{
		CAR_ACCEL = 327,
		CAR_HANDLE = 328
	}
}
