/*
 * Stores downloaded content under a dlc folder in the app's persistent data path and addresses
 * every file by a path relative to it. Writes go to a randomly named temporary file first and are
 * then moved into place. Deletes move the file into the temporary folder before removing it.
 * Folder paths are built on first use and cached in static fields, versioned overloads add "."
 * plus the version to the path, and a coroutine variant performs the same write polling each fixed
 * update.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using FileStream = System.IO.FileStream;

using Random = UnityEngine.Random;
using System.Text;

/////////////////////////////////////////////////////////////////////////////
public class FileManager : ManagerBase<FileManager>
{
#region fields
	const string urlDelimStr = "_";
	const string slash	= "/";
#endregion

	///////////////////////////////////////////////////////////////////////
	#region fields
	// data directories
	static string s_logDir = null;
	static string s_dlcDir = null;
	static string s_tempDir = null;

	static char[] urlDelimiter = urlDelimStr.ToCharArray();

	#endregion

	///////////////////////////////////////////////////////////////////////
	#region system directories
	public static string logDir
	{
		get
		{
			if (s_logDir == null)
			{
				// Backslashes become forward slashes so all built paths use one separator.
				s_logDir = Path.Combine(Application.temporaryCachePath, "log/").Replace('\\', '/');
				if (!Directory.Exists(s_logDir)) Directory.CreateDirectory(s_logDir);
			}

			return s_logDir;
		}
	}

	[Obsolete]
	static string cacheDir
	{
		get
		{
			string dir = null;
			dir = Path.Combine(Application.temporaryCachePath, "cache/").Replace('\\', '/');
			return dir;
		}
	}

	public static string DlcDir
	{
		get
		{
			if (s_dlcDir == null)
			{
				// A cache folder from the deprecated cacheDir is moved into dlc only when dlc does
				// not exist yet, so its contents are kept.
				s_dlcDir = Path.Combine(Application.persistentDataPath, "dlc/").Replace('\\', '/');

				if (Directory.Exists(cacheDir) && !Directory.Exists(s_dlcDir))
				{
					Directory.Move(cacheDir, s_dlcDir);
				}

				if (!Directory.Exists(s_dlcDir)) Directory.CreateDirectory(s_dlcDir);
			}

			return s_dlcDir;
		}
	}

	public static string tempDir
	{
		get
		{
			if (s_tempDir == null)
			{
				s_tempDir = Path.Combine(Application.temporaryCachePath, "temporary/").Replace('\\', '/');
				if (!Directory.Exists(s_tempDir)) Directory.CreateDirectory(s_tempDir);
			}

			return s_tempDir;
		}
	}
	#endregion
	///////////////////////////////////////////////////////////////////////
	#region - UNITY CALLBACK -
	void Start()
	{

	}
	
	/// <summary>
	/// Deletes the whole dlc tree. The cached path stays set, so DlcDir will not recreate the
	/// folder, though SetFileBinary creates missing parent folders again.
	/// </summary>
	public static void Clear()
	{
		Directory.Delete(DlcDir, true);
	}
	#endregion

	///////////////////////////////////////////////////////////////////////
	#region - API -
	public static bool ExistsFile(string path, int version)
	{
		// Versioned files are stored as path plus "." plus version, as "a.txt" version 3 at
		// "a.txt.3".
		return ExistsFile(path + "." + version);
	}

	/// <summary>
	/// Keeps only the given version among fname's versioned copies in dlc/path. For version 3,
	/// "a.txt.2" and any copy with a non-numeric last extension are deleted, while "a.txt.3" stays.
	/// </summary>
	public static void DeleteOldVersionFile(string path, string fname, int version)
	{

		string dir = Path.Combine(DlcDir, path);


		if(!Directory.Exists(dir))
			return;

		string[] files = Directory.GetFiles(dir, fname+".*");

		foreach (string file in files)
		{
			int lastDotPos = file.LastIndexOf('.');

			if (lastDotPos < 0) continue;
			string lastExt = file.Substring(lastDotPos + 1);

			int result;
			if (int.TryParse(lastExt, out result) == false || result != version)
			{
				File.Delete(file);
			}
		}
	}

	public static bool ExistsFile(string path)
	{
		if (String.IsNullOrEmpty(path)) return false;
		
		string dlcPath = Path.Combine(DlcDir, path);
		return File.Exists(dlcPath);
	}

	public static string GetFileText(string path, int version)
	{
		byte[] bytes = GetFileBinary(path, version);
		if (bytes != null)
		{
			// 텍스트 파일만을 읽음
			return System.Text.Encoding.UTF8.GetString(bytes);
		}

		return string.Empty;
	}
	/// <summary>
	/// A missing file gives an empty string rather than null.
	/// </summary>
	public static string GetFileText(string path)
	{
		byte[] bytes = GetFileBinary(path);
		if (bytes != null)
		{
			// 텍스트 파일만을 읽음
			return System.Text.Encoding.UTF8.GetString(bytes);
		}

		return string.Empty;
	}

	public static byte[] GetFileBinary(string path, int version)
	{
		return GetFileBinary(path + "." + version);
	}

	/// <summary>
	/// Returns null when the file does not exist.
	/// </summary>
	public static byte[] GetFileBinary(string path)
	{
		byte[] bytes = null;
		
		string dlcPath = Path.Combine(DlcDir, path);
		if (File.Exists(dlcPath))
		{
			bytes = File.ReadAllBytes(dlcPath);
		}

		return bytes;
	}

	public static bool SetFileText(string path, int version, string text)
	{
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
		return SetFileBinary(path, version, bytes);
	}

	public static bool SetFileText(string path, string text)
	{
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
		return SetFileBinary(path, bytes);
	}

	public static bool SetFileBinary(string path, int version, byte[] bytes)
	{
		return SetFileBinary(path + "." + version, bytes);
	}

	/// <summary>
	/// Returns false only for an empty path or null bytes; I/O failures throw. The content is
	/// complete in the temp file before the old file is replaced, so a write that throws leaves the
	/// old file as it was.
	/// </summary>
	public static bool SetFileBinary(string path, byte[] bytes)
	{
		if (String.IsNullOrEmpty(path)) return false;
		if (bytes == null) return false;
		string tempPath = GetTempPath();

		File.WriteAllBytes(tempPath, bytes);

		string dlcPath = Path.Combine(DlcDir, path);
		string dir = Path.GetDirectoryName(dlcPath);
		if(!Directory.Exists(dir))
		{
			Directory.CreateDirectory(dir);
		}

		if(File.Exists(dlcPath))
		{
			DeleteFile(dlcPath);
		}
		File.Move(tempPath, dlcPath);
		return true;
	}

	public static void DeleteDlcFileDir(string path)
	{
		string dlcPath = Path.Combine(DlcDir, path);
		if(Directory.Exists(dlcPath)){
			Directory.Delete(dlcPath, true);
		}
	}
	
	public static void DeleteDlcFile(string path)
	{
		string dlcPath = Path.Combine(DlcDir, path);
		DeleteFile(dlcPath);
	}

	/// <summary>
	/// Deletes the file. 파일을 Temp 폴더로 이동후에 제거한다.
	/// </summary>
	/// <param name="path">Path.</param>
	static void DeleteFile(string path)
	{
		if (!File.Exists(path)) return;

		// Move 실패 이슈로 삭제할 때는 Temporary 폴더로 이동후에 삭제한다.
		string tempPath = GetTempPath();
		while (File.Exists(tempPath))
		{
			tempPath = GetTempPath();
		}

		File.Move(path, tempPath);
		File.Delete(tempPath);
	}

	private static string GetTempPath()
	{
		// generate dest path
		string tempPath = null;
		// Draws random names until one is not taken in the temporary folder.
		while (tempPath == null || File.Exists(tempPath))
		{
			string tempFileName = string.Format("{0}.tmp", Random.Range(0, int.MaxValue));
			tempPath = Path.Combine(tempDir, tempFileName);
		}

		string dir = Path.GetDirectoryName(tempPath);
		if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
		return tempPath;
	}

	/// <summary>
	/// Coroutine version of SetFileBinary. onEnd receives the path only after the move; every early
	/// exit, including a failed write or close, ends without calling it.
	/// </summary>
	public static IEnumerator SetFileBinaryAsync(string path, byte[] bytes, Action<string> onEnd)
	{
		if (String.IsNullOrEmpty(path)) yield break;
		if (bytes == null) yield break;
		string tempPath = GetTempPath();

		FileStream fs = new FileStream(tempPath, FileMode.Create);
		if (fs == null) yield break;

		// async write
		IAsyncResult ar = fs.BeginWrite(bytes, 0, bytes.Length, null, null);
		// Waits one fixed update at a time instead of blocking the frame.
		while (ar.IsCompleted == false)
		{
			yield return BaseBehaviourBase.ConstWaitForFixedUpdate;
		}

		bool written = false;
		try
		{
			fs.EndWrite(ar);
			written = true;
		}
		catch (IOException)
		{
		}
		try
		{
			fs.Close();
		}
		catch (IOException)
		{
			written = false;
		}
		// A failed write or close discards the temp file, so a partial file never reaches dlc.
		if (!written)
		{
			File.Delete(tempPath);
			yield break;
		}
		yield return BaseBehaviourBase.ConstWaitForFixedUpdate;

		// dlcDir에 path 있으면 지웁니다.
		string dlcPath = Path.Combine(DlcDir, path);
		string dir = Path.GetDirectoryName(dlcPath);
		if (!Directory.Exists(dir))
		{
			Directory.CreateDirectory(dir);
			yield return BaseBehaviourBase.ConstWaitForFixedUpdate;
		}
		
		if (File.Exists(dlcPath))
		{
			DeleteFile(dlcPath);
			yield return BaseBehaviourBase.ConstWaitForFixedUpdate;
		}

		File.Move(tempPath, dlcPath);
		yield return BaseBehaviourBase.ConstWaitForFixedUpdate;

		if (onEnd != null)
		{
			onEnd(path);
		}
	}

	/// <summary>
	/// Returns -1 when the file does not exist.
	/// </summary>
	public static long GetFileSize(string file)
	{
		long fileSize = -1;

		string dlcPath = Path.Combine(DlcDir, file);
		FileInfo fileInfo = new FileInfo(dlcPath);
		if (fileInfo.Exists)
		{
			fileSize = fileInfo.Length;
		}

		return fileSize;
	}

	/// <summary>
	/// Builds a folder path from up to three leading '_'-separated parts of a name, then appends
	/// the whole name. "sound_mp3_a.mp3" splits into three parts, so cout drops to 2 and the result
	/// is "sound/mp3/sound_mp3_a.mp3". A name without '_' comes back unchanged, and the last part
	/// is never used as a folder.
	/// </summary>
	public static string GetResolvedFilePath(string file)
	{
		int cout = 3;
		if (file == null)
		{
			RuntimeDebugger.LogWarning("GetResolvedFilePath: file is null!");
			return null;
		}
		if (urlDelimiter == null)
		{
			urlDelimiter = urlDelimStr.ToCharArray();
		}
		string[] pathItems = file.Split(urlDelimiter, cout + 1);
		int length = pathItems.Length;
		if (cout >= length)
		{
			cout = length - 1;
		}

		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < cout; i++)
		{
			sb.Append(pathItems[i]);
			sb.Append(slash);
		}
		sb.Append(file);

		return sb.ToString();
	}
	#endregion
}
