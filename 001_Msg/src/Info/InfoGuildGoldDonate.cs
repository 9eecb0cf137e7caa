/*
 * Holds three integer fields, rank_min, rank_max and reward_gticket, and converts them to and from
 * JSON through JObject. Parse makes a cleared instance and lets Load copy in the properties it
 * recognizes. ToJObject and Store write all three back under the same names. CopyFrom overwrites
 * the fields from another instance. GetPK1 returns rank_min, which is also the field the map type
 * uses as its key.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[Serializable]
	public class InfoGuildGoldDonate : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// The name returned by GetClassName and used in this class's own log message.
		/// </summary>
		public const string ClassName = "InfoGuildGoldDonate";
		///////////////////////////////////////////////////////////////////////
		public InfoGuildGoldDonate()
		{
			// Clear sets all three fields to 0, the starting state Parse uses before Load.
			Clear();
		}

		///////////////////////////////////////////////////////////////////////
		public InfoGuildGoldDonate(int rank_min, int rank_max, int reward_gticket)
		{
			// Assigns all three fields directly, so Clear is not needed here.
			this.rank_min = rank_min;
			this.rank_max = rank_max;
			this.reward_gticket = reward_gticket;
		}

		///////////////////////////////////////////////////////////////////////
		public string GetClassName()
		{
			return ClassName;
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_rank_min(InfoGuildGoldDonate value)
		{
			// The static accessors accept null and return 0 in that case.
			return value != null ? value.rank_min : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_rank_max(InfoGuildGoldDonate value)
		{
			return value != null ? value.rank_max : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_reward_gticket(InfoGuildGoldDonate value)
		{
			return value != null ? value.reward_gticket : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static InfoGuildGoldDonate Parse(string jsonText)
		{
			// A null, empty or literal "null" string gives a null record. Any other text gives a
			// non-null instance, even when Load then fails to parse it, because its result is
			// ignored.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			InfoGuildGoldDonate ret = new InfoGuildGoldDonate();
			ret.Load(jsonText);
			return ret;
		}
		
		///////////////////////////////////////////////////////////////////////
		public static InfoGuildGoldDonate Parse(JObject json)
		{
			// A null JObject gives null; otherwise any property missing from json leaves its field
			// at 0.
			if (json == null)
			{
				return null;
			}
			InfoGuildGoldDonate ret = new InfoGuildGoldDonate();
			ret.Load(json);
			return ret;
		}
		
		///////////////////////////////////////////////////////////////////////
		public void Clear()
		{
			rank_min = default(int);
			rank_max = default(int);
			reward_gticket = default(int);
		}
		
		///////////////////////////////////////////////////////////////////////
		public int GetPK1()
		{
			// rank_min is the key, so two records with the same rank_min but different rank_max
			// cannot both be kept by the map.
			return rank_min;
		}

		///////////////////////////////////////////////////////////////////////
		public bool Load(string jsonText)
		{
			// 입력 문자열이 없거나 문자열이 없거나, 문자열이 "null"인 경우 변수에 값을 읽어들이지 않습니다.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			
			JObject json = null;
			try
			{
				// A parse failure is logged and json stays null, so the following Load(JObject)
				// warns again and returns false.
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e);
			}
			return Load(json);
		}

		///////////////////////////////////////////////////////////////////////
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoGuildGoldDonate.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Goes through the direct children in order and handles only JProperty children.
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty == true)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;

					// Unrecognized names are ignored, and fields without a property keep their
					// current value. For example, {"rank_max":5} loaded into a filled instance
					// changes only rank_max.
					switch(name)
					{
					case "rank_min":
						rank_min = JsonClassUtil.ToInteger(value);
						break;
					case "rank_max":
						rank_max = JsonClassUtil.ToInteger(value);
						break;
					case "reward_gticket":
						reward_gticket = JsonClassUtil.ToInteger(value);
						break;
					}
				}
			}
			
			// True means only that a non-null object was walked, not that any field was set.
			return true;
		}

		///////////////////////////////////////////////////////////////////////
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		///////////////////////////////////////////////////////////////////////
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		///////////////////////////////////////////////////////////////////////
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				// All three fields are always written, so Load can read the output back in full.
				json.Add("rank_min", rank_min);
				json.Add("rank_max", rank_max);
				json.Add("reward_gticket", reward_gticket);
			}
			catch
			{
				// Any exception during construction makes the result null rather than partial.
				return null;
			}
			return json;
		}

		///////////////////////////////////////////////////////////////////////
		public bool CopyFrom(object value)
		{
			// Any argument that is not an InfoGuildGoldDonate, including null, returns false and
			// changes nothing.
			if (value is InfoGuildGoldDonate)
			{
				return CopyFrom((InfoGuildGoldDonate)value);
			}
			
			return false;
		}
		
		///////////////////////////////////////////////////////////////////////
		public bool CopyFrom(InfoGuildGoldDonate value)
		{
			// Overwrites the fields of this instance in place, so existing references to it see
			// the new values.
			if (value == null) return false;
			
			rank_min = value.rank_min;
			rank_max = value.rank_max;
			reward_gticket = value.reward_gticket;
			return true;
		}
		
		///////////////////////////////////////////////////////////////////////
		// 서버 테이블 필드
		public int rank_min;
		public int rank_max;
		public int reward_gticket;

		///////////////////////////////////////////////////////////////////////
		private static Dictionary<string, int> fieldIndexMap;
	}
}
