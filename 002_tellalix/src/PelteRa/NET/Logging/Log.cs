/*
 * Static log entry points that pass each message and its arguments to a settable callback, and do
 * nothing while that callback is null.
 */
namespace PelteRa.NET.Logging
{
	public class Log
	{
		/// <summary>
		/// AuthConnector.Start assigns all three callbacks, and each is checked on its own.
		/// </summary>
		public static Callback debugCallback_ = null;
		public static Callback errorCallback_;
		public static Callback infoCallback_;

		public static void Debug(string message, params object[] args)
		{
			if (debugCallback_ != null)
			{
				debugCallback_(message, args);
			}
		}

		public static void Error(string message, params object[] args)
		{
			if (errorCallback_ != null)
			{
				errorCallback_(message, args);
			}
		}

		public static void Info(string message, params object[] args)
		{
			if (infoCallback_ != null)
			{
				infoCallback_(message, args);
			}
		}
	}
}
