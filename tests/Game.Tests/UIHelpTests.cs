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
}
