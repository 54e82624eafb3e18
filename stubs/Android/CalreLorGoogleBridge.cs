// Stands in for the Google Play games bridge, the Java class com.calrelor.api.CalreLorGoogleBridge
// that GooglePlayServiceHelper calls: an achievement unlock is shown as a line the host prints
// ("platform achievement: ID"), nothing more.
using UnityEngine;

namespace com.calrelor.api
{
	public static class CalreLorGoogleBridge
	{
		public static void GooglePlayGameAchieveMentsUnlock(string id) { PlayerLoop.Report("platform achievement: " + id); }
	}
}
