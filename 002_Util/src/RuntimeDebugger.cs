/*
 * Captures log messages from the logger's own static calls and from Unity's log callback, echoes
 * them to the Unity console, and saves them as HTML entries in a per-session file under the
 * temporary cache folder. Messages logged before an instance exists are queued in LogData records
 * and replayed in Awake. Each saved entry is formatted into a shared StringBuilder, which
 * FixedUpdate, pause and quit push through one shared FileStream. Creating a session file also
 * rebuilds index.html and prunes old logs. When auto-reporting is on, error-level callback
 * messages are also posted to a server as a Base64-encoded form.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Collections;
using Debug = UnityEngine.Debug; // Debug를 오버라이드 함.

/// <summary>
/// Keeps the original timestamp, so a replayed entry shows when it was logged rather than when it
/// was replayed.
/// </summary>
struct LogData // Instance 되기 전에 로깅 되는 것을 대비함.
{
	public LogType type;
	public object message;
	public string stackTrace;
	public bool fromLogCallback;
	public DateTime logTime;

	public LogData(LogType type, object message, string stackTrace, bool fromLogCallback, DateTime logTime)
	{
		this.type = type;
		this.message = message;
		this.stackTrace = stackTrace;
		this.fromLogCallback = fromLogCallback;
		this.logTime = logTime;
	}
}

// 개발용 DebugWindow 에서 gzip을 지원안하므로 base64로 데이터를 타전함.
[ExecuteInEditMode]
public class RuntimeDebugger : BaseBehaviour
{
	private static System.Text.Encoding UTF8 = System.Text.Encoding.UTF8;
	private static RuntimeDebugger s_instance = null;
	/// <summary>
	/// Pending HTML for entries not yet written to disk; it is emptied on each flush.
	/// </summary>
	private static StringBuilder s_logBuilder = new StringBuilder();
	/// <summary>
	/// Backing flag for ignoreLogHandler, whose getter clears it on every read.
	/// </summary>
	private static bool m_ignoreLogHandler = false;
	/// <summary>
	/// Created on the first message logged with no instance; Awake replays it and does not clear
	/// it.
	/// </summary>
	private static Queue<LogData> s_logDataQueue = null;
	/// <summary>
	/// One append stream for the session log, opened lazily and closed on pause or quit.
	/// </summary>
	private static FileStream s_logFs = null;
	/// <summary>
	/// Running entry number, used to give each stack-trace block a unique element id within the
	/// process.
	/// </summary>
	private static int s_logCount = 0;
	private static string s_logDir = null;
	private static string s_htmlLogPath = null;

	/// <summary>
	/// When set, error-level messages from Unity's log callback are also sent with ErrorReport.
	/// </summary>
	[SerializeField]
	private bool m_autoReportRuntimeError = false;
	public bool showLogOnConsol = true;
	public bool showLogWaringOnConsol = true;
	public bool showLogErrorOnConsol = true;

	public bool saveLogOnFile = true;
	public bool saveLogWarningOnFile = true;
	public bool saveLogErrorOnFile = true;

	/// <summary>
	/// Number of newest session logs kept when the index is rebuilt. Setting it through MaxLogFile
	/// clamps it to at least 1, but writing the field directly does not.
	/// </summary>
	public int maxLogFile = 3;

	/// <summary>
	/// Frame of the last stream flush, so FlushLogStream flushes at most once per frame.
	/// </summary>
	private int m_lastFlushFrame = 0;

	private Rect m_screenRect;

	private Color m_backgroundColor = new Color(1, 1, 1, 0.5f);
	private Color m_clearColor = Color.clear;
	private Color m_green = Color.green;
	private Color m_red = Color.red;
	private Color m_white = Color.white;
	private Color m_blue = Color.blue;

	/// <summary>
	/// Built from dataManager.baseUrl on the first report and reused afterwards.
	/// </summary>
	private string m_errorReportUrl = null;

	/// <summary>
	/// Each static setting reads the instance's field and falls back to true (3 for MaxLogFile)
	/// when there is no instance. Setters do nothing without an instance.
	/// </summary>
	public static bool ShowLogOnConsol
	{
		get
		{
			return (s_instance != null) ? s_instance.showLogOnConsol : true;
		}
		set
		{
			if (s_instance != null) s_instance.showLogOnConsol = value;
		}
	}
	public static bool ShowLogWaringOnConsol
	{
		get
		{
			return (s_instance != null) ? s_instance.showLogWaringOnConsol : true;
		}
		set
		{
			if (s_instance != null) s_instance.showLogWaringOnConsol = value;
		}
	}
	public static bool ShowLogErrorOnConsol
	{
		get
		{
			return (s_instance != null) ? s_instance.showLogErrorOnConsol : true;
		}
		set
		{
			if (s_instance != null) s_instance.showLogErrorOnConsol = value;
		}
	}
	public static bool SaveLogOnFile
	{
		get
		{
			return (s_instance != null) ? s_instance.saveLogOnFile : true;
		}
		set
		{
			if (s_instance != null) s_instance.saveLogOnFile = value;
		}
	}
	public static bool SaveLogWarningOnFile
	{
		get
		{
			return (s_instance != null) ? s_instance.saveLogWarningOnFile : true;
		}
		set
		{
			if (s_instance != null) s_instance.saveLogWarningOnFile = value;
		}
	}
	public static bool SaveLogErrorOnFile
	{
		get
		{
			return (s_instance != null) ? s_instance.saveLogErrorOnFile : true;
		}
		set
		{
			if (s_instance != null) s_instance.saveLogErrorOnFile = value;
		}
	}
	public static int MaxLogFile
	{
		get
		{
			return (s_instance != null) ? s_instance.maxLogFile : 3;
		}
		set
		{
			// For example, setting 0 or -2 stores 1.
			if (s_instance != null) s_instance.maxLogFile = Mathf.Max(1, value);
		}
	}

	/// <summary>
	/// Finds an existing component or creates a "_RuntimeDebugger" object. AddComponent runs Awake,
	/// which also assigns s_instance.
	/// </summary>
	public static RuntimeDebugger instance
	{
		get
		{
			if (s_instance == null)
			{
				UnityEngine.Object[] objects = GameObject.FindObjectsOfType(typeof(RuntimeDebugger));
				if (objects.Length > 0)
				{
					s_instance = objects[0] as RuntimeDebugger;
				}
				
				if (s_instance == null)
				{
					var obj = new GameObject("_RuntimeDebugger");
					s_instance = obj.AddComponent<RuntimeDebugger>();
				}
			}
			return s_instance;
		}
	}

	void Awake()
	{
		s_instance = this;

		// Only a playing, enabled instance hooks Unity's log callback and unhandled exceptions.
		// Replayed entries go through Log now that s_instance is set, so they are saved like live
		// ones.
		if (Application.isPlaying && this.enabled)
		{
			Application.RegisterLogCallback(LogHandler);
			AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionHandler;

			// 저장된 로그데이터 리플레이!
			if (s_logDataQueue != null)
			{
				foreach (var data in s_logDataQueue)
				{
					Log(data.type, data.message, data.stackTrace, data.fromLogCallback, data.logTime);
				}
			}
		}
	}

	/// <summary>
	/// Unhooks the handlers, then writes out pending entries before the stream is closed. Disabling
	/// the component makes later Log calls return early.
	/// </summary>
	protected override void OnApplicationQuit()
	{
		Application.RegisterLogCallback(null);
		AppDomain.CurrentDomain.UnhandledException -= UnhandledExceptionHandler;

		FlushLogBuilder();
		DisposeLogFileStream();

		StopAllCoroutines();

		this.enabled = false; // for Awake()
	}

	/// <summary>
	/// Closing the stream on pause makes sure everything is on disk. GetLogFileStream reopens it on
	/// the next append.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		FlushLogBuilder();
		DisposeLogFileStream();
	}

	void DisposeLogFileStream()
	{
		if (s_logFs != null)
		{
			s_logFs.Flush();
			s_logFs.Close();
			s_logFs.Dispose();
			s_logFs = null;
		}
	}

	void UnhandledExceptionHandler(System.Object sender, UnhandledExceptionEventArgs e)
	{
		LogError("RuntimeDebugger: Unhandled Exception Handler from " + sender + "\n" + e.ExceptionObject);
	}

	/// <summary>
	/// Pending entries reach disk on the next fixed step, so a message can sit in memory for up to
	/// one fixed interval.
	/// </summary>
	void FixedUpdate()
	{
		if (s_logBuilder.Length > 0)
		{
			FlushLogBuilder();
		}
	}

	void FlushLogBuilder()
	{
		if (s_logBuilder.Length <= 0)
		{
			return;
		}

		string s = s_logBuilder.ToString();
		// The builder is emptied before writing, so entries appended while the text is being
		// written start a new batch.
		s_logBuilder.Length = 0;

		AppendText(GetLogPath(), s);
		FlushLogStream();
	}

	void FlushLogStream()
	{
		if (s_logFs != null && m_lastFlushFrame != Time.frameCount)
		{
			s_logFs.Flush();
			m_lastFlushFrame = Time.frameCount;
		}
	}

	public delegate string StringDelegate();

	/// <summary>
	/// The delegate is called right away, so it does not put off building the string.
	/// </summary>
	public static void Log(StringDelegate stringDelegate)
	{
		Log(stringDelegate());
	}
	public static void Log(object message)
	{
		// Environment.StackTrace is taken here, so the trace includes this logger's own frames.
		Log(LogType.Log, message, System.Environment.StackTrace, false);
	}
	public static void LogFormat(string format, params object[] args)
	{
		Log(string.Format(format, args));
	}
	public static void LogWarning(StringDelegate stringDelegate)
	{
		LogWarning(stringDelegate());
	}
	public static void LogWarning(object message)
	{
		Log(LogType.Warning, message, System.Environment.StackTrace, false);
	}
	public static void LogWarningFormat(string format, params object[] args)
	{
		LogWarning(string.Format(format, args));
	}
	public static void LogError(StringDelegate stringDelegate)
	{
		LogError(stringDelegate());
	}
	public static void LogError(object message)
	{
		Log(LogType.Error, message, System.Environment.StackTrace, false);
	}
	public static void LogErrorFormat(string format, params object[] args)
	{
		LogError(string.Format(format, args));
	}

	private delegate void DebugLogDelegate(object message);

	/// <summary>
	/// A one-shot flag: reading it returns the stored value and resets it to false. Log sets it
	/// just before echoing to Debug, so the callback that echo triggers skips saving the
	/// already-saved entry.
	/// </summary>
	static bool ignoreLogHandler
	{
		get
		{
			var value = m_ignoreLogHandler;
			m_ignoreLogHandler = false;
			return value;
		}
		set
		{
			m_ignoreLogHandler = value;
		}
	}

	private void LogHandler(string condition, string stackTrace, LogType type)
	{

		// Unity's equality operator reports a destroyed object as null, so callbacks that arrive
		// after this object is destroyed are ignored.
		if (this.gameObject == null)
		{
			return;
		}

		// Passing true means the entry is saved but not echoed back to the console, which would
		// log it again.
		RuntimeDebugger.Log(type, condition, stackTrace, true);

		// Covers Error, Assert and Exception. A report is sent only when dataManager evaluates to
		// true.
		if (m_autoReportRuntimeError && Application.isPlaying && type != LogType.Log && type != LogType.Warning)
		{
			if (dataManager)
			{
				ErrorReport(condition, stackTrace);
			}
		}
	}

	/// <summary>
	/// Builds and sends one error report. A blank trace is replaced by a stack captured here, and
	/// newlines become HTML line breaks.
	/// </summary>
	public void ErrorReport(string condition, string stackTrace)
	{
		if (string.IsNullOrEmpty(stackTrace) || string.IsNullOrEmpty(stackTrace.Trim()))
		{
			System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
			stackTrace = st.ToString().Replace("\n", "<br>\n");
		}
		else
		{
			stackTrace = stackTrace.Replace("\n", "<br>\n");
		}

		const string METHOD = "B64";
		// METHOD is the constant "B64", so both fields always take the Base64 branch.
		string param_msg = METHOD == "GZ" ? Util.GZipUtil.Compress(condition) : Util.StringUtil.ToBase64String(condition);
		string param_st = METHOD == "GZ" ? Util.GZipUtil.Compress(stackTrace) : Util.StringUtil.ToBase64String(stackTrace);

		WWWForm form = new WWWForm();
		form.AddField("p", "ERROR_REPORT_KEY_PLACEHOLDER");
		form.AddField("ver", GameManager.version);
		form.AddField("pf", Application.platform.ToString());
		string dm = GameManager.appInfoBridge.getDeviceModel();
		form.AddField("dm", dm);
		form.AddField("usn", dataManager.usn);
		if(!string.IsNullOrEmpty(dataManager.myNick))
		{
			form.AddField("nick", dataManager.myNick);
		}
		form.AddField("mth", METHOD);
		form.AddField("msg", param_msg);
		form.AddField("st", param_st);

		if (string.IsNullOrEmpty(m_errorReportUrl))
		{
			m_errorReportUrl = dataManager.baseUrl + "report_error.php";
		}
		WWW www = new WWW(m_errorReportUrl, form);

		StartCoroutine(ErrorReportCoroutine(www));
	}

	/// <summary>
	/// Waits for the request to finish, then releases it. The response is not read.
	/// </summary>
	IEnumerator ErrorReportCoroutine(WWW www)
	{
		yield return www;
		www.Dispose();
	}

	static void Log(LogType type, object message, string stackTrace, bool fromLogCallback)
	{
		Log(type, message, stackTrace, fromLogCallback, System.DateTime.Now);
	}

	/// <summary>
	/// With no instance yet, the entry is queued with its time. With an instance that is disabled,
	/// it is dropped.
	/// </summary>
	static void Log(LogType type, object message, string stackTrace, bool fromLogCallback, DateTime logTime)
	{
		if (s_instance == null)
		{
			if (s_logDataQueue == null) s_logDataQueue = new Queue<LogData>();
			LogData logData = new LogData(type, message, stackTrace, fromLogCallback, logTime);
			s_logDataQueue.Enqueue(logData);
			return;
		}
		else if (!s_instance.enabled)
		{
			return;
		}

		bool saveLog = false;
		if (type == LogType.Log)
		{
			saveLog = SaveLogOnFile;
		}
		else if (type == LogType.Warning)
		{
			saveLog = SaveLogWarningOnFile;
		}
		else
		{
			saveLog = SaveLogErrorOnFile;
		}

		// ignoreLogHandler is read before saveLog, so the one-shot flag is reset on every call
		// even when saving is off.
		if (!ignoreLogHandler && saveLog)
		{
			SaveAtFile(type, message, stackTrace, logTime);
		}

		// Only direct calls are echoed. Callback entries already came from the console.
		if (!fromLogCallback)
		{
			if (type == LogType.Log)
			{
				if (ShowLogOnConsol)
				{
					ignoreLogHandler = true;
					Debug.Log(message);
				}
			}
			else if (type == LogType.Warning)
			{
				if (ShowLogWaringOnConsol)
				{
					ignoreLogHandler = true;
					Debug.LogWarning(message);
				}
			}
			else
			{
				// Every type other than Log and Warning goes to Debug.LogError.
				ignoreLogHandler = true;
				Debug.LogError(message);
			}

			// Clears the flag in case no callback ran to consume it.
			ignoreLogHandler = false;
		}
	}

	/// <summary>
	/// On the first save of a session, this writes the HTML header and then rebuilds the index.
	/// Later saves only append to the pending builder.
	/// </summary>
	static void SaveAtFile(LogType type, object message, string stackTrace, DateTime logTime)
	{
		string logPath = GetLogPath();
		if (!File.Exists(logPath))
		{
			CreateLogFile(logPath);
			CreateLogIndexFile();
		}

		MakeLogContents(type, message, stackTrace, logTime);
	}

	/// <summary>
	/// Writes index.html linking every session log, newest first, and deletes those beyond
	/// MaxLogFile. Its LogWarning calls do not recurse here, because the current file already
	/// exists by then.
	/// </summary>
	static void CreateLogIndexFile()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\" />");
		sb.AppendLine("<style type=\"text/css\">");
		sb.AppendLine("body { background-color:black; color:white; }");
		sb.AppendLine("a:link { color:white; }");
		sb.AppendLine("</style>");
		sb.AppendLine("</head>");
		sb.AppendLine("<body>");

		// index.html is left out so it is never listed or deleted. The session file was just
		// written, so it sorts first.
		var sorted = Directory.GetFiles(logDir, "*.html").Where((file) => { return !file.EndsWith("index.html"); }).OrderByDescending((file) => { return File.GetLastWriteTime(file); }).ToArray();
		for(int i=0,length=sorted.Length; i < length; i++)
		{
			string file = sorted[i];
			string path = Path.GetFullPath(file);
			string filename = Path.GetFileName(path);
			sb.AppendFormat("<h1><a href=\"{0}\">{1}</a></h1>", path, filename).AppendLine();
		}

		// Example: with MaxLogFile 3 and five logs, the entries at positions 3 and 4, the two
		// oldest, are deleted.
		for (int i = MaxLogFile; i < sorted.Length; i++)
		{
			var file = sorted[i];

			LogWarning("Delete old log file " + file);
			File.Delete(file);
		}

		sb.AppendLine("</body>");

		WriteText(Path.Combine(logDir, "index.html"), sb.ToString());
	}

	/// <summary>
	/// Writes the page head: colour classes per log type, collapsible stack-trace styles and scroll
	/// buttons that MakeLogContents entries rely on.
	/// </summary>
	static void CreateLogFile(string logPath)
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("<head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=UTF-8\" />");
		sb.AppendLine("<style type=\"text/css\">");
		sb.AppendLine("body { background-color:black; color:white; }");
		sb.AppendLine(".l { color:white; }");
		sb.AppendLine(".w { color:yellow; }");
		sb.AppendLine(".e { color:red; }");
		// "h" starts collapsed and "hb" starts expanded. onclickhidden toggles a block by its id.
		sb.AppendLine(".h { background-color:#222222; DISPLAY: none; }");
		sb.AppendLine(".hb { background-color:#222222; DISPLAY: block; }");
		sb.AppendLine(".b { display:scroll; position:fixed; width:100%; height:20px; background-color:#cdcdcd; color:black; font-weight: bold; text-align: center; }");
		sb.AppendLine("</style>");
		sb.AppendLine("<script type=\"text/javascript\" >");
		sb.AppendLine("function onclickhidden(id) { var o = document.getElementById(id); o.style.display = (o.style.display == 'none') ? 'block' : 'none'; }");
		sb.AppendLine("function onclicktop() { window.scrollTo(0,0); }");
		sb.AppendLine("function onclickbottom() { window.scrollTo(0,document.body.scrollHeight); }");
		sb.AppendLine("</script>");
		sb.AppendLine("</head>");
		sb.AppendLine("<body>");
		sb.AppendLine("<span class=\"b\" style=\"top:0px;\" href=\"void(0)\" onClick=\"onclickbottom()\">Go Bottom</span>");
		sb.AppendLine("<span class=\"b\" style=\"bottom:0px;\" href=\"void(0)\" onClick=\"onclicktop()\">Go Top</span>");
		sb.AppendLine("<br>");

		WriteText(logPath, sb.ToString());
	}

	static void WriteText(string path, string text)
	{
		// 폴더 없으면 만들기
		string dir = Path.GetDirectoryName(path);
		if (!Directory.Exists(dir))
		{
			Directory.CreateDirectory(dir);
		}

		File.WriteAllText(path, text, UTF8);
	}

	/// <summary>
	/// FileShare.ReadWrite lets GetLogContents and GetLogBinaryData read the file while this stream
	/// holds it open.
	/// </summary>
	static FileStream GetLogFileStream()
	{
		if (s_logFs == null)
		{
			string logPath = GetLogPath();
			s_logFs = File.Open(logPath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
		}
		return s_logFs;
	}

	static void AppendText(string path, string text)
	{
		// 폴더 없으면 만들기
		string dir = Path.GetDirectoryName(path);
		if (!Directory.Exists(dir))
		{
			Directory.CreateDirectory(dir);
		}

		var fs = GetLogFileStream();

		// The UTF-8 preamble is written only into an empty file. A file created by CreateLogFile
		// already starts with it.
		if (fs.Length == 0)
		{
			var bom = UTF8.GetPreamble();
			fs.Write(bom, 0, bom.Length);
		}

		var bytes = UTF8.GetBytes(text);
		int length = bytes.Length;

		fs.Write(bytes, 0, length);
	}

	/// <summary>
	/// Appends one entry to s_logBuilder. Nothing reaches disk until FlushLogBuilder. message is
	/// converted with ToString, so it must not be null here.
	/// </summary>
	static void MakeLogContents(LogType type, object message, string stackTrace, DateTime logTime)
	{
		string ret;
		string div;
		// Log and Warning traces start hidden, while error traces are shown.
		if (type == LogType.Log)
		{
			ret = "l";
			div = "h";
		}
		else if (type == LogType.Warning)
		{
			ret = "w";
			div = "h";
		}
		else
		{
			ret = "e";
			div = "hb";
		}

		if (stackTrace == null || string.IsNullOrEmpty(stackTrace.Trim()))
		{
			System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

			string[] st_split = st.ToString().Split(new char[] { '\n' });
			// A missing stack trace is replaced by one captured here, and its first 8 lines are
			// dropped so the frames of this logger do not lead the trace. A captured trace with
			// fewer than 8 lines yields an empty trace.
			int skip = Math.Min(8, st_split.Length);
			string stackTraceSplitted = string.Join("<br>\n", st_split, skip, st_split.Length - skip); // 8행부터 표시해줌.
			stackTrace = stackTraceSplitted;
		}
		else
		{
			stackTrace = stackTrace.Replace("\n", "<br>\n");
		}

		s_logBuilder.AppendFormat("<div class=\"{0}\" >", ret);
		s_logBuilder.Append("#");
		s_logBuilder.Append(logTime.ToString("yyyy/MM/dd HH:mm:ss"));
		s_logBuilder.Append(" ");
		s_logBuilder.Append(type.ToString());
		s_logBuilder.AppendLine("<br>");
		s_logBuilder.AppendLine(message.ToString().Replace("\n", "<br>\n"));
		// The link and its block share the id "st" plus s_logCount. For example, the third entry
		// of the process uses st2.
		s_logBuilder.AppendFormat("<br><span onclick=\"onclickhidden('st{0}')\" href=\"void(0)\" ><u>#StackTrace #{0}</u></span><br>", s_logCount).AppendLine();
		s_logBuilder.AppendFormat("<div class=\"{0}\" id=\"st{1}\" >",div, s_logCount).AppendLine();
		s_logBuilder.AppendLine(stackTrace);
		s_logBuilder.AppendLine("<br></div></div><br>");

		s_logCount++;
	}

	public static string logDir
	{
		get
		{
			if (s_logDir == null)
			{
				// Backslashes are turned into forward slashes so paths built from this look the
				// same on every platform.
				s_logDir = Path.Combine(Application.temporaryCachePath, "log").Replace('\\', '/');
			}
			if (!Directory.Exists(s_logDir))
			{
				Directory.CreateDirectory(s_logDir);
			}
			return s_logDir;
		}
	}

	public static string GetLogPath()
	{
		if (s_htmlLogPath == null)
		{
			// One file per app start time, to the second, so all entries from a run share a file.
			// The path is cached before LogWarning runs, so that call's own save finds it and does
			// not recurse.
			s_htmlLogPath = Path.Combine(logDir, GameManager.GetAppStartTime().ToString("yyyy_MM_dd_HH_mm_ss") + ".html");
			LogWarning("RuntimeDebugger: Log at " + s_htmlLogPath);
		}

		return s_htmlLogPath;
	}

	public static string GetLogIndexPath()
	{
		return Path.Combine(logDir, "index.html");
	}

	public static string GetLogFilename()
	{
		var logPath = GetLogPath();
		logPath = Path.GetFileName(logPath);

		return logPath;
	}

	/// <summary>
	/// Returns only what is on disk. Entries still in s_logBuilder are missing until the next
	/// flush.
	/// </summary>
	public static byte[] GetLogBinaryData()
	{
		var logPath = GetLogPath();

		return GetLogBinaryData(logPath);
	}

	public static byte[] GetLogBinaryData(string path)
	{
		byte[] bytes;

		// OpenOrCreate means a missing path yields an empty array and leaves an empty file behind.
		// The whole file is read in one Read call.
		FileStream file = File.Open(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
		bytes = new byte[file.Length];
		file.Read(bytes, 0, (int)file.Length);
		file.Close();

		return bytes;
	}

	public string GetLogContents()
	{
		var logPath = GetLogPath();

		return GetLogContents(logPath);
	}

	/// <summary>
	/// Decodes the file bytes as UTF-8, with the same disk-only and create-if-missing behaviour as
	/// GetLogBinaryData.
	/// </summary>
	public string GetLogContents(string path)
	{
		string ret;

		FileStream file = File.Open(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite);
		byte[] buffer = new byte[file.Length];
		file.Read(buffer, 0, (int)file.Length);
		file.Close();
		ret = UTF8.GetString(buffer);

		return ret;
	}

	/// <summary>
	/// Instance pass-throughs to UnityEngine.Debug, so callers holding this component can use the
	/// Debug API.
	/// </summary>
	public void Break()
	{
		Debug.Break();
	}
	public void ClearDeveloperConsole()
	{
		Debug.ClearDeveloperConsole();
	}
	public void DebugBreak()
	{
		Debug.DebugBreak();
	}
	public bool developerConsoleVisible
	{
		get
		{
			return Debug.developerConsoleVisible;
		}
		set
		{
			Debug.developerConsoleVisible = value;
		}
	}
	/// <summary>
	/// The shorter overloads fill in white, a duration of 0 and depth testing on.
	/// </summary>
	public void DrawLine(Vector3 start, Vector3 end)
	{
		Debug.DrawLine(start, end, Color.white, 0, true);
	}
	public void DrawLine(Vector3 start, Vector3 end, Color color)
	{
		Debug.DrawLine(start, end, color, 0, true);
	}
	public void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
	{
		Debug.DrawLine(start, end, color, duration, true);
	}
	public void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest)
	{
		Debug.DrawLine(start, end, color, duration, depthTest);
	}
	public void DrawRay(Vector3 start, Vector3 dir)
	{
		Debug.DrawRay(start, dir, Color.white, 0, true);
	}
	public void DrawRay(Vector3 start, Vector3 dir, Color color)
	{
		Debug.DrawRay(start, dir, color, 0, true);
	}
	public void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
	{
		Debug.DrawRay(start, dir, color, duration, true);
	}
	public void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest)
	{
		Debug.DrawRay(start, dir, color, duration, depthTest);
	}
	public bool isDebugBuild
	{
		get
		{
			return Debug.isDebugBuild;
		}
	}
}
