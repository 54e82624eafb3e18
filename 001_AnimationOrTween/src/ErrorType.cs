/// <summary>
/// Result codes; 1, no error, is the answers' success value.
/// </summary>
public enum ErrorType
{
	eNO_ERROR = 1,
	ePLAYER_ALREADY_CLAN = 23503
}
