/// <summary>
/// The nested Ids enum holds one property key, crew_level, numbered 685.
/// </summary>
public static class PropConstant
{
	public enum Ids
	{
		crew_level = 685
	}
}
