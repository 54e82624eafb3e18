public enum PopupUITweenOffset
{
	ERROR_MAIN_MISSION = 3,
	// The break popup, numbered as Common.PopupType.POPUP_BREAK_CAR, apart from the garage's build
	// popup (PopupState.STATE_BUILD_CAR), whose answer the same handler takes.
	CAR_SPLIT = 14
}
