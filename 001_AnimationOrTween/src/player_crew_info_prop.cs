/// <summary>
/// Names the one key 697, just above the crew set keys 688 to 691.
/// </summary>
public enum player_crew_info_prop
{
	_game_crew_grade_no = 697
}
