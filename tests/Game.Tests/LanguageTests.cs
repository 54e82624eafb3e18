using UnityEngine;
using Xunit;

public class LanguageTests
{
	/// <summary>
	/// The platform language picks the server's language code at the start, the one GameOptionsUIManager
	/// lists (15301 English, 15303 Japanese, 15304 Chinese).
	/// </summary>
	[Theory]
	[InlineData("ja", 15303)]
	[InlineData("zh_TW", 15304)]
	[InlineData("pt", 15301)]
	public void TheStartTakesTheServerLanguageCodeFromThePlatformLanguage(string platformLanguage, int code)
	{
		Host.Reset();
		com.calrelor.api.CalreLorBridge.setLanguage(platformLanguage);
		using (GameServer server = Host.Server())
		{
			Host.StartAndTakeTheDownload();
			Assert.Equal(code, AuthConnector.languageCode);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
