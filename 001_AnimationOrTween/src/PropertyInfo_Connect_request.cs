/// <summary>
/// Request property keys; STAGE_NO and STAGE_TYPE take the consecutive numbers 601 and 602.
/// </summary>
public enum PropertyInfo_Connect_request
{
	PLATFORM = 205,
	RACE_NO = 307,
	STAGE_NO = 601,
	STAGE_TYPE = 602,
	CLAN_EXIST_MISSION_INDEX = 618
}
