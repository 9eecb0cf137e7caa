/*
 * Keeps InfoGuildBattleEndScript records in a SafeDictionary keyed by igbessn. It loads them from
 * a JSON array of record objects or from an object whose property values are record objects.
 * CopyFrom merges another map in place, and Store serialises the records through ToJArray.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;


namespace Info
{
	public class InfoGuildBattleEndScriptMap : SafeDictionary<int, InfoGuildBattleEndScript>, IJsonClassMap, IJsonClassMap<InfoGuildBattleEndScript>
	{

		public InfoGuildBattleEndScriptMap()
		{
		}

		/// <summary>
		/// Dispatches on the top-level token: an array or an object is loaded, and any other token
		/// or unparsable text returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText))
			{
				return false;
			}
			if (jsonText == "null")
			{
				return false;
			}
			bool result;
			try
			{
				JToken token = JToken.Parse(jsonText);
				if (token is JArray)
				{
					result = this.Load(token as JArray);
				}
				else
				{
					if (!(token is JObject))
					{
						return false;
					}
					result = this.Load(token as JObject);
				}
			}
			catch
			{
				return false;
			}
			return result;
		}

		/// <summary>
		/// Non-object elements cast to null and are skipped. A later element with the same igbessn
		/// replaces an earlier one. On an exception the method returns false, and entries added
		/// before it remain.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jToken in jArray)
				{
					InfoGuildBattleEndScript guildBattleEndScript = InfoGuildBattleEndScript.Parse(jToken as JObject);
					if (guildBattleEndScript)
					{
						this[guildBattleEndScript.igbessn] = guildBattleEndScript;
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
		/// Records are keyed by their own igbessn, so property names play no part; values that are
		/// not objects are skipped.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jProperty in jObject.Values<JProperty>())
				{
					object value = jProperty.Value;
					JObject json = value as JObject;
					InfoGuildBattleEndScript guildBattleEndScript = InfoGuildBattleEndScript.Parse(json);
					if (guildBattleEndScript)
					{
						this[guildBattleEndScript.igbessn] = guildBattleEndScript;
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
		/// New keys receive the source map's instance itself, so both maps share it. Existing keys
		/// get a field copy into the record already held. Entries absent from the source are kept.
		/// </summary>
		public bool CopyFrom(InfoGuildBattleEndScriptMap map)
		{
			if (map == null)
			{
				return false;
			}
			foreach (InfoGuildBattleEndScript guildBattleEndScript in map.Values)
			{
				if (guildBattleEndScript != null)
				{
					InfoGuildBattleEndScript guildBattleEndScript2 = this[guildBattleEndScript.igbessn];
					if (guildBattleEndScript2 == null)
					{
						this[guildBattleEndScript.igbessn] = guildBattleEndScript;
					}
					else
					{
						guildBattleEndScript2.CopyFrom(guildBattleEndScript);
					}
				}
			}
			return true;
		}

		public string Store()
		{
			return this.Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string result = null;
			JArray jArray = this.ToJArray();
			if (jArray != null)
			{
				result = jArray.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
			}
			return result;
		}

		/// <summary>
		/// Each element is the string returned by the record's Store(), that is, compact JSON text
		/// held as a string value rather than a nested object.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach (InfoGuildBattleEndScript guildBattleEndScript in this.ToValueArray())
			{
				jArray.Add(guildBattleEndScript.Store());
			}
			return jArray;
		}

		public override string ToString()
		{
			return string.Format("InfoGuildBattleEndScript[{0}]", base.Count);
		}


		/// <summary>
		/// An explicit interface member cannot be reached through this, so the call goes to the
		/// inherited ToValueArray instead of looping back here.
		/// </summary>
		InfoGuildBattleEndScript[] IJsonClassMap<InfoGuildBattleEndScript>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}

}
