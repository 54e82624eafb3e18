using UnityEngine;
using System.Collections.Generic;


//Connection layer for sessions over the local network

public abstract class NetConnection : MonoBehaviour {    
    
	public enum SessionMode{Client, Server, OnlineAutoMatch, OnlineInvite};
	
	protected SessionMode _sessionMode;
	protected bool _isConnected = false;
	
	//methods
	public virtual string netID{get{return string.Empty;}}//fast!
	public virtual string serverNetID{get{return string.Empty;}}
	public bool isConnected{get{return _isConnected;}}
	public bool isServer{get{return _sessionMode == SessionMode.Server;}}
	public SessionMode sessionMode{get{return _sessionMode;}}
		
	public abstract bool StartSession(SessionMode smode);
	
	public abstract void CloseSession();
	
	public abstract void BlockIncomingConnections();

	//broadcast to all LAN peers
	public abstract void BroadcastMessageToEveryone(Component destObject, string functionName, string data, bool reliable);
	
	public abstract void SendMessageToServer(Component destObject, string functionName, string data, bool reliable);
	
	public abstract void SendMessageToOthers(Component destObject, string functionName, string data, bool reliable);	
}

public class NetConnectionUnityNetwork : NetConnection {

	//UnityNetwork options
	private const int kMaxNumPlayers = 4;
	private const int kConnectionPort = 25137;
	
	internal struct ConnectedNetPlayer {
		internal string ip;
		internal NetworkViewID nvid;
		internal NetworkPlayer networkplayer;
	}
	
	private LANBroadcastService _refLANBroadcastService;
	private string _localIP;
	private string _serverIP;
	private NetworkViewID _localNVID;
	private List<ConnectedNetPlayer> _connectedPlayers; 
	
	//attribs
	public override string netID{get{return _localIP;}}
	public override string serverNetID{get{return _serverIP;}}


	void Awake(){
		_connectedPlayers = new List<ConnectedNetPlayer>();
	}
	
	/// <summary>
	/// Returns a default NetworkViewID when no entry has this ip.
	/// </summary>
	public NetworkViewID GetConnectedNetworkViewID(string ip){
		foreach(ConnectedNetPlayer p in _connectedPlayers){
			if(p.ip == ip){
				return p.nvid;
			}
		}
		return new NetworkViewID();
	}
	
	[RPC]
	public void AddConnectedNetworkViewIDIfUnique(string ip, NetworkViewID nvid, NetworkPlayer nplayer){
		foreach(ConnectedNetPlayer p in _connectedPlayers){
			if(p.ip == ip){
				if(p.nvid != nvid){
					//handle unexpected ip reuse
					_connectedPlayers.Remove(p);
					// Leaves the loop right after Remove so the changed list is not enumerated
					// further.
					break;
				}else{
					//handle redunancy
					return;
				}
			}
		}
		//not found
		ConnectedNetPlayer p2;
		p2.ip = ip;
		p2.nvid = nvid;
		p2.networkplayer = nplayer;
		_connectedPlayers.Add(p2);
	}
	
	[RPC]
	public void RemoveConnectedNetworkViewIDIfUnique(string guid){
		foreach(ConnectedNetPlayer p in _connectedPlayers){
			if(p.networkplayer.guid == guid){
				// Drops that player's buffered RPCs so later joiners do not replay them.
				Network.RemoveRPCs(p.networkplayer);
				_connectedPlayers.Remove(p);
				return;
			}
		}
		//not found
	}
	
	public override bool StartSession(SessionMode smode){
		
		_sessionMode = smode;
		
		//always start the server for this layer, it will be shut down if nessesary
		_refLANBroadcastService = gameObject.GetComponent<LANBroadcastService>();
		_refLANBroadcastService.enabled = true;
		
		// Always false here, so only the LAN paths below run.
		bool isOnline = false;
		
		//stop whatever was being done earlier
		_refLANBroadcastService.StopBroadCasting();

		//start session now
		if(!IsLocalWifiAvailable() && !isOnline){
			//game should not be  allowed to start, ask user to go in settings to turn WiFi On
			return false;
		}
						
		//start the session on lan based on smode
		if(_sessionMode==SessionMode.Server){
			//init server
			NetworkConnectionError err = Network.InitializeServer (kMaxNumPlayers, kConnectionPort, !isOnline);
			
			//update maxnum in case it was changed by network manager
			Network.maxConnections = kMaxNumPlayers*2;
			
			if(err != NetworkConnectionError.NoError){
				return false;
			}
			
			//broadcast all network details (IP, port number
			if(!isOnline){
				//get the local network interface ip address
				_localIP = Network.player.ipAddress;
				_refLANBroadcastService.setLocalIP(_localIP);
				_refLANBroadcastService.StartAnnounceBroadCasting();
			}else{
			}
			
			_serverIP = _localIP;
			NetService.OnServerInitialized();
			
		}else{
			//init client (wait for discovery)
			_localIP = Network.player.ipAddress;
			_refLANBroadcastService.setLocalIP(_localIP);
			// Either OnServerAvailable joins a found host, or OnClientDecidedToStartServer makes
			// this device host.
			_refLANBroadcastService.StartSearchBroadCasting(new LANBroadcastService.delJoinServer(OnServerAvailable),new LANBroadcastService.delStartServer(OnClientDecidedToStartServer)); 
		}
		
		return true;
	}
	
	public override void CloseSession () {
		
		//bail if wifi is down
		if(!IsLocalWifiAvailable()){
			return;
		}
		
		// Removes the own entry and buffered RPCs before the link drops.
		RemoveConnectedNetworkViewIDIfUnique(Network.player.guid);
		
		_refLANBroadcastService.StopBroadCasting();
		
		Network.Disconnect();
	}
	
	public override void BlockIncomingConnections () {
		
		//no more discovery messages
		_refLANBroadcastService.StopBroadCasting();
		_refLANBroadcastService.enabled = false;
		
		//stop incoming connections
		Network.maxConnections = -1;
	}
	
	//used to check if device is connected to wifi or not
	public static bool IsLocalWifiAvailable(){
		
		// True only on a local area network; carrier data counts as no WiFi.
		bool localWifiAvailable =  (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)?true:false;
		return localWifiAvailable;
	}
		
	public void OnServerAvailable(string serverIP){
		//Lan Server has been discovered
		_serverIP = serverIP;
		
		//stop discovery mechanism for client
		_refLANBroadcastService.StopBroadCasting();
		Network.Connect(_serverIP, kConnectionPort);
	}
	
	public void OnClientDecidedToStartServer(){
		
		//1 - start the server
		_serverIP = _localIP;
		// From here isServer reports true.
		_sessionMode = SessionMode.Server;//swap to self server
		NetworkConnectionError err = Network.InitializeServer (kMaxNumPlayers, kConnectionPort, false);
		if(err != NetworkConnectionError.NoError){
			return;
		}
		
		//2 - stop the current broadcast
		_refLANBroadcastService.StopBroadCasting();
		//broadcast all network details (IP, port number
		_refLANBroadcastService.setLocalIP(_localIP);
		_refLANBroadcastService.StartAnnounceBroadCasting();

		NetService.OnServerInitialized();
	}

	private void OnServerInitialized(){
		//Server has been successfully Initialized
		if(_localNVID == NetworkViewID.unassigned){
			// Allocated once; an id already assigned is kept.
			_localNVID = Network.AllocateViewID();
		}
	}
	
	void OnPlayerConnected(NetworkPlayer nplayer){
		//client connected
		GameObject refMPmenu = GameObject.Find("/MultiplayerMenu");
		if(refMPmenu != null){
			refMPmenu.SendMessage("OnNetServerPlayerConnected", string.Empty);
		}
		
		//server sends info back to other clients
		SendMessageToOthers(this, "OnClientRecieveServerInfo", _serverIP, true);
		
		// AllBuffered so clients that join later also receive the server's entry.
		networkView.RPC("AddConnectedNetworkViewIDIfUnique", RPCMode.AllBuffered, _localIP, _localNVID, Network.player);
	}

	
	[RPC]
	public void OnClientRecieveServerInfo (string serverIP)
	{
		//ack back to the server to say you've got this message and got configured
		if(!_isConnected&&_localNVID==NetworkViewID.unassigned){
			
			_serverIP = serverIP;
			_isConnected = true;
			_localNVID = Network.AllocateViewID();
			networkView.RPC("AddConnectedNetworkViewIDIfUnique", RPCMode.AllBuffered,_localIP, _localNVID, Network.player);
			
			//client setup is done, *NOW* RPC calls can be made to server
			SendMessageToServer(this, "OnServerAckClientRecieveServerInfo", _localIP, true);			
		
			NetService.OnClientConnectedToServer(string.Empty);
		}
	}
	//----------------------
	private bool isOnline(){return false;}
	//----------------------
	
	void OnPlayerDisconnected(NetworkPlayer player){
		
		NetService.OnServerPlayerDisconnected(player.ipAddress);
		
		//remove the leaving player's RPCs on all peers
		if(Network.peerType!=NetworkPeerType.Disconnected){
			// While still a peer the removal is sent to everyone; once disconnected it is done
			// only locally.
			base.networkView.RPC("RemoveConnectedNetworkViewIDIfUnique", RPCMode.AllBuffered, player.guid);		
		}else{
			RemoveConnectedNetworkViewIDIfUnique(player.guid);
		}
	}
	
	//---this function is only called on server
	//rpc is called from client and received on server here
	[RPC]
	void OnServerAckClientRecieveServerInfo(string clientIP){
		_isConnected = true;
		NetService.OnServerPlayerConnected(clientIP);
	}
	//-------------------------
	void OnConnectedToServer () {
	}
	
	void OnDisconnectedFromServer()
	{
		_isConnected = false;
		_serverIP = string.Empty;
		
		//remove RPCs from local so they are not duplicated on reconnect
		try{
			// Any exception is ignored so the cleanup below still runs.
			Network.RemoveRPCs(Network.player);
		}catch{}
		
		_connectedPlayers.Clear();
		
		//stop searching for lost server bcast
		_refLANBroadcastService.StopBroadCasting();
		
		NetService.OnDisconnectedFromServer();
	}
	
	/// <summary>
	/// These three send as RPCs only when the target has a networkView and this device is a peer;
	/// otherwise the function is called locally.
	/// </summary>
	public override void BroadcastMessageToEveryone(Component destObject, string functionName, string data, bool reliable){
		if(destObject.networkView && Network.peerType!=NetworkPeerType.Disconnected){
			destObject.networkView.RPC(functionName, RPCMode.AllBuffered, data);
		}else{
			destObject.SendMessage(functionName, data, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public override void SendMessageToServer(Component destObject, string functionName, string data, bool reliable){
		if(destObject.networkView != null && Network.peerType!=NetworkPeerType.Disconnected){
			destObject.networkView.RPC(functionName, RPCMode.Server, data);
		}else{
			//perform local action
			destObject.SendMessage(functionName, data, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public override void SendMessageToOthers(Component destObject, string functionName, string data, bool reliable){
		if(destObject.networkView != null && Network.peerType!=NetworkPeerType.Disconnected){
			destObject.networkView.RPC(functionName, RPCMode.OthersBuffered, data);//send data to other clients
		}else{
			//perform local action
			destObject.SendMessage(functionName, data, SendMessageOptions.DontRequireReceiver);
		}
	}
	
}
