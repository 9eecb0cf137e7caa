#region Header
/**
 * JsonClass/Msg/Ans/AnsGiveSpiritGuild.cs
 *   Message Class of AnsGiveSpiritGuild
 *   WARN DO NOT ALLOW EDIT THIS FILE
 */
#endregion Header

using System;

using Newtonsoft.Json.Linq;
using Data;

namespace Msg.Guild
{
	/// <summary>
	/// Reply message with 23 fields, loaded from and written to JSON by key. It follows the same
	/// Parse, Load, Store and CopyFrom pattern as the other message classes in this namespace.
	/// </summary>
	[System.Serializable]
	public class AnsGiveSpiritGuild : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsGiveSpiritGuild";

		/// <summary>
		/// Stays 0 unless the JSON supplies it or Load(string) fails to parse the text, in which
		/// case it becomes -7296.
		/// </summary>
		public int msgCode;
		public string msgStr;
		public int c_spirit;
		/// <summary>
		/// Null until Load meets the "aDataMap" key. ToJObject writes JSON null for it while it is
		/// still null.
		/// </summary>
		public AchieveDataMap aDataMap;
		/// <summary>
		/// Handled exactly like aDataMap, but under the "mDataMap" key with a Mail2Map instance.
		/// </summary>
		public Mail2Map mDataMap;
		public int guardian_hp;
		public int guardian_def;
		/// <summary>
		/// The four attack fields are independent. Each is read, written and copied under its own
		/// key, and a missing key leaves only that field unchanged.
		/// </summary>
		public int guardian_atk_earth;
		public int guardian_atk_fire;
		public int guardian_atk_water;
		public int guardian_atk_air;
		public int d_exp;
		public int c_exp;
		public int c_level;
		public int rank;
		public int guardian_icsn;
		public int guardian_level;
		public int guardian_exp;
		public int guardian_step;
		/// <summary>
		/// Load reads this field through JsonClassUtil.ToTimestamp, not ToInteger, while ToJObject
		/// writes the int back as it stands. Changing its type or encoding means touching both
		/// places.
		/// </summary>
		public int guardian_evol_time;
		/// <summary>
		/// Kept as a string, not a bool, so Load assigns whatever text ToString gives and ToJObject
		/// writes it back unchanged.
		/// </summary>
		public string is_news_notify;
		public int d_guildgold;
		public int c_guildgold;

		/** Constructor */
		public AnsGiveSpiritGuild()
		{
			// Starts every field at its default so that keys missing from the JSON read as 0 or
			// null.
			Clear();
		}

		/// <summary>
		/// Stores each argument as given, with no checks. Callers pass all 23 values in declaration
		/// order.
		/// </summary>
		public AnsGiveSpiritGuild(int msgCode, string msgStr, int c_spirit, AchieveDataMap aDataMap, Mail2Map mDataMap, int guardian_hp, int guardian_def, int guardian_atk_earth, int guardian_atk_fire, int guardian_atk_water, int guardian_atk_air, int d_exp, int c_exp, int c_level, int rank, int guardian_icsn, int guardian_level, int guardian_exp, int guardian_step, int guardian_evol_time, string is_news_notify, int d_guildgold, int c_guildgold)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.c_spirit = c_spirit;
			this.aDataMap = aDataMap;
			this.mDataMap = mDataMap;
			this.guardian_hp = guardian_hp;
			this.guardian_def = guardian_def;
			this.guardian_atk_earth = guardian_atk_earth;
			this.guardian_atk_fire = guardian_atk_fire;
			this.guardian_atk_water = guardian_atk_water;
			this.guardian_atk_air = guardian_atk_air;
			this.d_exp = d_exp;
			this.c_exp = c_exp;
			this.c_level = c_level;
			this.rank = rank;
			this.guardian_icsn = guardian_icsn;
			this.guardian_level = guardian_level;
			this.guardian_exp = guardian_exp;
			this.guardian_step = guardian_step;
			this.guardian_evol_time = guardian_evol_time;
			this.is_news_notify = is_news_notify;
			this.d_guildgold = d_guildgold;
			this.c_guildgold = c_guildgold;
		}

		/** Name of this class */
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Null-tolerant getter: a null message gives 0, and the string and map getters give null,
		/// so callers may chain these on a possibly null Parse result.
		/// </summary>
		public static int Get_msgCode(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.msgStr : null;
		}

		public static int Get_c_spirit(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.c_spirit : 0;
		}

		public static AchieveDataMap Get_aDataMap(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.aDataMap : null;
		}

		public static Mail2Map Get_mDataMap(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.mDataMap : null;
		}

		public static int Get_guardian_hp(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_hp : 0;
		}

		public static int Get_guardian_def(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_def : 0;
		}

		public static int Get_guardian_atk_earth(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_atk_earth : 0;
		}

		public static int Get_guardian_atk_fire(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_atk_fire : 0;
		}

		public static int Get_guardian_atk_water(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_atk_water : 0;
		}

		public static int Get_guardian_atk_air(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_atk_air : 0;
		}

		public static int Get_d_exp(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.d_exp : 0;
		}

		public static int Get_c_exp(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.c_exp : 0;
		}

		public static int Get_c_level(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.c_level : 0;
		}

		public static int Get_rank(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.rank : 0;
		}

		public static int Get_guardian_icsn(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_icsn : 0;
		}

		public static int Get_guardian_level(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_level : 0;
		}

		public static int Get_guardian_exp(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_exp : 0;
		}

		public static int Get_guardian_step(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_step : 0;
		}

		public static int Get_guardian_evol_time(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.guardian_evol_time : 0;
		}

		public static string Get_is_news_notify(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.is_news_notify : null;
		}

		public static int Get_d_guildgold(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.d_guildgold : 0;
		}

		public static int Get_c_guildgold(AnsGiveSpiritGuild value)
		{
			return (value != null) ? value.c_guildgold : 0;
		}

		/// <summary>
		/// Returns null for an empty string or the literal "null". Otherwise it returns an instance
		/// whether or not Load succeeded; check msgCode for -7296 to detect unparsable text.
		/// </summary>
		public static AnsGiveSpiritGuild Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText)) return null;
			if (jsonText == "null") return null;
			AnsGiveSpiritGuild instance = new AnsGiveSpiritGuild();
			instance.Load(jsonText);
			return instance;
		}

		public static AnsGiveSpiritGuild Parse(JObject json)
		{
			if (json == null) return null;
			AnsGiveSpiritGuild instance = new AnsGiveSpiritGuild();
			instance.Load(json);
			return instance;
		}

		/// <summary>
		/// When adding a field, also add it here, to the full constructor, to Load's switch, to
		/// ToJObject and to CopyFrom. Otherwise it silently keeps stale values or goes missing from
		/// the output.
		/// </summary>
		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			c_spirit = 0;
			aDataMap = null;
			mDataMap = null;
			guardian_hp = 0;
			guardian_def = 0;
			guardian_atk_earth = 0;
			guardian_atk_fire = 0;
			guardian_atk_water = 0;
			guardian_atk_air = 0;
			d_exp = 0;
			c_exp = 0;
			c_level = 0;
			rank = 0;
			guardian_icsn = 0;
			guardian_level = 0;
			guardian_exp = 0;
			guardian_step = 0;
			guardian_evol_time = 0;
			is_news_notify = null;
			d_guildgold = 0;
			c_guildgold = 0;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText)) return false;
			if (jsonText == "null") return false;
			JObject json = null;
			try
			{
				// JObject.Parse throws for text that is not a JSON object, for example "[1]" or
				// "abc". That case lands in the catch below instead of escaping to the caller.
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				// After logging, json is still null, so the following Load(json) logs a second
				// warning and returns false. The error code set here stays in place.
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		/** Load value from JObject that parsed from jsonText */
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsGiveSpiritGuild.Load : Cannot load JObject(null)!");
				return false;
			}

			// Reads only the top-level properties in document order. Unknown keys are skipped, so
			// extra keys in the reply do not fail the load.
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
					case "c_spirit":
						c_spirit = JsonClassUtil.ToInteger(value);
						break;
					case "aDataMap":
						// Reuses any map already present and loads into it. If the value is
						// neither an object nor an array, such as JSON null, the map stays as a
						// new empty instance.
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
					case "guardian_hp":
						guardian_hp = JsonClassUtil.ToInteger(value);
						break;
					case "guardian_def":
						guardian_def = JsonClassUtil.ToInteger(value);
						break;
					case "guardian_atk_earth":
						guardian_atk_earth = JsonClassUtil.ToInteger(value);
						break;
					case "guardian_atk_fire":
						guardian_atk_fire = JsonClassUtil.ToInteger(value);
						break;
					case "guardian_atk_water":
						guardian_atk_water = JsonClassUtil.ToInteger(value);
						break;
					case "guardian_atk_air":
						guardian_atk_air = JsonClassUtil.ToInteger(value);
						break;
					case "d_exp":
						d_exp = JsonClassUtil.ToInteger(value);
						break;
					case "c_exp":
						c_exp = JsonClassUtil.ToInteger(value);
						break;
					case "c_level":
						c_level = JsonClassUtil.ToInteger(value);
						break;
					case "rank":
						rank = JsonClassUtil.ToInteger(value);
						break;
					case "guardian_icsn":
						guardian_icsn = JsonClassUtil.ToInteger(value);
						break;
					case "guardian_level":
						guardian_level = JsonClassUtil.ToInteger(value);
						break;
					case "guardian_exp":
						guardian_exp = JsonClassUtil.ToInteger(value);
						break;
					case "guardian_step":
						guardian_step = JsonClassUtil.ToInteger(value);
						break;
					case "guardian_evol_time":
						// The only field converted with ToTimestamp; every other numeric field
						// goes through ToInteger.
						guardian_evol_time = JsonClassUtil.ToTimestamp(value);
						break;
					case "is_news_notify":
						is_news_notify = JsonClassUtil.ToString(value);
						break;
					case "d_guildgold":
						d_guildgold = JsonClassUtil.ToInteger(value);
						break;
					case "c_guildgold":
						c_guildgold = JsonClassUtil.ToInteger(value);
						break;
					}
				}
			}
			return true;
		}

		/** Convert to JSON string text */
		public string Store()
		{
			// Formatting.None gives single-line output. Null comes back when ToJObject fails.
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
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("c_spirit", c_spirit);
				// The maps are guarded here, so a message whose maps were never loaded still
				// serializes, with JSON null under those keys.
				json.Add("aDataMap", (aDataMap != null) ? aDataMap.Store() : null);
				json.Add("mDataMap", (mDataMap != null) ? mDataMap.Store() : null);
				json.Add("guardian_hp", guardian_hp);
				json.Add("guardian_def", guardian_def);
				json.Add("guardian_atk_earth", guardian_atk_earth);
				json.Add("guardian_atk_fire", guardian_atk_fire);
				json.Add("guardian_atk_water", guardian_atk_water);
				json.Add("guardian_atk_air", guardian_atk_air);
				json.Add("d_exp", d_exp);
				json.Add("c_exp", c_exp);
				json.Add("c_level", c_level);
				json.Add("rank", rank);
				json.Add("guardian_icsn", guardian_icsn);
				json.Add("guardian_level", guardian_level);
				json.Add("guardian_exp", guardian_exp);
				json.Add("guardian_step", guardian_step);
				json.Add("guardian_evol_time", guardian_evol_time);
				json.Add("is_news_notify", is_news_notify);
				json.Add("d_guildgold", d_guildgold);
				json.Add("c_guildgold", c_guildgold);
			}
			catch
			{
				// Any exception while adding properties discards the partly built object and
				// returns null.
				return null;
			}
			return json;
		}

		/** Node tree copy from instance */
		public bool CopyFrom(object value)
		{
			// Other types and null give false, and nothing is changed.
			if (value is AnsGiveSpiritGuild) return CopyFrom((AnsGiveSpiritGuild)value);
			return false;
		}

		/** Node tree copy from instance */
		public bool CopyFrom(AnsGiveSpiritGuild value)
		{
			if (value == null) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			c_spirit = value.c_spirit;
			// Only a current map that is non-null and implements IJsonClass has the source copied
			// into it. In every other case, null included, the source's reference is taken over,
			// so both messages then point at the same map.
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
			// The remaining fields are value types and strings, assigned straight across.
			guardian_hp = value.guardian_hp;
			guardian_def = value.guardian_def;
			guardian_atk_earth = value.guardian_atk_earth;
			guardian_atk_fire = value.guardian_atk_fire;
			guardian_atk_water = value.guardian_atk_water;
			guardian_atk_air = value.guardian_atk_air;
			d_exp = value.d_exp;
			c_exp = value.c_exp;
			c_level = value.c_level;
			rank = value.rank;
			guardian_icsn = value.guardian_icsn;
			guardian_level = value.guardian_level;
			guardian_exp = value.guardian_exp;
			guardian_step = value.guardian_step;
			guardian_evol_time = value.guardian_evol_time;
			is_news_notify = value.is_news_notify;
			d_guildgold = value.d_guildgold;
			c_guildgold = value.c_guildgold;
			return true;
		}

	}
}
