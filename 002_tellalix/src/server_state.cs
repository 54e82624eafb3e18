/*
 * Names the six server states by short code and turns a code back into its lowercase name.
 */
using System.Collections.Generic;

namespace tellalix {
public static class server_state
{	
    public const short offline = 0;
    public const short normal = 1;
    public const short busy = 2;
    public const short maintenance = 3;
    public const short terminating = 4;
    public const short terminated = 5;
	private static Dictionary<short, string> names = new Dictionary<short, string>();

	/// <summary>
	/// Fills the name table on the first call; a code outside 0 to 5 throws KeyNotFoundException.
	/// </summary>
	public static string KeyToString(short key)
	{
		if (names.Count == 0) {
			names[0] = "offline";
			names[1] = "normal";
			names[2] = "busy";
			names[3] = "maintenance";
			names[4] = "terminating";
			names[5] = "terminated";
		}
		return names[key];
	}
}
}
