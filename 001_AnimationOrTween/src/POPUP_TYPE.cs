/// <summary>
/// Popup type numbers as int constants, running from 3 to 6 without gaps.
/// </summary>
public static class POPUP_TYPE
{
	public const int TRANSITION_TO_MAIN = 3;
	public const int TRANSITION_TO_CLANMAIN = 4;
	public const int TRANSITION_TO_SPECIALMISSION = 5;
	public const int UPDATE_AND_REFRESH = 6;
}
