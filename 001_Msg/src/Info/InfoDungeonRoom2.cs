/*
 * Holds one room record of integer and string fields and converts it to and from JSON through
 * Newtonsoft's JObject. Among its fields are an idsn, named like the key of InfoDungeon2, and an
 * idrcsn, named like the key of InfoDungeonRewardChest2Map. Parse creates a cleared instance, and
 * Load sets only the fields whose property names it recognizes. ToJObject and Store write all
 * sixteen fields back under those names. Unlike the dungeon record, its key has two parts, idsn
 * and then room_no, and the GetSource_ strings embed both.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoDungeonRoom2 : NullCheck, IJsonClass, IJsonClassMapValue {
		/// <summary>
		/// Returned by GetClassName and used as the prefix of every GetSource_ string.
		/// </summary>
		public const string ClassName = "InfoDungeonRoom2";
		/// <summary>
		/// Not part of the GetPK1/GetPK2 key, although it is loaded, stored and copied like the
		/// other fields.
		/// </summary>
		public Int32 idrsn;
		/// <summary>
		/// First key part, returned by GetPK1.
		/// </summary>
		public Int32 idsn;
		/// <summary>
		/// Second key part, returned by GetPK2 and written after idsn in every GetSource_ string.
		/// </summary>
		public Int32 room_no;
		public String title;
		public Int32 idrcsn;
		public String bg_filename;
		public Int32 d_stamina;
		public String chest_filename;
		/// <summary>
		/// icsn1 to icsn4 and icsn_lv1 to icsn_lv4 are loaded, stored and copied one by one under
		/// their own names, each defaulting to 0.
		/// </summary>
		public Int32 icsn1;
		public Int32 icsn2;
		public Int32 icsn3;
		public Int32 icsn4;
		public Int32 icsn_lv1;
		public Int32 icsn_lv2;
		public Int32 icsn_lv3;
		public Int32 icsn_lv4;

		/// <summary>
		/// Runs Clear so every field starts at 0 or null; Load relies on this, because properties
		/// absent from the JSON leave their fields untouched.
		/// </summary>
		public InfoDungeonRoom2() { Clear(); }
		/// <summary>
		/// Assigns all sixteen fields directly without calling Clear.
		/// </summary>
		public InfoDungeonRoom2(int idrsn, int idsn, int room_no, string title, int idrcsn, string bg_filename, int d_stamina, string chest_filename, int icsn1, int icsn2, int icsn3, int icsn4, int icsn_lv1, int icsn_lv2, int icsn_lv3, int icsn_lv4) { this.idrsn = idrsn; this.idsn = idsn; this.room_no = room_no; this.title = title; this.idrcsn = idrcsn; this.bg_filename = bg_filename; this.d_stamina = d_stamina; this.chest_filename = chest_filename; this.icsn1 = icsn1; this.icsn2 = icsn2; this.icsn3 = icsn3; this.icsn4 = icsn4; this.icsn_lv1 = icsn_lv1; this.icsn_lv2 = icsn_lv2; this.icsn_lv3 = icsn_lv3; this.icsn_lv4 = icsn_lv4; }

		public string GetClassName() { return ClassName; } 

		/// <summary>
		/// Null-safe accessors: each Get_ returns the field, or 0 (null for strings) when the
		/// record itself is null.
		/// </summary>
		public static Int32 Get_idrsn(InfoDungeonRoom2 value) { return (value != null) ? value.idrsn : 0; }
		public static Int32 Get_idsn(InfoDungeonRoom2 value) { return (value != null) ? value.idsn : 0; }
		public static Int32 Get_room_no(InfoDungeonRoom2 value) { return (value != null) ? value.room_no : 0; }
		public static String Get_title(InfoDungeonRoom2 value) { return (value != null) ? value.title : null; }
		/// <summary>
		/// For example, idsn 3 and room_no 2 give "InfoDungeonRoom2.title.idsn=3,room_no=2"; a dot
		/// comes before the first key part and a comma before the second. GetSource_bg_filename and
		/// GetSource_chest_filename build the same shape.
		/// </summary>
		public string GetSource_title() {
			string a = this.GetClassName() + ".title";
			a += ".idsn=" + this.GetPK1();
			a += ",room_no=" + this.GetPK2();
			return a;
		}
		public static Int32 Get_idrcsn(InfoDungeonRoom2 value) { return (value != null) ? value.idrcsn : 0; }
		public static String Get_bg_filename(InfoDungeonRoom2 value) { return (value != null) ? value.bg_filename : null; }
		public string GetSource_bg_filename() {
			string a = this.GetClassName() + ".bg_filename";
			a += ".idsn=" + this.GetPK1();
			a += ",room_no=" + this.GetPK2();
			return a;
		}
		public static Int32 Get_d_stamina(InfoDungeonRoom2 value) { return (value != null) ? value.d_stamina : 0; }
		public static String Get_chest_filename(InfoDungeonRoom2 value) { return (value != null) ? value.chest_filename : null; }
		public string GetSource_chest_filename() {
			string a = this.GetClassName() + ".chest_filename";
			a += ".idsn=" + this.GetPK1();
			a += ",room_no=" + this.GetPK2();
			return a;
		}
		public static Int32 Get_icsn1(InfoDungeonRoom2 value) { return (value != null) ? value.icsn1 : 0; }
		public static Int32 Get_icsn2(InfoDungeonRoom2 value) { return (value != null) ? value.icsn2 : 0; }
		public static Int32 Get_icsn3(InfoDungeonRoom2 value) { return (value != null) ? value.icsn3 : 0; }
		public static Int32 Get_icsn4(InfoDungeonRoom2 value) { return (value != null) ? value.icsn4 : 0; }
		public static Int32 Get_icsn_lv1(InfoDungeonRoom2 value) { return (value != null) ? value.icsn_lv1 : 0; }
		public static Int32 Get_icsn_lv2(InfoDungeonRoom2 value) { return (value != null) ? value.icsn_lv2 : 0; }
		public static Int32 Get_icsn_lv3(InfoDungeonRoom2 value) { return (value != null) ? value.icsn_lv3 : 0; }
		public static Int32 Get_icsn_lv4(InfoDungeonRoom2 value) { return (value != null) ? value.icsn_lv4 : 0; }

		/// <summary>
		/// Empty text or "null" gives null; malformed JSON still returns a cleared instance,
		/// because the result from Load is discarded. The JObject overload returns null only for a
		/// null argument.
		/// </summary>
		public static InfoDungeonRoom2 Parse(string jsonText) {if (String.IsNullOrEmpty(jsonText) || jsonText == "null"){ return null; } InfoDungeonRoom2 value = new InfoDungeonRoom2(); value.Load(jsonText); return value; }
		public static InfoDungeonRoom2 Parse(JObject json) { if (json == null) { return null; } InfoDungeonRoom2 value = new InfoDungeonRoom2(); value.Load(json); return value; }

		public void Clear() {
			idrsn = 0;
			idsn = 0;
			room_no = 0;
			title = null;
			idrcsn = 0;
			bg_filename = null;
			d_stamina = 0;
			chest_filename = null;
			icsn1 = 0;
			icsn2 = 0;
			icsn3 = 0;
			icsn4 = 0;
			icsn_lv1 = 0;
			icsn_lv2 = 0;
			icsn_lv3 = 0;
			icsn_lv4 = 0;
		}

		/// <summary>
		/// Two-part key: the same room_no can appear under different idsn values and still give
		/// distinct keys, and both parts must match for two records to share a key.
		/// </summary>
		public int GetPK1() { return idsn; }
		public int GetPK2() { return room_no; }

		/// <summary>
		/// A parse exception is logged and leaves json null, so Load(JObject) logs a second warning
		/// and returns false.
		/// </summary>
		public bool Load(string jsonText) { if (String.IsNullOrEmpty(jsonText) || jsonText == "null"){ return false; } JObject json = null; try { json = JObject.Parse(jsonText); } catch (Exception e) { Debug.LogWarning(e.ToString()); }; return Load(json); }
		public bool Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("InfoDungeonRoom2.Load : Cannot load JObject(null)!");
				return false;
			}
			// Walks the direct children in document order, skipping unknown names. Fields without
			// a matching property keep their current values, so loading into an existing record
			// merges partial JSON rather than clearing it.
			for (JToken child = json.First; (child != null); child = child.Next) {
				if (!(child is JProperty)) { continue; }
				JProperty prop = child as JProperty;
				string name = prop.Name;
				JToken value = prop.Value;
				switch (name) {
					case "idrsn":
						idrsn = JsonClassUtil.ToInteger(value);
						break;
					case "idsn":
						idsn = JsonClassUtil.ToInteger(value);
						break;
					case "room_no":
						room_no = JsonClassUtil.ToInteger(value);
						break;
					case "title":
						title = JsonClassUtil.ToString(value);
						break;
					case "idrcsn":
						idrcsn = JsonClassUtil.ToInteger(value);
						break;
					case "bg_filename":
						bg_filename = JsonClassUtil.ToString(value);
						break;
					case "d_stamina":
						d_stamina = JsonClassUtil.ToInteger(value);
						break;
					case "chest_filename":
						chest_filename = JsonClassUtil.ToString(value);
						break;
					case "icsn1":
						icsn1 = JsonClassUtil.ToInteger(value);
						break;
					case "icsn2":
						icsn2 = JsonClassUtil.ToInteger(value);
						break;
					case "icsn3":
						icsn3 = JsonClassUtil.ToInteger(value);
						break;
					case "icsn4":
						icsn4 = JsonClassUtil.ToInteger(value);
						break;
					case "icsn_lv1":
						icsn_lv1 = JsonClassUtil.ToInteger(value);
						break;
					case "icsn_lv2":
						icsn_lv2 = JsonClassUtil.ToInteger(value);
						break;
					case "icsn_lv3":
						icsn_lv3 = JsonClassUtil.ToInteger(value);
						break;
					case "icsn_lv4":
						icsn_lv4 = JsonClassUtil.ToInteger(value);
						break;
				}
			}

			// True only means the object was non-null; it does not show which fields, or whether
			// any key field, were present.
			return true;
		}

		public String Store() { return Store(Formatting.None); }
		/// <summary>
		/// Returns null only when ToJObject fails; the parameterless overload gives compact output
		/// through Formatting.None.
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
		/// Writes the fields under the same names Load reads, so Store followed by Load brings back
		/// the same values; any exception during building returns null rather than a partial
		/// object.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("idrsn", (idrsn));
				json.Add("idsn", (idsn));
				json.Add("room_no", (room_no));
				json.Add("title", (title));
				json.Add("idrcsn", (idrcsn));
				json.Add("bg_filename", (bg_filename));
				json.Add("d_stamina", (d_stamina));
				json.Add("chest_filename", (chest_filename));
				json.Add("icsn1", (icsn1));
				json.Add("icsn2", (icsn2));
				json.Add("icsn3", (icsn3));
				json.Add("icsn4", (icsn4));
				json.Add("icsn_lv1", (icsn_lv1));
				json.Add("icsn_lv2", (icsn_lv2));
				json.Add("icsn_lv3", (icsn_lv3));
				json.Add("icsn_lv4", (icsn_lv4));
			} catch { return null; }
			return json;
		}

		/// <summary>
		/// A null argument or one of another type gives false and leaves this record unchanged.
		/// </summary>
		public bool CopyFrom(object value) { return (value is InfoDungeonRoom2)?this.CopyFrom((InfoDungeonRoom2)value):false; }
		/// <summary>
		/// Copies all sixteen fields, including both key parts, so the record takes on the source's
		/// identity as well as its data.
		/// </summary>
		public bool CopyFrom(InfoDungeonRoom2 value) {
			if (value == null) { return false; }
			idrsn = value.idrsn;
			idsn = value.idsn;
			room_no = value.room_no;
			title = value.title;
			idrcsn = value.idrcsn;
			bg_filename = value.bg_filename;
			d_stamina = value.d_stamina;
			chest_filename = value.chest_filename;
			icsn1 = value.icsn1;
			icsn2 = value.icsn2;
			icsn3 = value.icsn3;
			icsn4 = value.icsn4;
			icsn_lv1 = value.icsn_lv1;
			icsn_lv2 = value.icsn_lv2;
			icsn_lv3 = value.icsn_lv3;
			icsn_lv4 = value.icsn_lv4;
			return true;
		}
	}
}
