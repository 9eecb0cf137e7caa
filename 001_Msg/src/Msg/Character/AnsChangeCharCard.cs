/*
 * Carries a reply holding only a result code and its message, and moves it between JSON text,
 * JObject trees and fields. Parse creates an instance and defers to Load, which reads the msgCode
 * and msgStr keys. ToJObject and Store write both keys back out, and CopyFrom takes both values
 * from another reply.
 */
using Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Character
{
	/// <summary>
	/// 응답 데이타
	/// </summary>
	[System.Serializable]
	public class AnsChangeCharCard : NullCheck, IJsonClass
	{
		#region 클래스 이름 및 버젼

		public const string ClassName = "AnsChangeCharCard";

		#endregion

		#region 멤버 변수
	    
		/// <summary>
		/// msgCode is read from JSON, or set to -7296 by Load(string) when the text does not parse.
		/// </summary>
		public int msgCode;
		public string msgStr;

		#endregion

		#region 생성자 & 초기화

		public AnsChangeCharCard()
		{
			Clear();
		}

		public AnsChangeCharCard(int msgCode, string msgStr)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		#endregion

		#region 멤버 변수 참조용 함수

		/// <summary>
		/// A null reply gives 0 and null, the same values Clear leaves.
		/// </summary>
		public static int Get_msgCode(AnsChangeCharCard value)
		{
			return (value != null) ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsChangeCharCard value)
		{
			return (value != null) ? value.msgStr : null;
		}

		#endregion
	    
		#region 읽기 & 쓰기 & 복사

		/// <summary>
		/// Empty text or the literal "null" gives null. Unparseable text still gives an instance,
		/// whose msgCode is -7296.
		/// </summary>
		public static AnsChangeCharCard Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			var jclass = new AnsChangeCharCard();
			jclass.Load(jsonText);
			return jclass;
		}

		public static AnsChangeCharCard Parse(JObject json)
		{
			if (json == null)
				return null;

			var jclass = new AnsChangeCharCard();
			jclass.Load(json);
			return jclass;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
		}

		/// <summary>
		/// On a parse error the catch stores the error code and a message from FormatScript, then
		/// Load(null) logs a second warning and returns false.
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
				msgCode = -7296;
				msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Fields are not cleared first, so a key missing from the JSON keeps its old value.
		/// Unknown keys are ignored, and any non-null object returns true.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsChangeCharCard.Load : Cannot load JObject(null)!");
				return false;
			}

            // { "msgCode":1, "msgStr":"메세지코드(1) 에 대한 설명" }

            foreach (var token in json.Children())
            {
                if (!(token is JProperty)) continue;

                var pair = token as JProperty;
                var name = pair.Name;
                var value = pair.Value;
                switch (name)
                {
                    case "msgCode":
                        msgCode = JsonClassUtil.ToInteger(value);
                        break;
                    case "msgStr":
                        msgStr = JsonClassUtil.ToString(value);
                        break;
                }
            }
		    
		    return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		/// <summary>
		/// Null comes back only if building the JObject throws.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			var json = ToJObject();
			if (json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}
	    
		/// <summary>
		/// A null msgStr is written as a JSON null, so both keys are present in every successful
		/// result.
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

		public bool CopyFrom(object value)
		{
			if (value is AnsChangeCharCard)
				return CopyFrom((AnsChangeCharCard)value);
			return false;
		}
	
		/// <summary>
		/// A null source returns false and changes nothing. Otherwise both fields are taken as they
		/// are.
		/// </summary>
		public bool CopyFrom(AnsChangeCharCard value)
		{
			if (value == null)
				return false;

			msgCode = value.msgCode;
			msgStr = value.msgStr;
			return true;
		}

		#endregion
	}

}
