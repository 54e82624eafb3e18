using com.unity3d.player;
using UnityEngine;
using Xunit;

public class CalreLorUPlusStoreHelperTests
{
	[Fact]
	public void InstanceMakesTheNamedObjectOnceAndANativeCallbackReachesItsEventNextFrame()
	{
		Host.Reset();
		CalreLorUPlusStoreHelper helper = CalreLorUPlusStoreHelper.Instance;
		Assert.Same(helper, CalreLorUPlusStoreHelper.Instance);
		string error = null;
		helper.lguIABonErrorEvent += message => error = message;
		UnityPlayer.UnitySendMessage("CalreLorUPlusStoreHelper", "lguIABonError", "E42");
		Assert.Null(error);
		PlayerLoop.Frame();
		Assert.Equal("E42", error);
	}
}
