#pragma warning disable 162 // unreachable code
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Msg
{
	/// <summary>클라이언트 서버로 GET.info 요청 파라미터 필드 목록을 조회하는 요청 정보입니다.</summary>
	[Serializable]
	public class ReqGetInfo : NullCheck, IJsonClass
	{
		/// <summary>클래스 명칭</summary>
		public const string ClassName = "ReqGetInfo";

		/// <summary>info명 리스트(변경분a 포함)</summary>
		public JArray infoNames;

		/// <summary>요청 조회 타입(cdn or server)</summary>
		public string type;

		/// <summary>응답 정보 압축 여부</summary>
		public bool compress;

		/// <summary>언어코드(tblLanguagePackInfo 버젼:XXX-YYY)</summary>
		public string language;

		/// <summary>기본언어버젼</summary>
		public int langVersion;

		/// <summary>
		/// Clear sets both string fields and infoNames to null, compress to false and langVersion
		/// to 0.
		/// </summary>
		public ReqGetInfo()
		{
			Clear();
		}

		/// <summary>Parameter set</summary>
		public ReqGetInfo(JArray infoNames, string type, bool compress, string language, int langVersion)
		{
			this.infoNames = infoNames;
			this.type = type;
			this.compress = compress;
			this.language = language;
			this.langVersion = langVersion;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}

		#region Static Method
		/// <summary>
		/// These accessors return the default value of each field type (null, false or 0) when the
		/// request itself is null.
		/// </summary>
		public static JArray Get_infoNames(ReqGetInfo value)
		{
			return (value != null) ? value.infoNames : null;
		}

		public static string Get_type(ReqGetInfo value)
		{
			return (value != null) ? value.type : null;
		}

		public static bool Get_compress(ReqGetInfo value)
		{
			return (value != null) ? value.compress : false;
		}

		public static string Get_language(ReqGetInfo value)
		{
			return (value != null) ? value.language : null;
		}

		public static int Get_langVersion(ReqGetInfo value)
		{
			return (value != null) ? value.langVersion : 0;
		}

		/// <summary>string to JSON structure</summary>
		public static ReqGetInfo Parse(string jsonText)
		{
			// Empty text or the literal "null" yields null instead of an instance.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			ReqGetInfo value = new ReqGetInfo();
			// Failure inside Load is ignored, so unparsable text still returns an instance that
			// holds the Clear defaults.
			value.Load(jsonText);

			return value;
		}

		/// <summary>JObject을 로드한 JSON 구조체로 변환한다.</summary>
		public static ReqGetInfo Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			ReqGetInfo value = new ReqGetInfo();
			value.Load(json);

			return value;
		}
		#endregion Static Method


		
		/// <summary>Set all default value</summary>
		public void Clear()
		{
			this.infoNames = null; // info명 리스트(변경분a 포함)
			this.type = null; // 요청 조회 타입(cdn or server)
			this.compress = false; // 응답 정보 압축 여부
			this.language = null; // 언어코드(tblLanguagePackInfo 버젼:XXX-YYY)
			this.langVersion = 0; // 기본언어버젼
		}

		
		/// <summary>JSON Format 문자열 을(를) 읽어 맴버 변수 값들을 설정한다</summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			JObject json = null;
			// A parse failure is logged and leaves json null. The next call then logs again and
			// returns false.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				UnityEngine.Debug.LogWarning(ex.ToString());
			}

			return Load(json);
		}

		/// <summary>이미 로딩된 JSON 데이터 을(를) 읽어 맴버 변수 값들을 설정한다</summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("ReqGetInfo.Load : Cannot load JObject(null)!");
				return false;
			}


			// Fields missing from the JSON keep their current values because Load does not call
			// Clear first. Unknown keys are ignored.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (!(token is JProperty))
				{
					continue;
				}
				JProperty field = token as JProperty;

				string memberName = field.Name;
				JToken memberValue = field.Value;

				switch (memberName)
				{
				    case "infoNames":
				    {
				        // The array token itself is kept, not a copy. A non-array value, including
				        // JSON null, sets infoNames to null.
				        this.infoNames = memberValue as JArray;
				        break;
				    }
				    case "type":
				    {
				        this.type = JsonClassUtil.ToString(memberValue);
				        break;
				    }
				    case "compress":
				    {
				        this.compress = JsonClassUtil.ToBoolean(memberValue);
				        break;
				    }
				    case "language":
				    {
				        this.language = JsonClassUtil.ToString(memberValue);
				        break;
				    }
				    case "langVersion":
				    {
				        this.langVersion = JsonClassUtil.ToInteger(memberValue);
				        break;
				    }
				}
			}
			return true;
		}

		/// <summary>JSON 포맷의 문자열로 변환한다.</summary>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>JSON 포맷의 문자열로 변환한다.</summary>
		public string Store(Formatting formatting)
		{
			string jsonText = null;

			JObject json = ToJObject();
			if (json != null)
			{
				jsonText = json.ToString(formatting);
			}

			return jsonText;
		}

		/// <summary>JSON 구조체를 JObject로 변환한다.</summary>
		public JObject ToJObject()
		{
			// If any Add throws, the method returns null rather than a partial object.
			JObject json = null;
			try
			{
				json = new JObject();
				// Null reference fields are still added, so the output always has all five keys.
				json.Add("infoNames" , this.infoNames);
				json.Add("type" , this.type);
				// compress is written as the string "Y" or "N", not as a JSON boolean. The
				// receiving side has to accept that form.
				json.Add("compress" , (this.compress)?"Y":"N");
				json.Add("language" , this.language);
				json.Add("langVersion" , this.langVersion);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		
		public bool CopyFrom(object value)
		{
			// Returns false and copies nothing when the argument is null or of another type.
			if (value is ReqGetInfo)
			{
				return this.CopyFrom((ReqGetInfo)value);
			}
			return false;
		}

		public bool CopyFrom(ReqGetInfo value)
		{
			if (value == null)
			{
				return false;
			}

			// The JArray reference is shared, so changing the list through one request also
			// changes it in the other.
			this.infoNames = value.infoNames; // info명 리스트(변경분a 포함)
			this.type = value.type; // 요청 조회 타입(cdn or server)
			this.compress = value.compress; // 응답 정보 압축 여부
			this.language = value.language; // 언어코드(tblLanguagePackInfo 버젼:XXX-YYY)
			this.langVersion = value.langVersion; // 기본언어버젼

			return true;
		}
	}
}
