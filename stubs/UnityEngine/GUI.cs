// Immediate-mode GUI and gizmos: nothing is drawn. A GUI button answers false unless the host taps it.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUI
	{
		static readonly List<string> taps = new List<string>();
		public static Color color { get; set; } = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
		public static bool Button(Rect position, string text) { return taps.Remove(text); }

		/// <summary>Host call: the next GUI.Button with this text answers true, once.</summary>
		public static void Tap(string text) { taps.Add(text); }
		internal static void Clear() { taps.Clear(); color = Color.white; }
	}

	public sealed class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawIcon(Vector3 center, string name) { }
	}
}
