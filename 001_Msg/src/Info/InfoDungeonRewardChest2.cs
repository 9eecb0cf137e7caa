/*
 * Holds a pair of integers, idrcsn and itpcsn, and converts it to and from JSON through
 * Newtonsoft's JObject. Parse builds a cleared instance and lets Load set whichever of the two
 * properties the object contains. ToJObject and Store write both back under the same names.
 * InfoDungeonRewardChest2Map stores these records under idrcsn, which GetPK1 also returns.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoDungeonRewardChest2 : NullCheck, IJsonClass, IJsonClassMapValue {
		public const string ClassName = "InfoDungeonRewardChest2";
		public Int32 idrcsn;
		public Int32 itpcsn;

		/// <summary>
		/// Clear sets both fields to zero. Load relies on this, because a property absent from the
		/// JSON leaves its field as it was.
		/// </summary>
		public InfoDungeonRewardChest2() { Clear(); }
		public InfoDungeonRewardChest2(int idrcsn, int itpcsn) { this.idrcsn = idrcsn; this.itpcsn = itpcsn; }

		public string GetClassName() { return ClassName; } 

		public static Int32 Get_idrcsn(InfoDungeonRewardChest2 value) { return (value != null) ? value.idrcsn : 0; }
		public static Int32 Get_itpcsn(InfoDungeonRewardChest2 value) { return (value != null) ? value.itpcsn : 0; }

		/// <summary>
		/// Empty text or "null" gives null; malformed JSON still gives a zeroed instance, because
		/// the false result from Load is ignored.
		/// </summary>
		public static InfoDungeonRewardChest2 Parse(string jsonText) {if (String.IsNullOrEmpty(jsonText) || jsonText == "null"){ return null; } InfoDungeonRewardChest2 value = new InfoDungeonRewardChest2(); value.Load(jsonText); return value; }
		public static InfoDungeonRewardChest2 Parse(JObject json) { if (json == null) { return null; } InfoDungeonRewardChest2 value = new InfoDungeonRewardChest2(); value.Load(json); return value; }

		public void Clear() {
			idrcsn = 0;
			itpcsn = 0;
		}

		public int GetPK1() { return idrcsn; }

		/// <summary>
		/// A parse exception is logged and leaves json null, so Load(JObject) logs again and
		/// returns false.
		/// </summary>
		public bool Load(string jsonText) { if (String.IsNullOrEmpty(jsonText) || jsonText == "null"){ return false; } JObject json = null; try { json = JObject.Parse(jsonText); } catch (Exception e) { Debug.LogWarning(e.ToString()); }; return Load(json); }
		public bool Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("InfoDungeonRewardChest2.Load : Cannot load JObject(null)!");
				return false;
			}
			// Properties with any other name are skipped, and the method returns true for every
			// non-null object, even one that matches neither name.
			for (JToken child = json.First; (child != null); child = child.Next) {
				if (!(child is JProperty)) { continue; }
				JProperty prop = child as JProperty;
				string name = prop.Name;
				JToken value = prop.Value;
				switch (name) {
					case "idrcsn":
						idrcsn = JsonClassUtil.ToInteger(value);
						break;
					case "itpcsn":
						itpcsn = JsonClassUtil.ToInteger(value);
						break;
				}
			}

			return true;
		}

		public String Store() { return Store(Formatting.None); }
		public String Store(Formatting formatting) {
			string body = null;
			JObject json = ToJObject();
			if (json != null) {
				body = json.ToString(formatting);
			}
			return body;
		}

		/// <summary>
		/// Catches any exception and returns null, in which case Store also returns null.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("idrcsn", (idrcsn));
				json.Add("itpcsn", (itpcsn));
			} catch { return null; }
			return json;
		}

		/// <summary>
		/// A null argument or one of another type gives false and leaves this record unchanged.
		/// </summary>
		public bool CopyFrom(object value) { return (value is InfoDungeonRewardChest2)?this.CopyFrom((InfoDungeonRewardChest2)value):false; }
		public bool CopyFrom(InfoDungeonRewardChest2 value) {
			if (value == null) { return false; }
			idrcsn = value.idrcsn;
			itpcsn = value.itpcsn;
			return true;
		}
	}
}
