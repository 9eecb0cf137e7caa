/*
 * Holds one record of integer and enum fields and converts it to and from Newtonsoft JSON. Parse
 * creates a cleared instance and hands it to Load, which matches property names to fields. Store
 * goes the other way through ToJObject and writes the same names, so Store output can be loaded
 * back. Enums travel as their integer values. GetPK1 returns ihssn, the key InfoHeroCardSlotMap
 * files records under, and the static Get_ accessors return the Clear defaults when given null.
 */
using Battle;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Info {
	[Serializable]
	public class InfoHeroCardSlot : NullCheck, IJsonClass, IJsonClassMapValue {
		public const String ClassName = "InfoHeroCardSlot";
		public Int32 ihssn;
		public Int32 ihsn;
		public Int32 slot_num;
		public AttrType attrtype;
		public SkillType skilltype;
		public Int32 ihsesn;
		public Int32 unlock_level;
		public Int32 slot_attr_addhp_ratio;
		public Int32 slot_attr_addatk_ratio;
		private static Dictionary<String, Int32> memberMap;
		
		/// <summary>
		/// Starts from the same defaults Clear sets, so fields absent from loaded JSON keep 0 or
		/// None.
		/// </summary>
		public InfoHeroCardSlot() {
			Clear();
		}
		
		public InfoHeroCardSlot(Int32 ihssn, Int32 ihsn, Int32 slot_num, AttrType attrtype, SkillType skilltype, Int32 ihsesn, Int32 unlock_level, Int32 slot_attr_addhp_ratio, Int32 slot_attr_addatk_ratio) {
			this.ihssn = ihssn;
			this.ihsn = ihsn;
			this.slot_num = slot_num;
			this.attrtype = attrtype;
			this.skilltype = skilltype;
			this.ihsesn = ihsesn;
			this.unlock_level = unlock_level;
			this.slot_attr_addhp_ratio = slot_attr_addhp_ratio;
			this.slot_attr_addatk_ratio = slot_attr_addatk_ratio;
		}
		
		public String GetClassName() {
			return ClassName;
		}
		
		/// <summary>
		/// Each static Get_ accessor accepts a null record and then returns the value Clear would
		/// set, 0 or None.
		/// </summary>
		public static Int32 Get_ihssn(InfoHeroCardSlot value) {
			return value != null ? value.ihssn : 0;
		}
		
		public static Int32 Get_ihsn(InfoHeroCardSlot value) {
			return value != null ? value.ihsn : 0;
		}
		
		public static Int32 Get_slot_num(InfoHeroCardSlot value) {
			return value != null ? value.slot_num : 0;
		}
		
		public static AttrType Get_attrtype(InfoHeroCardSlot value) {
			return value != null ? value.attrtype : AttrType.None;
		}
		
		public static SkillType Get_skilltype(InfoHeroCardSlot value) {
			return value != null ? value.skilltype : SkillType.None;
		}
		
		public static Int32 Get_ihsesn(InfoHeroCardSlot value) {
			return value != null ? value.ihsesn : 0;
		}
		
		public static Int32 Get_unlock_level(InfoHeroCardSlot value) {
			return value != null ? value.unlock_level : 0;
		}
		
		public static Int32 Get_slot_attr_addhp_ratio(InfoHeroCardSlot value) {
			return value != null ? value.slot_attr_addhp_ratio : 0;
		}
		
		public static Int32 Get_slot_attr_addatk_ratio(InfoHeroCardSlot value) {
			return value != null ? value.slot_attr_addatk_ratio : 0;
		}
		
		/// <summary>
		/// Load's return value is ignored here, so malformed text still yields a non-null,
		/// default-valued instance; only null, empty or the literal "null" yields null.
		/// </summary>
		public static InfoHeroCardSlot Parse(String jsonText) {
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return null;
			}
			
			var result = new InfoHeroCardSlot();
			result.Load(jsonText);
			return result;
		}
		
		public static InfoHeroCardSlot Parse(JObject json) {
			if (json == null) {
				return null;
			}
			
			var result = new InfoHeroCardSlot();
			result.Load(json);
			return result;
		}
		
		public void Clear() {
			this.ihssn = 0;
			this.ihsn = 0;
			this.slot_num = 0;
			this.attrtype = AttrType.None;
			this.skilltype = SkillType.None;
			this.ihsesn = 0;
			this.unlock_level = 0;
			this.slot_attr_addhp_ratio = 0;
			this.slot_attr_addatk_ratio = 0;
		}
		
		/// <summary>
		/// Key used by InfoHeroCardSlotMap; two records with equal ihssn replace one another there.
		/// </summary>
		public Int32 GetPK1() {
			return this.ihssn;
		}
		
		/// <summary>
		/// A parse failure is logged and leaves json null, so the call below logs a second warning
		/// and returns false, and the instance is left untouched.
		/// </summary>
		public Boolean Load(String jsonText) {
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}
			
			JObject json = null;
			try {
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex) {
				Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}
		
		/// <summary>
		/// Only properties present in json are assigned, so loading into a filled instance
		/// overwrites matching fields and keeps the rest. Unknown names and non-property tokens are
		/// skipped, and any non-null json returns true.
		/// </summary>
		public Boolean Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("InfoHeroCardSlot.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (var jtoken = json.First; jtoken != null; jtoken = jtoken.Next) {
				if (jtoken is JProperty == false) {
					continue;
				}
				
				JProperty jproperty = jtoken as JProperty;
				var key = jproperty.Name;
				var jsonValue = jproperty.Value;
				switch (key) {
				case "ihssn":
					ihssn = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "ihsn":
					ihsn = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "slot_num":
					slot_num = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "attrtype":
					// The integer is cast straight to the enum, so a number with no named AttrType
					// member is kept as is; skilltype below is read the same way.
					attrtype = (AttrType)JsonClassUtil.ToInteger(jsonValue);
					break;
				case "skilltype":
					skilltype = (SkillType)JsonClassUtil.ToInteger(jsonValue);
					break;
				case "ihsesn":
					ihsesn = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "unlock_level":
					unlock_level = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "slot_attr_addhp_ratio":
					slot_attr_addhp_ratio = JsonClassUtil.ToInteger(jsonValue);
					break;
				case "slot_attr_addatk_ratio":
					slot_attr_addatk_ratio = JsonClassUtil.ToInteger(jsonValue);
					break;
				}
			}
			return true;
		}
		
		public String Store() {
			return Store(Newtonsoft.Json.Formatting.None);
		}
		
		/// <summary>
		/// Returns null only if ToJObject did.
		/// </summary>
		public String Store(Newtonsoft.Json.Formatting formatting) {
			String result = null;
			var json = ToJObject();
			if (json != null) {
				result = json.ToString(formatting);
			}
			return result;
		}
		
		/// <summary>
		/// Enums are written as integers to match the casts in Load; an attrtype whose value is 2
		/// goes out as 2 and comes back as the same member.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();
				json.Add("ihssn", ihssn);
				json.Add("ihsn", ihsn);
				json.Add("slot_num", slot_num);
				json.Add("attrtype", (int)attrtype);
				json.Add("skilltype", (int)skilltype);
				json.Add("ihsesn", ihsesn);
				json.Add("unlock_level", unlock_level);
				json.Add("slot_attr_addhp_ratio", slot_attr_addhp_ratio);
				json.Add("slot_attr_addatk_ratio", slot_attr_addatk_ratio);
			}
			catch {
				return null;
			}
			return json;
		}
		
		/// <summary>
		/// A null or differently typed argument fails the type test and returns false without
		/// changing fields.
		/// </summary>
		public Boolean CopyFrom(System.Object value) {
			if (value is InfoHeroCardSlot) {
				return CopyFrom((InfoHeroCardSlot)value);
			}
			return false;
		}
		
		/// <summary>
		/// Copies every field, key included, so this instance takes the source's ihssn.
		/// </summary>
		public Boolean CopyFrom(InfoHeroCardSlot value) {
			if (value == null) {
				return false;
			}
			
			this.ihssn = value.ihssn;
			this.ihsn = value.ihsn;
			this.slot_num = value.slot_num;
			this.attrtype = value.attrtype;
			this.skilltype = value.skilltype;
			this.ihsesn = value.ihsesn;
			this.unlock_level = value.unlock_level;
			this.slot_attr_addhp_ratio = value.slot_attr_addhp_ratio;
			this.slot_attr_addatk_ratio = value.slot_attr_addatk_ratio;
			return true;
		}
	}
}
