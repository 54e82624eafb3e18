/// <summary>
/// Only grades 4 and 5 are named; lower grades have no member.
/// </summary>
public enum player_car_grade_value
{
	GD_DIAMOND = 4,
	GD_RED_DIAMOND = 5
}
