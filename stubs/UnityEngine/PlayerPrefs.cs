// Stand-in for Unity's UnityEngine.PlayerPrefs: typed key/value store kept in
// Application.persistentDataPath/PlayerPrefs.txt (written by Save, Application.Quit and at process exit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;
		static bool s_Dirty;
		static readonly object s_Lock = new object();

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, object>();
				AppDomain.CurrentDomain.ProcessExit += delegate { Save(); };
				string path = FilePath;
				if (!File.Exists(path)) return s_Values;
				foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
				{
					string[] parts = line.Split('\t');
					if (parts.Length != 3) continue;
					string key = Uri.UnescapeDataString(parts[1]);
					switch (parts[0])
					{
						case "i": s_Values[key] = int.Parse(parts[2], CultureInfo.InvariantCulture); break;
						case "f": s_Values[key] = float.Parse(parts[2], CultureInfo.InvariantCulture); break;
						case "s": s_Values[key] = Uri.UnescapeDataString(parts[2]); break;
					}
				}
				return s_Values;
			}
		}

		/// <summary>
		/// Guarded by a lock, so these calls work from any thread here, unlike Unity, whose
		/// PlayerPrefs calls are allowed only on the main thread.
		/// </summary>
		static void Set(string key, object value) { lock (s_Lock) { Values[key] = value; s_Dirty = true; } }
		static T Get<T>(string key, T defaultValue)
		{
			lock (s_Lock)
			{
				object v;
				return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
			}
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static bool HasKey(string key) { lock (s_Lock) return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { lock (s_Lock) { if (Values.Remove(key)) s_Dirty = true; } }

		public static void Save()
		{
			lock (s_Lock)
			{
				if (s_Values == null || !s_Dirty) return;
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, object> kv in s_Values)
				{
					string key = Uri.EscapeDataString(kv.Key);
					if (kv.Value is int) sb.Append("i\t").Append(key).Append('\t').Append(((int)kv.Value).ToString(CultureInfo.InvariantCulture));
					else if (kv.Value is float) sb.Append("f\t").Append(key).Append('\t').Append(((float)kv.Value).ToString("R", CultureInfo.InvariantCulture));
					else sb.Append("s\t").Append(key).Append('\t').Append(Uri.EscapeDataString((string)kv.Value));
					sb.Append('\n');
				}
				File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
				s_Dirty = false;
			}
		}
	}
}
