/*
 * Checks that a server session starts on the LAN and that a car's synced state reaches its remote
 * copy in order. A game object carrying the net service, LAN broadcast and a network view hosts a
 * TCP server session. Two packets of one car's NetCarSync state are then passed by hand to a
 * second car's NetCarSync, the later one carrying an older timestamp. The event handler is removed
 * and the session closed in the finally block, even when an assert fails.
 */
using UnityEngine;
using Xunit;

public class LanTests
{
	[Fact]
	public void AServerSessionStartsOnTheLanAndACarsStateReachesItsRemoteCopyInOrder()
	{
		Host.Reset();
		// The multiplayer menu that would host the session: the service, its LAN discovery and a network view.
		GameObject menu = new GameObject("MultiplayerMenu", typeof(NetService), typeof(LANBroadcastService), typeof(NetworkView));
		bool initialized = false;
		// The handler is kept in a local so that the same delegate instance can be removed from
		// the static event in the finally block.
		NetService.NetEventHandlerNoArgs onInitialized = () => initialized = true;
		NetService.eventServerInitialized += onInitialized;
		try
		{
			Assert.True(NetService.StartSession(NetService.ConnectionMode.TCP, NetConnection.SessionMode.Server));
			// No loop is run before this check, so StartSession has to raise
			// eventServerInitialized before it returns.
			Assert.True(initialized);
			Assert.True(NetService.isServer);
			Assert.Equal(NetworkPeerType.Server, Network.peerType);
			Assert.Equal("127.0.0.1", NetService.netID);

			GameObject local = new GameObject("Car0", typeof(NetCarSync));
			local.transform.position = new Vector3(1, 2, 3);
			GameObject remote = new GameObject("Car1");
			// Only the remote car gets netIDHash 1; the local car keeps its default.
			remote.AddComponent<NetCarSync>().netIDHash = 1;
			NetWriteBitStream sent = new NetWriteBitStream();
			local.GetComponent<NetCarSync>().OnSerializeNetworkData(sent, new NetMessageInfo());

			NetReadBitStream received = new NetReadBitStream();
			received.Assign(sent.bytes, 0);
			remote.GetComponent<NetCarSync>().OnSerializeNetworkData(received, new NetMessageInfo { timestamp = 5 });
			local.transform.position = new Vector3(9, 9, 9);
			// Reset empties the write stream so the second packet starts at byte 0 instead of
			// following the first.
			sent.Reset();
			local.GetComponent<NetCarSync>().OnSerializeNetworkData(sent, new NetMessageInfo());
			received.Assign(sent.bytes, 0);
			// Timestamp 4 is older than the 5 already applied, so this packet arrives out of
			// order; the test expects the remote car to stay at (1,2,3), not move to (9,9,9).
			remote.GetComponent<NetCarSync>().OnSerializeNetworkData(received, new NetMessageInfo { timestamp = 4 });
			// Gives the remote copy 0.2 s of frames to act on the state it holds before its
			// position is read.
			PlayerLoop.Run(0.2f);
			Assert.Equal(new Vector3(1, 2, 3), remote.transform.position);
			Assert.Empty(PlayerLoop.Exceptions);
		}
		finally
		{
			NetService.eventServerInitialized -= onInitialized;
			NetService.CloseSession();
		}
	}
}
