/// <summary>
/// EQUIP_ENGINEER is 690, the same key as player_crew_set_info_prop._engineer_crew_no.
/// </summary>
public enum player_crew_set_info_key
{
	EQUIP_ENGINEER = 690
}
