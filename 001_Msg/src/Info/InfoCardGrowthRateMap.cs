/*
 * Defines a table row holding an integer level and six float values, and a dictionary of such rows
 * keyed by level. A row is filled from JSON by Parse or Load, which walk the object's properties
 * and assign matching fields through JsonClassUtil, and is written back by ToJObject and Store.
 * The map accepts either a JSON array of row objects or an object whose property values are row
 * objects, and parses each with the row's Parse. Its Store emits an array of nested row objects.
 * CopyFrom on the map merges into rows already held instead of replacing them.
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
	public class InfoCardGrowthRate : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoCardGrowthRate";

		/// <summary>
		/// Key of the row: GetPK1 returns it and the map stores each row under it, so the map holds
		/// at most one row per level.
		/// </summary>
		public int	level;
		public float	rarity1;
		public float	rarity2;
		public float	rarity3;
		public float	rarity4;
		public float	rarity5;
		public float	rarity6;

		/// <summary>
		/// Zeroes every field through Clear, so a row parsed from JSON that lacks a property keeps
		/// 0 for it.
		/// </summary>
		public InfoCardGrowthRate() { Clear(); }

		public InfoCardGrowthRate
		(
			int	level,
			float	rarity1,
			float	rarity2,
			float	rarity3,
			float	rarity4,
			float	rarity5,
			float	rarity6
		)
		{
			this.level = level;
			this.rarity1 = rarity1;
			this.rarity2 = rarity2;
			this.rarity3 = rarity3;
			this.rarity4 = rarity4;
			this.rarity5 = rarity5;
			this.rarity6 = rarity6;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Get
		/// </summary>
		public static int Get_level(InfoCardGrowthRate value)
		{
			// These static getters accept a null row and fall back to 0 or 0f, so a caller holding
			// a possibly null row needs no check of its own.
			return value != null ? value.level : 0;
		}

		public static float Get_rarity1(InfoCardGrowthRate value)
		{
			return value != null ? value.rarity1 : 0f;
		}

		public static float Get_rarity2(InfoCardGrowthRate value)
		{
			return value != null ? value.rarity2 : 0f;
		}

		public static float Get_rarity3(InfoCardGrowthRate value)
		{
			return value != null ? value.rarity3 : 0f;
		}

		public static float Get_rarity4(InfoCardGrowthRate value)
		{
			return value != null ? value.rarity4 : 0f;
		}

		public static float Get_rarity5(InfoCardGrowthRate value)
		{
			return value != null ? value.rarity5 : 0f;
		}

		public static float Get_rarity6(InfoCardGrowthRate value)
		{
			return value != null ? value.rarity6 : 0f;
		}

		/// <summary>
		/// Parse
		/// </summary>
		public static InfoCardGrowthRate Parse(string jsonText)
		{
			// Blank input and the literal text null give a null row. Any other text gives a new
			// row even when Load fails, and that row is left all zeros.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			InfoCardGrowthRate ret = new InfoCardGrowthRate();
			ret.Load(jsonText);
			return ret;
		}

		public static InfoCardGrowthRate Parse(JObject json)
		{
			if (json == null)
				return null;
			InfoCardGrowthRate ret = new InfoCardGrowthRate();
			ret.Load(json);
			return ret;
		}

		/// <summary>
		/// Clear
		/// </summary>
		public void Clear()
		{
			this.level = 0;
			this.rarity1 = 0;
			this.rarity2 = 0;
			this.rarity3 = 0;
			this.rarity4 = 0;
			this.rarity5 = 0;
			this.rarity6 = 0;
		}

		/// <summary>
		/// For Map : Get Primary Key
		/// </summary>
		public System.Int32 GetPK1()
		{
			return this.level;
		}

		/// <summary>
		/// Load
		/// </summary>
		public bool Load(string jsonText)
		{
			// A parse error is logged and swallowed, which leaves json null; Load(JObject) then
			// logs a second warning and this method returns false.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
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
			// Unknown property names are ignored, and absent ones keep their prior values. For
			// example, loading {"level":5} into a row whose rarity1 is 2 leaves rarity1 at 2.
			// Returns true for any non-null json, even if nothing matched.
			for (var token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty property = token as JProperty;
					string propertyName = property.Name;
					JToken propertyValue = property.Value;
					switch (propertyName)
					{
						case "level": this.level = JsonClassUtil.ToInteger(propertyValue); break;
						case "rarity1": this.rarity1 = JsonClassUtil.ToFloat(propertyValue); break;
						case "rarity2": this.rarity2 = JsonClassUtil.ToFloat(propertyValue); break;
						case "rarity3": this.rarity3 = JsonClassUtil.ToFloat(propertyValue); break;
						case "rarity4": this.rarity4 = JsonClassUtil.ToFloat(propertyValue); break;
						case "rarity5": this.rarity5 = JsonClassUtil.ToFloat(propertyValue); break;
						case "rarity6": this.rarity6 = JsonClassUtil.ToFloat(propertyValue); break;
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
				// These names match the cases Load reads, so Load on this object restores the same
				// values. If adding throws, null is returned and Store then yields null.
				json = new JObject();
				json.Add("level", this.level);
				json.Add("rarity1", this.rarity1);
				json.Add("rarity2", this.rarity2);
				json.Add("rarity3", this.rarity3);
				json.Add("rarity4", this.rarity4);
				json.Add("rarity5", this.rarity5);
				json.Add("rarity6", this.rarity6);
			}
			catch { return null; }
			return json;
		}

		/// <summary>
		/// Copy
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoCardGrowthRate)
				return this.CopyFrom((InfoCardGrowthRate)value);
			else
				return false;
		}

		public bool CopyFrom(InfoCardGrowthRate value)
		{
			// A null source leaves this row untouched and returns false; CopyFrom(object) also
			// returns false for a value of any other type.
			if (value == null)
				return false;
			this.level = value.level;
			this.rarity1 = value.rarity1;
			this.rarity2 = value.rarity2;
			this.rarity3 = value.rarity3;
			this.rarity4 = value.rarity4;
			this.rarity5 = value.rarity5;
			this.rarity6 = value.rarity6;
			return true;
		}

	} // end of InfoCardGrowthRate

	/// <summary>
	/// InfoCardGrowthRateMap
	/// </summary>
	public class InfoCardGrowthRateMap : SafeDictionary<int, InfoCardGrowthRate>, IJsonClassMap, IJsonClassMap<InfoCardGrowthRate>
	{
		public InfoCardGrowthRateMap() : base() { }

		/// <summary>
		/// Load
		/// </summary>
		public bool Load(string jsonText)
		{
			// Accepts a top-level array or object. A scalar, a parse error or blank input returns
			// false and adds nothing.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			try
			{
				JToken jToken = JToken.Parse(jsonText);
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
			// If an exception escapes the loop, rows stored before it stay in the map and the
			// method returns false.
			try
			{
				// Each element is stored under its own level, so a later element with the same
				// level replaces an earlier one. A non-object element reaches Parse as null.
				foreach (var token in jArray)
				{
					InfoCardGrowthRate newValue = InfoCardGrowthRate.Parse(token as JObject);
					if (newValue)
						this[newValue.level] = newValue;
				} // end of foreach
			}
			catch { return false; }
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Outer property names are ignored and the key comes from each value's level, so
				// {"x":{"level":3}} is stored under 3.
				foreach (var property in jObject.Values<JProperty>())
				{
					var propertyValue = property.Value;
					InfoCardGrowthRate newValue = InfoCardGrowthRate.Parse(propertyValue as JObject);
					if (newValue)
						this[newValue.level] = newValue;
				} // end of foreach
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Copy
		/// </summary>
		public bool CopyFrom(InfoCardGrowthRateMap map)
		{
			if (map == null)
				return false;
			// Rows already present under a level are updated in place, so references to them see
			// the new values. Missing levels receive the source's own instance, which both maps
			// then share. Rows found only in this map are kept.
			foreach (InfoCardGrowthRate newValue in map.Values)
			{
				if (newValue == null)
					continue;
				InfoCardGrowthRate oldValue = this[newValue.level];
				if (oldValue != null)
					oldValue.CopyFrom(newValue);
				else
					this[newValue.level] = newValue;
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

		/// <summary>
		/// Each array element is the ToJObject() of one record, a nested object.
		/// </summary>
		public JArray ToJArray()
		{
			JArray json = new JArray();
			// An empty map gives an empty array, so Store returns [] rather than null.
			foreach (InfoCardGrowthRate value in ToValueArray())
				json.Add(value.ToJObject());
			return json;
		}

		public override string ToString()
		{
			return string.Format("InfoCardGrowthRate[{0}]", this.Count);
		}

		InfoCardGrowthRate[] IJsonClassMap<InfoCardGrowthRate>.ToValueArray()
		{
			return this.ToValueArray();
		}

	} // end of InfoCardGrowthRateMap
} // end of namespace Info
