/*
 * Holds a reply's msgCode, msgStr, irdsn and Data.Mail2Map, serialized with Newtonsoft.Json.
 * Incoming text goes through Parse or Load(string) into Load(JObject), which matches property
 * names to fields. ToJObject builds the outgoing object, and Store turns it into text. A parse
 * failure is recorded as an error code and message in the fields, and nothing is thrown.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.User
{
	[global::System.Serializable]
	public class AnsRoulette : NullCheck, IJsonClass
	{

		// Type: Msg.User.AnsRoulette

		// Fields
		public const string ClassName = "AnsRoulette";

		public int msgCode;

		public string msgStr;

		public int irdsn;

		public Data.Mail2Map mDataMap;

		public string GetClassName()
		{
			return ClassName;
		}

		public static int Get_msgCode(Msg.User.AnsRoulette value)
		{
			return value != null ? value.msgCode : 0;
		}

		public static string Get_msgStr(Msg.User.AnsRoulette value)
		{
			return value != null ? value.msgStr : null;
		}

		public static int Get_irdsn(Msg.User.AnsRoulette value)
		{
			return value != null ? value.irdsn : 0;
		}

		public static Data.Mail2Map Get_mDataMap(Msg.User.AnsRoulette value)
		{
			return value != null ? value.mDataMap : null;
		}

		/// <summary>
		/// Empty text or "null" gives null. Any other text gives an instance, and if that text
		/// cannot be parsed, msgCode holds the error value set in Load(string).
		/// </summary>
		public static Msg.User.AnsRoulette Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			AnsRoulette result = new AnsRoulette();
			result.Load(jsonText);
			return result;
		}

		public static Msg.User.AnsRoulette Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			AnsRoulette result = new AnsRoulette();
			result.Load(json);
			return result;
		}

		public AnsRoulette()
		{
			Clear();
		}

		/// <summary>
		/// This constructor does not call Clear, because it assigns every field itself.
		/// </summary>
		public AnsRoulette(int msgCode, string msgStr, int irdsn, Data.Mail2Map mDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.irdsn = irdsn;
			this.mDataMap = mDataMap;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			irdsn = 0;
			mDataMap = null;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				// When the text cannot be parsed, the error code and message are written before
				// Load(null) runs, so they stay in place while that call returns false.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { msgCode });
				UnityEngine.Debug.LogWarning(ex.ToString());
			}
			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsRoulette.Load : Cannot load JObject(null)!");
				return false;
			}
			// Only matching property names change fields, and other fields keep their previous
			// values. Reusing an instance without calling Clear can therefore mix old and new
			// data.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				JProperty property = token as JProperty;
				if (property == null)
				{
					continue;
				}
				JToken value = property.Value;
				switch (property.Name)
				{
				case "msgCode":
					msgCode = JsonClassUtil.ToInteger(value);
					break;
				case "msgStr":
					msgStr = JsonClassUtil.ToString(value);
					break;
				case "irdsn":
					irdsn = JsonClassUtil.ToInteger(value);
					break;
				case "mDataMap":
					// A new map is made only when none exists yet. An object or array value is
					// then loaded into it, and any other value type leaves the map as it was.
					if (mDataMap == null)
					{
						mDataMap = new Data.Mail2Map();
					}
					if (value is JObject)
					{
						mDataMap.Load(value as JObject);
					}
					else if (value is JArray)
					{
						mDataMap.Load(value as JArray);
					}
					break;
				}
			}
			return true;
		}

		public string Store()
		{
			// Formatting.None writes the JSON on a single line with no indentation.
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string text = null;
			JObject json = ToJObject();
			if (json != null)
			{
				text = json.ToString(formatting, new JsonConverter[0]);
			}
			return text;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("irdsn", irdsn);
				// A null mDataMap makes this throw, and because of the catch, ToJObject returns
				// null, so Store returns null.
				json.Add("mDataMap", mDataMap.Store());
			}
			catch
			{
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			if (value is AnsRoulette)
			{
				return CopyFrom((AnsRoulette)value);
			}
			return false;
		}

		public bool CopyFrom(Msg.User.AnsRoulette value)
		{
			if (value == null)
			{
				return false;
			}
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			irdsn = value.irdsn;
			// A null current map, or one that is not an IJsonClass, is replaced by the source's
			// reference, so both replies share one map. Otherwise the source's data is copied into
			// the existing map.
			if ((object)mDataMap is IJsonClass)
			{
				((object)mDataMap as IJsonClass).CopyFrom(value.mDataMap);
			}
			else
			{
				mDataMap = value.mDataMap;
			}
			return true;
		}
	}
}
