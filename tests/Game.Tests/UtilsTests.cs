using UnityEngine;
using Xunit;

public class UtilsTests
{
	[Fact]
	public void SteeringAngleIsZeroAheadPositiveToTheRightOfTheCarsHeading()
	{
		// A car heading along +X has its right axis along -Z.
		Vector3 right = new Vector3(0, 0, -1);
		Assert.Equal(0f, Utils.GetSignedXZAngle(new Vector3(1, 0, 0), right), 3);
		Assert.Equal(45f, Utils.GetSignedXZAngle(new Vector3(1, 0, -1).normalized, right), 3);
		Assert.Equal(-90f, Utils.GetSignedXZAngle(new Vector3(0, 0, 1), right), 3);
	}
}
