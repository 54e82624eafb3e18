/// <summary>
/// Track road types, numbered from 1; a default zero matches no member.
/// </summary>
public enum EN_TRACK_ROAD
{
	Track_Left = 1,
	Track_Right = 2,
	Track_Crossing = 3
}
