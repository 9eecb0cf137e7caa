/*
 * Carries a response of a numeric result code, a message string and an arena record, with JSON
 * round-tripping through Newtonsoft.Json. Parse and Load(string) turn text into a JObject and pass
 * it to Load(JObject), which sets each field whose property name matches, ignores other names and
 * leaves absent fields unchanged. ToJObject and Store write the fields back out, serializing the
 * record through its own ToJObject, and CopyFrom takes another instance's values.
 */
using Data;
using Data.Arena;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Msg.Arena
{
	[Serializable]
	public class AnsArenaRecord : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsArenaRecord";

		public int msgCode;
		public string msgStr;
		public Data.Arena.ArenaRecord arData;

		public AnsArenaRecord()
		{
			Clear();
		}

		/// <summary>
		/// Stores the given references as they are, without calling Clear.
		/// </summary>
		public AnsArenaRecord(int msgCode, string msgStr, Data.Arena.ArenaRecord arData)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.arData = arData;
		}
	
		public string GetClassName() {
			return ClassName;
		}

		/// <summary>
		/// The static getters accept a null instance and return 0 or null instead of throwing.
		/// </summary>
		public static int Get_msgCode(AnsArenaRecord value)
		{
			return ((value != null) ? value.msgCode : 0);
		}
		public static string Get_msgStr(AnsArenaRecord value)
		{
			return ((value != null) ? value.msgStr : null);
		}
		public static Data.Arena.ArenaRecord Get_arData(AnsArenaRecord value)
		{
			return ((value != null) ? value.arData : null);
		}
		public static AnsArenaRecord Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText)) return null;
			// Only null, empty or the literal null text return null; text that fails to parse
			// still returns an instance carrying the error code set in Load.
			if (jsonText == "null") return null;

			AnsArenaRecord value = new AnsArenaRecord();
			value.Load(jsonText);

			return value;
		}
		public static AnsArenaRecord Parse(JObject json)
		{
			if (json == null) return null;

			AnsArenaRecord value = new AnsArenaRecord();
			value.Load(json);

			return value;
		}
	
		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			arData = null;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText)) return false;
			if (jsonText == "null") return false;

			JObject json = null;

			try {
				json = JObject.Parse(jsonText);
			} catch(Exception e) {
				// After a parse failure json is still null, so Load(JObject) below logs and
				// returns false, leaving this code and message in place.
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
				UnityEngine.Debug.LogWarning("AnsArenaRecord.Load : Cannot load JObject(null)!");
				return false;
			}

			for(JToken it = json.First; it != null; it = it.Next)
			{
				if (it is global::Newtonsoft.Json.Linq.JProperty)
				{
					global::Newtonsoft.Json.Linq.JProperty p = (it as global::Newtonsoft.Json.Linq.JProperty);
					string name = p.Name;
					JToken value = p.Value;

					switch(name)
					{
					case "msgCode" :
						msgCode = JsonClassUtil.ToInteger(value);
						break;
					case "msgStr" :
						msgStr = JsonClassUtil.ToString(value);
						break;
					case "arData" :
						// The record is replaced by a fresh parse each time; a value that is not a
						// JSON object reaches Parse as null.
						arData = Data.Arena.ArenaRecord.Parse(value as JObject);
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

		/// <summary>
		/// With arData null the record is written as a JSON null.
		/// </summary>
		public JObject ToJObject()
		{
			// Any exception while building returns null instead of a partial object, and Store
			// turns that into a null string.
			JObject result = null;

			try
			{
				result = new JObject();

				result.Add("msgCode", msgCode);
				result.Add("msgStr", msgStr);
				result.Add("arData", (arData != null) ? arData.ToJObject() : null);
			}
			catch
			{
				return null;
			}

			return result;
		}

		public bool CopyFrom(object value)
		{
			if (value is Msg.Arena.AnsArenaRecord)
			{
				return CopyFrom((Msg.Arena.AnsArenaRecord)value);
			}

			return false;
		}

		public bool CopyFrom(Msg.Arena.AnsArenaRecord value)
		{
			if (value == null)
			{
				return false;
			}

			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// A null source record takes the else branch and sets arData to null; a non-null
			// source is copied into the current record only when that record is a non-null
			// IJsonClass, otherwise the reference is shared.
			if (arData is IJsonClass && value.arData != null)
			{

				if (arData == null)
				{
					arData = new Data.Arena.ArenaRecord();
				}
				(arData as IJsonClass).CopyFrom(value.arData);
			}
			else
			{
				arData = value.arData;
			}

			return true;
		}
	
	}
}
