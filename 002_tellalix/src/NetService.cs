using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One handler both writes and reads through the same Serialize calls, so the call order is the
/// wire layout and must match on both ends.
/// </summary>
public abstract class NetBitStream
{
    internal bool _isWriting;
    public bool isWriting{get{return _isWriting;}}

    public abstract void Serialize(ref float val);
    public abstract void Serialize(ref int val);
    public abstract void Serialize(ref Vector3 val);
    public abstract void Serialize(ref Quaternion val);
}

public class NetWriteBitStream : NetBitStream
{
	private byte[] _bytes;
	private int _index;

	//Writing buffers.
	//Don't delete these, because that would result in GC
	private float[] _oneFloatArray;
	private float[] _oneVector3Array;
	private float[] _oneQuatArray;
	private int[] _oneIntArray;
	
	public NetWriteBitStream(){
		_bytes = new byte[256];//autoresizes if the buffer gets full
		_index = 0;	
		_oneFloatArray = new float[1];
		_oneVector3Array = new float[3];
		_oneQuatArray = new float[4];
		_oneIntArray = new int[1];
		
		_isWriting= true;
	}
	
	/// <summary>
	/// Keeps the buffer and its old bytes, so readers must use size and not bytes.Length.
	/// </summary>
	public void Reset(){
		_index = 0;
	}
	
	//utility accessors
	public byte[] bytes{get{return _bytes;}}
	public int size{get{return _index;}}
	
	//automatically resize the buffer
	void ResizeIfNecessary(int size){
		// Grows only once per call, which is enough because one write is at most 16 bytes and the
		// buffer starts at 256; e.g. 256 becomes 512.
		if(size + _index > _bytes.Length){
			byte[] newBuffer = new byte[_bytes.Length * 2];
			System.Buffer.BlockCopy(_bytes, 0, newBuffer, 0, _bytes.Length);
			_bytes = newBuffer;
		}
	}
	
	public override void Serialize(ref float val)
	{
		int numBytes = 4;
		ResizeIfNecessary(numBytes);
		
		_oneFloatArray[0] = val;
		// BlockCopy stores raw bytes in machine order and the reader decodes with BitConverter in
		// the same order, so both peers must share byte order.
		System.Buffer.BlockCopy(_oneFloatArray, 0, _bytes, _index, numBytes);
		_index += numBytes;
	}
	
	public override void Serialize(ref int val)
	{
		int numBytes = 4;
		ResizeIfNecessary(numBytes);
		
		_oneIntArray[0] = val;
		System.Buffer.BlockCopy(_oneIntArray, 0, _bytes, _index, numBytes);
		_index += numBytes;
	}
	
	public override void Serialize(ref Vector3 val)
	{
		int numBytes = 12;
		ResizeIfNecessary(numBytes);
		
		_oneVector3Array[0] = val.x;
		_oneVector3Array[1] = val.y;
		_oneVector3Array[2] = val.z;
		System.Buffer.BlockCopy(_oneVector3Array, 0, _bytes, _index, numBytes);
		_index += numBytes;
	}
	
	public override void Serialize(ref Quaternion val)
	{
		int numBytes = 16;
		ResizeIfNecessary(numBytes);
		
		_oneQuatArray[0] = val.x;
		_oneQuatArray[1] = val.y;
		_oneQuatArray[2] = val.z;
		_oneQuatArray[3] = val.w;
		System.Buffer.BlockCopy(_oneQuatArray, 0, _bytes, _index, numBytes);
		_index += numBytes;
	}
};

public class NetReadBitStream : NetBitStream
{
	private int _index;//tracks how much of the bitstream has been read so far.
	private byte[] _bytes;
	
	public NetReadBitStream(){
		_index = 0;
		_bytes = null;
		_isWriting = false;
	}
	
	/// <summary>
	/// Measured against the whole array, and Assign must run first or _bytes is null.
	/// </summary>
	public bool isEof{ get{ return _index >= _bytes.Length; } }
	
	//called before each Serialize, only used by deserializers
	public void Assign(byte[] bytes, int startIndex){
		_bytes = bytes;
		_index = startIndex;
	}
	
	public override void Serialize(ref float val)
	{
		// No own bounds check; reading past the end throws from BitConverter.
		val = System.BitConverter.ToSingle(_bytes, _index);
		_index += 4;
	}
	

	public override void Serialize(ref int val)
	{
		val = System.BitConverter.ToInt32(_bytes, _index);
		_index += 4;
	}
	
	public override void Serialize(ref Vector3 val)
	{
		Serialize(ref val.x);
		Serialize(ref val.y);
		Serialize(ref val.z);
	}
		
	public override void Serialize(ref Quaternion val)
	{
		// Same x, y, z, w order as the 16 bytes written above.
		Serialize(ref val.x);
		Serialize(ref val.y);
		Serialize(ref val.z);
		Serialize(ref val.w);
	}
	
};

public class NetMessageInfo
{
	public int timestamp;	//clock state
	
	public string senderGameKitId; //not used in this lib ...
	public int senderNetIDHash;
	
	//member methods
	public NetMessageInfo(){
		timestamp = 0;
		senderGameKitId = string.Empty;
		senderNetIDHash = 0;
	}
};

//used to make sure data is sent and received in the correct order even if the messages themselves are redundant or received out of order
internal class NetDataPipe
{
	private const int kPipeCapacity = 8;
	
	private int _readPtr;//next data out
	private int _writePtr;//next data in
					
	private State[] _roundBuffer = new State[kPipeCapacity];

	private void IncPtr(ref int ptr)
	{
		ptr++;
		if(ptr>=kPipeCapacity){
			ptr = 0;
		}
	}
	
	internal void PutState(State state)
	{		
		_roundBuffer[_writePtr] = state;
		
		IncPtr(ref _writePtr);
		
		// When the write pointer catches the read pointer the ring is full, so the 4 oldest states
		// are skipped; e.g. 8 puts with no gets leaves readPtr 4, writePtr 0 and 4 states queued.
		if(_writePtr == _readPtr){
			for(int i=0; i<4; ++i)
			{
				IncPtr(ref _readPtr);
			}
		}
	}
	
	internal bool GetState(ref State state)
	{	
		// Equal pointers always mean empty, so at most 7 states are ever waiting before a put
		// forces the skip.
		if(_readPtr == _writePtr){
			return false;
		}
		
		state = _roundBuffer[_readPtr];
		
		IncPtr(ref _readPtr);
		
		return true;
	}
		
	public int GetNumStates(){
		
		int val = 0;
		if(_writePtr>=_readPtr)
		{
			val = _writePtr-_readPtr;
		}else{
			// Wrapped case, e.g. readPtr 6, writePtr 2 gives 8 - (6 - 2) = 4 states.
			val = kPipeCapacity - (_readPtr - _writePtr);
		}
		
		return val;
	}
};

public class NetService : MonoBehaviour
{
	//--- Static delegates, can be used in modules ---//
	public delegate void NetEventHandlerNoArgs();
	public delegate void NetEventHandlerWithID(string netID);

	//---static parameters ---//
	public enum ConnectionMode{TCP, GameKit, OnlineAutoMatch, OnlineInvite};//also know as transport
	private static ConnectionMode _connectionMode = ConnectionMode.TCP;
	public static ConnectionMode connectionMode { get { return _connectionMode; } }
	
	private static NetConnection _connection;
	/// <summary>
	/// With no connection these report Server mode, empty ids and hash 0.
	/// </summary>
	public static  NetConnection.SessionMode sessionMode { get { return (_connection != null)?_connection.sessionMode:NetConnection.SessionMode.Server; } }
	public static string netID    { get { return (_connection != null)?_connection.netID : string.Empty; } }
	/// <summary>
	/// Hash of the local netID string; an entity with the same hash counts as local.
	/// </summary>
	public static int netIDHash     { get { return (_connection != null)?_connection.netID.GetHashCode() : 0;} }
	public static string serverNetID   { get { return (_connection != null)?_connection.serverNetID : string.Empty; } }
	
	public static bool isServer   { get { return (_connection != null)?_connection.isServer : false;} }
	public static bool isConnected{ get { return (_connection != null)?_connection.isConnected : false;} }
	
	public static NetConnection connection{ get{ return _connection; }}
	
	private static List<NetMonoBehaviour> _localNetworkEntities;
	private static List<NetMonoBehaviour> _remoteNetworkEntities;
	
	public static int _fixedUpdateTick;
	
	//events
	public static event NetEventHandlerNoArgs eventServerInitialized;
	public static event NetEventHandlerWithID eventServerPlayerConnected;
	public static event NetEventHandlerWithID eventServerPlayerDisconnected;
	public static event NetEventHandlerWithID eventClientConnectedToServer; // raised when this client has joined the game
	public static event NetEventHandlerNoArgs eventDisconnectedFromServer; // raised on clients when they are disconnected from the server
	
	//server handling routines
	public static void OnServerInitialized ()
	{
		if(eventServerInitialized!=null){
			eventServerInitialized();
		}
	}
	
	//client handling routines
	public static void OnDisconnectedFromServer ()
	{
		if(eventDisconnectedFromServer != null){
			eventDisconnectedFromServer();
		}
	}
	
	//---Called if Server is Running ---//
	public static void OnServerPlayerConnected (string netID)
	{
		if(eventServerPlayerConnected != null){
			eventServerPlayerConnected(netID);
		}
	}
	
	public static void OnServerPlayerDisconnected (string netID)
	{
		if(eventServerPlayerDisconnected != null){
			eventServerPlayerDisconnected(netID);
		}
	}
	
	public static void OnClientConnectedToServer (string netID)
	{
		if(eventClientConnectedToServer != null){
			eventClientConnectedToServer(netID);
		}
	}
	
	//================SINGLETON===============
	
	private static NetService _instance;
	
	//================Start & Destroy routines=================//
	void Awake(){
		//singleton case
		if(_instance == null){
			_instance = this;
			//initializing all static members here
			_fixedUpdateTick = 0;
			_localNetworkEntities = new List<NetMonoBehaviour>();
			_remoteNetworkEntities = new List<NetMonoBehaviour>();
		}
	}
	
	void StartNetworkUpdate()
	{
	}
	
	void OnDestroy ()
	{
	}

	//use the flags on what kind of communication you'd like to start
	public static bool StartSession(ConnectionMode cmode, NetConnection.SessionMode smode)
	{
		//get the connection as specified
		_connectionMode = cmode;
		GameObject.Destroy(_connection);
		// Needs a NetService that has run Awake, since _instance supplies the GameObject.
		_connection = _instance.gameObject.AddComponent<NetConnectionUnityNetwork>() as NetConnectionUnityNetwork;
		return _connection.StartSession(smode);
	}	

	public static void CloseSession () {
		if(_connection != null){
			_connection.CloseSession();
		}
	}

	/// <summary>
	/// Needs StartSession first, because _connection is used without a null check.
	/// </summary>
	public static void BlockIncomingConnections (){
		
		//stop incoming connections
		_connection.BlockIncomingConnections();		
	}
	
	public static void RegisterNetEntity(NetMonoBehaviour netEntity)
	{	
		//register the object to be serialized and deserialized during the session
		List<NetMonoBehaviour> list = _remoteNetworkEntities;
		// The list is chosen from netIDHash at call time, so the hash must be set before the
		// entity is enabled and left unchanged until it is unregistered, or removal searches the
		// other list.
		if(netEntity.netIDHash == NetService.netIDHash)
		{
			list = _localNetworkEntities;
		}else{
		}
		
		// Registering the same entity twice adds it only once.
		foreach (NetMonoBehaviour nme in list)
		{
			if(nme==netEntity){
					return;
			}
		}
	
		list.Add(netEntity);
	}
	
	public static void UnregisterNetEntity(NetMonoBehaviour netEntity)
	{
		List<NetMonoBehaviour> list = _remoteNetworkEntities;
		if(netEntity.netIDHash == NetService.netIDHash)
		{
			list = _localNetworkEntities;
		}
		
		if(list!=null){
			list.Remove(netEntity);
		}
	}
	
	public static void BroadcastMessageToEveryone(Component destObject, string functionName, string data, bool reliable){
		// Unity's bool test on an Object also treats a destroyed connection as absent.
		if(_connection){
			//broadcast to all including local
			_connection.BroadcastMessageToEveryone(destObject, functionName, data, reliable);
		}else{
			//perform local action
			destObject.SendMessage(functionName, data, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public static void SendMessageToServer(Component destObject, string functionName, string data, bool reliable){
		if(_connection){
			//send to server
			_connection.SendMessageToServer(destObject, functionName, data, reliable);
		}else{
			//perform local action
			destObject.SendMessage(functionName, data, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public static void SendMessageToOthers(Component destObject, string functionName, string data, bool reliable){
		if(_connection){
			//send to others
			_connection.SendMessageToOthers(destObject, functionName, data, reliable);
		}else{
			//perform local action
			destObject.SendMessage(functionName, data, SendMessageOptions.DontRequireReceiver);
		}
	}
};

public class NetMonoBehaviour : MonoBehaviour {
	public int 	netIDHash;
	public int 	_lastNetworkUpdateTick; 	//monotonically increasing clock data
	
	//overridden by derived classes
	public virtual void OnSerializeNetworkData(NetBitStream stream, NetMessageInfo info){} //session packet handler
};

public class NetCarSync : NetMonoBehaviour {

	//stores the last received state data
	NetDataPipe _dataPipe;
	
	//only relevent for being sent to remote machines
	bool _isLocalPlayer;
	
	Transform _transformMPPlayerName;
	Camera _refMainCamera;
	
	int _lastRemoteTick;//the clock tick that the remote object was generated and sent
	
	public void SetLocalPlayerFlag(bool flag){
		_isLocalPlayer = flag;
	}
	
	public void SetTransformMPPlayerName(Transform nameTrans){
		_transformMPPlayerName = nameTrans;
	}
	
	void Awake(){
		_dataPipe = new NetDataPipe ();
		_refMainCamera = GameObject.Find("Main Camera").camera;
	}
	
	//------------RECEIVE HANDLING-----------//

	public override void OnSerializeNetworkData (NetBitStream stream, NetMessageInfo info) {
		
		//serialize registered object data as per the sender fixedupdate tick	 and queue it up
		
		if(stream.isWriting)
		{
			Vector3 curPos = transform.position;
			Quaternion curRot = transform.rotation;
			
			stream.Serialize(ref curPos);
			stream.Serialize(ref curRot);
		}
		else
		{
			// Read order pos then rot matches the write order above.
			State curState = State.zero;
			
			stream.Serialize(ref curState.pos);
			stream.Serialize(ref curState.rot);
			
			ProcessRecievedState(info.timestamp, curState);
		}
	}
	
	void OnEnable () {
		NetService.RegisterNetEntity (this);
	}
	
	void OnDestroy () {
		NetService.UnregisterNetEntity (this);
	}
	
	void OnDisable () {
		NetService.UnregisterNetEntity(this);
	}
	
	//applies the next queued state, if any
	void ConsumeState(){
		
		State state = State.zero;		
		bool isStateValid = _dataPipe.GetState(ref state);
		
		if(isStateValid){
			transform.position = state.pos;
			transform.rotation = state.rot;
		}
	}
	
	void ProcessRecievedState(int remoteTick, State newState){
		// The difference is compared rather than the ticks, so the order still holds when the int
		// clock wraps past int.MaxValue; equal or older ticks are dropped, and since
		// _lastRemoteTick starts at 0 a first tick of 0 or below is dropped too.
		if(remoteTick - _lastRemoteTick <= 0){
			//sent out of order/duplicated
			return;
		}
		
		_lastRemoteTick = remoteTick;
		_dataPipe.PutState(newState);
	}
	
	void FixedUpdate()
	{
		// Remote copies apply one queued state per fixed step; the local player is not driven from
		// the pipe.
		if(_isLocalPlayer==false){
			ConsumeState();
		}
	}
	
	void Update(){
		//constantly update name (quickest way) -- unnecessary for local player
		if(_transformMPPlayerName && _refMainCamera){
			Vector3 temp = transform.position;
			temp.y+=3;
			// The label receives viewport coordinates (0 to 1 across the screen) for a point 3
			// units above the car.
			_transformMPPlayerName.position = _refMainCamera.WorldToViewportPoint(temp);
		}
	}
};
