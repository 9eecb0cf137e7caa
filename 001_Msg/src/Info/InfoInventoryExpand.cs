/*
 * Holds one row of inventory-expansion data and a map of such rows keyed by inventory_size, with
 * JSON conversion in both directions. A record's Load assigns fields whose key names match,
 * ignores other keys and keeps existing values for absent ones. The map loads either an array of
 * objects or an object of objects, stores each parsed row under its inventory_size and writes
 * itself back as an array.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Info {
	[System.Serializable]
	public class InfoInventoryExpand : NullCheck, IJsonClass, IJsonClassMapValue {
		public const string ClassName = "InfoInventoryExpand";
		
		/// <summary>
		/// Primary key as well as a value: GetPK1 returns it and the map stores the row under it,
		/// so two rows with the same size cannot both be kept.
		/// </summary>
		public int						inventory_size;
		public int						add_amt;
		public int						d_cash;
		public int						d_gold;
        
        private static Dictionary<string, int> fieldIndexMap;
        
		public InfoInventoryExpand() {
			Clear();
		}
		
		/// <summary>
		/// Assigns all four fields directly, in field order.
		/// </summary>
		public InfoInventoryExpand(int inventory_size, int add_amt, int d_cash, int d_gold) {
			this.inventory_size		= inventory_size;
			this.add_amt			= add_amt;
			this.d_cash				= d_cash;
			this.d_gold				= d_gold;
		}
        
		public string GetClassName() {
			return ClassName;
		}
		
		/// <summary>
		/// Each getter returns 0 for a null record, matching Clear.
		/// </summary>
		public static int Get_inventory_size(InfoInventoryExpand value) 														{ return (value != null) ? value.inventory_size		: 0; 						}
		public static int Get_add_amt(InfoInventoryExpand value) 																{ return (value != null) ? value.add_amt			: 0; 						}
		public static int Get_d_cash(InfoInventoryExpand value) 																{ return (value != null) ? value.d_cash				: 0; 						}
		public static int Get_d_gold(InfoInventoryExpand value) 																{ return (value != null) ? value.d_gold				: 0; 						} 
		
		/// <summary>
		/// Returns a record for any text other than null, empty or "null", even when parsing fails
		/// and the fields keep their zero defaults.
		/// </summary>
		public static InfoInventoryExpand Parse(string jsonText) {
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			InfoInventoryExpand _InfoInventoryExpand = new InfoInventoryExpand();
			_InfoInventoryExpand.Load(jsonText);
			return _InfoInventoryExpand;
		}
		
		public static InfoInventoryExpand Parse(JObject json) {
			if((object)json == null) return null;
			InfoInventoryExpand _InfoInventoryExpand = new InfoInventoryExpand();
			_InfoInventoryExpand.Load(json);
			return _InfoInventoryExpand;
		}
		
		public void Clear() { 
			inventory_size			= 0;
			add_amt					= 0;
			d_cash					= 0;
			d_gold					= 0;
		}

		public int GetPK1() { 
			return inventory_size; 
		}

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
		/// Merges into current values; a key missing from the JSON leaves its field unchanged, and
		/// an empty object still returns true.
		/// </summary>
		public bool Load(JObject json) {
			if(json == null) {
				UnityEngine.Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			for (JToken _token = json.First; _token != null; _token = _token.Next)
			{
				if (!(_token is JProperty))
				    continue;
				
				JProperty _property = _token as JProperty;
				string _name = _property.Name;
				JToken _value = _property.Value;

				switch (_name)
				{
					case "inventory_size":
						inventory_size = JsonClassUtil.ToInteger(_value);
						break;
					case "add_amt":
						add_amt = JsonClassUtil.ToInteger(_value);
						break;
					case "d_cash":
						d_cash = JsonClassUtil.ToInteger(_value);
						break;
					case "d_gold":
						d_gold = JsonClassUtil.ToInteger(_value);
						break;
				}
			}
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting) {
			string _resultText = null;
			JObject _resultJObject = ToJObject();
			if(_resultJObject != null) {
				_resultText = _resultJObject.ToString(formatting);
			}			
			return _resultText;

		}

		/// <summary>
		/// Uses the same four key names Load reads, so a stored record loads back intact; any
		/// exception gives null.
		/// </summary>
		public JObject ToJObject() {
			
			JObject _resultJObject = null;
			try {
				_resultJObject = new JObject();

				_resultJObject.Add("inventory_size", inventory_size);
				_resultJObject.Add("add_amt", add_amt);
				_resultJObject.Add("d_cash", d_cash);
				_resultJObject.Add("d_gold", d_gold);
			}
			catch {
				return null;
			}			
			return _resultJObject;
		}

		public bool CopyFrom(object value) {
			if(value is InfoInventoryExpand) {
				return CopyFrom((InfoInventoryExpand)value);
			}
			return false;
		}

		/// <summary>
		/// Field-by-field copy; false only for a null source.
		/// </summary>
		public bool CopyFrom(InfoInventoryExpand value) {
			if(value == null) return false;

			inventory_size			= value.inventory_size;
			add_amt					= value.add_amt;
			d_cash					= value.d_cash;
			d_gold					= value.d_gold;
			return true;
		}
	}
	
	public class InfoInventoryExpandMap : SafeDictionary<int, InfoInventoryExpand>, IJsonClassMap, IJsonClassMap<InfoInventoryExpand> {
		public InfoInventoryExpandMap() {

		}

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

		public bool Load(JArray jArray) {
			try {
				foreach(var token in jArray) {
					var infoInventoryExpand = InfoInventoryExpand.Parse(token as JObject);
					if((NullCheck)infoInventoryExpand) {
						this[infoInventoryExpand.inventory_size] = infoInventoryExpand;
					}
				}
			} catch {
				return false;
			}	
			return true;
		}

		/// <summary>
		/// The key is the parsed inventory_size, not the property name, and a row without it goes
		/// under 0; on duplicates the later row wins.
		/// </summary>
		public bool Load(JObject jObject) {
			try {
				foreach(var jtkValue in jObject.Values<JProperty>()) {
					JToken token = jtkValue.Value;
					var infoInventoryExpand = InfoInventoryExpand.Parse(token as JObject);
					if((NullCheck)infoInventoryExpand) {
						this[infoInventoryExpand.inventory_size] = infoInventoryExpand;
					}
				}
			} catch {
				return false;
			}	
			return true;
		}

		/// <summary>
		/// Existing entries are overwritten in place; new ones are inserted as the source's own
		/// objects, shared between the two maps.
		/// </summary>
		public bool CopyFrom(InfoInventoryExpandMap map) {
			if(map == null) return false;
			
			var iListInfoInventoryExpand = map.Values;
			foreach(var infoInventoryExpand in iListInfoInventoryExpand) {
				if(infoInventoryExpand == null) continue;
				
				var targetInfoInventoryExpand = this[infoInventoryExpand.inventory_size];
				if(targetInfoInventoryExpand == null) {
					this[infoInventoryExpand.inventory_size] = infoInventoryExpand;
				} else {
					targetInfoInventoryExpand.CopyFrom(infoInventoryExpand);
				}
			
			}
			return true;
		}

		public string Store() {
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting) {
			string resultText = null;
			JArray jArray = ToJArray();

			if(jArray != null) {
				resultText = jArray.ToString(formatting);
			}			
			return resultText;
		}

		/// <summary>
		/// Elements are the records' JSON objects.
		/// </summary>
		public JArray ToJArray() {
			JArray jArray = new JArray();
			InfoInventoryExpand[] valueArray = ToValueArray();
			foreach(var infoInventoryExpand in valueArray) {
				jArray.Add(infoInventoryExpand.ToJObject());
			}
			return jArray;
		}

		/// <summary>
		/// Shows only the count, e.g. "InfoInventoryExpand[2]".
		/// </summary>
		public override string ToString() {
			return string.Format("InfoInventoryExpand[{0}]", Count);
		}
		
		InfoInventoryExpand[] IJsonClassMap<InfoInventoryExpand>.ToValueArray() {
			return ToValueArray();
		}
	}
}
