#region Header
/**
 * JsonClass/Msg/Ans/AnsGuildBattleContinue.cs
 *   Message Class of AnsGuildBattleContinue
 *   WARN DO NOT ALLOW EDIT THIS FILE
 */
#endregion Header

using System;

using Newtonsoft.Json.Linq;
using Data;

namespace Msg.Guild
{
	/// <summary>
	/// Small reply message with six scalar fields and no nested maps. Load, ToJObject and CopyFrom
	/// therefore handle every field by plain assignment.
	/// </summary>
	[System.Serializable]
	public class AnsGuildBattleContinue : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsGuildBattleContinue";

		/// <summary>
		/// Holds -7296 after Load(string) meets text that JObject.Parse rejects; otherwise it is 0
		/// unless the JSON supplies it.
		/// </summary>
		public int msgCode;
		public string msgStr;
		public int d_cash;
		public int c_cash;
		public int gticket;
		public int gticket_extra;

		/** Constructor */
		public AnsGuildBattleContinue()
		{
			// Sets all six fields to their defaults so that absent keys read as 0 or null.
			Clear();
		}

		public AnsGuildBattleContinue(int msgCode, string msgStr, int d_cash, int c_cash, int gticket, int gticket_extra)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_cash = d_cash;
			this.c_cash = c_cash;
			this.gticket = gticket;
			this.gticket_extra = gticket_extra;
		}

		/** Name of this class */
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Returns 0 for a null message instead of throwing; the other getters follow the same
		/// rule, with null for msgStr.
		/// </summary>
		public static int Get_msgCode(AnsGuildBattleContinue value)
		{
			return (value != null) ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsGuildBattleContinue value)
		{
			return (value != null) ? value.msgStr : null;
		}

		public static int Get_d_cash(AnsGuildBattleContinue value)
		{
			return (value != null) ? value.d_cash : 0;
		}

		public static int Get_c_cash(AnsGuildBattleContinue value)
		{
			return (value != null) ? value.c_cash : 0;
		}

		public static int Get_gticket(AnsGuildBattleContinue value)
		{
			return (value != null) ? value.gticket : 0;
		}

		public static int Get_gticket_extra(AnsGuildBattleContinue value)
		{
			return (value != null) ? value.gticket_extra : 0;
		}

		/// <summary>
		/// An empty string or "null" gives null. Any other text gives an instance, even one
		/// carrying the parse error code from Load.
		/// </summary>
		public static AnsGuildBattleContinue Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText)) return null;
			if (jsonText == "null") return null;
			AnsGuildBattleContinue instance = new AnsGuildBattleContinue();
			instance.Load(jsonText);
			return instance;
		}

		public static AnsGuildBattleContinue Parse(JObject json)
		{
			if (json == null) return null;
			AnsGuildBattleContinue instance = new AnsGuildBattleContinue();
			instance.Load(json);
			return instance;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			d_cash = 0;
			c_cash = 0;
			gticket = 0;
			gticket_extra = 0;
		}

		public bool Load(string jsonText)
		{
			// Empty input returns false without touching any field, unlike a parse failure, which
			// sets msgCode and msgStr.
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
				UnityEngine.Debug.LogWarning("AnsGuildBattleContinue.Load : Cannot load JObject(null)!");
				return false;
			}

			// Keys other than the six below are ignored, and absent keys leave their fields
			// unchanged.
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
					case "d_cash":
						d_cash = JsonClassUtil.ToInteger(value);
						break;
					case "c_cash":
						c_cash = JsonClassUtil.ToInteger(value);
						break;
					case "gticket":
						gticket = JsonClassUtil.ToInteger(value);
						break;
					case "gticket_extra":
						gticket_extra = JsonClassUtil.ToInteger(value);
						break;
					}
				}
			}
			return true;
		}

		/** Convert to JSON string text */
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/** Convert to JSON string text */
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			// The result is null only when ToJObject caught an exception.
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
				// Writes all six fields, defaults included, under the keys Load reads, so Load on
				// this output restores the same values.
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("d_cash", d_cash);
				json.Add("c_cash", c_cash);
				json.Add("gticket", gticket);
				json.Add("gticket_extra", gticket_extra);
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
			// Returns false for null or any other type.
			if (value is AnsGuildBattleContinue) return CopyFrom((AnsGuildBattleContinue)value);
			return false;
		}

		/** Node tree copy from instance */
		public bool CopyFrom(AnsGuildBattleContinue value)
		{
			// With no nested objects, every field is copied by assignment; a null source changes
			// nothing and returns false.
			if (value == null) return false;
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_cash = value.d_cash;
			c_cash = value.c_cash;
			gticket = value.gticket;
			gticket_extra = value.gticket_extra;
			return true;
		}

	}
}
