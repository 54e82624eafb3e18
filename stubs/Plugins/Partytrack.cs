// Stand-in for the Partytrack SDK's Unity class (ad-install tracking). Nothing is sent anywhere: it keeps the
// app id, key, configuration and events it is given.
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

	public static readonly List<int> events = new List<int>();
	public static void sendEvent(int eventId) { events.Add(eventId); }
}
