/// <summary>
/// DIFFICULT is key 201, the same number PropertyInfo_Player_mission_stage gives DIFFICULTY_LV.
/// </summary>
public enum PropertyInfo_Game_mission
{
	DIFFICULT = 201
}
