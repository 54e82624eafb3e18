/// <summary>
/// Cup info property key, 365, of the minimum car grade limit.
/// </summary>
public enum CupInfoPropType
{
	_CPROP_MIN_CAR_GRADE_LIMIT = 365
}
