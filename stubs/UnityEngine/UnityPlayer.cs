// Stand-in for the Java class com.unity3d.player.UnityPlayer (the way of the Android bridges in stubs/Android
// back to the scripts, see AndroidJava.cs). UnitySendMessage may be called from any thread; the message is
// delivered on the main thread at the start of the next frame, to the active object of that name, as Unity does.
// Partial, so that a bridge file may add what else the Java class holds (e.g. currentActivity).
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
	public static partial class UnityPlayer
	{
		static readonly Queue<string[]> messages = new Queue<string[]>();

		public static void UnitySendMessage(string gameObjectName, string methodName, string message)
		{
			lock (messages) messages.Enqueue(new[] { gameObjectName, methodName, message });
		}

		internal static void Deliver()
		{
			string[][] due;
			lock (messages) { due = messages.ToArray(); messages.Clear(); }
			foreach (string[] m in due)
			{
				GameObject target = null;
				foreach (GameObject go in PlayerLoop.Live()) if (go.name == m[0] && go.activeInHierarchy) { target = go; break; }
				if (target == null) PlayerLoop.Report("UnitySendMessage: object " + m[0] + " not found");
				else target.SendMessage(m[1], m[2] ?? "", SendMessageOptions.RequireReceiver);
			}
		}
		internal static void Clear() { lock (messages) messages.Clear(); }
	}
}
