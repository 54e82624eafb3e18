using com.calrelor.api;
using UnityEngine;
using Xunit;

public class PushTests
{
	[Fact]
	public void TurningThePushToggleOffInTheOptionsReachesThePlatformWhenTheOptionsClose()
	{
		var log = Host.Reset();
		using (GameServer server = Host.Server())
		{
			try
			{
				UIMain main = Host.StartToMainMenu("racer");
				Assert.True(PlayerLoop.RunUntil(() => log.Contains("label UI Root/Camera/Main(Clone)/m_lbMessageBadgeCnt: 5"), 10));
				GameOptionsUIManager options = GameObject.Find("UI Root").transform.Find("Camera/GameOptions").GetComponent<GameOptionsUIManager>();
				// The toggles the scene wires to the options' fields.
				options.toggleCommon = Toggle(options, "toggleCommon");
				options.togglePush = Toggle(options, "togglePush");
				options.toggleLanguage = new UIToggle[8];
				for (int i = 0; i < 8; i++) options.toggleLanguage[i] = Toggle(options, "toggleLanguage" + i);

				main.onOptionButtonClicked();
				PlayerLoop.Run(0.5f);
				options.toggleCommon.value = true;
				options.OnCommonlTab();
				Assert.True(options.togglePush.value);

				Host.Tap("UI Root/Camera/GameOptions/togglePush");
				Assert.True(CalreLorBridge.isPushEnabled());
				options.OnClose();
				PlayerLoop.Run(0.5f);
				Assert.Empty(PlayerLoop.Exceptions);
				Assert.False(options.togglePush.value);
				Assert.False(CalreLorBridge.isPushEnabled());
				Assert.False(options.gameObject.activeSelf);
				Assert.Empty(PlayerLoop.Exceptions);
			}
			finally
			{
				CalreLorBridge.setPushEnabled(true);
			}
		}
	}

	static UIToggle Toggle(GameOptionsUIManager options, string name)
	{
		GameObject go = new GameObject(name, typeof(BoxCollider), typeof(UIToggle));
		go.transform.parent = options.transform;
		return go.GetComponent<UIToggle>();
	}
}
