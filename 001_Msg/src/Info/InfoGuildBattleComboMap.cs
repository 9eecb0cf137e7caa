/*
 * Keeps InfoGuildBattleCombo records in a SafeDictionary keyed by igbcsn and loads them from JSON
 * that is either an array of record objects or an object whose property values are record objects.
 * Load(string) picks the path from the top-level token. CopyFrom merges another map into this one,
 * and Store writes the records out as a JSON array.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;


namespace Info
{
	public class InfoGuildBattleComboMap : SafeDictionary<int, InfoGuildBattleCombo>, IJsonClassMap, IJsonClassMap<InfoGuildBattleCombo>
	{

		public InfoGuildBattleComboMap()
		{
		}

		/// <summary>
		/// An array goes to Load(JArray) and an object goes to Load(JObject). Any other top-level
		/// token, or text that fails to parse, returns false.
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
		/// Elements that are not objects become null through the as cast and are skipped by the
		/// bool conversion the record inherits from NullCheck. A repeated igbcsn keeps the last
		/// record. An exception returns false but leaves the entries already added.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jToken in jArray)
				{
					InfoGuildBattleCombo guildBattleCombo = InfoGuildBattleCombo.Parse(jToken as JObject);
					if (guildBattleCombo)
					{
						this[guildBattleCombo.igbcsn] = guildBattleCombo;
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
		/// The key comes from each record's igbcsn, not from the property name. Values that are not
		/// objects parse to null and are skipped.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jProperty in jObject.Values<JProperty>())
				{
					object value = jProperty.Value;
					JObject json = value as JObject;
					InfoGuildBattleCombo guildBattleCombo = InfoGuildBattleCombo.Parse(json);
					if (guildBattleCombo)
					{
						this[guildBattleCombo.igbcsn] = guildBattleCombo;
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
		/// Merges rather than replaces. A key lookup that yields null stores the source's own
		/// instance, so both maps then share that object. An existing record has its fields
		/// overwritten in place. Keys missing from the source stay untouched.
		/// </summary>
		public bool CopyFrom(InfoGuildBattleComboMap map)
		{
			if (map == null)
			{
				return false;
			}
			foreach (InfoGuildBattleCombo guildBattleCombo in map.Values)
			{
				if (guildBattleCombo != null)
				{
					InfoGuildBattleCombo guildBattleCombo2 = this[guildBattleCombo.igbcsn];
					if (guildBattleCombo2 == null)
					{
						this[guildBattleCombo.igbcsn] = guildBattleCombo;
					}
					else
					{
						guildBattleCombo2.CopyFrom(guildBattleCombo);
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
		/// Elements are each record's ToJObject(), so the result is an array of
		/// objects.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach (InfoGuildBattleCombo guildBattleCombo in this.ToValueArray())
			{
				jArray.Add(guildBattleCombo.ToJObject());
			}
			return jArray;
		}

		public override string ToString()
		{
			// For example, a map holding three records prints "InfoGuildBattleCombo[3]".
			return string.Format("InfoGuildBattleCombo[{0}]", base.Count);
		}


		/// <summary>
		/// The explicit implementation cannot be called through this, so the call binds to the
		/// inherited ToValueArray and does not recurse.
		/// </summary>
		InfoGuildBattleCombo[] IJsonClassMap<InfoGuildBattleCombo>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}

}
