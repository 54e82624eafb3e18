// Stand-in for the game's servers: the auth server and the lobby server (TCP, the Wave link format)
// on 127.0.0.1, answering from a small in-memory state (Player, GameTables) with the project's own
// protocol classes and Wave codec.
//
// A request is answered by the method named Handle whose first parameter is that request type and
// whose second is the Session; it returns the answer. The methods sit in the partial class files
// by area (Auth.cs, Lobby.*.cs) and are found by reflection: gc_as_* requests on the auth port,
// the others on the lobby port. A request with no handler is logged and not answered, and so is a
// lobby request before gc_ls_player_login; a refused lobby login closes the connection. The
// content server (HTTP) is in Content.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using PelteRa.NET.Network.TCP;
using PelteRa.NET.Wave;
using tellalix.protocol;

public partial class GameServer : IDisposable
{
    /// <summary>
    /// Every request type of the protocol by its type id, so that one without a handler can be named.
    /// </summary>
    static readonly Dictionary<uint, Type> requestTypes = typeof(gc_as_player_login_req).Assembly.GetTypes()
        .Where(t => t.Name.EndsWith("_req") && typeof(IObjectBase).IsAssignableFrom(t) && !t.IsAbstract)
        .ToDictionary(t => ((IObjectBase)Activator.CreateInstance(t)).RuntimeTypeInfo().Id);

    static readonly Dictionary<Type, MethodInfo> handlers = typeof(GameServer)
        .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        .Where(m => m.Name == "Handle" && m.GetParameters().Length == 2)
        .ToDictionary(m => m.GetParameters()[0].ParameterType);

    public int AuthPort { get; private set; }
    public int LobbyPort { get; private set; }

    /// <summary>
    /// The registered players by player id (the platform's user id).
    /// </summary>
    public readonly Dictionary<long, Player> Players = new Dictionary<long, Player>();

    /// <summary>
    /// Where the server's own lines go.
    /// </summary>
    public Action<string> Log = line => Console.WriteLine("[GameServer] " + line);

    readonly Random random = new Random();
    readonly List<IDisposable> listeners = new List<IDisposable>();
    readonly List<TCPLink> links = new List<TCPLink>();

    /// <summary>
    /// Listens on free loopback ports, the content server on contentPort where one is given, and
    /// returns at once; Dispose stops it.
    /// </summary>
    public static GameServer Start(int contentPort = 0)
    {
        GameServer server = new GameServer();
        server.AuthPort = server.ListenWave(Common.Def.REVOL_AUTH_CRYPTO_KEY(), false);
        server.LobbyPort = server.ListenWave(Common.Def.REVOL_LOBBY_CRYPTO_SEED(), true);
        server.ContentPort = server.ListenContent(contentPort);
        server.SeedClans();
        server.SeedLeagues();
        server.SeedCups();
        return server;
    }

    public static void Main()
    {
        using (GameServer server = Start(ContentPortSetting))
        {
            Console.WriteLine("auth port {0}, lobby port {1}, content {2}", server.AuthPort, server.LobbyPort, server.ContentUrl);
            while (Console.ReadLine() != null)
            {
            }
        }
    }

    public void Dispose()
    {
        lock (listeners)
        {
            foreach (IDisposable listener in listeners)
            {
                listener.Dispose();
            }
            listeners.Clear();
        }
        TCPLink[] open;
        lock (links)
        {
            open = links.ToArray();
        }
        foreach (TCPLink link in open)
        {
            link.Close();
        }
    }

    /// <summary>
    /// A listener on the port of 127.0.0.1 (0: a free one), closed with the server, whose
    /// connections go to serve one by one from a background thread; gives the port.
    /// </summary>
    int Listen(Action<Socket> serve, int port = 0)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        lock (listeners)
        {
            listeners.Add(listener);
        }
        Thread thread = new Thread(() =>
        {
            while (true)
            {
                Socket socket;
                try
                {
                    socket = listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                serve(socket);
            }
        });
        thread.IsBackground = true;
        thread.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    int ListenWave(ulong key, bool lobby)
    {
        byte[] keyBytes = KeyBytes(key);
        return Listen(socket => Open(socket, keyBytes, lobby));
    }

    void Open(Socket socket, byte[] key, bool lobby)
    {
        Session session = new Session();
        PacketHandler handler = new PacketHandler();
        foreach (KeyValuePair<uint, Type> request in requestTypes)
        {
            Type type = request.Value;
            handler.AddDispatcher(request.Key, (link, stream) => Dispatch(session, type, stream, lobby));
        }
        TCPLink tcpLink = new TCPLink(socket, handler);
        tcpLink.SetCryptoKey(key);
        session.Link = tcpLink;
        lock (links)
        {
            links.Add(tcpLink);
        }
        tcpLink.Start((closed, context) => { lock (links) links.Remove(closed); }, null);
    }

    void Dispatch(Session session, Type type, Stream stream, bool lobby)
    {
        MethodInfo handle;
        if (!handlers.TryGetValue(type, out handle) || type.Name.StartsWith("gc_as_") == lobby)
        {
            Log("no handler for " + type.Name);
            return;
        }
        IObjectBase request = (IObjectBase)Activator.CreateInstance(type);
        if (stream == null || !request.Deserialize(stream))
        {
            Log("cannot read " + type.Name);
            return;
        }
        lock (Players)
        {
            if (lobby && session.Player == null && type != typeof(gc_ls_player_login_req))
            {
                Log("not logged in: " + type.Name);
                return;
            }
            IObjectBase answer;
            try
            {
                answer = (IObjectBase)handle.Invoke(this, new object[] { request, session });
            }
            catch (TargetInvocationException e)
            {
                Log(type.Name + " failed: " + e.InnerException);
                return;
            }
            session.Link.Send(answer);
            if (type == typeof(gc_ls_player_login_req) && session.Player == null)
            {
                session.Link.Close();   // a refused lobby login ends the connection
            }
        }
    }

    /// <summary>
    /// The 8 key bytes, most significant first, as the connectors make them.
    /// </summary>
    static byte[] KeyBytes(ulong key)
    {
        byte[] bytes = new byte[8];
        for (int i = 0; i < 8; i++)
        {
            bytes[i] = (byte)(key >> (56 - 8 * i));
        }
        return bytes;
    }

    /// <summary>
    /// A positive number for tokens and session ids.
    /// </summary>
    int NewId()
    {
        return random.Next(1, int.MaxValue);
    }

    /// <summary>
    /// Sets key/value pairs in obj's prop table (GetPropTable()) and returns obj.
    /// </summary>
    public static T Props<T>(T obj, params int[] keyValues) where T : IObjectBase
    {
        Dictionary<short, int> table = (Dictionary<short, int>)typeof(T).GetMethod("GetPropTable", Type.EmptyTypes).Invoke(obj, null);
        for (int i = 0; i < keyValues.Length; i += 2)
        {
            table[(short)keyValues[i]] = keyValues[i + 1];
        }
        return obj;
    }
}
