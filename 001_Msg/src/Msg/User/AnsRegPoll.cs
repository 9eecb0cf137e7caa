/*
 * Holds a reply made of a message code, a message string and a Mail2Map, and converts it to and
 * from Newtonsoft JSON. Parse and Load(string) turn text into a JObject, and Load(JObject) walks
 * its properties, passing the mDataMap value to the map's own Load. Store goes the other way
 * through ToJObject, which puts the map's own Store output under the mDataMap key. Load only
 * overwrites the keys it finds, so call Clear first when reusing an instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

using Data;

namespace Msg.User {
	[Serializable]
	public class AnsRegPoll : NullCheck, IJsonClass
	{
		public const string ClassName = "AnsRegPoll";
		
		/// <summary>
		/// message code
		/// </summary>
		public int msgCode;
		
		/// <summary>
		/// message
		/// </summary>
		public string msgStr;
		
		/// <summary>
		/// Nested payload that stays null until the constructor, Load or CopyFrom sets it;
		/// ToJObject needs it to be non-null.
		/// </summary>
		public Mail2Map mDataMap;
		
		// ----------------------------------------------------------------------
		
		private static Dictionary<string, int> dicFieldKeys;
		
		// ----------------------------------------------------------------------
		
		#region constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public AnsRegPoll()
		{
			Clear();
		}
		
		/// <summary>
		/// Constructor
		/// </summary>
		public AnsRegPoll(int msgCode,string msgStr,Mail2Map mDataMap)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.mDataMap = mDataMap;
		}
		#endregion // constructor
		
		#region IJsonClass
		/// <summary>
		/// 클래스명 리턴
		/// </summary>
		public string GetClassName()
		{
			return ClassName;
		}
		#endregion // IJsonClass 
		
		#region Static
		/// <summary>
		/// 메시지 번호 얻기
		/// </summary>
		public static int Get_msgCode(AnsRegPoll value)
		{
			return (value != null ? value.msgCode : default(int));
		}
		
		/// <summary>
		/// 메시지 얻기
		/// </summary>
		public static string Get_msgStr(AnsRegPoll value)
		{
			return (value != null ? value.msgStr : default(string));
		}
		
		/// <summary>
		/// Returns null both for a null reply and for a reply that has no map.
		/// </summary>
		public static Mail2Map Get_mDataMap(AnsRegPoll value)
		{
			return (value != null ? value.mDataMap : default(Mail2Map));
		}
		
		/// <summary>
		/// Parse<br />
		/// {AnsRegPoll Document} -> {object AnsRegPoll}
		/// </summary>
		public static AnsRegPoll Parse(string jsonText)
		{
			// Empty text or the literal "null" gives no object. Any other text gives an instance
			// even when Load fails; for malformed JSON, that instance carries the error code set
			// in Load(string).
			if(!string.IsNullOrEmpty(jsonText) && jsonText != "null")
			{
				AnsRegPoll newAnsRegPoll = new AnsRegPoll();
				newAnsRegPoll.Load(jsonText);
				return newAnsRegPoll;
			}
			
			return null;
		}
		
		/// <summary>
		/// Parse<br />
		/// {JObject Document} -> {object AnsRegPoll}
		/// </summary>
		public static AnsRegPoll Parse(JObject json)
		{
			if(json != null)
			{
				AnsRegPoll newAnsRegPoll = new AnsRegPoll();
				newAnsRegPoll.Load(json);
				return newAnsRegPoll;
			}
			
			return null;
		}
		#endregion // Static
		
		#region Method
		/// <summary>
		/// 초기화<br />
		/// {object AnsRegPoll} -> {}
		/// </summary>
		public void Clear()
		{
			msgCode = default(int);
			msgStr = default(string);
			mDataMap = default(Mail2Map);
		}
		
		/// <summary>
		/// Load<br />
		/// {AnsRegPoll Document} -> {object AnsRegPoll}
		/// </summary>
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			
			JObject json = null;
			
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(Exception e)
			{
				// On malformed text the code and message are set here, then Load(null) logs and
				// returns false, so the instance keeps this code while the call reports failure.
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[]{msgCode});
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			return Load(json);
		}
		
		/// <summary>
		/// Load<br />
		/// {JObject Document} -> {object AnsRegPoll}
		/// </summary>
		public bool Load(JObject json)
		{
			if(json == null)
			{
				UnityEngine.Debug.LogWarning("AnsRegPoll.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Walks the properties in document order. Unknown keys are skipped, missing keys leave
			// their fields as they were, and for a repeated key the last one wins.
			for(JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if(jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					
					string name = jProperty.Name;
					JToken value = jProperty.Value;
					
					switch(name)
					{
						case "msgCode" : msgCode = JsonClassUtil.ToInteger(value); break;
						case "msgStr" : msgStr = JsonClassUtil.ToString(value); break;
						case "mDataMap" : 
						// The map is created on first use and then loaded from either an object or
						// an array. For any other token, such as a JSON null, a new map is
						// attached but left unloaded.
						if(mDataMap == null) mDataMap = new Mail2Map();
						if(value is JObject)
						{
							mDataMap.Load(value as JObject);
						}
						else if(value is JArray)
						{
							mDataMap.Load(value as JArray);
						}
						break;
					}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsRegPoll} -> {AnsRegPoll Document}
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// Store<br />
		/// {object AnsRegPoll} -> {AnsRegPoll Document}
		/// </summary>
		public string Store(Formatting formatting)
		{
			string strPacket = null;
			
			JObject json = ToJObject();
			
			if(json != null)
			{
				strPacket = json.ToString(formatting);
			}
			
			return strPacket;
		}
		
		/// <summary>
		/// ToJObject<br />
		/// {object AnsRegPoll} -> {JObject Document}
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			
			try
			{
				json = new JObject();
									
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				// A null map throws here; the catch turns that into a null JObject, and Store then
				// returns null.
				json.Add("mDataMap", mDataMap.Store());
			}
			catch
			{
				return null;
			}
			
			return json;
		}
		
		// IMPLEMENT IJsonClass
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsRegPoll} -> {AnsRegPoll}
		/// </summary>
		public bool CopyFrom(object value)
		{
			if(value is AnsRegPoll) return CopyFrom((AnsRegPoll)value);
			return false;
		}
		
		/// <summary>
		/// Copy Data from Target<br />
		/// {target AnsRegPoll} -> {AnsRegPoll}
		/// </summary>
		public bool CopyFrom(AnsRegPoll value)
		{
			if(value == null) return false;

			this.msgCode = value.msgCode;
			this.msgStr = value.msgStr;
			// A null map fails the is test, so the else branch shares value's map by reference.
			// Only an existing map that implements IJsonClass has the data copied into it.
			if(mDataMap is IJsonClass)
			{
				if(mDataMap == null) mDataMap = new Mail2Map();
				(mDataMap as IJsonClass).CopyFrom(value.mDataMap);
			}
			else
			{
				this.mDataMap = value.mDataMap;
			}

			return true;
		}
		#endregion // Method
	}
}
