using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Starts each test on a fresh engine, as the Player does: the scenes registered, an empty data folder.</summary>
static class Host
{
	public static List<string> Reset()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);
		if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
		PlayerLoop.Reset();
		Scenes.Register();
		List<string> log = new List<string>();
		PlayerLoop.Log = log.Add;
		return log;
	}
}
