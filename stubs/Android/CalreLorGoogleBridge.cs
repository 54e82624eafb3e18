// Stands in for the Google Play games bridge, the Java class com.calrelor.api.CalreLorGoogleBridge
// that GooglePlayServiceHelper calls: an achievement unlock is recorded in Unlocked, nothing more.
using System.Collections.Generic;

namespace com.calrelor.api
{
	public static class CalreLorGoogleBridge
	{
		public static readonly List<string> Unlocked = new List<string>();

		public static void GooglePlayGameAchieveMentsUnlock(string id) { Unlocked.Add(id); }
	}
}
