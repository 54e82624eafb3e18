/// <summary>
/// Four crew slot keys in a row from 688 to 691; 690 also appears in player_crew_set_info_key.
/// </summary>
public enum player_crew_set_info_prop
{
	_driver_crew_no = 688,
	_mechanic_crew_no = 689,
	_engineer_crew_no = 690,
	_manager_crew_no = 691
}
