/*
 * Holds one row of per-level agility requirements and moves it between JSON and fields, plus a map
 * of such rows keyed by level. The map's Load accepts the array or object form of the text, hands
 * each element to InfoReqAgility.Parse, and stores the result under the row's level. Store walks
 * the values back out as a JSON array. Parse starts from a zeroed instance, so keys absent from
 * the JSON read as 0. CopyFrom on the map merges: rows with a matching level are overwritten field
 * by field, new levels are inserted, and levels absent from the source stay in place.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
	/// <summary>
	/// One requirement row; level is its key, returned by GetPK1 and used by the map as the
	/// dictionary key.
	/// </summary>
	[Serializable]
	public class InfoReqAgility : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoReqAgility";

		public int level;
		public int reqAgility;
		public int reqCritAgility;

		public InfoReqAgility()
		{
			// Zeroing here is what gives Parse its default of 0 for every key missing from the
			// JSON.
			this.Clear();
		}

		public InfoReqAgility(int level, int reqAgility, int reqCritAgility)
		{
			this.level = level;
			this.reqAgility = reqAgility;
			this.reqCritAgility = reqCritAgility;
		}

		#region Public Function

		public String GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// These static getters return 0 for a null row, so a missing row reads the same as a row
		/// whose fields are all zero.
		/// </summary>
		public static int Get_level(InfoReqAgility value)
		{
			return (value != null ? value.level : 0);
		}
		public static int Get_reqAgility(InfoReqAgility value)
		{
			return (value != null ? value.reqAgility : 0);
		}
		public static int Get_reqCritAgility(InfoReqAgility value)
		{
			return (value != null ? value.reqCritAgility : 0);
		}

		/// <summary>
		/// Returns null only for null, empty or literal "null" text; the result of Load is not
		/// checked, so text such as "{bad" still yields an instance with all three fields at 0.
		/// </summary>
		public static InfoReqAgility Parse(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return null;
			}

			InfoReqAgility o = new InfoReqAgility();
			o.Load(jsonText);

			return o;
		}

		public static InfoReqAgility Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			InfoReqAgility o = new InfoReqAgility();
			o.Load(json);

			return o;
		}

		public void Clear()
		{
			this.level = 0;
			this.reqAgility = 0;
			this.reqCritAgility = 0;
		}

		public int GetPK1()
		{
			return this.level;
		}

		/// <summary>
		/// A parse exception is logged and swallowed, leaving json null, so the JObject overload
		/// logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) == true || jsonText == "null")
			{
				return false;
			}

			JObject json = null;

			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning("" + e.ToString());
			}

			return Load(json);
		}


		/// <summary>
		/// Names are matched exactly and case-sensitively; unknown names are skipped, and fields
		/// whose names are absent keep their current values, so calling Load on an existing row
		/// patches it rather than resetting it.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoReqAgility.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty property = token as JProperty;
					string attributeName = property.Name;

					JToken valueToken = property.Value;
					switch (attributeName)
					{
					case "level" : this.level = JsonClassUtil.ToInteger(valueToken); break;
					case "reqAgility" : this.reqAgility = JsonClassUtil.ToInteger(valueToken); break;
					case "reqCritAgility" : this.reqCritAgility = JsonClassUtil.ToInteger(valueToken); break;
					}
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
				json = new JObject();

				// The keys written here are the same names Load reads, so Store output loads back
				// to the same values.
				json.Add("level", level);
				json.Add("reqAgility", reqAgility);
				json.Add("reqCritAgility", reqCritAgility);

			}
			catch
			{
				return null;
			}

			return json;
		}

		/// <summary>
		/// Any other type, or null, returns false without touching the fields.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoReqAgility)
				return CopyFrom((InfoReqAgility)value);

			return false;
		}

		public bool CopyFrom(InfoReqAgility value)
		{
			if (value == null)
				return false;

			this.level = value.level;
			this.reqAgility = value.reqAgility;
			this.reqCritAgility = value.reqCritAgility;

			return true;
		}

		#endregion
	}

	public class InfoReqAgilityMap : SafeDictionary<int, InfoReqAgility>, IJsonClassMap, IJsonClassMap<InfoReqAgility>
	{
		public InfoReqAgilityMap()
		{
		}

		#region Public Function

		/// <summary>
		/// Returns false for empty text, text that fails to parse, or JSON that is neither an array
		/// nor an object, such as a bare number.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			try
			{
				JToken json = JToken.Parse(jsonText);

				if (json is JArray)
				{
					return Load(json as JArray);
				}
				else if (json is JObject)
				{
					return Load(json as JObject);
				}
			}
			catch
			{
			}
			return false;
		}

		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken t in jArray)
				{
					// A non-object element becomes null through the as cast, Parse returns null
					// for it, and the row is skipped.
					InfoReqAgility o = InfoReqAgility.Parse(t as JObject);

					if (o)
					{
						// Keyed by the row's own level; for two rows sharing a level, the one
						// later in the array is assigned last.
						this[o.level] = o;
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool Load(JObject jObject)
		{
			try
			{
				// Outer property names are not used as keys; each row is keyed by its own level
				// field.
				IEnumerable<JProperty> vs = jObject.Values<JProperty>();
				foreach (JProperty t in vs)
				{
					JToken e = t.Value;

					InfoReqAgility o = InfoReqAgility.Parse(e as JObject);

					if (o)
					{
						this[o.level] = o;
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool CopyFrom(InfoReqAgilityMap map)
		{
			if (map == null)
				return false;

			foreach (InfoReqAgility e in map.Values)
			{
				if (e == null)
					continue;

				InfoReqAgility o = this[e.level];

				if (o == null)
				{
					// The source row itself is stored, not a copy, so both maps share that
					// instance.
					this[e.level] = e;
				}
				else
				{
					// Updating in place keeps any reference already held to this map's row
					// pointing at the new values.
					o.CopyFrom(e);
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

			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}

			return jsonText;
		}

		public JArray ToJArray()
		{
			// Output is always an array, even when the map was loaded from the object form.
			JArray json = new JArray();

			InfoReqAgility[] vs = this.ToValueArray();

			foreach (InfoReqAgility t in vs)
			{
				json.Add(t.ToJObject());
			}

			return json;
		}

		#endregion

		#region Base Function

		public override string ToString()
		{
			return string.Format("InfoReqAgility[{0}]", Count);
		}

		#endregion

		#region Interface Function

		InfoReqAgility[] IJsonClassMap<InfoReqAgility>.ToValueArray()
		{
			return this.ToValueArray();
		}

		#endregion
	}
}
