/// <summary>
/// What a cost is paid in; a default zero matches neither member.
/// </summary>
public enum EN_COST_TYPE
{
	Cost_Chip = 1,
	Cost_Cash = 2
}
