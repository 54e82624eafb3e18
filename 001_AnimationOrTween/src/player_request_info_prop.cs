/// <summary>
/// Request keys 366 and 860 to 863 match game_scout_info_prop; 865 to 867 follow, skipping 864.
/// </summary>
public enum player_request_info_prop
{
	_use_money_value = 366,
	_add_true_rate_value = 860,
	_crew_max_get_money_value = 861,
	_crew_max_rental_event_value = 862,
	_meeting_part_no = 863,
	_scout_add_receive_count = 865,
	_free_coin_value = 866,
	_crew_no = 867
}
