/// <summary>
/// One crew level key, 685, a few below the crew set keys 688 to 691.
/// </summary>
public enum player_crew_info_key
{
	CREW_LEVEL = 685
}
