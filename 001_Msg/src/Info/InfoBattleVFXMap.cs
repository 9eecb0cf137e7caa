/*
 * Collects InfoBattleVFX records in a dictionary keyed by each record's sn and converts the whole
 * collection to and from JSON. Load accepts either a JSON array of records or an object whose
 * property values are records, adding or replacing entries without clearing the map first;
 * CopyFrom merges another map, and Store writes the values back as an array through ToJArray.
 */
using UnityEngine;
using SecureTypeForUnity;
using Enum;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;


namespace Info
{
	public class InfoBattleVFXMap : SafeDictionary<int, InfoBattleVFX>, IJsonClassMap, IJsonClassMap<InfoBattleVFX>
	{
		public InfoBattleVFXMap()
			: base()
		{
		}

		/// <summary>
		/// A parse exception, or a root that is neither an array nor an object, returns false
		/// without logging anything.
		/// </summary>
		public bool Load( string jsonText )
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			
			try
			{
				var rootJsonValue = JToken.Parse(jsonText);
				if (rootJsonValue is JArray)
				{
					return Load(rootJsonValue as JArray);
				}

				if (rootJsonValue is JObject)
				{
					return Load(rootJsonValue as JObject);
				}
			}
			catch
			{
			}
			
			return false;
		}

        /// <summary>
        /// A later element with the same sn replaces an earlier one; if an exception stops the
        /// loop, entries added before it remain in the map and false is returned.
        /// </summary>
        public bool Load( JArray jArray )
        {
            try
            {
                foreach (JToken token in jArray)
                {
                    var obj = InfoBattleVFX.Parse(token as JObject);
                    if ((NullCheck)obj)
                    {
						this[obj.sn] = obj;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

		/// <summary>
		/// Property names play no part: each value's own sn becomes the key.
		/// </summary>
		public bool Load( JObject jObject )
		{
			try
			{
				foreach (var token in jObject.Values<JProperty>())
				{
					var value2 = token.Value;
					var val = InfoBattleVFX.Parse(value2 as JObject);
					if ((NullCheck)val)
					{
						this[val.sn] = val;
					}
				}
			}
			catch
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// A record new to this map is stored as the same object map holds, while an existing one
		/// is updated in place through CopyFrom, so outside references to it see the new values.
		/// </summary>
		public bool CopyFrom( InfoBattleVFXMap map )
		{
			if (map == null) {
				return false;
			}

			foreach (var _tempValue in map.Values)
			{
				if (_tempValue == null)
				{
					continue;
				}

				InfoBattleVFX val = this[_tempValue.sn];
				if (val == null)
				{
					this[_tempValue.sn] = _tempValue;
				}
				else
				{
					val.CopyFrom(_tempValue);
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
			var jArray = ToJArray();
			if (jArray != null)
			{
				jsonText = jArray.ToString(formatting);
			}
			
			return jsonText;
		}
		
		/// <summary>
		/// Each element is the record's ToJObject(), added as a nested JSON object.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach (var obj in ToValueArray())
			{
				jArray.Add(obj.ToJObject());
			}
			return jArray;
		}

		/// <summary>
		/// Reports only the entry count, e.g. "InfoBattleVFX[3]" for three records.
		/// </summary>
		public override string ToString()
		{
			return string.Format("InfoBattleVFX[{0}]", Count);
		}

		InfoBattleVFX[] IJsonClassMap<InfoBattleVFX>.ToValueArray()
		{
			return base.ToValueArray();
		}
	}
}
