/*
 * Holds a reply's msgCode, msgStr, d_cash and Data.Mail2Map, and moves them between JSON text,
 * Newtonsoft.Json JObjects and fields. Parse and Load(string) parse the text and hand it to
 * Load(JObject), which sets each field whose key appears in the JSON. ToJObject and Store write
 * all four fields back out, and CopyFrom copies them from another instance.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.User
{
	[global::System.Serializable]
	public class AnsRegReview : NullCheck, IJsonClass
	{

		// Type: Msg.User.AnsRegReview

		// Fields
		public const string ClassName = "AnsRegReview";

		public int msgCode;

		public string msgStr;

		public int d_cash;

		public Data.Mail2Map mDataMap;

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// For a null reply these getters give 0 or null, which is the same as the defaults Clear
		/// sets.
		/// </summary>
		public static int Get_msgCode(Msg.User.AnsRegReview value)
		{
			return value != null ? value.msgCode : 0;
		}

		public static string Get_msgStr(Msg.User.AnsRegReview value)
		{
			return value != null ? value.msgStr : null;
		}

		public static int Get_d_cash(Msg.User.AnsRegReview value)
		{
			return value != null ? value.d_cash : 0;
		}

		public static Data.Mail2Map Get_mDataMap(Msg.User.AnsRegReview value)
		{
			return value != null ? value.mDataMap : null;
		}

		/// <summary>
		/// A non-empty text that fails to parse still yields an object rather than null. Its
		/// msgCode and msgStr then describe the parse error, so callers should check msgCode.
		/// </summary>
		public static Msg.User.AnsRegReview Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			AnsRegReview result = new AnsRegReview();
			result.Load(jsonText);
			return result;
		}

		public static Msg.User.AnsRegReview Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			AnsRegReview result = new AnsRegReview();
			result.Load(json);
			return result;
		}

		public AnsRegReview()
		{
			Clear();
		}

		public AnsRegReview(int msgCode, string msgStr, int d_cash, Data.Mail2Map mDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.d_cash = d_cash;
			this.mDataMap = mDataMap;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			d_cash = 0;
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
				// A parse failure does not throw. The error code and its formatted message are
				// kept, and Load(null) then logs a warning and returns false.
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
				UnityEngine.Debug.LogWarning("AnsRegReview.Load : Cannot load JObject(null)!");
				return false;
			}
			// Loading merges into the current state and does not reset it. Keys absent from the
			// JSON keep their values, and keys other than the four handled here are ignored.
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
				case "d_cash":
					d_cash = JsonClassUtil.ToInteger(value);
					break;
				case "mDataMap":
					// A map is created only when none is held, and data is loaded into the
					// existing map otherwise. A value that is neither an object nor an array
					// leaves a new map empty.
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
				json.Add("d_cash", d_cash);
				// If mDataMap is null, this call throws, and the catch turns any failure into a
				// null result, not a partly filled object.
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
			if (value is AnsRegReview)
			{
				return CopyFrom((AnsRegReview)value);
			}
			return false;
		}

		public bool CopyFrom(Msg.User.AnsRegReview value)
		{
			if (value == null)
			{
				return false;
			}
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			d_cash = value.d_cash;
			// The source's map is copied into the current map only when that map exists and is an
			// IJsonClass. Otherwise both instances end up pointing at the same map.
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
