/*
 * Carries a reply with a result code, its message and one nested character object, and converts it
 * between JSON text, JObject and fields. Parse creates an instance and passes the input to Load.
 * Load reads msgCode and msgStr directly and builds the character through Data.Character.Parse
 * from the crData key. ToJObject and Store serialize the three fields, and CopyFrom copies them
 * from another reply, either reusing or sharing the character object.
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
	public class AnsGetCharacterData : NullCheck, IJsonClass
	{
		#region 클래스 이름 및 버젼

		public const string ClassName = "AnsGetCharacterData";

		#endregion

		#region 멤버 변수
	    
		public int msgCode;
		public string msgStr;
		/// <summary>
		/// crData is read from the crData key, a different name from the chData key used by the
		/// purchase reply. It stays null until Load finds that key.
		/// </summary>
		public Data.Character crData;

		#endregion

		#region 생성자 & 초기화

		/// <summary>
		/// Clear sets the code to 0 and both references to null, and these stay in place for any
		/// key the JSON lacks.
		/// </summary>
		public AnsGetCharacterData()
		{
			Clear();
		}

		/// <summary>
		/// The character passed in is stored by reference, not copied.
		/// </summary>
		public AnsGetCharacterData(int msgCode, string msgStr, Data.Character crData)
		{
			this.msgCode = msgCode;
			this.msgStr = msgStr;
			this.crData = crData;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		#endregion

		#region 멤버 변수 참조용 함수

		/// <summary>
		/// Each helper returns 0 or null when the reply is null, so a missing reply reads as code 0
		/// with no character.
		/// </summary>
		public static int Get_msgCode(AnsGetCharacterData value)
		{
			return (value != null) ? value.msgCode : 0;
		}

		public static string Get_msgStr(AnsGetCharacterData value)
		{
			return (value != null) ? value.msgStr : null;
		}

		public static Data.Character Get_crData(AnsGetCharacterData value)
		{
			return (value != null) ? value.crData : null;
		}

		#endregion
	    
		#region 읽기 & 쓰기 & 복사

		/// <summary>
		/// Empty or "null" text gives null. Unparseable text gives an instance whose msgCode is
		/// -7296 and whose crData is null.
		/// </summary>
		public static AnsGetCharacterData Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;

			var jclass = new AnsGetCharacterData();
			jclass.Load(jsonText);
			return jclass;
		}

		public static AnsGetCharacterData Parse(JObject json)
		{
			if (json == null)
				return null;

			var jclass = new AnsGetCharacterData();
			jclass.Load(json);
			return jclass;
		}

		public void Clear()
		{
			msgCode = 0;
			msgStr = null;
			crData = null;
		}

		/// <summary>
		/// A parse failure stores -7296 and a FormatScript message in the catch, then falls through
		/// to Load(null), which returns false.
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
		/// Nothing is reset first, so a crData loaded earlier survives a later Load whose JSON has
		/// no crData key.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("AnsGetCharacterData.Load : Cannot load JObject(null)!");
				return false;
			}

            // { "msgCode":1, "msgStr":"메세지코드(1) 에 대한 설명", "crData":{캐릭터별 데이터 구조} }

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
                    case "crData":
                        // A value that is not a JSON object, such as an array or JSON null,
                        // reaches Data.Character.Parse as null.
                        crData = Data.Character.Parse(value as JObject);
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
		/// Returns null when ToJObject fails. Otherwise it returns compact or indented text as
		/// requested.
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
		/// A failure anywhere, including in the nested character ToJObject, makes this return null
		/// rather than partial JSON.
		/// </summary>
		public JObject ToJObject()
		{
			// A null crData is written as a JSON null, so all three keys appear in every
			// successful result.
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("msgCode", msgCode);
				json.Add("msgStr", msgStr);
				json.Add("crData", (crData != null) ? crData.ToJObject() : null);
			}
			catch
			{
				return null;
			}
			return json;
		}

		/// <summary>
		/// A null argument or any other type returns false and changes nothing.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is AnsGetCharacterData)
				return CopyFrom((AnsGetCharacterData)value);
			return false;
		}
	
		public bool CopyFrom(AnsGetCharacterData value)
		{
			if (value == null)
				return false;

			msgCode = value.msgCode;
			msgStr = value.msgStr;
			// If crData already holds an IJsonClass object, the source character is copied into
			// it. If crData is null, or not an IJsonClass, the source reference is assigned and
			// both replies share it.
			if (crData is IJsonClass)
			{
				if (crData == null)
					crData = new Data.Character();
				((IJsonClass)crData).CopyFrom(value.crData);
			}
			else
				crData = value.crData;
			// The result of the nested CopyFrom is not checked before returning true.
			return true;
		}

		#endregion
	}

}
