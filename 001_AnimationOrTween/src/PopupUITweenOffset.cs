public enum PopupUITweenOffset
{
	ERROR_MAIN_MISSION = 3,
	CAR_SPLIT = 4
}
