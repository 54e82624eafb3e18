using UnityEngine;
using Xunit;

public class BackKeyTests
{
	[Fact]
	public void EscapeCallsEachOpenScreenOnceAndNothingWhileTheKeyIsDisabled()
	{
		Host.Reset();
		int calls = 0;
		BackKeyEventHandler.OnBackKeyEvent screen = () => calls++;
		BackKeyEventHandler.instance.onBackKeyEvent += screen;
		Input.Press(KeyCode.Escape);
		PlayerLoop.Frame();
		PlayerLoop.Frame();
		Assert.Equal(1, calls);

		BackKeyEventHandler.isEnableBackKey = false;
		Input.Press(KeyCode.Escape);
		PlayerLoop.Frame();
		BackKeyEventHandler.isEnableBackKey = true;
		BackKeyEventHandler.instance.onBackKeyEvent -= screen;
		Input.Press(KeyCode.Escape);
		PlayerLoop.Frame();
		Assert.Equal(1, calls);
	}
}
