using UnityEngine;

/// <summary>
/// The in-app billing calls of the native plugin, by the platform names IABManager uses. Both sides
/// are CalreLorPluginAndroid's static methods under these names: on Android they reach the Java
/// bridge, and the iOS transaction calls are its empty "unity iap compatible" ones.
/// </summary>
public class CalreLorIABHelper
{
	public class android : CalreLorPluginAndroid
	{
		/// <summary>
		/// The store answers by UnitySendMessage to the object that carries IABManager.
		/// </summary>
		public static void IABInit(string base64PublicKey, bool isTest)
		{
			IABInit(IABManager.instance.gameObject.name, base64PublicKey, isTest);
		}
	}

	public class iOS : CalreLorPluginAndroid
	{
	}
}
