// Stand-in for Unity's UnityEngine.Application: paths are real folders under one data directory
// ($UNITY_STANDIN_DATA, else <temp>/unity-standin), created on demand; Quit stops the FrameLoop; LoadLevel
// clears the scene at the end of the frame and has the start build the named one (FrameLoop.levelBuilder).
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		internal static LogCallback s_LogCallback;
		internal static bool s_QuitRequested;

		internal static LogCallback s_LogCallbackThreaded;

		internal static System.Threading.Thread s_LogCallbackThread;

		// Called only for messages logged on the thread that registered it (the main thread), as the engine does.
		public static void RegisterLogCallback(LogCallback handler) { s_LogCallback = handler; s_LogCallbackThread = System.Threading.Thread.CurrentThread; }
		// A second handler, called on the thread that logs (the engine's RegisterLogCallbackThreaded).
		public static void RegisterLogCallbackThreaded(LogCallback handler) { s_LogCallbackThreaded = handler; }

		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform
		{
			get
			{
				if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
				if (OperatingSystem.IsMacOS()) return RuntimePlatform.OSXPlayer;
				return RuntimePlatform.LinuxPlayer;
			}
		}
		public static int targetFrameRate { get; set; } = -1;
		// The version of the program that runs the game.
		public static string version { get { System.Version v = System.Reflection.Assembly.GetEntryAssembly()?.GetName().Version; return v != null ? v.ToString() : "0"; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				while (c != null && !string.IsNullOrEmpty(c.Parent.Name)) c = c.Parent;
				switch (c == null ? "" : c.Name)
				{
					case "ko": return SystemLanguage.Korean;
					case "ja": return SystemLanguage.Japanese;
					case "zh": case "zh-Hans": case "zh-Hant": return SystemLanguage.Chinese;
					case "fr": return SystemLanguage.French;
					case "de": return SystemLanguage.German;
					case "es": return SystemLanguage.Spanish;
					case "pt": return SystemLanguage.Portuguese;
					case "ru": return SystemLanguage.Russian;
					case "th": return SystemLanguage.Thai;
					case "vi": return SystemLanguage.Vietnamese;
					case "id": return SystemLanguage.Indonesian;
					default: return SystemLanguage.English;
				}
			}
		}

		static string Root
		{
			get
			{
				string root = Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA");
				if (string.IsNullOrEmpty(root)) root = Path.Combine(Path.GetTempPath(), "unity-standin");
				return root;
			}
		}

		static string Folder(string relative)
		{
			string path = Path.Combine(Root, relative);
			Directory.CreateDirectory(path);
			return path;
		}

		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string temporaryCachePath { get { return Folder("cache"); } }
		public static string dataPath { get { return Folder("data"); } }
		public static string streamingAssetsPath { get { return Folder(Path.Combine("data", "StreamingAssets")); } }

		// No browser here: the address is logged.
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

		// The application stops at the end of the frame: scripts get OnApplicationQuit, PlayerPrefs are saved
		// and the FrameLoop runs no more frames.
		public static void Quit() { s_QuitRequested = true; }

		static bool s_QuitSent;

		internal static void FinishQuit()
		{
			if (!s_QuitRequested || s_QuitSent) return;
			s_QuitSent = true;
			SceneRegistry.SendToAll("OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// The scene changes at the end of the frame: every object not kept by DontDestroyOnLoad goes (the
		// scene files themselves are not here, so the new scene starts empty).
		public static void LoadLevel(string name) { s_PendingLevel = name; }

		static string s_PendingLevel;

		internal static void ResetState()
		{
			s_QuitRequested = false;
			s_QuitSent = false;
			s_PendingLevel = null;
			s_LogCallback = null;
		}

		internal static void FinishLevelLoad()
		{
			if (s_PendingLevel == null) return;
			SceneRegistry.UnloadScene();
			string level = s_PendingLevel;
			s_PendingLevel = null;
			Time.LevelLoaded();
			if (FrameLoop.levelBuilder != null) FrameLoop.levelBuilder(level);
		}
	}

	public enum RuntimePlatform
	{
		OSXPlayer,
		WindowsPlayer,
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	public enum SystemLanguage
	{
		Chinese,
		English,
		French,
		German,
		Indonesian,
		Japanese,
		Korean,
		Portuguese,
		Russian,
		Spanish,
		Thai,
		Vietnamese
	}
}
