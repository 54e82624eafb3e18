/// <summary>
/// Scout keys 366 and 860 to 863 match the first five of player_request_info_prop; 864 is found
/// only here.
/// </summary>
public enum game_scout_info_prop
{
	_use_money_value = 366,
	_add_true_rate_value = 860,
	_crew_max_get_money_value = 861,
	_crew_max_rental_event_value = 862,
	_meeting_part_no = 863,
	_rawticket_need_count = 864
}
