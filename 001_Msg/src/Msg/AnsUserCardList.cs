/*
 * Holds a response made of a numeric result code, a message string and a card map, and converts it
 * to and from JSON with Newtonsoft.Json. Text enters through Parse or Load(string), which parse it
 * into a JObject and hand it to Load(JObject); that method walks the top-level properties and
 * fills the matching fields. ToJObject and Store run the other way, and CopyFrom takes the field
 * values of another instance. Load does not call Clear, so fields absent from the JSON keep
 * whatever they held before.
 */
using Data;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Msg
{
	[Serializable]
	public class AnsUserCardList : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsUserCardList";

		public int msgCode;
		public string msgStr;
		public Data.CardMap cDataMap;

		public AnsUserCardList()
		{
			Clear();
		}

		/// <summary>
		/// Stores the given references as they are, without calling Clear.
		/// </summary>
		public AnsUserCardList(int msgCode, string msgStr, Data.CardMap cDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.cDataMap = cDataMap;
		}
	
		public string GetClassName() {
			return ClassName;
		}

		/// <summary>
		/// The static getters accept a null instance and return 0 or null instead of throwing.
		/// </summary>
		public static int Get_msgCode(AnsUserCardList value)
		{
			return ((value != null) ? value.msgCode : 0);
		}
		public static string Get_msgStr(AnsUserCardList value)
		{
			return ((value != null) ? value.msgStr : null);
		}
		public static Data.CardMap Get_cDataMap(AnsUserCardList value)
		{
			return ((value != null) ? value.cDataMap : null);
		}
		public static AnsUserCardList Parse(string jsonText)
		{
			// Only null, empty or the literal text null give a null result; any other text yields
			// an instance even when parsing fails, and msgCode then carries the error code set in
			// Load.
			if (string.IsNullOrEmpty(jsonText)) return null;
			if (jsonText == "null") return null;

			AnsUserCardList value = new AnsUserCardList();
			value.Load(jsonText);

			return value;
		}
		public static AnsUserCardList Parse(JObject json)
		{
			if (json == null) return null;

			AnsUserCardList value = new AnsUserCardList();
			value.Load(json);

			return value;
		}
	
		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			cDataMap = null;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText)) return false;
			if (jsonText == "null") return false;

			JObject json = null;

			try {
				json = JObject.Parse(jsonText);
			} catch(Exception e) {
				// After a parse failure json is still null, so the Load(JObject) call below logs a
				// warning and returns false while this code and message stay in place.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);

				UnityEngine.Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsUserCardList.Load : Cannot load JObject(null)!");
				return false;
			}

			for(JToken it = json.First; it != null; it = it.Next)
			{
				if (it is global::Newtonsoft.Json.Linq.JProperty)
				{
					global::Newtonsoft.Json.Linq.JProperty p = (it as global::Newtonsoft.Json.Linq.JProperty);
					string name = p.Name;
					JToken value = p.Value;

					// Property names not listed here are ignored.
					switch(name)
					{
					case "msgCode" :
						msgCode = JsonClassUtil.ToInteger(value);
						break;
					case "msgStr" :
						msgStr = JsonClassUtil.ToString(value);
						break;
					case "cDataMap" :

						// An existing map is reused and loaded into rather than replaced; a value
						// that is neither an object nor an array leaves the map created but not
						// loaded.
						if (cDataMap == null)
						{
							cDataMap = new Data.CardMap();
						}

						if (value is JObject)
						{
							cDataMap.Load(value as JObject);
						};
						if (value is JArray)
						{
							cDataMap.Load(value as JArray);
						};

						break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string result = null;

			JObject json = ToJObject();
			if(json != null)
			{
				result = json.ToString(formatting);
			}

			return result;
		}

		public JObject ToJObject()
		{
			JObject result = null;

			try
			{
				result = new JObject();

				result.Add("msgCode", msgCode);
				result.Add("msgStr", msgStr);
				// If cDataMap is null this call throws, the catch returns null, and Store then
				// returns null as well.
				result.Add("cDataMap", cDataMap.Store());
			}
			catch
			{
				return null;
			}

			return result;
		}

		public bool CopyFrom(object value)
		{
			if (value is Msg.AnsUserCardList)
			{
				return CopyFrom((Msg.AnsUserCardList)value);
			}

			return false;
		}

		public bool CopyFrom(Msg.AnsUserCardList value)
		{
			if (value == null)
			{
				return false;
			}

			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// The is test is false for a null cDataMap, so in that case the source's map reference
			// is shared rather than copied into a new map.
			if (cDataMap is IJsonClass)
			{

				if (cDataMap == null)
				{
					cDataMap = new Data.CardMap();
				}
				(cDataMap as IJsonClass).CopyFrom(value.cDataMap);
			}
			else
			{
				cDataMap = value.cDataMap;
			}

			return true;
		}
	
	}
}
