/// <summary>
/// Nested POPUP_UI_TYPE enum holds one popup type, POPUP_UI_TYPE_FAILBONDUS_TIME, valued 53.
/// </summary>
public static class UIDefine
{
	public enum POPUP_UI_TYPE
	{
		POPUP_UI_TYPE_FAILBONDUS_TIME = 53
	}
}
