// Unity's legacy networking over TCP: one peer a process, as in Unity; a server listens on its port and
// clients connect to it by address and port (on one machine, 127.0.0.1). A NetworkView's RPC goes by view id
// to the [RPC] methods of the scripts on the view's object, on the peers its RPCMode names; the server relays
// clients' RPCs and keeps the buffered ones for later joiners. A view that a scene holds takes its id from its
// object's path, so every peer agrees on it; AllocateViewID gives ids owned by the local player.
// What arrives is handled on the main thread at the start of the next frame, and the scripts get Unity's
// messages: OnServerInitialized, OnPlayerConnected, OnPlayerDisconnected, OnConnectedToServer,
// OnFailedToConnect, OnDisconnectedFromServer.
// A frame on the wire: int32 length, then a kind byte: 1 welcome (the joining client's NetworkPlayer),
// 2 RPC (sender index, mode, view id, method name, argument count, each argument as a type byte and value).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public enum RPCMode { Server, Others, All, OthersBuffered, AllBuffered }
	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }
	public enum NetworkDisconnection { LostConnection, Disconnected }
	public enum NetworkConnectionError { NoError, CreateSocketOrThreadFailure, AlreadyConnectedToAnotherServer, ConnectionFailed }

	public struct NetworkPlayer
	{
		internal int index;
		internal string address, id;
		internal NetworkPlayer(int index, string address, string id) { this.index = index; this.address = address; this.id = id; }
		public string ipAddress { get { return address ?? Network.LocalAddress; } }
		public string guid { get { return id ?? ""; } }
	}

	public struct NetworkViewID
	{
		internal int id, owner;
		internal bool scene;
		public static NetworkViewID unassigned { get { return default(NetworkViewID); } }
		public static bool operator ==(NetworkViewID a, NetworkViewID b) { return a.id == b.id && a.owner == b.owner && a.scene == b.scene; }
		public static bool operator !=(NetworkViewID a, NetworkViewID b) { return !(a == b); }
		public override bool Equals(object o) { return o is NetworkViewID v && v == this; }
		public override int GetHashCode() { return HashCode.Combine(id, owner, scene); }
		public override string ToString() { return id.ToString(); }
	}

	public sealed class NetworkView : Behaviour
	{
		NetworkViewID assigned;
		internal NetworkViewID viewID
		{
			get
			{
				if (assigned == NetworkViewID.unassigned)
				{
					// A scene's view: its id from the object's path (FNV-1a), the same on every peer.
					string path = "/" + PlayerLoop.PathOf(transform);
					uint h = 2166136261;
					foreach (char c in path) h = (h ^ c) * 16777619;
					assigned = new NetworkViewID { id = (int)(h & 0x7fffffff) | 1, scene = true };
				}
				return assigned;
			}
		}
		public void RPC(string name, RPCMode mode, params object[] args) { Network.Send(viewID, name, mode, args); }
	}

	public sealed class Network
	{
		internal const string LocalAddress = "127.0.0.1";
		sealed class Link
		{
			public readonly TcpClient tcp;
			public NetworkPlayer player;
			public Link(TcpClient tcp, NetworkPlayer player)
			{
				this.tcp = tcp; this.player = player;
				new Thread(Read) { IsBackground = true }.Start();
			}
			public void Send(byte[] frame)
			{
				try { lock (this) { tcp.GetStream().Write(BitConverter.GetBytes(frame.Length)); tcp.GetStream().Write(frame); } }
				catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
			}
			void Read()
			{
				try
				{
					BinaryReader r = new BinaryReader(tcp.GetStream());
					while (true) { byte[] frame = r.ReadBytes(r.ReadInt32()); inbox.Enqueue(() => Received(this, frame)); }
				}
				catch (Exception) { }
				inbox.Enqueue(() => Closed(this));
			}
		}

		static readonly Stopwatch clock = Stopwatch.StartNew();
		static readonly ConcurrentQueue<Action> inbox = new ConcurrentQueue<Action>();
		static readonly List<Link> clients = new List<Link>();
		static readonly List<KeyValuePair<int, byte[]>> buffered = new List<KeyValuePair<int, byte[]>>();
		static TcpListener listener;
		static Link server;
		static int nextPlayer, nextViewID;

		/// <summary>
		/// Seconds since this process's stopwatch started, so each peer counts from its own start.
		/// Unity keeps Network.time in step with the server, but times passed between peers here
		/// don't line up.
		/// </summary>
		public static double time { get { return clock.Elapsed.TotalSeconds; } }
		public static NetworkPeerType peerType { get; private set; }
		public static NetworkPlayer player { get; private set; } = new NetworkPlayer(-1, LocalAddress, Guid.NewGuid().ToString("N"));
		public static int maxConnections { get; set; }

		/// <summary>
		/// useNat is ignored here, where Unity uses NAT punch-through when it is true.
		/// </summary>
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			// Listens on the loopback address only, unlike Unity's server, which accepts
			// connections from other machines, so clients must run on the same machine.
			TcpListener l = new TcpListener(IPAddress.Loopback, listenPort);
			try { l.Start(); }
			catch (SocketException) { return NetworkConnectionError.CreateSocketOrThreadFailure; }
			listener = l;
			maxConnections = connections;
			peerType = NetworkPeerType.Server;
			player = new NetworkPlayer(0, LocalAddress, player.guid);
			nextPlayer = 1;
			new Thread(() =>
			{
				try { while (true) { TcpClient c = l.AcceptTcpClient(); inbox.Enqueue(() => Accept(l, c)); } }
				catch (Exception) { }
			}) { IsBackground = true }.Start();
			inbox.Enqueue(() => PlayerLoop.Broadcast("OnServerInitialized", null));
			return NetworkConnectionError.NoError;
		}

		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			peerType = NetworkPeerType.Connecting;
			new Thread(() =>
			{
				TcpClient c = new TcpClient();
				try { c.Connect(IP, remotePort); inbox.Enqueue(() => Joined(c, IP)); }
				catch (SocketException) { inbox.Enqueue(() => Failed(null)); }
			}) { IsBackground = true }.Start();
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect()
		{
			if (peerType == NetworkPeerType.Disconnected) return;
			Close();
			inbox.Enqueue(() => PlayerLoop.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected));
		}

		public static NetworkViewID AllocateViewID() { return new NetworkViewID { id = ++nextViewID, owner = player.index }; }

		/// <summary>Drops the buffered RPCs that this player sent (kept by the server).</summary>
		public static void RemoveRPCs(NetworkPlayer playerToRemove) { buffered.RemoveAll(b => b.Key == playerToRemove.index); }

		// Called by PlayerLoop at the start of each frame, and on Reset.
		internal static void Poll() { while (inbox.TryDequeue(out Action a)) a(); }
		internal static void Reset()
		{
			Close();
			while (inbox.TryDequeue(out Action a)) { }
		}
		static void Close()
		{
			listener?.Stop(); listener = null;
			foreach (Link c in clients) c.tcp.Close();
			clients.Clear(); buffered.Clear();
			server?.tcp.Close(); server = null;
			peerType = NetworkPeerType.Disconnected;
		}

		static void Accept(TcpListener from, TcpClient c)
		{
			if (from != listener || clients.Count >= maxConnections) { c.Close(); return; }
			Link link = new Link(c, new NetworkPlayer(nextPlayer++, ((IPEndPoint)c.Client.RemoteEndPoint).Address.ToString(), Guid.NewGuid().ToString("N")));
			clients.Add(link);
			MemoryStream welcome = new MemoryStream();
			BinaryWriter w = new BinaryWriter(welcome);
			w.Write((byte)1); Write(w, link.player);
			link.Send(welcome.ToArray());
			foreach (KeyValuePair<int, byte[]> b in buffered) link.Send(b.Value);
			PlayerLoop.Broadcast("OnPlayerConnected", link.player);
		}
		static void Joined(TcpClient c, string address)
		{
			if (peerType != NetworkPeerType.Connecting) { c.Close(); return; }
			server = new Link(c, new NetworkPlayer(0, address, ""));
		}
		static void Failed(Link link)
		{
			link?.tcp.Close();
			if (peerType != NetworkPeerType.Connecting) return;
			server = null;
			peerType = NetworkPeerType.Disconnected;
			PlayerLoop.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
		}
		static void Closed(Link link)
		{
			if (clients.Remove(link)) PlayerLoop.Broadcast("OnPlayerDisconnected", link.player);
			else if (link == server && peerType == NetworkPeerType.Connecting) Failed(link);
			else if (link == server)
			{
				Close();
				PlayerLoop.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.LostConnection);
			}
		}

		static void Received(Link link, byte[] frame)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(frame));
			if (r.ReadByte() == 1)
			{
				if (link != server || peerType != NetworkPeerType.Connecting) return;
				player = (NetworkPlayer)Read(r);
				peerType = NetworkPeerType.Client;
				PlayerLoop.Broadcast("OnConnectedToServer", null);
				return;
			}
			r.ReadInt32();
			RPCMode mode = (RPCMode)r.ReadByte();
			NetworkViewID view = (NetworkViewID)Read(r);
			string name = r.ReadString();
			object[] args = new object[r.ReadByte()];
			for (int i = 0; i < args.Length; i++) args[i] = Read(r);
			if (peerType == NetworkPeerType.Server && clients.Contains(link)) Route(link.player.index, mode, view, name, args);
			else if (link == server) Deliver(view, name, args);
		}

		internal static void Send(NetworkViewID view, string name, RPCMode mode, object[] args)
		{
			if (peerType == NetworkPeerType.Server) Route(0, mode, view, name, args);
			else if (peerType == NetworkPeerType.Client)
			{
				server.Send(Frame(player.index, mode, view, name, args));
				if (mode == RPCMode.All || mode == RPCMode.AllBuffered) Deliver(view, name, args);
			}
			else PlayerLoop.Report("Can't send RPC function " + name + " since no connection was started");
		}
		// On the server: an RPC from player `sender` (0: the server itself) runs here and goes on to the clients
		// that its mode names; the buffered ones are kept for clients that join later.
		static void Route(int sender, RPCMode mode, NetworkViewID view, string name, object[] args)
		{
			byte[] frame = Frame(sender, mode, view, name, args);
			if (mode != RPCMode.Server) foreach (Link c in clients.ToArray()) if (c.player.index != sender) c.Send(frame);
			if (mode == RPCMode.AllBuffered || mode == RPCMode.OthersBuffered) buffered.Add(new KeyValuePair<int, byte[]>(sender, frame));
			if (mode != RPCMode.Others && mode != RPCMode.OthersBuffered || sender != 0) Deliver(view, name, args);
		}
		static void Deliver(NetworkViewID view, string name, object[] args)
		{
			foreach (GameObject go in PlayerLoop.Live())
			{
				NetworkView nv = go.FindComponent(typeof(NetworkView)) as NetworkView;
				if (nv == null || nv.viewID != view) continue;
				bool found = false;
				foreach (Component c in go.components.ToArray())
					for (Type t = c.GetType(); c is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
						foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (m.Name == name && m.IsDefined(typeof(RPC), false) && Fits(m.GetParameters(), args))
							{
								found = true;
								try { m.Invoke(c, args); }
								catch (TargetInvocationException e) { PlayerLoop.Fail((MonoBehaviour)c, name, e.InnerException); }
							}
				if (!found) PlayerLoop.Report("RPC call failed because the function '" + name + "' does not exist in any script attached to " + go.name);
				return;
			}
			PlayerLoop.Report("Could't invoke RPC function " + name + " because the networkView " + view + " doesn't exist");
		}

		/// <summary>
		/// Needs exactly as many parameters as arguments, each of a matching type. An [RPC] method
		/// with a trailing NetworkMessageInfo parameter, which Unity fills in, never matches here,
		/// and the call is reported as a function that does not exist.
		/// </summary>
		static bool Fits(ParameterInfo[] p, object[] args)
		{
			if (p.Length != args.Length) return false;
			for (int i = 0; i < p.Length; i++) if (!p[i].ParameterType.IsInstanceOfType(args[i])) return false;
			return true;
		}

		static byte[] Frame(int sender, RPCMode mode, NetworkViewID view, string name, object[] args)
		{
			MemoryStream s = new MemoryStream();
			BinaryWriter w = new BinaryWriter(s);
			w.Write((byte)2); w.Write(sender); w.Write((byte)mode); Write(w, view); w.Write(name); w.Write((byte)args.Length);
			foreach (object a in args) Write(w, a);
			return s.ToArray();
		}
		static void Write(BinaryWriter w, object a)
		{
			switch (a)
			{
				case string s: w.Write((byte)1); w.Write(s); break;
				case int i: w.Write((byte)2); w.Write(i); break;
				case float f: w.Write((byte)3); w.Write(f); break;
				case Vector3 v: w.Write((byte)4); w.Write(v.x); w.Write(v.y); w.Write(v.z); break;
				case Quaternion q: w.Write((byte)5); w.Write(q.x); w.Write(q.y); w.Write(q.z); w.Write(q.w); break;
				case NetworkViewID n: w.Write((byte)6); w.Write(n.id); w.Write(n.owner); w.Write(n.scene); break;
				case NetworkPlayer p: w.Write((byte)7); w.Write(p.index); w.Write(p.ipAddress); w.Write(p.guid); break;
				default: throw new ArgumentException("RPC argument type not supported: " + a?.GetType());
			}
		}
		static object Read(BinaryReader r)
		{
			switch (r.ReadByte())
			{
				case 1: return r.ReadString();
				case 2: return r.ReadInt32();
				case 3: return r.ReadSingle();
				case 4: return new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				case 5: return new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				case 6: return new NetworkViewID { id = r.ReadInt32(), owner = r.ReadInt32(), scene = r.ReadBoolean() };
				default: return new NetworkPlayer(r.ReadInt32(), r.ReadString(), r.ReadString());
			}
		}
	}
}
