/*
 * Checks the cup's help popup for a registered player. The cup button opens it on the first visit
 * at page 1 of 2, the arrows turn its pages, and closing it hides it and marks the challenge
 * tooltip as shown. The cup's help icon then opens it again at page 1.
 */
using UnityEngine;
using Xunit;

public class UIHelpTests
{
	/// <summary>
	/// The cup's first visit opens its help once, whose arrows turn the pages; the cup's help icon opens
	/// it again.
	/// </summary>
	[Fact]
	public void TheFirstVisitToTheCupOpensItsHelpOnceAndItsHelpIconOpensItAgain()
	{
		Host.Reset();
		using (GameServer server = Host.Server())
		{
			CupTests.Register(server, 8);
			Host.StartRegistered().onCupButtonClicked();
			const string Help = "UI Root/Camera/Panel-HelpPopup";
			Assert.True(Host.Shown(Help, 10f));
			UIHelp help = GameObject.Find(Help).GetComponent<UIHelp>();
			Assert.Equal("HELP_CUP_MAIN_TITLE", help.labelTitle.text);
			Assert.Equal("1/2", help.labelPage.text);
			// The left arrow is gray on page 1, where there is no page before.
			Assert.Equal(Color.gray, help.trLeftArrow.Find("Arrow").GetComponent<UISprite>().color);
			help.OnRight();
			// Pressing right twice on a two-page help still ends on 2/2.
			help.OnRight();
			Assert.Equal("2/2", help.labelPage.text);
			Assert.Equal("HELP_CUP_MAIN_PAGE2", help.labelContents.text);
			help.OnClose();
			PlayerLoop.Run(0.5f);
			Assert.False(help.gameObject.activeSelf);
			Assert.True(RankData.instance.IsToolTipShow(RankData.ToolTipShow.TIP.CHALLENGE));

			Host.Tap("UI Root/Camera/UIChallengeCup(Clone)/m_goHelp");
			Assert.True(Host.Shown(Help, 1f));
			Assert.Equal("1/2", help.labelPage.text);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
