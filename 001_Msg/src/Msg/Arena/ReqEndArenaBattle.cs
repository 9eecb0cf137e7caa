/*
 * Holds a request made of enemy_usn, a win flag, four alive flags, ahsn and bh, and converts it
 * between JSON text, a Newtonsoft JObject and its fields. Text enters through Parse or
 * Load(string), which hand a parsed object to Load(JObject); Store formats the object built by
 * ToJObject. Flags are written as the strings "Y" and "N" and read back through
 * JsonClassUtil.ToBoolean. All fields are ints, bools or a string, so CopyFrom is a plain
 * field-by-field assignment.
 */
using System;
using Newtonsoft.Json.Linq;

namespace Msg.Arena {
	[Serializable()]
	public class ReqEndArenaBattle : NullCheck, IJsonClass {
		public const string ClassName = "ReqEndArenaBattle";
		public int enemy_usn = 0;  // usn
		public bool is_win = false;  // Y/N
		public bool is_alive1 = false;  // Y/N
		public bool is_alive2 = false;  // Y/N
		public bool is_alive3 = false;  // Y/N
		public bool is_alive4 = false;  // Y/N
		public int ahsn = 0;  // ahsn
		public string bh = null;  // bh

		public ReqEndArenaBattle() {
			Clear();
		}

		public ReqEndArenaBattle(
			int enemy_usn, 
			bool is_win, 
			bool is_alive1, 
			bool is_alive2, 
			bool is_alive3, 
			bool is_alive4, 
			int ahsn, 
			string bh
		) {
			this.enemy_usn = enemy_usn;
			this.is_win = is_win;
			this.is_alive1 = is_alive1;
			this.is_alive2 = is_alive2;
			this.is_alive3 = is_alive3;
			this.is_alive4 = is_alive4;
			this.ahsn = ahsn;
			this.bh = bh;
		}

		public string GetClassName() {
			return ClassName;
		}

		/// <summary>
		/// Each static getter returns 0, false or null when given a null request, so callers can
		/// read from a request that may be missing.
		/// </summary>
		public static int Get_enemy_usn(ReqEndArenaBattle value) {
			return (value != null) ? value.enemy_usn : 0;
		}
		public static bool Get_is_win(ReqEndArenaBattle value) {
			return (value != null) ? value.is_win : false;
		}
		public static bool Get_is_alive1(ReqEndArenaBattle value) {
			return (value != null) ? value.is_alive1 : false;
		}
		public static bool Get_is_alive2(ReqEndArenaBattle value) {
			return (value != null) ? value.is_alive2 : false;
		}
		public static bool Get_is_alive3(ReqEndArenaBattle value) {
			return (value != null) ? value.is_alive3 : false;
		}
		public static bool Get_is_alive4(ReqEndArenaBattle value) {
			return (value != null) ? value.is_alive4 : false;
		}
		public static int Get_ahsn(ReqEndArenaBattle value) {
			return (value != null) ? value.ahsn : 0;
		}
		public static string Get_bh(ReqEndArenaBattle value) {
			return (value != null) ? value.bh : null;
		}

		/// <summary>
		/// Returns null only for empty text or the literal "null". Otherwise it returns an instance
		/// even when the text fails to parse, in which case every field keeps the defaults set by
		/// Clear.
		/// </summary>
		public static ReqEndArenaBattle Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			ReqEndArenaBattle instance = new ReqEndArenaBattle();
			instance.Load(jsonText);
			return instance;
		}

		public static ReqEndArenaBattle Parse(JObject json) {
			if (json == null)
				return null;

			ReqEndArenaBattle instance = new ReqEndArenaBattle(); 
			instance.Load(json);
			return instance;
		}
   
		public void Clear() {
			enemy_usn = 0;
			is_win = false;
			is_alive1 = false;
			is_alive2 = false;
			is_alive3 = false;
			is_alive4 = false;
			ahsn = 0;
			bh = null;
		}

		public bool Load(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			} catch(Exception ex) {
				// Unlike the response classes, a parse failure here only logs and records nothing
				// in any field. The null JObject then makes Load(null) return false.
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json) {
			if (json == null) {
				UnityEngine.Debug.LogWarning("ReqEndArenaBattle.Load : Cannot load JObject(null)!");
				return false;
			}

			// Keys outside the eight known names are skipped, and absent keys keep their current
			// values. For example, loading {"is_win":"Y"} into a cleared instance changes only
			// is_win.
			for(JToken tk=json.First; tk != null; tk = tk.Next) {
				if (!(tk is JProperty)) continue;
				JProperty prop = tk as JProperty;
				string key = prop.Name;
				JToken val = prop.Value;

				switch (key) {
					case "enemy_usn":
						enemy_usn = JsonClassUtil.ToInteger(val);
						break;
					// All five flags are read through JsonClassUtil.ToBoolean, the reading side of
					// the Y/N text that ToJObject writes.
					case "is_win":
						is_win = JsonClassUtil.ToBoolean(val);
						break;
					case "is_alive1":
						is_alive1 = JsonClassUtil.ToBoolean(val);
						break;
					case "is_alive2":
						is_alive2 = JsonClassUtil.ToBoolean(val);
						break;
					case "is_alive3":
						is_alive3 = JsonClassUtil.ToBoolean(val);
						break;
					case "is_alive4":
						is_alive4 = JsonClassUtil.ToBoolean(val);
						break;
					case "ahsn":
						ahsn = JsonClassUtil.ToInteger(val);
						break;
					case "bh":
						bh = JsonClassUtil.ToString(val);
						break;
				} // switch
			} // for
			return true;
		}

		public string Store() {
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting) {
			string jsonText = null; 

			JObject json = ToJObject();
			if (json != null) {
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("enemy_usn", enemy_usn);
				// Flags go out as "Y"/"N" strings rather than JSON booleans. For example, is_win
				// true and is_alive3 false produce "is_win":"Y" and "is_alive3":"N".
				json.Add("is_win", (is_win) ? "Y" : "N");
				json.Add("is_alive1", (is_alive1) ? "Y" : "N");
				json.Add("is_alive2", (is_alive2) ? "Y" : "N");
				json.Add("is_alive3", (is_alive3) ? "Y" : "N");
				json.Add("is_alive4", (is_alive4) ? "Y" : "N");
				json.Add("ahsn", ahsn);
				// bh is written as it stands, including when it is null.
				json.Add("bh", bh);

			} catch {
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value) {
			if (value is ReqEndArenaBattle) {
				return CopyFrom((ReqEndArenaBattle)value);
			}
			return false;
		}

		/// <summary>
		/// A null source returns false and leaves every field unchanged. Otherwise all eight fields
		/// are assigned directly, and the string bh ends up referring to the same object as the
		/// source's.
		/// </summary>
		public bool CopyFrom(ReqEndArenaBattle value) {
			if (value == null) {
				return false;
			}
			enemy_usn = value.enemy_usn;
			is_win = value.is_win;
			is_alive1 = value.is_alive1;
			is_alive2 = value.is_alive2;
			is_alive3 = value.is_alive3;
			is_alive4 = value.is_alive4;
			ahsn = value.ahsn;
			bh = value.bh;
			return true;
		}
	}
}
