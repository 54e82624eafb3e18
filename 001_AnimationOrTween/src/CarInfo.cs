public static class CarInfo
{
	/// <summary>
	/// The car's level and its level limit, the raw keys 324 and 325 that the garage's other tuning
	/// check (RequestTuningCarInfo) reads: tuning stops where the two are equal.
	/// </summary>
	public enum Property
	{
		CAR_ACCEL = 324,
		CAR_HANDLE = 325
	}
}
