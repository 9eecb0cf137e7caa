/*
 * Holds one mission reward record, keyed by imdsn, that is read from and written to JSON with
 * Newtonsoft.Json, and a single-key map of such records. Load walks the JSON properties and sets
 * only the names it recognizes, while ToJObject and Store write all six fields back. The map's
 * Load accepts a JSON array of records or an object whose property values are records, and files
 * each parsed record under imdsn. Its Store writes an array of ToJObject results.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
	[System.Serializable]
	public class InfoMissionReward : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoMissionReward";
	
		// 게시물번호
		public int imdsn;
	
		/// <summary>
		/// Kept as raw text; nothing in this class splits or parses it, here or in item_str.
		/// </summary>
		public string card_str = null;
	
		public string item_str = null;
	
		// 골드
		public int reward_gold;
	
		// 경험치
		public int reward_exp;
	
		// 종마날개
		public int reward_spirit;

		#region Default
	
		public InfoMissionReward()
		{
			Clear();
		}
	
		public InfoMissionReward(int imdsn, string card_str, string item_str, int reward_gold, int reward_exp, int reward_spirit)
		{
			this.imdsn = imdsn;
			this.card_str = card_str;
			this.item_str = item_str;
			this.reward_gold = reward_gold;
			this.reward_exp = reward_exp;
			this.reward_spirit = reward_spirit;
		}
	
		public string GetClassName()
		{
			return ClassName;
		}
	
		/// <summary>
		/// Each static getter returns the field of a non-null record and 0 or null otherwise, so
		/// callers can skip their own null check.
		/// </summary>
		public static int Get_imdsn(InfoMissionReward value)
		{
			return (value != null) ? value.imdsn : 0;
		}
	
		public static string Get_card_str(InfoMissionReward value)
		{
			return (value != null) ? value.card_str : null;
		}
	
		public string GetSource_card_str()
		{
			// With imdsn 7 this yields "InfoMissionReward.card_str.imdsn=7"; GetSource_item_str
			// follows the same pattern.
			string ret = GetClassName() + ".card_str";
			ret += ".imdsn=" + this.GetPK1().ToString();
			return ret;
		}
	
		public static string Get_item_str(InfoMissionReward value)
		{
			return (value != null) ? value.item_str : null;
		}
	
		public string GetSource_item_str()
		{
			string ret = GetClassName() + ".item_str";
			ret += ".imdsn=" + this.GetPK1().ToString();
			return ret;
		}
	
		public static int Get_reward_gold(InfoMissionReward value)
		{
			return (value != null) ? value.reward_gold : 0;
		}
	
		public static int Get_reward_exp(InfoMissionReward value)
		{
			return (value != null) ? value.reward_exp : 0;
		}
	
		public static int Get_reward_spirit(InfoMissionReward value)
		{
			return (value != null) ? value.reward_spirit : 0;
		}
	
		/// <summary>
		/// Null comes back only for an empty string or "null"; malformed JSON still yields a
		/// cleared record, because the failure of Load is not checked.
		/// </summary>
		public static InfoMissionReward Parse(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
		
			InfoMissionReward ret = new InfoMissionReward();
			ret.Load(jsonText);
			return ret;
		}
	
		public static InfoMissionReward Parse(JObject json)
		{
			if((object)json == null) return null;
		
			InfoMissionReward ret = new InfoMissionReward();
			ret.Load(json);
			return ret;
		}
	
		public void Clear()
		{
			this.imdsn = 0;
			this.card_str = null;
			this.item_str = null;
			this.reward_gold = 0;
			this.reward_exp = 0;
			this.reward_spirit = 0;
		}
	
		private static Dictionary<string, int> BUILTIN = new Dictionary<string, int>() {
	};
	
		/// <summary>
		/// The single key under which InfoMissionRewardMap files this record.
		/// </summary>
		public int GetPK1()
		{
			return imdsn;
		}

		#endregion
	
		#region IJsonClass
	
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
		
			JObject json = null;
			// A parse error is logged and leaves json null, so Load(JObject) warns again and
			// returns false.
			try { json = JObject.Parse(jsonText); } catch (System.Exception e){ Debug.LogWarning(e.ToString()); }
			return Load(json);
		}
	
		public bool Load(JObject json)
		{
			if((object)json == null) {
				Debug.LogWarning("InfoMissionReward.Load : Cannot load JObject(null)!");
				return false;
			}
		
			// Only recognized property names are assigned, and missing ones keep their current
			// values; a record reused without Clear can therefore hold fields from an earlier
			// load.
			for (JToken token = json.First; (object)token != null; token = token.Next) {
				JProperty property = (token as JProperty);
				if((object)property == null) continue;
				
				string name = property.Name;
				JToken value = property.Value;
		
				switch(name) {
					case "imdsn":
						imdsn = JsonClassUtil.ToInteger(value);
						break;
					case "card_str":
						card_str = JsonClassUtil.ToString(value);
						break;
					case "item_str":
						item_str = JsonClassUtil.ToString(value);
						break;
					case "reward_gold":
						reward_gold = JsonClassUtil.ToInteger(value);
						break;
					case "reward_exp":
						reward_exp = JsonClassUtil.ToInteger(value);
						break;
					case "reward_spirit":
						reward_spirit = JsonClassUtil.ToInteger(value);
						break;
				}
			}
		
			return true;
		}
	
		public string Store()
		{
			return Store(Formatting.None);
		}
	
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if((object)json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}
	
		/// <summary>
		/// Any exception during construction returns null, which Store turns into a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject ret = null;
			try {
				ret = new JObject();
		
				// 게시물번호
				ret.Add("imdsn", imdsn);
		
				ret.Add("card_str", card_str);
		
				ret.Add("item_str", item_str);
		
				// 골드
				ret.Add("reward_gold", reward_gold);
		
				// 경험치
				ret.Add("reward_exp", reward_exp);
		
				// 종마날개
				ret.Add("reward_spirit", reward_spirit);
			}
			catch {
				return null;
			}
			return ret;
		}
	
		#endregion
	
		#region ICloneable
	
		public bool CopyFrom(object value)
		{
			if (value is InfoMissionReward)
				return this.CopyFrom((InfoMissionReward)value);
			return false;
		}
	
		/// <summary>
		/// Field-by-field copy; returns false only for a null source.
		/// </summary>
		public bool CopyFrom(InfoMissionReward value)
		{
			if(value == null) return false;
		
			imdsn = value.imdsn;
			card_str = value.card_str;
			item_str = value.item_str;
			reward_gold = value.reward_gold;
			reward_exp = value.reward_exp;
			reward_spirit = value.reward_spirit;
		
			return true;
		}
		#endregion
	
	}
	
	/// <summary>
	/// Records are keyed by imdsn alone.
	/// </summary>
	public class InfoMissionRewardMap : SafeDictionary<int, InfoMissionReward>, IJsonClassMap, IJsonClassMap<InfoMissionReward>
	{
		public InfoMissionRewardMap()
			: base()
		{
		}
	
		/// <summary>
		/// Array and object tokens go to the matching loader; any other token or any parse
		/// exception gives false, with no log.
		/// </summary>
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			try {
				JToken token = JToken.Parse(jsonText);
				if((object)token is JArray) {
					return Load(token as JArray);
				}
				else if((object)token is JObject) {
					return Load(token as JObject);
				}
			} catch {
			}
			return false;
		}
	
		public bool Load(JArray jArray)
		{
			try {
				// A non-object element turns into null through the as cast and is skipped. An
				// exception returns false but leaves the earlier records in place.
				foreach (JToken token in jArray) {
					InfoMissionReward item = InfoMissionReward.Parse(token as JObject);
					if(item) {
						this[item.imdsn] = item;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
	
		public bool Load(JObject jObject)
		{
			try {
				foreach (JProperty property in jObject.Values<JProperty>()) {
					JToken token = property.Value;
					InfoMissionReward item = InfoMissionReward.Parse(token as JObject);
					if(item) {
						this[item.imdsn] = item;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
	
		public bool CopyFrom(InfoMissionRewardMap map)
		{
			if((object)map == null) return false;
		
			foreach (InfoMissionReward value in map.Values) {
				if(value == null) continue;
				
				// A missing key stores the source instance itself, which is then shared between
				// the two maps; an existing record instead gets the source's fields copied into
				// it.
				InfoMissionReward item = this[value.imdsn];
				if(item == null) {
					this[value.imdsn] = value;
				}
				else {
					item.CopyFrom(value);
				}
			}
		
			return true;
		}
	
		public string Store()
		{
			return Store(Formatting.None);
		}
	
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JArray json = ToJArray();
			if((object)json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}
	
		public JArray ToJArray()
		{
			JArray ret = new JArray();
			foreach (var value in ToValueArray()) {
				// Each array element is the record's JObject, so Load can read it back.
				ret.Add(value.ToJObject());
			}
			return ret;
		}
	
		public override string ToString()
		{
			// For example "InfoMissionReward[4]" when Count is 4.
			return string.Format("InfoMissionReward[{0}]", this.Count);
		}
	
		InfoMissionReward[] IJsonClassMap<InfoMissionReward>.ToValueArray() { return this.ToValueArray(); }
	}
}
