/// <summary>
/// Answer property keys; PLAY_COUNT and REMAIN_SEC, 607 and 608, follow PLAYER_STAGE_CURRENT_PROP's
/// 605 and 606.
/// </summary>
public enum PropertyInfo_Answer_ls_to_gc
{
	MISSION_NO = 305,
	PLAY_COUNT = 607,
	REMAIN_SEC = 608
}
