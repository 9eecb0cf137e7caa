/*
 * Tracks which content files the server offers and which are stored locally, each as a
 * path:version:size text line. LoadServerFileInfo parses the server list into two maps, one keyed
 * by local path and one by server path, and counts the loose files per package. LoadLocalFileInfo
 * and SaveVersionFile read and write the local list in the version file through FileManager.
 * UnpackData walks a package buffer one entry at a time, writes changed files to disk and updates
 * the local map, so the server list must be loaded before unpacking. Path helpers classify entries
 * by prefix or extension, and imglang entries are kept only for the current language.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Debug = UnityEngine.Debug;
using File = System.IO.File;

/////////////////////////////////////////////////////////////////////////////
public class DownloadManager : ManagerBase<DownloadManager>
{

	/// <summary>
	/// Name of the local version file, resolved under the dlc folder by FileManager.
	/// </summary>
	public const string	VER_FILE	= "version_android.info";
#region - Download Infos -

	/// <summary>
	/// One entry of a version list; for imglang server entries localPath differs from serverPath,
	/// otherwise both hold the same path.
	/// </summary>
	public struct FileData
	{
		public const string PackageExt = ".pck";

		public string localPath;
		public string serverPath;
		public string filename;
		public uint version;
		public uint size;

		/// <summary>
		/// Parses "path:version:size"; fields after the third are ignored, and a version or size
		/// that fails to parse is left at 0 by TryParse while the line still counts as valid.
		/// </summary>
		public static bool Load(string rawData, bool isServerData, out FileData fileData)
		{
			fileData = new FileData();

			if (String.IsNullOrEmpty(rawData)) return false;

//			0 : localPath
//			1 : version
//			2 : size
			string[] values = rawData.Split(':');
			if (values.Length < 3) return false;

			string path = values[0];
			if (String.IsNullOrEmpty(path)) return false;

			if (isServerData)
			{
				fileData.serverPath = path;

				// Language images are stored locally without the language segment, so
				// "imglang/<lang>/ui/a.png" becomes "img/ui/a.png" for the current language.
				if(IsImgLang(path)){
					string prefix = string.Format("{0}/{1}", "imglang", BaseBehaviour.gameManager.getLangCode(true));
					fileData.localPath = path.Replace(prefix, "img");
				}else{
					fileData.localPath = path;
				}
			}
			else
			{
				fileData.localPath = path;
			}

			fileData.filename = System.IO.Path.GetFileName(path);
			UInt32.TryParse(values[1], out fileData.version);
			UInt32.TryParse(values[2], out fileData.size);

			return true;
		}
		public bool isExist { get { return FileManager.ExistsFile(localPath); } }
		public bool isPackage { get { return !String.IsNullOrEmpty(localPath) && localPath.EndsWith(PackageExt); } }

		/// <summary>
		/// Derives the package a loose file belongs to. A package names itself, an imglang file
		/// uses its first three path segments, as "imglang/&lt;lang&gt;/ui/a.png" to
		/// "imglang_&lt;lang&gt;_ui.pck", and any other file uses its first two, as
		/// "sound/mp3/a.mp3" to "sound_mp3.pck". Paths too short for that give an empty string.
		/// </summary>
		public string GetPackageName()
		{
			string packageName;
			if (isPackage)
			{
				packageName = serverPath;
			}
			else if (IsImgLang(serverPath))
			{
				string[] paths = serverPath.Split('/');
				if (paths.Length > 3)
				{
					packageName = string.Format("{0}_{1}_{2}{3}", paths[0], paths[1], paths[2], PackageExt);
				}
				else
				{
					packageName = string.Empty;
				}
			}
			else
			{
				string[] paths = serverPath.Split('/');
				if (paths.Length > 2)
				{
					packageName = string.Format("{0}_{1}{2}", paths[0], paths[1], PackageExt);
				}
				else
				{
					packageName = string.Empty;
				}
			}
			return packageName;
		}
	}

	/// <summary>
	/// Parsing stages of UnpackData, in the order the fields appear in a package entry.
	/// </summary>
	public enum UnpackingState
	{
		Name=0,
		Time,
		Size,
		File,
	}
	public static SafeDictionary<string,FileData>	ServerFileDataMap
	{
		get { return m_serverFileDataMap; }
	}
	public static SafeDictionary<string,FileData>	ServerFileDataMapByServerPath
	{
		get { return m_serverFileDataMapByServerPath; }
	}
	public static SafeDictionary<string,FileData>	LocalFileDataMap
	{
		get { return m_localFileDataMap; }
	}


	static SafeDictionary<string,DownloadManager.FileData>	m_serverFileDataMap				= new SafeDictionary<string, DownloadManager.FileData>();	// key:localPath
	static SafeDictionary<string, DownloadManager.FileData>	m_serverFileDataMapByServerPath	= new SafeDictionary<string, DownloadManager.FileData>();
	static SafeDictionary<string, DownloadManager.FileData>	m_localFileDataMap				= new SafeDictionary<string, DownloadManager.FileData>();
	/// <summary>
	/// Number of loose server files per derived package name, filled by LoadServerFileInfo.
	/// </summary>
	static SafeDictionary<string, int>						m_countInPackageMap				= new SafeDictionary<string, int>();

	public static int GetCountInPackage(string package)
	{
		return m_countInPackageMap[package];
	}

	/// <summary>
	/// Rebuilds the server maps from newline-separated text. Unparsable lines are skipped, imglang
	/// files and packages for other languages are dropped, and a later line with the same path
	/// replaces an earlier one.
	/// </summary>
	public static void LoadServerFileInfo(string data)
	{
		ServerFileDataMap.Clear();
		ServerFileDataMapByServerPath.Clear();
		m_countInPackageMap.Clear();

		string[] lines = data.Split('\n');
		foreach(string line in lines)
		{
			DownloadManager.FileData fileData;
			if (!FileData.Load(line, true, out fileData)) continue;

			if (IsImgLang(fileData.serverPath))
			{
				if (fileData.isPackage)
				{
					if (!IsValidImgLangPackage(fileData.serverPath)) continue;
				}
				else
				{
					if (!IsValidImgLangFile(fileData.serverPath)) continue;
				}
			}

			m_serverFileDataMap[fileData.localPath] = fileData;
			m_serverFileDataMapByServerPath[fileData.serverPath] = fileData;

			if(!fileData.isPackage)
			{
				string packageName = fileData.GetPackageName();
				if(!string.IsNullOrEmpty(packageName))
				{
					++m_countInPackageMap[packageName];
				}
			}
		}
	}
	/// <summary>
	/// Rebuilds the local map from the version file; a missing file reads as empty text and yields
	/// an empty map. Loose files no longer on disk are dropped, while package entries are kept
	/// without that check.
	/// </summary>
	public static void LoadLocalFileInfo()
	{

		LocalFileDataMap.Clear();

		// loading local version file here
		string versionFileData = FileManager.GetFileText(VER_FILE);
		
		string[] lines = versionFileData.Split('\n');
		foreach (string line in lines)
		{
			DownloadManager.FileData fileData;
			if (!FileData.Load(line, false, out fileData)) continue;
			if(!fileData.isPackage && !fileData.isExist) continue;
			
			LocalFileDataMap[fileData.localPath] = fileData;
		}
	}	

	/// <summary>
	/// Writes the local map back in the same path:version:size format that LoadLocalFileInfo reads,
	/// one entry per line, skipping entries without a local path.
	/// </summary>
	public static void SaveVersionFile()
	{
		StringBuilder sb = new StringBuilder();
		foreach (DownloadManager.FileData fileData in LocalFileDataMap.Values)
		{
			if(string.IsNullOrEmpty(fileData.localPath)) continue;
			
			if(sb.Length > 0) sb.AppendLine();
			sb.AppendFormat("{0}:{1}:{2}", fileData.localPath, fileData.version, fileData.size);
		}
		
		FileManager.SetFileText(VER_FILE, sb.ToString());
	}

	/// <summary>
	/// Reads one entry laid out as "name|version|size|", then size content bytes, then one
	/// separator byte, starting at idx. It returns the index after the entry, so a caller can loop
	/// until the result is negative. For "a/b.txt|3|5|hello" plus a separator, started at 0, the
	/// header ends at 11, the content is bytes 12 to 16, and 18 is returned. -1000 means idx was
	/// already past the end, and -1001 means the buffer ended before the content.
	/// </summary>
	public static int UnpackData(int idx, string packName, byte[] byteData, ref string filename, ref uint version, ref uint size)
	{
		DownloadManager.UnpackingState state = DownloadManager.UnpackingState.Name;

		StringBuilder filenameSb = new StringBuilder();
		filename = string.Empty;

		StringBuilder versionSb = new StringBuilder();
		version = 0;

		StringBuilder sizeSb = new StringBuilder();
		size = 0;

		if (idx >= byteData.Length) return -1000;

		DownloadManager.FileData fileData = new FileData();
		
		while (idx < byteData.Length)
		{
			if (state == DownloadManager.UnpackingState.Name)
			{
				char code = (char)byteData[idx];
				if (code == '|')
				{
					filename = filenameSb.ToString();
					filenameSb.Length = 0;
					
					// The name inside the package is a server path, so the entry's local path
					// comes from the map filled by LoadServerFileInfo.
					fileData = ServerFileDataMapByServerPath[filename];
					state = DownloadManager.UnpackingState.Time;
				}
				else
				{
					filenameSb.Append(code);
				}
				++idx;
			}
			else if (state == DownloadManager.UnpackingState.Time)
			{
				char code = (char)byteData[idx];
				if (code == '|')
				{
					UInt32.TryParse(versionSb.ToString(), out version);
					versionSb.Length = 0;

					// The header's version and size override those from the server list for this
					// entry.
					fileData.version = version;

					state = DownloadManager.UnpackingState.Size;
				}
				else
				{
					versionSb.Append(code);
				}
				++idx;
			}
			else if (state == DownloadManager.UnpackingState.Size)
			{
				char code = (char)byteData[idx];
				if (code == '|')
				{
					UInt32.TryParse(sizeSb.ToString(), out size);
					sizeSb.Length = 0;

					fileData.size = size;

					state = DownloadManager.UnpackingState.File;
				}
				else
				{
					sizeSb.Append(code);
				}
				++idx;
			}
			else if (state == DownloadManager.UnpackingState.File)
			{
				// The content is written only when the version or size differs from the local
				// record; either way idx then skips past it.
				FileData localFileData = LocalFileDataMap[fileData.localPath];
				if (localFileData.version != fileData.version
					|| localFileData.size != fileData.size)
				{
					byte[] bytes = new byte[size];
					Array.Copy(byteData, (long)idx, bytes, 0, (long)size);
					if (FileManager.SetFileBinary(fileData.localPath, bytes))
					{
						// Only a successful write is recorded locally; a failed one drops the
						// entry so the file counts as missing.
						LocalFileDataMap[fileData.localPath] = fileData;
					}
					else
					{
						if (LocalFileDataMap.ContainsKey(fileData.localPath))
						{
							LocalFileDataMap.Remove(fileData.localPath);
						}
					}
				}
				idx += (int)(size) + 1;
				return idx;
			}
		}
		
		return -1001;
	}

	/// <summary>
	/// Compares bare file names, so a file with that name in any folder counts as downloaded.
	/// </summary>
	public static bool IsDownloaded(string filename)
	{
		
		foreach (DownloadManager.FileData fileData in LocalFileDataMap.Values)
		{
			if (fileData.filename == filename) return true;
		}

		return false;
	}

	public static void LoadSoundFile(string filename, NetworkManager<ResourceManager>.OnWWW onGet, Action<string> onFail)
	{
		filename = "sound/mp3/" + filename;

		BaseBehaviour.resourceManager.GetLocalWWW(filename, onGet, onFail);
	}

	public static void LoadImageFile(string filename, NetworkManager<ResourceManager>.OnWWW onGet, Action<string> onFail)
	{
		filename = "img/" + filename;

		BaseBehaviour.resourceManager.GetLocalWWW(filename, onGet, onFail);
	}

	/// <summary>
	/// Cached platform name, always "Android" here.
	/// </summary>
	static string m_platform = null;
	public static string platform
	{
		get
		{
			if (m_platform == null)
			{
				m_platform = "Android";
			}

			return m_platform;
		}
	}

	public static bool IsPackageFile(string path)
	{
		return path.EndsWith(".pck");
	}

	public static bool IsAssetBundlePackage(string path){
		return path.StartsWith("AssetBundle");
	}
	public static bool IsAssetBundleFile(string path)
	{
		return path.EndsWith(".unity3d");
	}
	public static bool CheckAssetBundle(string path)
	{
		return path.Contains(BaseBehaviour.resourceManager.assetBundlePlatformName);
	}

	public static bool IsImgLang(string path)
	{
		return path.StartsWith("imglang");
	}
	/// <summary>
	/// Same mapping that FileData.Load applies to imglang server paths.
	/// </summary>
	public static string ReplaceImgLangPrefix(string path){
		string actualLangPrefix = string.Format("{0}/{1}", "imglang", BaseBehaviour.gameManager.getLangCode(true));
		path = path.Replace(actualLangPrefix, "img");
		return path;
	}
	/// <summary>
	/// Package names join segments with "_", so the current language's packages start with
	/// "imglang_&lt;lang&gt;".
	/// </summary>
	public static bool IsValidImgLangPackage(string path)
	{
		return path.StartsWith(string.Format("{0}_{1}", "imglang", BaseBehaviour.gameManager.getLangCode(true)));
	}
	public static bool IsValidImgLangFile(string path)
	{
		return path.StartsWith(string.Format("{0}/{1}", "imglang", BaseBehaviour.gameManager.getLangCode(true)));
	}

	public static bool IsSound(string path)
	{
		return path.StartsWith("sound");
	}
	public static bool CheckSoundPackage(string path)
	{
		return path.StartsWith("sound_mp3");
	}
	public static bool CheckSoundFile(string path)
	{
		return path.EndsWith(".mp3");
	}

	public static bool IsVideo(string path)
	{
		return path.StartsWith("Videos");
	}

	public static bool CheckVideoPackage(string path)
	{
		return path.StartsWith("Videos" + ".");
	}

	public static bool CheckVideoFile(string path)
	{
		return path.EndsWith(".mp4");
	}
	
	/// <summary>
	/// Deletes the local copy of every imglang file in the server list and drops it from the local
	/// map, then rewrites the version file so it matches the disk.
	/// </summary>
	public static void DeleteImglangFiles()
	{
		foreach(DownloadManager.FileData fileData in ServerFileDataMap.Values){
			if(IsImgLang(fileData.serverPath)){
				FileManager.DeleteDlcFile(fileData.localPath);
				
				LocalFileDataMap.Remove(fileData.localPath);
			}
		}
		SaveVersionFile();
	}
	#endregion
}
