namespace UnityEngine
{
	/// <summary>
	/// The Android player's UnitySendMessage, by which native code calls a script method by the name
	/// of its GameObject. Smallest form, for the native bridge stand-ins until the engine stand-in's
	/// own one (delivered at the next frame) is merged: this one delivers at once.
	/// </summary>
	public static class UnityPlayer
	{
		public static void UnitySendMessage(string gameObjectName, string methodName, string message)
		{
			foreach (GameObject go in PlayerLoop.Live())
				if (go.name == gameObjectName) { go.SendMessage(methodName, message, SendMessageOptions.DontRequireReceiver); return; }
		}
	}
}
