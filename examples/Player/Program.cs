using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does Unity's part and no more. Starts the game's servers (stubs/GameServer) in this process and
/// points the client at the content server through the setting CONTENT_SERVER_URL, boots the player loop,
/// loads the first scene (Splash), runs frames and takes the user's input from standard input, one command a line:
///   wait SECONDS      run frames for that much game time
///   key escape        the back key, for one frame
///   quit              stop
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
		PlayerLoop.Start("Splash");
		PlayerLoop.Run(1f);
		string line;
		while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] word = line.Trim().Split(' ', 2);
			switch (word[0])
			{
				case "": case "#": break;
				case "wait": PlayerLoop.Run(float.Parse(word[1], CultureInfo.InvariantCulture)); break;
				case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), word[1], true)); PlayerLoop.Frame(); break;
				case "quit": return 0;
				default: Console.WriteLine("unknown command: " + line); break;
			}
			PlayerLoop.Run(0.5f);
		}
		return 0;
	}
}
