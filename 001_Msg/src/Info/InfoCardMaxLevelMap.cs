/*
 * Defines a table row of four integers keyed by sn, and a dictionary of such rows. Rows move
 * between JSON and fields through Parse or Load on the way in, converting each known property with
 * JsonClassUtil.ToInteger, and ToJObject or Store on the way out. The map loads an array or an
 * object of rows, indexes each by sn and merges other maps through CopyFrom. Its ToJArray stores
 * each row as a string of JSON text.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Info
{
	/// <summary>
	/// TABLE INFO 일 경우 사용
	/// </summary>
	[System.Serializable]
	public class InfoCardMaxLevel : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoCardMaxLevel";

		/// <summary>
		/// Key of the row, returned by GetPK1 and used by the map as the index, so two rows with
		/// the same sn cannot coexist.
		/// </summary>
		public int	sn;
		public int	rarity;
		public int	evolution;
		public int	maxLv;

		/// <summary>
		/// Starts every field at 0, the value any property missing from loaded JSON keeps.
		/// </summary>
		public InfoCardMaxLevel() { Clear(); }

		public InfoCardMaxLevel
		(
			int	sn,
			int	rarity,
			int	evolution,
			int	maxLv
		)
		{
			this.sn = sn;
			this.rarity = rarity;
			this.evolution = evolution;
			this.maxLv = maxLv;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Get
		/// </summary>
		public static int Get_sn(InfoCardMaxLevel value)
		{
			// Null-tolerant getters that return 0 when no row is given.
			return value != null ? value.sn : 0;
		}

		public static int Get_rarity(InfoCardMaxLevel value)
		{
			return value != null ? value.rarity : 0;
		}

		public static int Get_evolution(InfoCardMaxLevel value)
		{
			return value != null ? value.evolution : 0;
		}

		public static int Get_maxLv(InfoCardMaxLevel value)
		{
			return value != null ? value.maxLv : 0;
		}

		/// <summary>
		/// Parse
		/// </summary>
		public static InfoCardMaxLevel Parse(string jsonText)
		{
			// Null or literal null text gives null; any other text gives a row, all zeros if Load
			// fails.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			InfoCardMaxLevel ret = new InfoCardMaxLevel();
			ret.Load(jsonText);
			return ret;
		}

		public static InfoCardMaxLevel Parse(JObject json)
		{
			if (json == null)
				return null;
			InfoCardMaxLevel ret = new InfoCardMaxLevel();
			ret.Load(json);
			return ret;
		}

		/// <summary>
		/// Clear
		/// </summary>
		public void Clear()
		{
			this.sn = 0;
			this.rarity = 0;
			this.evolution = 0;
			this.maxLv = 0;
		}

		/// <summary>
		/// For Map : Get Primary Key
		/// </summary>
		public System.Int32 GetPK1()
		{
			return this.sn;
		}

		/// <summary>
		/// Load
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			// Parse errors are logged rather than thrown; the null json then makes Load(JObject)
			// warn again and return false.
			try { json = JObject.Parse(jsonText); }
			catch (System.Exception ex) { Debug.LogWarning(ex.ToString()); }
			return Load(json);
		}

		/// <summary>
		/// Load
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}
			// Assigns sn, rarity, evolution and maxLv when present; other names are ignored. For
			// example, {"maxLv":40} changes only maxLv.
			for (var token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty property = token as JProperty;
					string propertyName = property.Name;
					JToken propertyValue = property.Value;
					switch (propertyName)
					{
						case "sn": this.sn = JsonClassUtil.ToInteger(propertyValue); break;
						case "rarity": this.rarity = JsonClassUtil.ToInteger(propertyValue); break;
						case "evolution": this.evolution = JsonClassUtil.ToInteger(propertyValue); break;
						case "maxLv": this.maxLv = JsonClassUtil.ToInteger(propertyValue); break;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Store
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				// Keys match those Load reads; an exception while adding returns null.
				json = new JObject();
				json.Add("sn", this.sn);
				json.Add("rarity", this.rarity);
				json.Add("evolution", this.evolution);
				json.Add("maxLv", this.maxLv);
			}
			catch { return null; }
			return json;
		}

		/// <summary>
		/// Copy
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoCardMaxLevel)
				return this.CopyFrom((InfoCardMaxLevel)value);
			else
				return false;
		}

		public bool CopyFrom(InfoCardMaxLevel value)
		{
			if (value == null)
				return false;
			this.sn = value.sn;
			this.rarity = value.rarity;
			this.evolution = value.evolution;
			this.maxLv = value.maxLv;
			return true;
		}

	} // end of InfoCardMaxLevel

	/// <summary>
	/// InfoCardMaxLevelMap
	/// </summary>
	public class InfoCardMaxLevelMap : SafeDictionary<int, InfoCardMaxLevel>, IJsonClassMap, IJsonClassMap<InfoCardMaxLevel>
	{
		public InfoCardMaxLevelMap() : base() { }

		/// <summary>
		/// Load
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			try
			{
				JToken jToken = JToken.Parse(jsonText);
				// Arrays and objects are dispatched to the overloads below; any other root token
				// or a parse error returns false.
				if (jToken is JArray)
					return Load(jToken as JArray);
				if (jToken is JObject)
					return Load(jToken as JObject);
			}
			catch { }
			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (var token in jArray)
				{
					// A repeated sn overwrites the earlier row. After an exception, rows already
					// added stay and false is returned.
					InfoCardMaxLevel newValue = InfoCardMaxLevel.Parse(token as JObject);
					if (newValue)
						this[newValue.sn] = newValue;
				} // end of foreach
			}
			catch { return false; }
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Property names of the outer object are not used; the key is each row's sn.
				foreach (var property in jObject.Values<JProperty>())
				{
					var propertyValue = property.Value;
					InfoCardMaxLevel newValue = InfoCardMaxLevel.Parse(propertyValue as JObject);
					if (newValue)
						this[newValue.sn] = newValue;
				} // end of foreach
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Copy
		/// </summary>
		public bool CopyFrom(InfoCardMaxLevelMap map)
		{
			if (map == null)
				return false;
			foreach (InfoCardMaxLevel newValue in map.Values)
			{
				if (newValue == null)
					continue;
				// A null result is treated as no row for this sn. The source instance is then
				// stored and shared, while an existing row is overwritten field by field.
				InfoCardMaxLevel oldValue = this[newValue.sn];
				if (oldValue != null)
					oldValue.CopyFrom(newValue);
				else
					this[newValue.sn] = newValue;
			} // end of foreach
			return true;
		}

		/// <summary>
		/// Store
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JArray json = ToJArray();
			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		public JArray ToJArray()
		{
			JArray json = new JArray();
			// Each element is the row's Store text added as a JSON string, not a nested object.
			foreach (InfoCardMaxLevel value in ToValueArray())
				json.Add(value.Store());
			return json;
		}

		public override string ToString()
		{
			return string.Format("InfoCardMaxLevel[{0}]", this.Count);
		}

		InfoCardMaxLevel[] IJsonClassMap<InfoCardMaxLevel>.ToValueArray()
		{
			return this.ToValueArray();
		}

	} // end of InfoCardMaxLevelMap
} // end of namespace Info
