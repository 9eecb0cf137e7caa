/*
 * Holds one text message with an sn, a category and its text, read from and written to JSON, plus
 * a collection of messages. The primary key returned by GetPK1 is messageCategory, not sn, and
 * InfoMessageMap keys its entries by messageCategory as well. Loading several messages that share
 * a category therefore keeps only the last one in the map, and CopyFrom between maps matches
 * entries by category too.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;


/// <summary>
/// 메세지 정보.
/// </summary>
namespace Info
{	
	/// <summary>
	/// 메세지 정보.
	/// </summary>
	[System.Serializable]
	public class InfoMessage : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoMessage";

		/// <summary>
		/// sn
		/// </summary>
		public int sn; // int(10) UNSIGNED NOT NULL
		/// <summary>
		/// 카테고리
		/// </summary>
		public int messageCategory; // int(11) NOT NULL DEFAULT 0
		/// <summary>
		/// 문구
		/// </summary>
		public string messageText; // varchar(255) NOT NULL DEFAULT '0'


		/// <summary>
		/// Starts cleared, so missing JSON properties leave 0 or null.
		/// </summary>
		public InfoMessage()
		{
			Clear();
		}

		public InfoMessage(int sn, int messageCategory, string messageText)
		{
			this.sn = sn;
			this.messageCategory = messageCategory;
			this.messageText = messageText;
		}

		public string GetClassName()
		{
			return InfoMessage.ClassName;
		}

		
		/// <summary>
		/// Returns the default value when the message is null, as the other two static getters do.
		/// </summary>
		public static int Get_sn(InfoMessage value)
		{
			return value != null ? value.sn : default(int);
		}

		public static int Get_messageCategory(InfoMessage value)
		{
			return value != null ? value.messageCategory : default(int);
		}

		public static string Get_messageText(InfoMessage value)
		{
			return value != null ? value.messageText : null;
		}

		/// <summary>
		/// Keys by category rather than sn: a message with messageCategory 4 gives
		/// InfoMessage.messageText.messageCategory=4.
		/// </summary>
		public string GetSource_messageText()
		{
			string source = this.GetClassName() + ".messageText";
			source += ".messageCategory=" + this.GetPK1().ToString();
			return source;
		}

		/// <summary>
		/// Returns null only for empty text or the literal null; malformed JSON still returns a
		/// cleared instance after Load logs warnings.
		/// </summary>
		public static InfoMessage Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			InfoMessage value = new InfoMessage();
			value.Load(jsonText);
			return value;
		}

		public static InfoMessage Parse(JObject json)
		{
			if (json == null)
				return null;
			InfoMessage value = new InfoMessage();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			this.sn = default(int);
			this.messageCategory = default(int);
			this.messageText = null;
		}
		
		/// <summary>
		/// Returns messageCategory; the map and GetSource_messageText both rely on this field.
		/// </summary>
		public int GetPK1()
		{
			return this.messageCategory;
		}
		
		/// <summary>
		/// A parse failure is logged and json stays null, so Load(JObject) logs a second warning
		/// and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (System.Exception e)
			{
				Debug.LogWarning(e.ToString());
			}
			return this.Load(json);
		}
		
		/// <summary>
		/// Sets only the three recognized properties that are present, leaving the others as they
		/// were, and returns true for any non-null object.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoMessage.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (var token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty prop = token as JProperty;
					string name = prop.Name;
					JToken value = prop.Value;
					switch (name)
					{
						case "sn":
							this.sn = JsonClassUtil.ToInteger(value);
							break;
						case "messageCategory":
							this.messageCategory = JsonClassUtil.ToInteger(value);
							break;
						case "messageText":
							this.messageText = JsonClassUtil.ToString(value);
							break;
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
			string ret = null;
			JObject json = this.ToJObject();
			if (json != null)
				ret = json.ToString(formatting);
			return ret;
		}
		
		/// <summary>
		/// Writes the three fields under the names Load reads; an exception returns null instead of
		/// a partial object.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("sn", this.sn);
				json.Add("messageCategory", this.messageCategory);
				json.Add("messageText", this.messageText);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		public bool CopyFrom(object value)
		{
			if (value is InfoMessage)
				return this.CopyFrom((InfoMessage)value);
			return false;
		}
		
		/// <summary>
		/// Copies all three fields, so the category key changes along with the text.
		/// </summary>
		public bool CopyFrom(InfoMessage value)
		{
			if (value == null)
				return false;
			this.sn = value.sn;
			this.messageCategory = value.messageCategory;
			this.messageText = value.messageText;
			return true;
		}

	} // class InfoMessage

	public class InfoMessageMap : SafeDictionary<int, InfoMessage>, IJsonClassMap, IJsonClassMap<InfoMessage>
	{
		public InfoMessageMap() : base()
		{
		}

		/// <summary>
		/// Accepts a top-level array or object; any other token or a parse failure returns false
		/// without clearing existing entries.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			try
			{
				JToken token = JToken.Parse(jsonText);
				if (token is JArray)
					return this.Load(token as JArray);
				else if (token is JObject)
					return this.Load(token as JObject);
			}
			catch
			{
				// do nothing
			}
			return false;
		}
		
		/// <summary>
		/// Each element is stored under its messageCategory; for two elements with sn 1 and sn 5
		/// that both have messageCategory 2, the map ends with one entry, the message with sn 5.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jt in jArray)
				{
					InfoMessage val = InfoMessage.Parse(jt as JObject);
					if (val)
						this[val.messageCategory] = val;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Outer property names are ignored; each value is keyed by its own messageCategory.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty prop in jObject.Values<JProperty>())
				{
					JToken jt = prop.Value;
					InfoMessage val = InfoMessage.Parse(jt as JObject);
					if (val)
						this[val.messageCategory] = val;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Matches entries by messageCategory: a match receives the other message's fields,
		/// otherwise the other map's instance is inserted. Returns false only for a null map.
		/// </summary>
		public bool CopyFrom(InfoMessageMap map)
		{
			if (map == null)
				return false;
			foreach (InfoMessage val in map.Values)
			{
				if (val == null)
					continue;
				InfoMessage myVal = this[val.messageCategory];
				if (myVal == null)
					this[val.messageCategory] = val;
				else
					myVal.CopyFrom(val);
			}
			return true;
		}
		
		public string Store()
		{
			return this.Store(Newtonsoft.Json.Formatting.None);
		}
		
		/// <summary>
		/// Writes a JSON array of all messages, whatever shape was loaded.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string ret = null;
			JArray array = this.ToJArray();
			if (array != null)
				ret = array.ToString(formatting);
			return ret;
		}

		public JArray ToJArray()
		{
			JArray array = new JArray();
			foreach (InfoMessage value in this.ToValueArray())
				array.Add(value.ToJObject());
			return array;
		}

		public override string ToString()
		{
			return string.Format("InfoMessage[{0}]", this.Count);
		}

		InfoMessage[] IJsonClassMap<InfoMessage>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
}
