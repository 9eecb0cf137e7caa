/*
 * Carries only a result code and its message string, converting them to and from JSON. Text
 * becomes a JObject, the two recognised properties are read by name, and ToJObject writes them
 * back under the same names. CopyFrom copies both fields from another instance.
 */
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using UnityEngine;

using Msg;
using Data;
using Data.Arena;

namespace Msg.User
{
	[Serializable]
	#region AnsUserOut
	public class AnsUserOut : NullCheck, IJsonClass
	{
		#region public constant

		public const string ClassName = "AnsUserOut";

		#endregion public constant

		#region public properts

		public int msgCode;
		public string msgStr;						/// msgCode 에 해당하는 문자형...

		#endregion public properts
		
		#region static properts

		#endregion static properts
		
		#region static methods

		public static int Get_msgCode(AnsUserOut value)
		{
			return value != null ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsUserOut value)
		{
			return value != null ? value.msgStr : null;
		}

		/// <summary>
		/// JSON 문자열로부터 개체를 생성.
		/// </summary>
		public static AnsUserOut Parse(string jsonText)
		{
			// Empty or "null" text yields null. Any other text yields an instance, which after
			// malformed JSON holds the failure code in msgCode and its formatted message in
			// msgStr.
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			AnsUserOut result = new AnsUserOut();
			result.Load(jsonText);
			return result;
		}

		/// <summary>
		/// JSON 객체로부터 개체를 생성.
		/// </summary>
		public static AnsUserOut Parse(JObject json)
		{
			if (json == null)
				return null;

			AnsUserOut result = new AnsUserOut();
			result.Load(json);
			return result;
		}

		#endregion static methods
		
		#region public methods
		
		/// <summary>
		/// 생성자.
		/// </summary>
		public AnsUserOut()
		{
			Clear();
		}

		/// <summary>
		/// 초기화 생성자.
		/// </summary>
		public AnsUserOut(int msgCode, string msgStr)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
		}
		
		/// <summary>
		/// 클래스명을 반환.
		/// </summary>
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// 데이터 초기화.
		/// </summary>
		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
		}
		
		/// <summary>
		/// JSON 문자열로부터 데이터를 읽어온다.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			
			JObject json = null;
			// A parse exception leaves json null. After the failure code is recorded and logged,
			// Load(json) below returns false.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				Debug.LogWarning(ex.ToString());
			}
			
			return Load(json);
		}
		
		/// <summary>
		/// JSON 문자열로부터 데이터를 읽어온다.
		/// </summary>
		public bool Load(JObject json)
		{
			if(json == null)
			{
				Debug.LogWarning("AnsUserOut.Load : Cannot load JObject(null)!");
				return false;
			}
				
			
			// Properties other than msgCode and msgStr are ignored, and an absent one keeps its
			// current value.
			foreach (JToken token in json.Children())
			{
				if (token is JProperty)
				{
					JProperty jproperty = token as JProperty;
					string name = jproperty.Name;
					JToken value = jproperty.Value;
					
					
					switch(name)
					{
					case "msgCode":
						{
							msgCode = JsonClassUtil.ToInteger(value);
						}
						break;
						
					case "msgStr":
						{
							msgStr = JsonClassUtil.ToString(value);
						}
						break;
						
					}
				}
			}
			return true;
		}



		/// <summary>
		/// 데이터를 JSON 문자열로 변환.
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		
		/// <summary>
		/// 데이터를 JSON 문자열로 변환.
		/// </summary>
		public string Store(Formatting formatting)
		{
			// Returns null only when ToJObject returned null.
			string jsonText = null;
			
			JObject json = ToJObject();
			if (json != null)
			{
				JsonConverter[] converters = {};
				jsonText = json.ToString(formatting, converters);
			}
			return jsonText;
		}
		
		/// <summary>
		/// JSON 객체로 변환.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		/// <summary>
		/// 다른 개체로부터 데이터 복사.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is AnsUserOut)
				return CopyFrom((AnsUserOut) value);
			return false;
		}
		
		public bool CopyFrom(AnsUserOut value)
		{
			// A null source returns false and leaves both fields as they were.
			if (value == null)
				return false;
			
			msgCode = value.msgCode;
			msgStr = value.msgStr;
			return true;
		}
		
	
		#endregion public methods
		
		#region private methods
		
		
		#endregion private methods
	}
	#endregion AnsUserOut
}
