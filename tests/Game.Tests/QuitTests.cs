using UnityEngine;
using Xunit;

public class QuitTests
{
	const string Quit = "label UI Root/Camera/Panel-Popup/choosePopup/Label-Title: Quit";

	[Fact]
	public void TheBackKeyAsksBeforeQuittingAndAServerEmergencyQuitsAtTheTitle()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			Host.StartToMainMenu("racer");
			PopupUIManager popup = GameObject.Find("UI Root/Camera/Panel-Popup").GetComponent<PopupUIManager>();
			// The main menu's panels that the prefab holds closed are open placeholders here: each
			// back key closes one of them before the quit question.
			for (int i = 0; i < 4 && !log.Contains(Quit); i++)
			{
				Input.Press(KeyCode.Escape);
				PlayerLoop.Run(0.2f);
			}
			Assert.Contains(Quit, log);
			popup.ClickChooseLeftBtn();
			PlayerLoop.Run(0.2f);
			Assert.False(PlayerLoop.QuitRequested);
			Input.Press(KeyCode.Escape);
			PlayerLoop.Run(0.2f);
			popup.ClickChooseRightBtn();
			PlayerLoop.Run(1f);
			Assert.True(PlayerLoop.QuitRequested);
		}

		log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			server.EmergencyMessage = "Closed for maintenance.";
			PlayerLoop.Start("Splash");
			Host.Shown("UI/Camera/Panel/Btn-Start");
			Host.Tap("UI/Camera/Panel/Btn-Start");
			Assert.True(PlayerLoop.RunUntil(() => log.Exists(l => l.EndsWith(": Closed for maintenance.")), 20));
			GameObject.Find("UI/Camera/Panel/Dialog").GetComponent<InitialDialogController>().OnClick(DialogController.ButtonEventType.Yes);
			Assert.True(PlayerLoop.QuitRequested);
			Assert.Empty(PlayerLoop.Exceptions);
		}
	}
}
