using Party;
using UnityEngine;
using Xunit;

public class PartytrackDataTests
{
	[Fact]
	public void AnEventSentOnceCountsAsPlayedAfterARestartUntilTheFilesAreDeleted()
	{
		Host.Reset();
		Assert.False(PartytrackData.instance.IsItPlayedBefore(PartytrackData.Activity.FIRST_CUP_ENTER));
		PartytrackPlugIn.SendEvent(PartytrackData.Activity.FIRST_CUP_ENTER);

		PlayerLoop.Reset();
		Assert.True(PartytrackData.instance.IsItPlayedBefore(PartytrackData.Activity.FIRST_CUP_ENTER));
		Assert.False(PartytrackData.instance.IsItPlayedBefore(PartytrackData.Activity.FIRST_CLAN_ENTER));

		PartytrackData.DeleteAllFiles();
		Assert.False(PartytrackData.instance.IsItPlayedBefore(PartytrackData.Activity.FIRST_CUP_ENTER));
	}
}
