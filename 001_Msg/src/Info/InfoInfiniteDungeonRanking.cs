/*
 * Holds one row of ranking-reward data and a map of such rows keyed by iidrsn, and converts both
 * to and from Newtonsoft JSON. A record's Load walks the object's properties and assigns fields by
 * exact name match. It ignores unknown keys and leaves absent ones at whatever the record already
 * held, which for Parse is Clear's defaults. The map accepts either a JSON array of objects or an
 * object whose property values are objects, parses each one and stores it under its iidrsn, so a
 * later row with the same iidrsn replaces an earlier one. The map's Store always writes an array,
 * which its Load(string) reads back.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

using Enum;

namespace Info {
	[System.Serializable]
	public class InfoInfiniteDungeonRanking : NullCheck, IJsonClass, IJsonClassMapValue {
		public const string ClassName = "InfoInfiniteDungeonRanking";
		
		/// <summary>
		/// Primary key of the row: GetPK1 returns it, the map stores the row under it, and
		/// GetSource_title appends it.
		/// </summary>
		public int						iidrsn;
		/// <summary>
		/// Written to JSON as its integer value and read back by a plain int-to-enum cast, so a
		/// number with no named member is kept as is rather than rejected.
		/// </summary>
		public RewardCategory			category;
		public string					title;
		public int						rank_min;
		public int						rank_max;
		/// <summary>
		/// Three item id/count pairs (iisn1..3 with iisn_cnt1..3) follow, then five more pairs
		/// (icsn1..5 with icsn_cnt1..5); each field is loaded, stored and copied on its own, with
		/// no link between a pair's two halves.
		/// </summary>
		public int						iisn1;
		public int						iisn_cnt1;
		public int						iisn2;
		public int						iisn_cnt2;
		public int						iisn3;
		public int						iisn_cnt3;
		public int						icsn1;
		public int						icsn_cnt1;
		public int						icsn2;
		public int						icsn_cnt2;
		public int						icsn3;
		public int						icsn_cnt3;
		public int						icsn4;
		public int						icsn_cnt4;
		public int						icsn5;
		public int						icsn_cnt5;
		public int						reward_gold;
		public int						reward_cash;
		public int						reward_spirit;
        public int                      rank_ratio_min;
        public int                      rank_ratio_max;
        
        private static Dictionary<string, int> fieldIndexMap;
        
		/// <summary>
		/// Goes through Clear() so a default record matches what Load starts from when a key is
		/// absent from the JSON: zeros, RewardCategory.TotalRanking and a null title.
		/// </summary>
		public InfoInfiniteDungeonRanking() {
			Clear();
		}
		
		/// <summary>
		/// Assigns every field directly instead of calling Clear, so each argument, including a
		/// null title, becomes the field value; the parameter order follows the field order.
		/// </summary>
		public InfoInfiniteDungeonRanking(int iidrsn, RewardCategory category, string title, int rank_min, int rank_max, int iisn1, int iisn_cnt1, int iisn2, int iisn_cnt2, int iisn3, int iisn_cnt3, int icsn1, int icsn_cnt1, int icsn2, int icsn_cnt2, int icsn3, int icsn_cnt3, int icsn4, int icsn_cnt4, int icsn5, int icsn_cnt5, int reward_gold, int reward_cash, int reward_spirit, int rank_ratio_min, int rank_ratio_max) {
			this.iidrsn				= iidrsn;
			this.category			= category;
			this.title				= title;
			this.rank_min			= rank_min;
			this.rank_max			= rank_max;
			this.iisn1				= iisn1;
			this.iisn_cnt1			= iisn_cnt1;
			this.iisn2				= iisn2;
			this.iisn_cnt2			= iisn_cnt2;
			this.iisn3				= iisn3;
			this.iisn_cnt3			= iisn_cnt3;
			this.icsn1				= icsn1;
			this.icsn_cnt1			= icsn_cnt1;
			this.icsn2				= icsn2;
			this.icsn_cnt2			= icsn_cnt2;
			this.icsn3				= icsn3;
			this.icsn_cnt3			= icsn_cnt3;
			this.icsn4				= icsn4;
			this.icsn_cnt4			= icsn_cnt4;
			this.icsn5				= icsn5;
			this.icsn_cnt5			= icsn_cnt5;
			this.reward_gold		= reward_gold;
			this.reward_cash		= reward_cash;
			this.reward_spirit		= reward_spirit;
			this.rank_ratio_min		= rank_ratio_min;
			this.rank_ratio_max		= rank_ratio_max;
		}
        
		public string GetClassName() {
			return ClassName;
		}
		
		/// <summary>
		/// Each static getter tolerates a null record and then returns the same default Clear sets,
		/// e.g. Get_rank_min(null) gives 0 and Get_category(null) gives
		/// RewardCategory.TotalRanking.
		/// </summary>
		public static int Get_iidrsn(InfoInfiniteDungeonRanking value) 															{ return (value != null) ? value.iidrsn			: 0; 						}
		public static RewardCategory Get_category(InfoInfiniteDungeonRanking value)												{ return (value != null) ? value.category		: RewardCategory.TotalRanking;		}
		public static string Get_title(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.title			: null; 					}
		/// <summary>
		/// Builds a lookup key from the class name, the field and the primary key, e.g. iidrsn 12
		/// gives "InfoInfiniteDungeonRanking.title.iidrsn=12".
		/// </summary>
		public string GetSource_title() {
			string _resultSource = GetClassName() + ".title";
			_resultSource += ".iidrsn=" + GetPK1().ToString();
			return _resultSource;
		}
		public static int Get_rank_min(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.rank_min		: 0; 						}
		public static int Get_rank_max(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.rank_max		: 0; 						}
		public static int Get_iisn1(InfoInfiniteDungeonRanking value) 															{ return (value != null) ? value.iisn1			: 0; 						}
		public static int Get_iisn_cnt1(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.iisn_cnt1		: 0; 						}
		public static int Get_iisn2(InfoInfiniteDungeonRanking value) 															{ return (value != null) ? value.iisn2			: 0; 						}
		public static int Get_iisn_cnt2(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.iisn_cnt2		: 0; 						}
		public static int Get_iisn3(InfoInfiniteDungeonRanking value) 															{ return (value != null) ? value.iisn3			: 0; 						}
		public static int Get_iisn_cnt3(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.iisn_cnt3		: 0; 						}
		public static int Get_icsn1(InfoInfiniteDungeonRanking value) 															{ return (value != null) ? value.icsn1			: 0; 						}
		public static int Get_icsn_cnt1(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.icsn_cnt1		: 0; 						}
		public static int Get_icsn2(InfoInfiniteDungeonRanking value) 															{ return (value != null) ? value.icsn2			: 0; 						}
		public static int Get_icsn_cnt2(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.icsn_cnt2		: 0; 						}
		public static int Get_icsn3(InfoInfiniteDungeonRanking value) 															{ return (value != null) ? value.icsn3			: 0; 						}
		public static int Get_icsn_cnt3(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.icsn_cnt3		: 0; 						}
		public static int Get_icsn4(InfoInfiniteDungeonRanking value) 															{ return (value != null) ? value.icsn4			: 0; 						}
		public static int Get_icsn_cnt4(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.icsn_cnt4		: 0; 						}
		public static int Get_icsn5(InfoInfiniteDungeonRanking value) 															{ return (value != null) ? value.icsn5			: 0; 						}
		public static int Get_icsn_cnt5(InfoInfiniteDungeonRanking value) 														{ return (value != null) ? value.icsn_cnt5		: 0; 						}
		public static int Get_reward_gold(InfoInfiniteDungeonRanking value) 													{ return (value != null) ? value.reward_gold	: 0; 						}
		public static int Get_reward_cash(InfoInfiniteDungeonRanking value) 													{ return (value != null) ? value.reward_cash	: 0; 						}
		public static int Get_reward_spirit(InfoInfiniteDungeonRanking value)                                                   { return (value != null) ? value.reward_spirit : 0; }
		public static int Get_rank_ratio_min(InfoInfiniteDungeonRanking value)                                                  { return (value != null) ? value.rank_ratio_min : 0; }
		public static int Get_rank_ratio_max(InfoInfiniteDungeonRanking value)                                                  { return (value != null) ? value.rank_ratio_max : 0; } 
		
		/// <summary>
		/// Null, empty or the literal text "null" gives null; any other text always yields a
		/// record, because Load's result is ignored, so malformed JSON gives a record with default
		/// values after a logged warning.
		/// </summary>
		public static InfoInfiniteDungeonRanking Parse(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			InfoInfiniteDungeonRanking _InfoInfiniteDungeonRanking = new InfoInfiniteDungeonRanking();
			_InfoInfiniteDungeonRanking.Load(jsonText);
			return _InfoInfiniteDungeonRanking;
		}
		
		/// <summary>
		/// The object cast makes this a plain reference test. A non-null object always produces a
		/// record, even one with no known keys.
		/// </summary>
		public static InfoInfiniteDungeonRanking Parse(JObject json) {
			if((object)json == null) return null;
			InfoInfiniteDungeonRanking _InfoInfiniteDungeonRanking = new InfoInfiniteDungeonRanking();
			_InfoInfiniteDungeonRanking.Load(json);
			return _InfoInfiniteDungeonRanking;
		}
		
		public void Clear() { 
			iidrsn					= 0;
			category				= RewardCategory.TotalRanking;
			title					= null;
			rank_min				= 0;
			rank_max				= 0;
			iisn1					= 0;
			iisn_cnt1				= 0;
			iisn2					= 0;
			iisn_cnt2				= 0;
			iisn3					= 0;
			iisn_cnt3				= 0;
			icsn1					= 0;
			icsn_cnt1				= 0;
			icsn2					= 0;
			icsn_cnt2				= 0;
			icsn3					= 0;
			icsn_cnt3				= 0;
			icsn4					= 0;
			icsn_cnt4				= 0;
			icsn5					= 0;
			icsn_cnt5				= 0;
			reward_gold				= 0;
			reward_cash				= 0;
			reward_spirit			= 0;
			rank_ratio_min			= 0;
			rank_ratio_max			= 0;
		}

		/// <summary>
		/// Same value the map uses as this record's key.
		/// </summary>
		public int GetPK1() { 
			return iidrsn; 
		}

		/// <summary>
		/// A parse failure only logs the exception; _json stays null, so Load(JObject) logs a
		/// second warning and returns false with all fields untouched.
		/// </summary>
		public bool Load(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			
			JObject _json = null;
			try {
				_json = JObject.Parse(jsonText);
			} catch (Exception e)
			{
				UnityEngine.Debug.LogWarning(e.ToString());
			}			
			return Load(_json);		
		}

		/// <summary>
		/// Fields are not cleared first, so loading into an existing record merges: keys present
		/// overwrite, keys absent keep their previous values.
		/// </summary>
		public bool Load(JObject json) {
			if(json == null) {
				UnityEngine.Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			for (JToken _token = json.First; _token != null; _token = _token.Next)
			{
				// Children that are not properties are skipped rather than treated as errors.
				if (!(_token is JProperty))
				    continue;
				
				JProperty _property = _token as JProperty;
				string _name = _property.Name;
				JToken _value = _property.Value;

				switch (_name)
				{
					case "iidrsn":
						iidrsn = JsonClassUtil.ToInteger(_value);
						break;
					case "category":
						category = (RewardCategory)JsonClassUtil.ToInteger(_value);
						break;
					case "title":
						title = JsonClassUtil.ToString(_value);
						break;
					case "rank_min":
						rank_min = JsonClassUtil.ToInteger(_value);
						break;
					case "rank_max":
						rank_max = JsonClassUtil.ToInteger(_value);
						break;
					case "iisn1":
						iisn1 = JsonClassUtil.ToInteger(_value);
						break;
					case "iisn_cnt1":
						iisn_cnt1 = JsonClassUtil.ToInteger(_value);
						break;
					case "iisn2":
						iisn2 = JsonClassUtil.ToInteger(_value);
						break;
					case "iisn_cnt2":
						iisn_cnt2 = JsonClassUtil.ToInteger(_value);
						break;
					case "iisn3":
						iisn3 = JsonClassUtil.ToInteger(_value);
						break;
					case "iisn_cnt3":
						iisn_cnt3 = JsonClassUtil.ToInteger(_value);
						break;
					case "icsn1":
						icsn1 = JsonClassUtil.ToInteger(_value);
						break;
					case "icsn_cnt1":
						icsn_cnt1 = JsonClassUtil.ToInteger(_value);
						break;
					case "icsn2":
						icsn2 = JsonClassUtil.ToInteger(_value);
						break;
					case "icsn_cnt2":
						icsn_cnt2 = JsonClassUtil.ToInteger(_value);
						break;
					case "icsn3":
						icsn3 = JsonClassUtil.ToInteger(_value);
						break;
					case "icsn_cnt3":
						icsn_cnt3 = JsonClassUtil.ToInteger(_value);
						break;
					case "icsn4":
						icsn4 = JsonClassUtil.ToInteger(_value);
						break;
					case "icsn_cnt4":
						icsn_cnt4 = JsonClassUtil.ToInteger(_value);
						break;
					case "icsn5":
						icsn5 = JsonClassUtil.ToInteger(_value);
						break;
					case "icsn_cnt5":
						icsn_cnt5 = JsonClassUtil.ToInteger(_value);
						break;
					case "reward_gold":
						reward_gold = JsonClassUtil.ToInteger(_value);
						break;
					case "reward_cash":
						reward_cash = JsonClassUtil.ToInteger(_value);
						break;
					case "reward_spirit":
						reward_spirit = JsonClassUtil.ToInteger(_value);
						break;
					case "rank_ratio_min":
						rank_ratio_min = JsonClassUtil.ToInteger(_value);
						break;
					case "rank_ratio_max":
						rank_ratio_max = JsonClassUtil.ToInteger(_value);
						break;
				}
			}
			// True even when no key matched, e.g. {} returns true and changes nothing.
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}

		/// <summary>
		/// Returns null only when ToJObject returned null.
		/// </summary>
		public string Store(Formatting formatting) {
			string _resultText = null;
			JObject _resultJObject = ToJObject();
			if(_resultJObject != null) {
				_resultText = _resultJObject.ToString(formatting);
			}			
			return _resultText;

		}

		/// <summary>
		/// Key names match the cases in Load(JObject), so Load(ToJObject()) restores every field.
		/// Any exception while building yields null rather than a partly filled object.
		/// </summary>
		public JObject ToJObject() {
			
			JObject _resultJObject = null;
			try {
				_resultJObject = new JObject();

				_resultJObject.Add("iidrsn", iidrsn);
				_resultJObject.Add("category", (int)category);
				_resultJObject.Add("title", title);
				_resultJObject.Add("rank_min", rank_min);
				_resultJObject.Add("rank_max", rank_max);
				_resultJObject.Add("iisn1", iisn1);
				_resultJObject.Add("iisn_cnt1", iisn_cnt1);
				_resultJObject.Add("iisn2", iisn2);
				_resultJObject.Add("iisn_cnt2", iisn_cnt2);
				_resultJObject.Add("iisn3", iisn3);
				_resultJObject.Add("iisn_cnt3", iisn_cnt3);
				_resultJObject.Add("icsn1", icsn1);
				_resultJObject.Add("icsn_cnt1", icsn_cnt1);
				_resultJObject.Add("icsn2", icsn2);
				_resultJObject.Add("icsn_cnt2", icsn_cnt2);
				_resultJObject.Add("icsn3", icsn3);
				_resultJObject.Add("icsn_cnt3", icsn_cnt3);
				_resultJObject.Add("icsn4", icsn4);
				_resultJObject.Add("icsn_cnt4", icsn_cnt4);
				_resultJObject.Add("icsn5", icsn5);
				_resultJObject.Add("icsn_cnt5", icsn_cnt5);
				_resultJObject.Add("reward_gold", reward_gold);
				_resultJObject.Add("reward_cash", reward_cash);
				_resultJObject.Add("reward_spirit", reward_spirit);
				_resultJObject.Add("rank_ratio_min", rank_ratio_min);
				_resultJObject.Add("rank_ratio_max", rank_ratio_max);
			}
			catch {
				return null;
			}			
			return _resultJObject;
		}

		/// <summary>
		/// A null argument or any other type returns false without touching fields.
		/// </summary>
		public bool CopyFrom(object value) {
			if(value is InfoInfiniteDungeonRanking) {
				return CopyFrom((InfoInfiniteDungeonRanking)value);
			}
			return false;
		}

		/// <summary>
		/// Copies every field one by one and returns false only for a null source.
		/// </summary>
		public bool CopyFrom(InfoInfiniteDungeonRanking value) {
			if(value == null) return false;

			iidrsn					= value.iidrsn;
			category				= value.category;
			title					= value.title;
			rank_min				= value.rank_min;
			rank_max				= value.rank_max;
			iisn1					= value.iisn1;
			iisn_cnt1				= value.iisn_cnt1;
			iisn2					= value.iisn2;
			iisn_cnt2				= value.iisn_cnt2;
			iisn3					= value.iisn3;
			iisn_cnt3				= value.iisn_cnt3;
			icsn1					= value.icsn1;
			icsn_cnt1				= value.icsn_cnt1;
			icsn2					= value.icsn2;
			icsn_cnt2				= value.icsn_cnt2;
			icsn3					= value.icsn3;
			icsn_cnt3				= value.icsn_cnt3;
			icsn4					= value.icsn4;
			icsn_cnt4				= value.icsn_cnt4;
			icsn5					= value.icsn5;
			icsn_cnt5				= value.icsn_cnt5;
			reward_gold				= value.reward_gold;
			reward_cash				= value.reward_cash;
			reward_spirit			= value.reward_spirit;
			rank_ratio_min			= value.rank_ratio_min;
            rank_ratio_max          = value.rank_ratio_max;
			return true;
		}
	}
	
	/// <summary>
	/// Map from iidrsn to record; both Load paths add to or replace existing entries and never
	/// remove any.
	/// </summary>
	public class InfoInfiniteDungeonRankingMap : SafeDictionary<int, InfoInfiniteDungeonRanking>, IJsonClassMap, IJsonClassMap<InfoInfiniteDungeonRanking> {
		public InfoInfiniteDungeonRankingMap() {

		}

		/// <summary>
		/// An array goes to Load(JArray) and an object to Load(JObject). A scalar top-level token
		/// or a parse exception returns false.
		/// </summary>
		public bool Load(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			
			try {
				JToken rawToken = JToken.Parse(jsonText);
				if(rawToken is JArray) {
					return Load(rawToken as JArray);
				} else if(rawToken is JObject) {
					return Load(rawToken as JObject);
				}
			} catch {

			}
			return false;
		}

		/// <summary>
		/// An element that is not an object gives null from Parse, and the NullCheck test decides
		/// whether a parsed record is stored. If an exception stops the loop, entries already
		/// stored stay and false is returned.
		/// </summary>
		public bool Load(JArray jArray) {
			try {
				foreach(var token in jArray) {
					var infoInfiniteDungeonRanking = InfoInfiniteDungeonRanking.Parse(token as JObject);
					if((NullCheck)infoInfiniteDungeonRanking) {
						this[infoInfiniteDungeonRanking.iidrsn] = infoInfiniteDungeonRanking;
					}
				}
			} catch {
				return false;
			}	
			return true;
		}

		/// <summary>
		/// Property names are ignored; the key comes from each record's own iidrsn. For example
		/// {"a":{"iidrsn":5}} is stored under 5, and a row without iidrsn goes under 0.
		/// </summary>
		public bool Load(JObject jObject) {
			try {
				foreach(var jtkValue in jObject.Values<JProperty>()) {
					JToken token = jtkValue.Value;
					var infoInfiniteDungeonRanking = InfoInfiniteDungeonRanking.Parse(token as JObject);
					if((NullCheck)infoInfiniteDungeonRanking) {
						this[infoInfiniteDungeonRanking.iidrsn] = infoInfiniteDungeonRanking;
					}
				}
			} catch {
				return false;
			}	
			return true;
		}

		/// <summary>
		/// Merges rather than replaces: a matching entry is updated in place through the record's
		/// CopyFrom, so other holders of that object see the change. A new entry is inserted as the
		/// source map's own object, which both maps then share. Entries found only in this map
		/// stay.
		/// </summary>
		public bool CopyFrom(InfoInfiniteDungeonRankingMap map) {
			if(map == null) return false;
			
			var iListInfoInfiniteDungeonRanking = map.Values;
			foreach(var infoInfiniteDungeonRanking in iListInfoInfiniteDungeonRanking) {
				if(infoInfiniteDungeonRanking == null) continue;
				
				var targetInfoInfiniteDungeonRanking = this[infoInfiniteDungeonRanking.iidrsn];
				if(targetInfoInfiniteDungeonRanking == null) {
					this[infoInfiniteDungeonRanking.iidrsn] = infoInfiniteDungeonRanking;
				} else {
					targetInfoInfiniteDungeonRanking.CopyFrom(infoInfiniteDungeonRanking);
				}
			
			}
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}

		/// <summary>
		/// Always writes an array, whichever form was loaded.
		/// </summary>
		public string Store(Formatting formatting) {
			string resultText = null;
			JArray jArray = ToJArray();

			if(jArray != null) {
				resultText = jArray.ToString(formatting);
			}			
			return resultText;
		}

		/// <summary>
		/// Each element is added as the record's ToJObject() result, so the array holds nested
		/// objects that Load reads back.
		/// </summary>
		public JArray ToJArray() {
			JArray jArray = new JArray();
			InfoInfiniteDungeonRanking[] valueArray = ToValueArray();
			foreach(var infoInfiniteDungeonRanking in valueArray) {
				jArray.Add(infoInfiniteDungeonRanking.ToJObject());
			}
			return jArray;
		}

		/// <summary>
		/// Reports only the entry count, e.g. "InfoInfiniteDungeonRanking[3]" for three rows.
		/// </summary>
		public override string ToString() {
			return string.Format("InfoInfiniteDungeonRanking[{0}]", Count);
		}
		
		/// <summary>
		/// Satisfies the generic interface by forwarding to the inherited ToValueArray.
		/// </summary>
		InfoInfiniteDungeonRanking[] IJsonClassMap<InfoInfiniteDungeonRanking>.ToValueArray() {
			return ToValueArray();
		}
	}
}
