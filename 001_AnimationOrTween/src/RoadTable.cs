/// <summary>
/// Three road kinds, numbered 1 to 3: boost, down and mixed.
/// </summary>
public enum RoadTable
{
	BOOST_ROAD = 1,
	DOWN_ROAD = 2,
	MIXED_ROAD = 3
}
