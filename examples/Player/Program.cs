using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does Unity's part and no more. Starts the game's servers (stubs/GameServer) in this process and
/// points the client at the content server through the setting CONTENT_SERVER_URL, boots the player loop,
/// loads the first scene (Splash), runs frames and takes the user's input from standard input, one command a line:
///   tap PATH [HANDLER]  a touch on the object at PATH: NGUI's OnClick to it (its button's onClick list, its
///                       UIButtonMessage, its toggle); HANDLER, where the screen's prefab would wire the
///                       button to a method by name, goes to the nearest object up from PATH that has it
///   type PATH TEXT      types TEXT into the UIInput at PATH (as the keyboard would, through its checks)
///   submit PATH         the keyboard's return on the UIInput at PATH
///   button TEXT         taps the OnGUI button with that text
///   wait SECONDS        run frames for that much game time (real time passes too, for the servers)
///   key escape          the back key, for one frame
///   quit                stop
/// It prints what the game does, each line behind the game time.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		using (GameServer server = GameServer.Start())
		{
			Environment.SetEnvironmentVariable("CONTENT_SERVER_URL", server.ContentUrl);
			Console.WriteLine("game server: auth port {0}, lobby port {1}, content {2}", server.AuthPort, server.LobbyPort, server.ContentUrl);
			return Run();
		}
	}

	static int Run()
	{
		PlayerLoop.Log = message => Console.WriteLine("[" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s] " + message);
		Scenes.Register();
		Prefabs.Register();
		PlayerLoop.Start("Splash");
		Wait(1f);
		string line;
		while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Trim().Split(' ', 2);
			switch (word[0])
			{
				case "": case "#": break;
				case "wait": Wait(float.Parse(word[1], CultureInfo.InvariantCulture)); break;
				case "tap": Tap(word[1]); break;
				case "type": { string[] a = Split(word[1]); Find(a[0])?.GetComponent<UIInput>()?.Insert(a[1]); break; }
				case "submit": Find(word[1])?.GetComponent<UIInput>()?.Submit(); break;
				case "button": GUI.Tap(word[1]); break;
				case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), word[1], true)); PlayerLoop.Frame(); break;
				case "quit": return 0;
				default: Console.WriteLine("unknown command: " + line); break;
			}
			Wait(0.5f);
		}
		return 0;
	}

	// Frames for that much game time, each taking at least its real time, so that answers from the servers
	// arrive while the game waits for them.
	static void Wait(float seconds)
	{
		float end = Time.time + seconds;
		while (Time.time < end - 1e-4f && !PlayerLoop.QuitRequested)
		{
			PlayerLoop.Frame();
			System.Threading.Thread.Sleep((int)(PlayerLoop.FrameTime * 1000));
		}
	}

	// A path may hold spaces ("UI Root/Camera/Btn Start"): the last word is the handler or text when the
	// whole line is not an object's path.
	static string[] Split(string args)
	{
		int i = args.LastIndexOf(' ');
		return i < 0 ? new[] { args, "" } : new[] { args.Substring(0, i), args.Substring(i + 1) };
	}

	static GameObject Find(string path)
	{
		GameObject go = Existing(path);
		if (go == null) Console.WriteLine("no object at " + path);
		return go;
	}

	// Only objects that are there: a tap never makes a placeholder.
	static GameObject Existing(string path)
	{
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			Transform t = (Transform)o;
			if (PathOf(t) == path.TrimStart('/') || (!path.StartsWith("/") && PathOf(t).EndsWith("/" + path))) return t.gameObject;
		}
		return null;
	}
	static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

	static void Tap(string args)
	{
		string handler = null;
		GameObject go = Existing(args);
		if (go == null) { string[] a = Split(args); go = Find(a[0]); handler = a[1]; }
		if (go == null) return;
		Collider c = go.GetComponent<Collider>();
		if (!go.activeInHierarchy || (c != null && !c.enabled)) { Console.WriteLine("not tappable: " + args); return; }
		UICamera.Notify(go, "OnClick", null);
		if (handler == null) return;
		for (Transform t = go.transform; t != null; t = t.parent)
			foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
			{
				System.Reflection.MethodInfo m = mb.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
				if (m == null) continue;
				mb.SendMessage(handler, m.GetParameters().Length == 1 ? go : null, SendMessageOptions.DontRequireReceiver);
				return;
			}
		Console.WriteLine("no handler " + handler + " above " + PathOf(go.transform));
	}
}
