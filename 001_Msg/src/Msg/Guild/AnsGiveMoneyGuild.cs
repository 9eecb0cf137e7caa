#region Header
/**
 * JsonClass/Msg/Ans/AnsGiveMoneyGuild.cs
 *   Message Class of AnsGiveMoneyGuild
 *   WARN DO NOT ALLOW EDIT THIS FILE
 */
#endregion Header

using System;

using Newtonsoft.Json.Linq;
using Data;

namespace Msg.Guild
{
	/// <summary>
	/// Holds the fields of one reply message. Instances are filled by Load, read through the
	/// null-tolerant static getters, turned back into JSON by Store and duplicated by CopyFrom.
	/// </summary>
	[System.Serializable]
	public class AnsGiveMoneyGuild : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsGiveMoneyGuild";

		/// <summary>
		/// Each field's JSON key in Load and ToJObject is exactly its name. Renaming a field means
		/// changing both the switch case and the Add call.
		/// </summary>
		public int msgCode;
		public string msgStr;
		public int d_gold;
		public int c_gold;
		public int c_guildgold;
		/// <summary>
		/// Both nested maps start null after Clear. Load creates a map only when its key appears,
		/// so a reply that omits the key leaves it null.
		/// </summary>
		public AchieveDataMap aDataMap;
		public Mail2Map mDataMap;
		public int rank;
		public string is_news_notify;

		/** Constructor */
		public AnsGiveMoneyGuild()
		{
			// Clear puts every field at its default of 0 or null. A fresh instance, and one loaded
			// from JSON that lacks some keys, therefore hold those defaults.
			Clear();
		}

		public AnsGiveMoneyGuild(int msgCode, string msgStr, int d_gold, int c_gold, int c_guildgold, AchieveDataMap aDataMap, Mail2Map mDataMap, int rank, string is_news_notify)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_gold = d_gold;
			this.c_gold = c_gold;
			this.c_guildgold = c_guildgold;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
			this.rank = rank;
			this.is_news_notify = is_news_notify;
		}

		/** Name of this class */
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// The static getters accept a null message and return 0 or null instead of throwing, so a
		/// caller can read the result of Parse without checking it first.
		/// </summary>
		public static int Get_msgCode(AnsGiveMoneyGuild value)
		{
			return (value != null) ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsGiveMoneyGuild value)
		{
			return (value != null) ? value.msgStr : null;
		}

		public static int Get_d_gold(AnsGiveMoneyGuild value)
		{
			return (value != null) ? value.d_gold : 0;
		}

		public static int Get_c_gold(AnsGiveMoneyGuild value)
		{
			return (value != null) ? value.c_gold : 0;
		}

		public static int Get_c_guildgold(AnsGiveMoneyGuild value)
		{
			return (value != null) ? value.c_guildgold : 0;
		}

		public static AchieveDataMap Get_aDataMap(AnsGiveMoneyGuild value)
		{
			return (value != null) ? value.aDataMap : null;
		}

		public static Mail2Map Get_mDataMap(AnsGiveMoneyGuild value)
		{
			return (value != null) ? value.mDataMap : null;
		}

		public static int Get_rank(AnsGiveMoneyGuild value)
		{
			return (value != null) ? value.rank : 0;
		}

		public static string Get_is_news_notify(AnsGiveMoneyGuild value)
		{
			return (value != null) ? value.is_news_notify : null;
		}

		/// <summary>
		/// Returns null only for an empty string or the literal text "null". Otherwise it returns
		/// an instance even when Load fails: malformed text yields an instance whose msgCode is
		/// -7296.
		/// </summary>
		public static AnsGiveMoneyGuild Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText)) return null;
			if (jsonText == "null") return null;
			AnsGiveMoneyGuild instance = new AnsGiveMoneyGuild();
			instance.Load(jsonText);
			return instance;
		}

		public static AnsGiveMoneyGuild Parse(JObject json)
		{
			if (json == null) return null;
			AnsGiveMoneyGuild instance = new AnsGiveMoneyGuild();
			instance.Load(json);
			return instance;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			d_gold = 0;
			c_gold = 0;
			c_guildgold = 0;
			aDataMap = null;
			mDataMap = null;
			rank = 0;
			is_news_notify = null;
		}

		/// <summary>
		/// A parse failure does not throw. The exception is logged, msgCode and msgStr are set to
		/// the fixed error pair, and the still-null json then makes Load(JObject) log again and
		/// return false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText)) return false;
			if (jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		/** Load value from JObject that parsed from jsonText */
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsGiveMoneyGuild.Load : Cannot load JObject(null)!");
				return false;
			}

			// Walks the object's direct properties in order. Keys not listed below are ignored,
			// and fields whose keys are absent keep their current values, so loading into a used
			// instance without Clear mixes old and new data.
			for (JToken item = json.First; item != null; item = item.Next)
			{
				if (item is JProperty)
				{
					JProperty property = item as JProperty;
					string key = property.Name;
					JToken value = property.Value;
					switch (key)
					{
					case "msgCode":
						msgCode = JsonClassUtil.ToInteger(value);
						break;
					case "msgStr":
						msgStr = JsonClassUtil.ToString(value);
						break;
					case "d_gold":
						d_gold = JsonClassUtil.ToInteger(value);
						break;
					case "c_gold":
						c_gold = JsonClassUtil.ToInteger(value);
						break;
					case "c_guildgold":
						c_guildgold = JsonClassUtil.ToInteger(value);
						break;
					case "aDataMap":
						// An existing map is reused and loaded into rather than replaced. A value
						// that is neither an object nor an array, such as JSON null, leaves a new
						// empty map in place.
						if (aDataMap == null) aDataMap = new AchieveDataMap();
						if (value is JObject)
						{
							aDataMap.Load(value as JObject);
						}
						else if (value is JArray)
						{
							aDataMap.Load(value as JArray);
						}
						break;
					case "mDataMap":
						if (mDataMap == null) mDataMap = new Mail2Map();
						if (value is JObject)
						{
							mDataMap.Load(value as JObject);
						}
						else if (value is JArray)
						{
							mDataMap.Load(value as JArray);
						}
						break;
					case "rank":
						rank = JsonClassUtil.ToInteger(value);
						break;
					case "is_news_notify":
						is_news_notify = JsonClassUtil.ToString(value);
						break;
					}
				}
			}
			return true;
		}

		/** Convert to JSON string text */
		public string Store()
		{
			// Produces compact single-line text; the result is null whenever ToJObject returns
			// null.
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/** Convert to JSON string text */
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

		/** Convert to JObject */
		public JObject ToJObject()
		{
			JObject json = null;
			// Every field is written, defaults included, under the same keys Load reads. Any
			// exception while building discards the partial object and returns null.
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("d_gold", d_gold);
				json.Add("c_gold", c_gold);
				json.Add("c_guildgold", c_guildgold);
				json.Add("aDataMap", aDataMap.Store());
				json.Add("mDataMap", mDataMap.Store());
				json.Add("rank", rank);
				json.Add("is_news_notify", is_news_notify);
			}
			catch
			{
				return null;
			}
			return json;
		}

		/** Node tree copy from instance */
		public bool CopyFrom(object value)
		{
			// Any other type, or null, returns false and leaves this instance untouched.
			if (value is AnsGiveMoneyGuild) return CopyFrom((AnsGiveMoneyGuild)value);
			return false;
		}

		/** Node tree copy from instance */
		public bool CopyFrom(AnsGiveMoneyGuild value)
		{
			if (value == null) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_gold = value.d_gold;
			c_gold = value.c_gold;
			c_guildgold = value.c_guildgold;
			// The source map is copied into the existing one only when the current map is non-null
			// and implements IJsonClass. Otherwise, including when it is null, the source's
			// reference is assigned, so both messages then hold the same map object.
			if (aDataMap is IJsonClass)
			{
				if (aDataMap == null) aDataMap = new AchieveDataMap();
				(aDataMap as IJsonClass).CopyFrom(value.aDataMap);
			}
			else
			{
				aDataMap = value.aDataMap;
			}
			if (mDataMap is IJsonClass)
			{
				if (mDataMap == null) mDataMap = new Mail2Map();
				(mDataMap as IJsonClass).CopyFrom(value.mDataMap);
			}
			else
			{
				mDataMap = value.mDataMap;
			}
			rank = value.rank;
			is_news_notify = value.is_news_notify;
			return true;
		}

	}
}
