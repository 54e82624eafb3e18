/// <summary>
/// DIFFICULTY_LV is key 201, the same number PropertyInfo_Game_mission gives DIFFICULT.
/// </summary>
public enum PropertyInfo_Player_mission_stage
{
	DIFFICULTY_LV = 201
}
