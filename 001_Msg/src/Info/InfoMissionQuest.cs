/*
 * Holds one quest step record that is read from and written to JSON with Newtonsoft.Json, and a
 * map that indexes those records by group number and then step. Load walks the JSON properties and
 * assigns only the names it recognizes. ToJObject builds the JSON form, and Store turns it into
 * text. The map's Load accepts either a JSON array of records or an object whose property values
 * are records, and parses each one with InfoMissionQuest.Parse. Its CopyFrom merges another map
 * into this one.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
	[System.Serializable]
	public class InfoMissionQuest : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoMissionQuest";
	
		public int imqsn;
	
		public int imqgsn;
	
		public int step;
	
		public string description = null;
	
		/// <summary>
		/// Load reads this as an integer and casts it with no range check, so a number with no
		/// named member still becomes a value of this enum; ToJObject writes it back as that
		/// integer.
		/// </summary>
		public Enum.QuestCategory category;
	
		public int category_val;
	
		/// <summary>
		/// ToJObject writes this as the string "Y" or "N", not as a JSON boolean, and Load reads it
		/// back through JsonClassUtil.ToBoolean.
		/// </summary>
		public bool is_counter_show;
	
		public int d_gold;
	
		public int d_cash;
	
		public int d_exp;

		#region Default
	
		public InfoMissionQuest()
		{
			Clear();
		}
	
		public InfoMissionQuest(int imqsn, int imqgsn, int step, string description, Enum.QuestCategory category, int category_val, bool is_counter_show, int d_gold, int d_cash, int d_exp)
		{
			this.imqsn = imqsn;
			this.imqgsn = imqgsn;
			this.step = step;
			this.description = description;
			this.category = category;
			this.category_val = category_val;
			this.is_counter_show = is_counter_show;
			this.d_gold = d_gold;
			this.d_cash = d_cash;
			this.d_exp = d_exp;
		}
	
		public string GetClassName()
		{
			return ClassName;
		}
	
		/// <summary>
		/// These static getters read a field from a record that may be null, returning the field's
		/// default (0, null, false or QuestCategory.None) when it is.
		/// </summary>
		public static int Get_imqsn(InfoMissionQuest value)
		{
			return (value != null) ? value.imqsn : 0;
		}
	
		public static int Get_imqgsn(InfoMissionQuest value)
		{
			return (value != null) ? value.imqgsn : 0;
		}
	
		public static int Get_step(InfoMissionQuest value)
		{
			return (value != null) ? value.step : 0;
		}
	
		public static string Get_description(InfoMissionQuest value)
		{
			return (value != null) ? value.description : null;
		}
	
		public string GetSource_description()
		{
			// Builds a key that names where the text came from; with imqgsn 5 and step 2 the
			// result is "InfoMissionQuest.description.imqgsn=5,step=2".
			string ret = GetClassName() + ".description";
			ret += ".imqgsn=" + this.GetPK1().ToString();
			ret += ",step=" + this.GetPK2().ToString();
			return ret;
		}
	
		public static Enum.QuestCategory Get_category(InfoMissionQuest value)
		{
			return (value != null) ? value.category : Enum.QuestCategory.None;
		}
	
		public static int Get_category_val(InfoMissionQuest value)
		{
			return (value != null) ? value.category_val : 0;
		}
	
		public static bool Get_is_counter_show(InfoMissionQuest value)
		{
			return (value != null) ? value.is_counter_show : false;
		}
	
		public static int Get_d_gold(InfoMissionQuest value)
		{
			return (value != null) ? value.d_gold : 0;
		}
	
		public static int Get_d_cash(InfoMissionQuest value)
		{
			return (value != null) ? value.d_cash : 0;
		}
	
		public static int Get_d_exp(InfoMissionQuest value)
		{
			return (value != null) ? value.d_exp : 0;
		}
	
		/// <summary>
		/// Returns null only for an empty string or the literal text "null"; for malformed JSON,
		/// Load logs and fails, but the freshly cleared record is still returned.
		/// </summary>
		public static InfoMissionQuest Parse(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
		
			InfoMissionQuest ret = new InfoMissionQuest();
			ret.Load(jsonText);
			return ret;
		}
	
		public static InfoMissionQuest Parse(JObject json)
		{
			if((object)json == null) return null;
		
			InfoMissionQuest ret = new InfoMissionQuest();
			ret.Load(json);
			return ret;
		}
	
		public void Clear()
		{
			this.imqsn = 0;
			this.imqgsn = 0;
			this.step = 0;
			this.description = null;
			this.category = Enum.QuestCategory.None;
			this.category_val = 0;
			this.is_counter_show = false;
			this.d_gold = 0;
			this.d_cash = 0;
			this.d_exp = 0;
		}
	
		private static Dictionary<string, int> BUILTIN = new Dictionary<string, int>() {
	};
	
		/// <summary>
		/// GetPK1 and GetPK2 give the pair (imqgsn, step) that the map uses as its two keys.
		/// </summary>
		public int GetPK1()
		{
			return imqgsn;
		}
	
		public int GetPK2()
		{
			return step;
		}

		#endregion
	
		#region IJsonClass
	
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
		
			JObject json = null;
			// On a parse failure json stays null, so Load(JObject) logs a second warning and
			// returns false.
			try { json = JObject.Parse(jsonText); } catch (System.Exception e){ Debug.LogWarning(e.ToString()); }
			return Load(json);
		}
	
		public bool Load(JObject json)
		{
			if((object)json == null) {
				Debug.LogWarning("InfoMissionQuest.Load : Cannot load JObject(null)!");
				return false;
			}
		
			// Properties are read in document order and unknown names are ignored. A field whose
			// name is absent keeps its current value, so loading into a used record mixes old and
			// new data.
			for (JToken token = json.First; (object)token != null; token = token.Next) {
				JProperty property = (token as JProperty);
				if((object)property == null) continue;
				
				string name = property.Name;
				JToken value = property.Value;
		
				switch(name) {
					case "imqsn":
						imqsn = JsonClassUtil.ToInteger(value);
						break;
					case "imqgsn":
						imqgsn = JsonClassUtil.ToInteger(value);
						break;
					case "step":
						step = JsonClassUtil.ToInteger(value);
						break;
					case "description":
						description = JsonClassUtil.ToString(value);
						break;
					case "category":
						category = (Enum.QuestCategory)JsonClassUtil.ToInteger(value);
						break;
					case "category_val":
						category_val = JsonClassUtil.ToInteger(value);
						break;
					case "is_counter_show":
						is_counter_show = JsonClassUtil.ToBoolean(value);
						break;
					case "d_gold":
						d_gold = JsonClassUtil.ToInteger(value);
						break;
					case "d_cash":
						d_cash = JsonClassUtil.ToInteger(value);
						break;
					case "d_exp":
						d_exp = JsonClassUtil.ToInteger(value);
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
		/// Any exception while building the object makes this return null, and Store passes that on
		/// as a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject ret = null;
			try {
				ret = new JObject();
		
				// 게시물번호
				ret.Add("imqsn", imqsn);
		
				// 그룹 게시물번호
				ret.Add("imqgsn", imqgsn);
		
				// 단계
				ret.Add("step", step);
		
				// 퀘스트 대사
				ret.Add("description", description);
		
				ret.Add("category", (int)category);
		
				ret.Add("category_val", category_val);
		
				ret.Add("is_counter_show", is_counter_show ? "Y" : "N");
		
				// 골드
				ret.Add("d_gold", d_gold);
		
				// 캐시
				ret.Add("d_cash", d_cash);
		
				// 경험치
				ret.Add("d_exp", d_exp);
			}
			catch {
				return null;
			}
			return ret;
		}
	
		#endregion
	
		#region ICloneable
	
		/// <summary>
		/// Copies only when given an InfoMissionQuest; any other object, or null, returns false and
		/// leaves this record unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoMissionQuest)
				return this.CopyFrom((InfoMissionQuest)value);
			return false;
		}
	
		public bool CopyFrom(InfoMissionQuest value)
		{
			if(value == null) return false;
		
			imqsn = value.imqsn;
			imqgsn = value.imqgsn;
			step = value.step;
			description = value.description;
			category = value.category;
			category_val = value.category_val;
			is_counter_show = value.is_counter_show;
			d_gold = value.d_gold;
			d_cash = value.d_cash;
			d_exp = value.d_exp;
		
			return true;
		}
		#endregion
	
	}
	
	/// <summary>
	/// Records are filed under two keys, imqgsn then step, the same pair that GetPK1 and GetPK2
	/// return.
	/// </summary>
	public class InfoMissionQuestMap : MultiKeyDictionary<int, int, InfoMissionQuest>, IJsonClassMap, IJsonClassMap<InfoMissionQuest>
	{
		public InfoMissionQuestMap()
			: base()
		{
		}
	
		/// <summary>
		/// Chooses a loader by the top-level token. Any token other than an array or an object, or
		/// text that fails to parse, returns false; exceptions here are swallowed without logging.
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
				// An element that is not a JSON object becomes null through the as cast, so Parse
				// returns null and the element is skipped. An exception part way through returns
				// false but keeps the records already added.
				foreach (JToken token in jArray) {
					InfoMissionQuest item = InfoMissionQuest.Parse(token as JObject);
					if(item) {
						// A later record with the same imqgsn and step is assigned to the same
						// slot as an earlier one.
						this[item.imqgsn][item.step] = item;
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
					InfoMissionQuest item = InfoMissionQuest.Parse(token as JObject);
					if(item) {
						this[item.imqgsn][item.step] = item;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
	
		public bool CopyFrom(InfoMissionQuestMap map)
		{
			if((object)map == null) return false;
		
			foreach (InfoMissionQuest value in map.CastValues()) {
				if(value == null) continue;
				
				// If this map has no record under the source's keys, the source object itself is
				// stored, so both maps share it. Otherwise its fields are copied into the existing
				// record, which keeps its identity.
				InfoMissionQuest item = this[value.imqgsn][value.step];
				if(item == null) {
					this[value.imqgsn][value.step] = value;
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
				// Each element is added as a nested object produced by ToJObject, so Load(JArray)
				// reads it back.
				ret.Add(value.ToJObject());
			}
			return ret;
		}
	
		public override string ToString()
		{
			// Reports the class name with Count, for example "InfoMissionQuest[3]" when Count is
			// 3.
			return string.Format("InfoMissionQuest[{0}]", this.Count);
		}
	
		InfoMissionQuest[] IJsonClassMap<InfoMissionQuest>.ToValueArray() { return this.ToValueArray(); }
	}
}
