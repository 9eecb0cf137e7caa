// Stand-in for Unity's UnityEngine.Debug: writes to the console and passes each message to the callback
// registered with Application.RegisterLogCallback (for the main thread's messages) and the one registered with
// RegisterLogCallbackThreaded (for every thread's).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Fixed to true in this stub, unlike Unity, where it is true only in the editor and in
		/// development builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }
		public static bool developerConsoleVisible { get; set; }

		public static void Log(object message) { Write(LogType.Log, message, null); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		/// <summary>
		/// The context object is dropped in this stub, while Unity uses it to highlight that object
		/// in the editor.
		/// </summary>
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, null); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.ToString()); }

		// Nothing is drawn: there is no scene view.
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { }
		public static void Break() { }
		public static void DebugBreak() { }
		public static void ClearDeveloperConsole() { }

		[ThreadStatic] static bool s_InCallback;

		static void Write(LogType type, object message, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			switch (type)
			{
				case LogType.Log: Console.WriteLine(text); break;
				case LogType.Warning: Console.WriteLine("Warning: " + text); break;
				default: Console.Error.WriteLine((type == LogType.Exception ? "Exception: " : "Error: ") + (stackTrace ?? text)); break;
			}
			Application.LogCallback callback = (System.Threading.Thread.CurrentThread == Application.s_LogCallbackThread ? Application.s_LogCallback : null) + Application.s_LogCallbackThreaded;
			if (callback == null || s_InCallback) return;
			s_InCallback = true;
			try
			{
				callback(text, stackTrace ?? new System.Diagnostics.StackTrace(2, false).ToString(), type);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Exception in log callback: " + e);
			}
			finally
			{
				s_InCallback = false;
			}
		}
	}

	public enum LogType
	{
		Error = 0,
		Warning = 2,
		Log = 3,
		Exception = 4
	}
}
