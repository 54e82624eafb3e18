using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class UIHelpTests
{
	static UILabel Label(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<UILabel>();
	}

	static Transform Arrow(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		new GameObject("Arrow", typeof(UISprite)).transform.parent = go.transform;
		return go.transform;
	}

	[Fact]
	public void HelpPagesShowTheTextsOfTheLanguageFileAndTheRightArrowTurnsThePage()
	{
		var log = Host.Reset();
		Localization.instance.InitLoadTextAsset("default", new Dictionary<string, string>
		{
			{ "Korean", "<language><text key=\"HELP_GARAGE_TITLE\">차고</text></language>" },
			{ "English", "<language><text key=\"HELP_GARAGE_TITLE\">Garage</text><text key=\"HELP_GARAGE_PAGE1\">Pick a car.</text>"
				+ "<text key=\"HELP_GARAGE_PAGE2\">Tune it.</text></language>" },
		});
		GameObject go = new GameObject("Help");
		UIHelp help = go.AddComponent<UIHelp>();
		help.labelTitle = Label(go, "Title");
		help.labelContents = Label(go, "Contents");
		help.labelPage = Label(go, "Page");
		help.trPage = help.labelPage.transform;
		help.trLeftArrow = Arrow(go, "Left");
		help.trRightArrow = Arrow(go, "Right");

		help.Show(UIHelp.HELP_TITLE.GARAGE);
		Assert.Equal("Garage", help.labelTitle.text);
		Assert.Equal("Pick a car.", help.labelContents.text);
		Assert.Equal("1/6", help.labelPage.text);
		Assert.Equal(Color.gray, help.trLeftArrow.Find("Arrow").GetComponent<UISprite>().color);
		Assert.Contains("label Help/Title: Garage", log);
		Assert.Equal(1, Localization.instance.languageIndex);

		help.OnRight();
		Assert.Equal("2/6", help.labelPage.text);
		Assert.Equal("Tune it.", help.labelContents.text);
		help.OnRight();
		Assert.Equal("HELP_GARAGE_PAGE3", help.labelContents.text);
	}

	[Fact]
	public void AHelpIconOpensItsPagesAndTheFirstVisitToTheClanScreenOpensItsHelpOnce()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			UIMain main = Host.StartToMainMenu("racer");
			const string Help = "UI Root/Camera/Panel-HelpPopup";
			Assert.False(Host.Shown(Help, 0.1f));
			GameObject icon = new GameObject("HelpIcon", typeof(UISprite), typeof(HelpIconEventThrow));
			icon.transform.parent = main.transform;
			icon.GetComponent<HelpIconEventThrow>().helpTitle = UIHelp.HELP_TITLE.MESSAGE_BOX;
			PlayerLoop.Frame();

			Host.Tap("UI Root/Camera/Main(Clone)/HelpIcon");
			Assert.True(Host.Shown(Help, 1f));
			Assert.Contains("label " + Help + "/labelTitle: HELP_MESSAGE_BOX_TITLE", log);
			UIHelp help = GameObject.Find(Help).GetComponent<UIHelp>();
			help.OnRight();
			help.OnRight();
			Assert.Equal("2/2", help.labelPage.text);
			Assert.Equal("HELP_MESSAGE_BOX_PAGE2", help.labelContents.text);
			help.OnClose();
			PlayerLoop.Frame();
			Assert.False(help.gameObject.activeSelf);

			main.OnClanClick();
			Assert.True(Host.Shown(Help, 10f));
			Assert.Equal("HELP_CLAN_START_TITLE", help.labelTitle.text);
			Assert.True(RankData.instance.IsToolTipShow(RankData.ToolTipShow.TIP.CLAN_CREATE));
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
