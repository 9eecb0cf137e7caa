/*
 * Holds one dungeon record of integer and string fields and converts it to and from JSON through
 * Newtonsoft's JObject. Parse creates a cleared instance and hands it to Load, which walks the
 * object's properties and sets only the fields whose names it knows. Store goes the other way
 * through ToJObject. Static Get_ accessors read a field from a record that may be null, and
 * CopyFrom overwrites every field from another instance. InfoDungeon2Map stores these records
 * under idsn, the value GetPK1 returns.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoDungeon2 : NullCheck, IJsonClass, IJsonClassMapValue {
		/// <summary>
		/// Returned by GetClassName and used as the prefix of every GetSource_ string.
		/// </summary>
		public const string ClassName = "InfoDungeon2";
		/// <summary>
		/// Primary key: GetPK1 returns it, the GetSource_ strings embed it, and InfoDungeon2Map
		/// stores each record under it; a record loaded without an idsn property keeps the 0 set by
		/// Clear.
		/// </summary>
		public Int32 idsn;
		public String title;
		public String filename;
		public Int32 dungeontype;
		public Int32 weekday;
		public Int32 start_hour;
		public Int32 end_hour;
		/// <summary>
		/// Filled through JsonClassUtil.ToTimestamp rather than ToInteger, while ToJObject writes
		/// the int back as it is with no matching conversion; end_time is handled the same way.
		/// </summary>
		public Int32 start_time;
		public Int32 end_time;
		public Int32 party_cnt;
		public Int32 party_friend_cnt;
		public Int32 next_idsn;
		public Int32 rcm_fighting_power;
		public Int32 idgsn;

		/// <summary>
		/// Runs Clear so every field starts at 0 or null; Load relies on this, because properties
		/// missing from the JSON leave their fields untouched.
		/// </summary>
		public InfoDungeon2() { Clear(); }
		/// <summary>
		/// Assigns all fourteen fields directly without calling Clear, so no field keeps a default.
		/// </summary>
		public InfoDungeon2(int idsn, string title, string filename, int dungeontype, int weekday, int start_hour, int end_hour, int start_time, int end_time, int party_cnt, int party_friend_cnt, int next_idsn, int rcm_fighting_power, int idgsn) { this.idsn = idsn; this.title = title; this.filename = filename; this.dungeontype = dungeontype; this.weekday = weekday; this.start_hour = start_hour; this.end_hour = end_hour; this.start_time = start_time; this.end_time = end_time; this.party_cnt = party_cnt; this.party_friend_cnt = party_friend_cnt; this.next_idsn = next_idsn; this.rcm_fighting_power = rcm_fighting_power; this.idgsn = idgsn; }

		public string GetClassName() { return ClassName; } 

		/// <summary>
		/// Null-safe accessors: each Get_ returns the field of the given record, or 0 (null for
		/// strings) when the record is null, so a lookup that finds nothing can be passed straight
		/// in.
		/// </summary>
		public static Int32 Get_idsn(InfoDungeon2 value) { return (value != null) ? value.idsn : 0; }
		public static String Get_title(InfoDungeon2 value) { return (value != null) ? value.title : null; }
		public string GetSource_title() {
			// Builds a string naming this field of this record; for example, idsn 7 gives
			// "InfoDungeon2.title.idsn=7". GetSource_filename builds the same shape.
			string a = this.GetClassName() + ".title";
			a += ".idsn=" + this.GetPK1();
			return a;
		}
		public static String Get_filename(InfoDungeon2 value) { return (value != null) ? value.filename : null; }
		public string GetSource_filename() {
			string a = this.GetClassName() + ".filename";
			a += ".idsn=" + this.GetPK1();
			return a;
		}
		public static Int32 Get_dungeontype(InfoDungeon2 value) { return (value != null) ? value.dungeontype : 0; }
		public static Int32 Get_weekday(InfoDungeon2 value) { return (value != null) ? value.weekday : 0; }
		public static Int32 Get_start_hour(InfoDungeon2 value) { return (value != null) ? value.start_hour : 0; }
		public static Int32 Get_end_hour(InfoDungeon2 value) { return (value != null) ? value.end_hour : 0; }
		public static Int32 Get_start_time(InfoDungeon2 value) { return (value != null) ? value.start_time : 0; }
		public static Int32 Get_end_time(InfoDungeon2 value) { return (value != null) ? value.end_time : 0; }
		public static Int32 Get_party_cnt(InfoDungeon2 value) { return (value != null) ? value.party_cnt : 0; }
		public static Int32 Get_party_friend_cnt(InfoDungeon2 value) { return (value != null) ? value.party_friend_cnt : 0; }
		public static Int32 Get_next_idsn(InfoDungeon2 value) { return (value != null) ? value.next_idsn : 0; }
		public static Int32 Get_rcm_fighting_power(InfoDungeon2 value) { return (value != null) ? value.rcm_fighting_power : 0; }
		public static Int32 Get_idgsn(InfoDungeon2 value) { return (value != null) ? value.idgsn : 0; }

		/// <summary>
		/// Empty text or the literal "null" gives null; otherwise an instance is returned even when
		/// Load fails, because its result is discarded, so malformed JSON yields a record holding
		/// only defaults. The JObject overload returns null only for a null argument.
		/// </summary>
		public static InfoDungeon2 Parse(string jsonText) {if (String.IsNullOrEmpty(jsonText) || jsonText == "null"){ return null; } InfoDungeon2 value = new InfoDungeon2(); value.Load(jsonText); return value; }
		public static InfoDungeon2 Parse(JObject json) { if (json == null) { return null; } InfoDungeon2 value = new InfoDungeon2(); value.Load(json); return value; }

		public void Clear() {
			idsn = 0;
			title = null;
			filename = null;
			dungeontype = 0;
			weekday = 0;
			start_hour = 0;
			end_hour = 0;
			start_time = 0;
			end_time = 0;
			party_cnt = 0;
			party_friend_cnt = 0;
			next_idsn = 0;
			rcm_fighting_power = 0;
			idgsn = 0;
		}

		/// <summary>
		/// Single-part key; InfoDungeon2Map reads idsn directly rather than calling this.
		/// </summary>
		public int GetPK1() { return idsn; }

		/// <summary>
		/// A parse exception is logged and leaves json null, so the call falls through to
		/// Load(JObject), which logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText) { if (String.IsNullOrEmpty(jsonText) || jsonText == "null"){ return false; } JObject json = null; try { json = JObject.Parse(jsonText); } catch (Exception e) { Debug.LogWarning(e.ToString()); }; return Load(json); }
		public bool Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("InfoDungeon2.Load : Cannot load JObject(null)!");
				return false;
			}
			// Walks the direct children in document order. Unknown property names are ignored, and
			// fields with no matching property keep their current values, so Load on an existing
			// record merges instead of resetting.
			for (JToken child = json.First; (child != null); child = child.Next) {
				if (!(child is JProperty)) { continue; }
				JProperty prop = child as JProperty;
				string name = prop.Name;
				JToken value = prop.Value;
				switch (name) {
					case "idsn":
						idsn = JsonClassUtil.ToInteger(value);
						break;
					case "title":
						title = JsonClassUtil.ToString(value);
						break;
					case "filename":
						filename = JsonClassUtil.ToString(value);
						break;
					case "dungeontype":
						dungeontype = JsonClassUtil.ToInteger(value);
						break;
					case "weekday":
						weekday = JsonClassUtil.ToInteger(value);
						break;
					case "start_hour":
						start_hour = JsonClassUtil.ToInteger(value);
						break;
					case "end_hour":
						end_hour = JsonClassUtil.ToInteger(value);
						break;
					case "start_time":
						start_time = JsonClassUtil.ToTimestamp(value);
						break;
					case "end_time":
						end_time = JsonClassUtil.ToTimestamp(value);
						break;
					case "party_cnt":
						party_cnt = JsonClassUtil.ToInteger(value);
						break;
					case "party_friend_cnt":
						party_friend_cnt = JsonClassUtil.ToInteger(value);
						break;
					case "next_idsn":
						next_idsn = JsonClassUtil.ToInteger(value);
						break;
					case "rcm_fighting_power":
						rcm_fighting_power = JsonClassUtil.ToInteger(value);
						break;
					case "idgsn":
						idgsn = JsonClassUtil.ToInteger(value);
						break;
				}
			}

			// Returns true for any non-null object, even one with no matching property, so true
			// does not mean that idsn was set.
			return true;
		}

		public String Store() { return Store(Formatting.None); }
		/// <summary>
		/// Returns null only when ToJObject fails; the parameterless overload passes
		/// Formatting.None, which gives compact single-line JSON.
		/// </summary>
		public String Store(Formatting formatting) {
			string body = null;
			JObject json = ToJObject();
			if (json != null) {
				body = json.ToString(formatting);
			}
			return body;
		}

		/// <summary>
		/// Writes all fourteen fields under the same names Load reads, so Store followed by Load
		/// brings back the same values apart from the timestamp conversion; any exception while
		/// building returns null instead of a partial object.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("idsn", (idsn));
				json.Add("title", (title));
				json.Add("filename", (filename));
				json.Add("dungeontype", (dungeontype));
				json.Add("weekday", (weekday));
				json.Add("start_hour", (start_hour));
				json.Add("end_hour", (end_hour));
				json.Add("start_time", (start_time));
				json.Add("end_time", (end_time));
				json.Add("party_cnt", (party_cnt));
				json.Add("party_friend_cnt", (party_friend_cnt));
				json.Add("next_idsn", (next_idsn));
				json.Add("rcm_fighting_power", (rcm_fighting_power));
				json.Add("idgsn", (idgsn));
			} catch { return null; }
			return json;
		}

		/// <summary>
		/// Returns false for null or for an object of another type, without touching this record.
		/// </summary>
		public bool CopyFrom(object value) { return (value is InfoDungeon2)?this.CopyFrom((InfoDungeon2)value):false; }
		/// <summary>
		/// Copies every field; strings are immutable, so sharing the references does not tie the
		/// two records together. Returns false and leaves this record unchanged when value is null.
		/// </summary>
		public bool CopyFrom(InfoDungeon2 value) {
			if (value == null) { return false; }
			idsn = value.idsn;
			title = value.title;
			filename = value.filename;
			dungeontype = value.dungeontype;
			weekday = value.weekday;
			start_hour = value.start_hour;
			end_hour = value.end_hour;
			start_time = value.start_time;
			end_time = value.end_time;
			party_cnt = value.party_cnt;
			party_friend_cnt = value.party_friend_cnt;
			next_idsn = value.next_idsn;
			rcm_fighting_power = value.rcm_fighting_power;
			idgsn = value.idgsn;
			return true;
		}
	}
}
