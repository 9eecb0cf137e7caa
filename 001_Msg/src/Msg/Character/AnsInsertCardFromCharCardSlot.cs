/*
 * Carries a reply of just a result code and message, and converts it between JSON text, JObject
 * and the two fields. Parse constructs an instance and runs Load, which matches properties by
 * name. ToJObject and Store rebuild the JSON, and CopyFrom copies both values from another reply
 * of the same type.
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
	public class AnsInsertCardFromCharCardSlot : NullCheck, IJsonClass
	{
		#region 클래스 이름 및 버젼

		public const string ClassName = "AnsInsertCardFromCharCardSlot";

		#endregion

		#region 멤버 변수
	    
		/// <summary>
		/// msgCode is taken from JSON, except after a failed text parse, when Load(string) sets it
		/// to -7296 and fills msgStr.
		/// </summary>
		public int msgCode;
		public string msgStr;

		#endregion

		#region 생성자 & 초기화

		public AnsInsertCardFromCharCardSlot()
		{
			Clear();
		}

		public AnsInsertCardFromCharCardSlot(int msgCode, string msgStr)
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
		/// A null reply yields 0 and a null message, matching the values Clear sets.
		/// </summary>
		public static int Get_msgCode(AnsInsertCardFromCharCardSlot value)
		{
			return (value != null) ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsInsertCardFromCharCardSlot value)
		{
			return (value != null) ? value.msgStr : null;
		}

		#endregion
	    
		#region 읽기 & 쓰기 & 복사

		/// <summary>
		/// Empty or "null" text yields null. Malformed text yields an instance carrying error code
		/// -7296, so callers should test msgCode.
		/// </summary>
		public static AnsInsertCardFromCharCardSlot Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			var jclass = new AnsInsertCardFromCharCardSlot();
			jclass.Load(jsonText);
			return jclass;
		}

		public static AnsInsertCardFromCharCardSlot Parse(JObject json)
		{
			if (json == null)
				return null;

			var jclass = new AnsInsertCardFromCharCardSlot();
			jclass.Load(json);
			return jclass;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
		}

		/// <summary>
		/// Broken JSON makes JObject.Parse throw. The catch records the error, and Load(null) then
		/// warns again and returns false.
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
		/// Earlier values are not reset here. A key the JSON omits keeps its prior value, and
		/// unrecognized keys are passed over.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsInsertCardFromCharCardSlot.Load : Cannot load JObject(null)!");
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
		/// Gives null if the JObject could not be built, and text otherwise.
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
		/// Both keys are added even when msgStr is null, which is written as JSON null. Any
		/// exception makes this return null.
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
		/// Only another reply of this type is accepted. Null or any other object returns false.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is AnsInsertCardFromCharCardSlot)
				return CopyFrom((AnsInsertCardFromCharCardSlot)value);
			return false;
		}
	
		/// <summary>
		/// A null source returns false. Otherwise the code and message are overwritten and true is
		/// returned.
		/// </summary>
		public bool CopyFrom(AnsInsertCardFromCharCardSlot value)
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
