/*
 * Stands in for UnityEngine.Debug with the same member names. The two console properties forward
 * to Unity, while every logging, drawing and break method has an empty body marked Conditional on
 * ENABLE_LOG. Code that writes Debug without a namespace finds this global class before the
 * UnityEngine.Debug brought in by a using directive, so such calls log nothing. Logger and other
 * callers reach Unity only by naming UnityEngine.Debug in full.
 */
using System;
using UnityEngine;

/// <summary>
/// Debug class with conditional logging.
/// Typically controlled by compilers <DEFINE> section.
/// </summary>


/// @cond IGNORE_THIS_LINE IN DOCUMENTATION
/// HACK: We should use Debug namespace here, but Unity doesn't fully support it.
/// </summary>
public class Debug
{
	/// <summary>
	/// Reads and writes Unity's own flag, so setting it here changes the real developer console.
	/// </summary>
	public static bool developerConsoleVisible
	{
		get	{ return UnityEngine.Debug.developerConsoleVisible; }
		set	{ UnityEngine.Debug.developerConsoleVisible = value; }
	}
	
	/// <summary>
	/// True in development builds; the value comes unchanged from Unity.
	/// </summary>
	public static bool isDebugBuild { get { return UnityEngine.Debug.isDebugBuild; } }

	//@{ NOTE: These methods don't return anything to make overloading possible
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void Break() { }
	
	/// <summary>
	/// When ENABLE_LOG is not defined where a call is compiled, the compiler drops the call and its
	/// argument expressions entirely. When it is defined, the empty body still does nothing.
	/// </summary>
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void ClearDeveloperConsole() { }
	
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void DebugBreak() { }

	/// <summary>
	/// The DrawLine and DrawRay overloads repeat Unity's parameter lists, so existing calls compile
	/// against this class.
	/// </summary>
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void DrawLine(Vector3 start, Vector3 end) { }
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }

	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void DrawRay(Vector3 start, Vector3 dir) { }
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }

	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void Log(object message) { }
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void Log(object message, UnityEngine.Object context) { }
	
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void LogError(object message) { }
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void LogError(object message, UnityEngine.Object context) { }
	
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void LogException(System.Exception exception) { }
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void LogException(System.Exception exception, UnityEngine.Object context) { }

	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void LogWarning(object message) { }
	[System.Diagnostics.Conditional("ENABLE_LOG")]
	public static void LogWarning(object message, UnityEngine.Object context) { }
	//@}
}
/// @endcond
