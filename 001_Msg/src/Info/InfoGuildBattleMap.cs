/*
 * Keeps InfoGuildBattle records in a SafeDictionary keyed by igbsn. It loads them from a JSON
 * array or object of record objects, merges other maps with CopyFrom, and writes them out as a
 * JSON array.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;


namespace Info
{
	public class InfoGuildBattleMap : SafeDictionary<int, InfoGuildBattle>, IJsonClassMap, IJsonClassMap<InfoGuildBattle>
	{

		public InfoGuildBattleMap()
		{
		}

		/// <summary>
		/// An array is handed to Load(JArray) and an object to Load(JObject); any other token, or a
		/// parse exception, returns false.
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
		/// Elements that are not objects parse to null and are skipped. The last record with a
		/// given igbsn wins. An exception returns false after keeping the entries already stored.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jToken in jArray)
				{
					InfoGuildBattle guildBattle = InfoGuildBattle.Parse(jToken as JObject);
					if (guildBattle)
					{
						this[guildBattle.igbsn] = guildBattle;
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
		/// The key is each record's igbsn, and the property name is ignored.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jProperty in jObject.Values<JProperty>())
				{
					object value = jProperty.Value;
					JObject json = value as JObject;
					InfoGuildBattle guildBattle = InfoGuildBattle.Parse(json);
					if (guildBattle)
					{
						this[guildBattle.igbsn] = guildBattle;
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
		/// A key lookup that yields null stores the source's own instance, which both maps then
		/// share. Otherwise the held record is overwritten through InfoGuildBattle.CopyFrom. Keys
		/// only in this map are kept.
		/// </summary>
		public bool CopyFrom(InfoGuildBattleMap map)
		{
			if (map == null)
			{
				return false;
			}
			foreach (InfoGuildBattle guildBattle in map.Values)
			{
				if (guildBattle != null)
				{
					InfoGuildBattle guildBattle2 = this[guildBattle.igbsn];
					if (guildBattle2 == null)
					{
						this[guildBattle.igbsn] = guildBattle;
					}
					else
					{
						guildBattle2.CopyFrom(guildBattle);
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
		/// Elements are the strings from each record's Store(), so the array holds compact JSON
		/// text as string values.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach (InfoGuildBattle guildBattle in this.ToValueArray())
			{
				jArray.Add(guildBattle.Store());
			}
			return jArray;
		}

		public override string ToString()
		{
			return string.Format("InfoGuildBattle[{0}]", base.Count);
		}


		/// <summary>
		/// The explicit member is not visible through this, so the call binds to the inherited
		/// ToValueArray.
		/// </summary>
		InfoGuildBattle[] IJsonClassMap<InfoGuildBattle>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}

}
