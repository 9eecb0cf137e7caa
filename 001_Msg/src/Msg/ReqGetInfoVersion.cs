#pragma warning disable 162 // unreachable code
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Msg
{
	/// <summary>클라이언트 서버로 INFO.VER 요청 정보입니다.</summary>
	[Serializable]
	public class ReqGetInfoVersion : NullCheck, IJsonClass
	{
		/// <summary>클래스 명칭</summary>
		public const string ClassName = "ReqGetInfoVersion";

		/// <summary>info명 리스트(변경분 포함)</summary>
		public JArray infoNames;

		/// <summary>요청 조회 타입(cdn or server)</summary>
		public string type;

		/// <summary>디바이스 유니크 id(imei, mac)</summary>
		public string id;

		/// <summary>설치 여부("Y" or "N")</summary>
		public string is_install;

		/// <summary>언어코드(tblLanguagePackInfo 버젼:XXX-YYY)</summary>
		public string language;

		/// <summary>CDN 시작 주소(needLanguageTable="N"일 경우 URL의 Language 자리) XXX-YYY</summary>
		public string cdn_url;

		/// <summary>
		/// Clear leaves every field null, so an empty request serializes each key as JSON null.
		/// </summary>
		public ReqGetInfoVersion()
		{
			Clear();
		}

		/// <summary>Parameter set</summary>
		public ReqGetInfoVersion(JArray infoNames, string type, string id, string is_install, string language, string cdn_url)
		{
			this.infoNames = infoNames;
			this.type = type;
			this.id = id;
			this.is_install = is_install;
			this.language = language;
			this.cdn_url = cdn_url;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}

		#region Static Method
		/// <summary>
		/// Each accessor returns null for a null request, which matches the default of every field.
		/// </summary>
		public static JArray Get_infoNames(ReqGetInfoVersion value)
		{
			return (value != null) ? value.infoNames : null;
		}

		public static string Get_type(ReqGetInfoVersion value)
		{
			return (value != null) ? value.type : null;
		}

		public static string Get_id(ReqGetInfoVersion value)
		{
			return (value != null) ? value.id : null;
		}

		public static string Get_is_install(ReqGetInfoVersion value)
		{
			return (value != null) ? value.is_install : null;
		}

		public static string Get_language(ReqGetInfoVersion value)
		{
			return (value != null) ? value.language : null;
		}

		public static string Get_cdn_url(ReqGetInfoVersion value)
		{
			return (value != null) ? value.cdn_url : null;
		}

		/// <summary>string to JSON structure</summary>
		public static ReqGetInfoVersion Parse(string jsonText)
		{
			// Both an empty string and the literal "null" are treated as no message.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}

			ReqGetInfoVersion value = new ReqGetInfoVersion();
			// The bool from Load is dropped. Malformed text still returns an instance whose fields
			// are all null.
			value.Load(jsonText);

			return value;
		}

		/// <summary>JObject을 로드한 JSON 구조체로 변환한다.</summary>
		public static ReqGetInfoVersion Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}

			ReqGetInfoVersion value = new ReqGetInfoVersion();
			value.Load(json);

			return value;
		}
		#endregion Static Method


		
		/// <summary>Set all default value</summary>
		public void Clear()
		{
			this.infoNames = null; // info명 리스트(변경분 포함)
			this.type = null; // 요청 조회 타입(cdn or server)
			this.id = null; // 디바이스 유니크 id(imei, mac)
			this.is_install = null; // 설치 여부(&quot;Y&quot; or &quot;N&quot;)
			this.language = null; // 언어코드(tblLanguagePackInfo 버젼:XXX-YYY)
			this.cdn_url = null; // CDN 시작 주소(needLanguageTable=&quot;N&quot;일 경우 URL의 Language 자리) XXX-YYY
		}

		
		/// <summary>JSON Format 문자열 을(를) 읽어 맴버 변수 값들을 설정한다</summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}

			JObject json = null;
			// Parse errors are logged and swallowed. Load(null) then warns again and returns
			// false.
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
				UnityEngine.Debug.LogWarning("ReqGetInfoVersion.Load : Cannot load JObject(null)!");
				return false;
			}


			// Keys that are absent keep their prior values because fields are not cleared first.
			// Unrecognized keys are skipped.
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
				        // A non-array value, such as a string or JSON null, leaves infoNames null,
				        // because "as" does not convert.
				        this.infoNames = memberValue as JArray;
				        break;
				    }
				    case "type":
				    {
				        this.type = JsonClassUtil.ToString(memberValue);
				        break;
				    }
				    case "id":
				    {
				        this.id = JsonClassUtil.ToString(memberValue);
				        break;
				    }
				    case "is_install":
				    {
				        // is_install is held as free text, not a bool. The Y/N convention is kept
				        // only by whoever sets it.
				        this.is_install = JsonClassUtil.ToString(memberValue);
				        break;
				    }
				    case "language":
				    {
				        this.language = JsonClassUtil.ToString(memberValue);
				        break;
				    }
				    case "cdn_url":
				    {
				        this.cdn_url = JsonClassUtil.ToString(memberValue);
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
			JObject json = null;
			// Any failure while building the object returns null, and Store then returns null as
			// well.
			try
			{
				json = new JObject();
				// Null fields are still emitted as keys, so the payload shape never depends on
				// which fields were set.
				json.Add("infoNames" , this.infoNames);
				json.Add("type" , this.type);
				json.Add("id" , this.id);
				json.Add("is_install" , this.is_install);
				json.Add("language" , this.language);
				json.Add("cdn_url" , this.cdn_url);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		
		public bool CopyFrom(object value)
		{
			// A null argument or a different type returns false with no fields changed.
			if (value is ReqGetInfoVersion)
			{
				return this.CopyFrom((ReqGetInfoVersion)value);
			}
			return false;
		}

		public bool CopyFrom(ReqGetInfoVersion value)
		{
			if (value == null)
			{
				return false;
			}

			// The JArray is shared by reference rather than duplicated, so later edits affect both
			// requests.
			this.infoNames = value.infoNames; // info명 리스트(변경분 포함)
			this.type = value.type; // 요청 조회 타입(cdn or server)
			this.id = value.id; // 디바이스 유니크 id(imei, mac)
			this.is_install = value.is_install; // 설치 여부(&quot;Y&quot; or &quot;N&quot;)
			this.language = value.language; // 언어코드(tblLanguagePackInfo 버젼:XXX-YYY)
			this.cdn_url = value.cdn_url; // CDN 시작 주소(needLanguageTable=&quot;N&quot;일 경우 URL의 Language 자리) XXX-YYY

			return true;
		}
	}
}
