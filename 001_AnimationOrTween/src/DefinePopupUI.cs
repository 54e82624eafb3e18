public static class DefinePopupUI
{
	/// <summary>
	/// Kept clear of the PopupUIManager.TYPE values, which change the popup's look.
	/// </summary>
	public enum POPUP_TYPE
	{
		NONE = 0,
		CHECK = 3,
		SHOW_ERROR = 4,
		GEM_SHOP = 5,
		MAIN_EVENT_POLLING = 6,
		LOGOUT = 7,
		LEAGUE_JOIN_REQUEST = 8,
		QUIT_APPLICATION = 9
	}
}
