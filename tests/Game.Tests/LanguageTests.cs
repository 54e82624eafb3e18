using UnityEngine;
using Xunit;

public class LanguageTests
{
	/// <summary>
	/// The platform language picks the server's language code, the one GameOptionsUIManager lists
	/// (15301 English, 15303 Japanese, 15304 Chinese).
	/// </summary>
	[Theory]
	[InlineData("ja", 15303)]
	[InlineData("zh_TW", 15304)]
	[InlineData("pt", 15301)]
	public void CheckAssetBundleTakesTheServerLanguageCodeFromThePlatformLanguage(string platformLanguage, int code)
	{
		Host.Reset();
		// The platform's language, as the sign-in bridge stand-in reports it through getLanguage.
		com.calrelor.api.CalreLorBridge.setLanguage(platformLanguage);
		GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
		// What follows the mapping (the bundle list, its dialogs) is not this test's part.
		Record.Exception(new System.Action(gm.CheckAssetBundle));
		Assert.Equal(code, AuthConnector.languageCode);
	}
}
