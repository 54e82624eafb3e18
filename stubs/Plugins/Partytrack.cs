// Stand-in for the Partytrack SDK's Unity class (ad-install tracking). Nothing is sent anywhere: it keeps the
// app id, key and configuration it is given.
using System.Collections.Generic;

public class Partytrack
{
	public const string ClientID = "client_id";

	public static int appId { get; private set; }
	public static string appKey { get; private set; }
	public static readonly Dictionary<string, string> configuration = new Dictionary<string, string>();

	public static void start(int id, string key)
	{
		appId = id;
		appKey = key;
	}

	public static void setConfigure(string name, string value) { configuration[name] = value; }
}
