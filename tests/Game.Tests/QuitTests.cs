using UnityEngine;
using Xunit;

public class QuitTests
{
	const string Question = "label UI Root/Camera/Panel-Popup/choosePopup/Label-Desc: Quit the game?";

	internal static void BackKey()
	{
		Input.Press(KeyCode.Escape);
		PlayerLoop.Run(0.2f);
	}

	/// <summary>
	/// The main menu's back key closes the day's reward popup and the attendance panel first, then asks
	/// to quit: No stays, Yes quits.
	/// </summary>
	[Fact]
	public void TheBackKeyAsksBeforeQuittingNoStaysAndYesQuits()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Host.StartToMainMenu("racer");
			Assert.True(Host.Shown("UI Root/Camera/Main(Clone)/m_goDailyRewardPopup"));
			BackKey();
			BackKey();
			Assert.DoesNotContain(Question, log);
			BackKey();
			Assert.Contains(Question, log);
			PopupUIManager popup = GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>();
			popup.ClickChooseLeftBtn();
			PlayerLoop.Run(0.2f);
			Assert.False(PlayerLoop.QuitRequested);
			BackKey();
			popup.ClickChooseRightBtn();
			PlayerLoop.Run(1f);
			Assert.True(PlayerLoop.QuitRequested);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
