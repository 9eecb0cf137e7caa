// Stand-in for the game's content server (CDN) publishing its resources: at start, the files under the data
// folder's resources/ (each at its server path, e.g. resources/img/card/card_001.png) are packed into the
// packages the game downloads, and the resource list is written beside them in cdn/, where GET /cdn/<path> serves
// them. A file's package is named from its path as DownloadManager.FileData.GetPackageName names it
// (img/card/x.png -> img_card.pck, imglang/en/ui/x.png -> imglang_en_ui.pck). A package holds, for each file,
// "<server path>|<version>|<size>|", the file's bytes and one separator byte: what DownloadManager.UnpackData reads.
// cdn/version_android.info lists "<path>:<version>:<size>", a line each package, then a line each file (what
// DownloadManager.LoadServerFileInfo reads). A file's version is its last-write time (Unix seconds), a package's
// the newest of its files'. A data folder without resources/ keeps the list it has.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameServer
{
	public static class Packages
	{
		public const string ListFile = "version_android.info";

		public static void Build(string dataDir)
		{
			string resourcesDir = Path.Combine(dataDir, "resources");
			if (!Directory.Exists(resourcesDir)) return;

			SortedDictionary<string, List<string>> packages = new SortedDictionary<string, List<string>>(StringComparer.Ordinal);
			foreach (string file in Directory.GetFiles(resourcesDir, "*", SearchOption.AllDirectories))
			{
				string path = Path.GetRelativePath(resourcesDir, file).Replace('\\', '/');
				string package = PackageName(path);
				if (package == null)
				{
					Console.WriteLine("resources/{0}: no package for a path of this depth", path);
					continue;
				}
				if (!packages.ContainsKey(package)) packages[package] = new List<string>();
				packages[package].Add(path);
			}

			string cdnDir = Path.Combine(dataDir, "cdn");
			Directory.CreateDirectory(cdnDir);
			StringBuilder packageLines = new StringBuilder();
			StringBuilder fileLines = new StringBuilder();
			List<string> built = new List<string>();
			foreach (KeyValuePair<string, List<string>> package in packages)
			{
				package.Value.Sort(StringComparer.Ordinal);
				MemoryStream packed = new MemoryStream();
				long packageVersion = 0;
				foreach (string path in package.Value)
				{
					string file = Path.Combine(resourcesDir, path);
					byte[] bytes = File.ReadAllBytes(file);
					long version = new DateTimeOffset(File.GetLastWriteTimeUtc(file)).ToUnixTimeSeconds();
					packageVersion = Math.Max(packageVersion, version);
					byte[] header = Encoding.ASCII.GetBytes(path + "|" + version + "|" + bytes.Length + "|");
					packed.Write(header, 0, header.Length);
					packed.Write(bytes, 0, bytes.Length);
					packed.WriteByte((byte)'|');
					fileLines.Append(path + ":" + version + ":" + bytes.Length + "\n");
				}
				File.WriteAllBytes(Path.Combine(cdnDir, package.Key), packed.ToArray());
				packageLines.Append(package.Key + ":" + packageVersion + ":" + packed.Length + "\n");
				built.Add(package.Key + " (" + package.Value.Count + (package.Value.Count == 1 ? " file, " : " files, ") + packed.Length + " bytes)");
			}
			File.WriteAllText(Path.Combine(cdnDir, ListFile), packageLines.ToString() + fileLines);
			Console.WriteLine("Resource packages from resources/ in cdn/ with cdn/{0}: {1}", ListFile, string.Join(", ", built));
		}

		// The package DownloadManager.FileData.GetPackageName gives a file of this server path; null when it gives none.
		static string PackageName(string path)
		{
			string[] paths = path.Split('/');
			if (path.StartsWith("imglang"))
			{
				return paths.Length > 3 ? paths[0] + "_" + paths[1] + "_" + paths[2] + ".pck" : null;
			}
			return paths.Length > 2 ? paths[0] + "_" + paths[1] + ".pck" : null;
		}
	}
}
