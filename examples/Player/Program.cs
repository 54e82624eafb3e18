using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does Unity's part and no more. Starts the game's servers (stubs/GameServer) in this process (the
/// content server on the port of the setting CONTENT_SERVER_PORT, default 8090) and points the client at the content server through the setting CONTENT_SERVER_URL, boots the player loop,
/// loads the first scene (Splash), runs frames and takes the user's input from standard input, one command a line:
///   tap PATH [HANDLER [ARG]]  a touch on the object at PATH: NGUI's OnClick to it (its button's onClick list,
///                       its UIButtonMessage, its toggle); HANDLER, where the screen's prefab would wire the
///                       button to a method by name (with ARG, e.g. Yes), goes to the nearest object up from
///                       PATH that has it; PATH#N is the Nth object at PATH (a list's items share a name)
///   type PATH TEXT      types TEXT into the UIInput at PATH (as the keyboard would, through its checks), or
///                       into the UILabel at PATH that shows an input's text
///   submit PATH         the keyboard's return on the UIInput at PATH
///   slide PATH VALUE    drags the UISlider at PATH to VALUE (0 to 1): its change handlers run; prints the
///                       value it was at and the new one
///   button TEXT         taps the OnGUI button with that text
///   wait SECONDS        run frames for that much time, unscaled (real time passes too, for the servers)
///   key escape          the back key, for one frame
///   press PATH SECONDS  holds a touch on the object at PATH for that long: NGUI's OnPress, true, then false
///   quit                stop
/// It prints what the game does (scenes, the start-up states, labels set, requests sent and answers got),
/// each line behind the game time.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		using (GameServer server = GameServer.Start(GameServer.ContentPortSetting))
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
				case "type": Type(word[1]); break;
				case "submit": foreach (UIInput i in Target(word[1], out _)?.GetComponents<UIInput>() ?? new UIInput[0]) i.Submit(); break;
				case "slide": Slide(word[1]); break;
				case "button": GUI.Tap(word[1]); break;
				case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), word[1], true)); PlayerLoop.Frame(); break;
				case "press": Press(word[1]); break;
				case "quit": return 0;
				default: Console.WriteLine("unknown command: " + line); break;
			}
			Wait(0.5f);
		}
		return 0;
	}

	// Frames for that much time (unscaled, so that a paused game runs its frames too), each taking at least
	// its real time, so that answers from the servers arrive while the game waits for them.
	static void Wait(float seconds)
	{
		float end = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < end - 1e-4f && !PlayerLoop.QuitRequested)
		{
			PelteRa.NET.Logging.Log.debugCallback_ = Traffic;
			PlayerLoop.Frame();
			string state = GameManager.instance != null ? GameManager.instance.hubState.ToString() : null;
			if (state != lastState && state != null) PlayerLoop.Report("state " + state);
			lastState = state;
			System.Threading.Thread.Sleep((int)(PlayerLoop.FrameTime * 1000));
		}
	}

	// Only objects that are there: a tap never makes a placeholder. PATH#N is the Nth object at PATH, in the
	// order they were made (a list's items from one prefab share a name).
	static GameObject Existing(string path)
	{
		int n = 1, hash = path.LastIndexOf('#');
		if (hash > 0 && int.TryParse(path.Substring(hash + 1), out int k)) { n = k; path = path.Substring(0, hash); }
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
		{
			Transform t = (Transform)o;
			string at = PlayerLoop.PathOf(t);
			if ((at == path.TrimStart('/') || (!path.StartsWith("/") && at.EndsWith("/" + path))) && --n == 0) return t.gameObject;
		}
		return null;
	}

	static string lastState;

	// The Wave library reports each message sent and received (the connectors install silent callbacks,
	// so the Player puts its own back before each frame); the client's requests and answers are printed.
	static readonly System.Collections.Generic.Dictionary<uint, string> names = MessageNames();
	static System.Collections.Generic.Dictionary<uint, string> MessageNames()
	{
		var map = new System.Collections.Generic.Dictionary<uint, string>();
		foreach (System.Type t in typeof(GameManager).Assembly.GetTypes())
		{
			System.Reflection.MethodInfo m = t.GetMethod("StaticTypeInfo", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static, System.Type.EmptyTypes);
			if (m != null && (t.Name.EndsWith("_req") || t.Name.EndsWith("_ans"))) map[((PelteRa.NET.Wave.TypeInfo)m.Invoke(null, null)).Id] = t.Name;
		}
		return map;
	}
	static void Traffic(string message, params object[] args)
	{
		if (args.Length == 0 || !(args[0] is uint id) || !names.TryGetValue(id, out string name)) return;
		if (message.Contains("send") && name.EndsWith("_req")) PlayerLoop.Report("request " + name);
		else if (message.Contains("received") && name.EndsWith("_ans")) PlayerLoop.Report("answer " + name);
	}

	// The words of a command: the longest leading run that names an object, then the rest.
	static GameObject Target(string args, out string[] rest)
	{
		string[] w = args.Split(' ');
		for (int k = w.Length; k > 0; k--)
		{
			GameObject go = Existing(string.Join(" ", w, 0, k));
			if (go != null) { rest = w[k..]; return go; }
		}
		rest = null;
		Console.WriteLine("no object at " + args);
		return null;
	}

	// Into a UIInput through its checks, as the keyboard types; into a UILabel where it is the label that shows
	// an input's text (the screen's prefab ties the two; here the label is typed into directly).
	static void Type(string args)
	{
		GameObject go = Target(args, out string[] words);
		if (go == null) return;
		string text = string.Join(" ", words);
		UIInput[] input = go.GetComponents<UIInput>();
		if (input.Length > 0) input[0].Insert(text);
		else go.GetComponent<UILabel>().text = text;
	}

	static void Slide(string args)
	{
		GameObject go = Target(args, out string[] rest);
		foreach (UISlider slider in go?.GetComponents<UISlider>() ?? new UISlider[0])
		{
			float before = slider.value;
			slider.value = float.Parse(rest[0], CultureInfo.InvariantCulture);
			PlayerLoop.Report("slider " + PlayerLoop.PathOf(go.transform) + ": " + before.ToString(CultureInfo.InvariantCulture) + " -> " + slider.value.ToString(CultureInfo.InvariantCulture));
		}
	}

	static void Tap(string args)
	{
		GameObject go = Target(args, out string[] rest);
		if (go == null) return;
		Collider[] c = go.GetComponents<Collider>();
		if (!go.activeInHierarchy || (c.Length > 0 && !c[0].enabled)) { Console.WriteLine("not tappable: " + args); return; }
		UICamera.Notify(go, "OnClick", null);
		if (rest.Length == 0) return;
		for (Transform t = go.transform; t != null; t = t.parent)
			foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
			{
				System.Reflection.MethodInfo m = mb.GetType().GetMethod(rest[0], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
				if (m == null) continue;
				System.Reflection.ParameterInfo[] p = m.GetParameters();
				object arg = p.Length == 0 ? null : rest.Length > 1 ? Parse(p[0].ParameterType, rest[1]) : go;
				mb.SendMessage(rest[0], arg, SendMessageOptions.DontRequireReceiver);
				return;
			}
		Console.WriteLine("no handler " + rest[0] + " above " + PlayerLoop.PathOf(go.transform));
	}
	static void Press(string args)
	{
		GameObject go = Target(args, out string[] rest);
		if (go == null) return;
		UICamera.Notify(go, "OnPress", true);
		Wait(float.Parse(rest[0], CultureInfo.InvariantCulture));
		UICamera.Notify(go, "OnPress", false);
	}
		static object Parse(Type type, string text)
	{
		return type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
}
