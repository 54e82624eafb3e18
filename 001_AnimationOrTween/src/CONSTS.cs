/// <summary>
/// Enum with a single member, RESULT_SUCCESS, whose value is fixed at 1.
/// </summary>
public enum CONSTS
{
	RESULT_SUCCESS = 1
}
