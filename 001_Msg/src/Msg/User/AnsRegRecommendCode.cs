/*
 * Holds a reply's msgCode, msgStr and Data.Mail2Map, and converts them to and from JSON with
 * Newtonsoft.Json's JObject. Text from Parse or Load(string) goes into Load(JObject), which fills
 * the matching fields, while ToJObject and Store go the other way. If the text fails to parse, an
 * error code and message are stored in the fields instead of an exception being thrown.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.User
{
	[global::System.Serializable]
	public class AnsRegRecommendCode : NullCheck, IJsonClass
	{

		// Type: Msg.User.AnsRegRecommendCode

		// Fields
		public const string ClassName = "AnsRegRecommendCode";

		public int msgCode;

		public string msgStr;

		public Data.Mail2Map mDataMap;

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// For a null instance the static getters return 0 or null, so callers can read a reply
		/// that may be missing without checking it first.
		/// </summary>
		public static int Get_msgCode(Msg.User.AnsRegRecommendCode value)
		{
			return value != null ? value.msgCode : 0;
		}

		public static string Get_msgStr(Msg.User.AnsRegRecommendCode value)
		{
			return value != null ? value.msgStr : null;
		}

		public static Data.Mail2Map Get_mDataMap(Msg.User.AnsRegRecommendCode value)
		{
			return value != null ? value.mDataMap : null;
		}

		/// <summary>
		/// Returns null only for empty text or the literal "null". Otherwise an instance comes back
		/// even if loading fails, and then msgCode and msgStr hold the parse error.
		/// </summary>
		public static Msg.User.AnsRegRecommendCode Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			AnsRegRecommendCode result = new AnsRegRecommendCode();
			result.Load(jsonText);
			return result;
		}

		public static Msg.User.AnsRegRecommendCode Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			AnsRegRecommendCode result = new AnsRegRecommendCode();
			result.Load(json);
			return result;
		}

		public AnsRegRecommendCode()
		{
			Clear();
		}

		public AnsRegRecommendCode(int msgCode, string msgStr, Data.Mail2Map mDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.mDataMap = mDataMap;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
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
				// On a parse failure a fixed error code and its formatted message are stored, and
				// null is passed on, so Load(JObject) logs a warning and returns false.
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
				UnityEngine.Debug.LogWarning("AnsRegRecommendCode.Load : Cannot load JObject(null)!");
				return false;
			}
			// Fields are not cleared first, so a key missing from the JSON leaves the field's
			// current value. Unknown keys and non-property tokens are skipped.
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
				case "mDataMap":
					// An existing map is loaded in place, so a mDataMap key always leaves a
					// non-null map, even when its value is neither an object nor an array.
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
				// Any exception here, including calling Store on a null mDataMap, makes the method
				// return null, and Store then returns null text.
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
			if (value is AnsRegRecommendCode)
			{
				return CopyFrom((AnsRegRecommendCode)value);
			}
			return false;
		}

		public bool CopyFrom(Msg.User.AnsRegRecommendCode value)
		{
			if (value == null)
			{
				return false;
			}
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// If the held map is null or not an IJsonClass, this instance takes the source's map
			// reference and shares it. Otherwise the source's map is copied into the existing one.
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
