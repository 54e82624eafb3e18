// Stand-in for LANBroadcastService, the community script that finds a game host on the local network by UDP
// broadcasts. Here the "network" is this one process: a service that announces makes its IP known to the
// services searching; a search finds an announcing host and joins it, or, after searchSeconds of game time
// with none, calls on the client to start a server itself.
using System.Collections.Generic;
using UnityEngine;

public class LANBroadcastService : MonoBehaviour
{
	public delegate void delJoinServer(string serverIP);
	public delegate void delStartServer();

	static readonly List<LANBroadcastService> announcing = new List<LANBroadcastService>();

	public float searchSeconds = 3f;
	string localIP = "127.0.0.1";
	delJoinServer onJoin;
	delStartServer onStart;
	float searchUntil = -1f;

	public void setLocalIP(string ip) { localIP = ip; }

	public void StartAnnounceBroadCasting()
	{
		StopBroadCasting();
		announcing.Add(this);
	}

	public void StartSearchBroadCasting(delJoinServer joinServer, delStartServer startServer)
	{
		StopBroadCasting();
		onJoin = joinServer;
		onStart = startServer;
		searchUntil = Time.time + searchSeconds;
	}

	public void StopBroadCasting()
	{
		announcing.Remove(this);
		onJoin = null;
		onStart = null;
		searchUntil = -1f;
	}

	void Update()
	{
		if (searchUntil < 0f) return;
		announcing.RemoveAll(s => s == null || !s.enabled);
		delJoinServer join = onJoin;
		delStartServer start = onStart;
		if (announcing.Count > 0) { StopBroadCasting(); join(announcing[0].localIP); }
		else if (Time.time >= searchUntil) { StopBroadCasting(); start(); }
	}

	void OnDestroy() { StopBroadCasting(); }
}
