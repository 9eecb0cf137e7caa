using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using System;


namespace Info
{
	/// <summary>
	/// 테이블 정보 클래스
	/// </summary>
	[System.Serializable]
	public class InfoDailyMission : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// 클래스 이름
		/// </summary>
		public const string ClassName = "InfoDailyMission";

		#region attribute details
		public int idmsn;
		
		public string title;
		
		public string description;
		
		public int amt;
		
		public int reward_gold;
		
		public int reward_cash;
		
		public int reward_fp;

		public string ccode;
		#endregion attribute details


		public InfoDailyMission()
		{
			Clear();
		}

		public InfoDailyMission(int idmsn, string title, string description, int amt, int reward_gold, int reward_cash, int reward_fp, string ccode)
		{
			this.idmsn = idmsn;
			this.title = title;
			this.description = description;
			this.amt = amt;
			this.reward_gold = reward_gold;
			this.reward_cash = reward_cash;
			this.reward_fp = reward_fp;
			this.ccode = ccode;
		}

		/// <summary>
		/// 클래스 이름을 반환한다
		/// </summary>
		public string GetClassName() {
			return ClassName;
		}

	#region Static EntityList methods 

		/// <summary>
		/// InfoDailyMission 에서 idmsn 값을 반환한다
		/// </summary>
		public static int Get_idmsn(InfoDailyMission value) {
			return value != null ? value.idmsn : 0;
		}

		/// <summary>
		/// InfoDailyMission 에서 title 값을 반환한다
		/// </summary>
		public static string Get_title(InfoDailyMission value) {
			return value != null ? value.title : null;
		}

		/// <summary>
		/// InfoDailyMission 에서 title 속성의 시트명을 반환한다
		/// </summary>
		public string GetSource_title() {
			// The result names the column and the row, e.g. "InfoDailyMission.title.idmsn=7" for
			// the record whose idmsn is 7.
			string source_name = GetClassName() + ".title";
			source_name += ".idmsn=" + GetPK1().ToString();
			return source_name;
		}

		/// <summary>
		/// InfoDailyMission 에서 description 값을 반환한다
		/// </summary>
		public static string Get_description(InfoDailyMission value) {
			return value != null ? value.description : null;
		}

		/// <summary>
		/// InfoDailyMission 에서 description 속성의 시트명을 반환한다
		/// </summary>
		public string GetSource_description() {
			string source_name = GetClassName() + ".description";
			source_name += ".idmsn=" + GetPK1().ToString();
			return source_name;
		}

		/// <summary>
		/// InfoDailyMission 에서 amt 값을 반환한다
		/// </summary>
		public static int Get_amt(InfoDailyMission value) {
			return value != null ? value.amt : 0;
		}

		/// <summary>
		/// InfoDailyMission 에서 reward_gold 값을 반환한다
		/// </summary>
		public static int Get_reward_gold(InfoDailyMission value) {
			return value != null ? value.reward_gold : 0;
		}

		/// <summary>
		/// InfoDailyMission 에서 reward_cash 값을 반환한다
		/// </summary>
		public static int Get_reward_cash(InfoDailyMission value) {
			return value != null ? value.reward_cash : 0;
		}

		/// <summary>
		/// InfoDailyMission 에서 reward_fp 값을 반환한다
		/// </summary>
		public static int Get_reward_fp(InfoDailyMission value) {
			return value != null ? value.reward_fp : 0;
		}

		/// <summary>
		/// InfoDailyMission 에서 ccode 값을 반환한다
		/// </summary>
		public static string Get_ccode(InfoDailyMission value) {
			return value != null ? value.ccode : null;
		}

		/// <summary>
		/// InfoDailyMission 에서 ccode 속성의 시트명을 반환한다
		/// </summary>
		public string GetSource_ccode() {
			string source_name = GetClassName() + ".ccode";
			source_name += ".idmsn=" + GetPK1().ToString();
			return source_name;
		}
	#endregion

	#region Static Parse methods 
		/// <summary>
		/// JSON 텍스트로부터 InfoDailyMission 개체를 생성한다.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns>Success to load then return entity, Failed then return null.</returns>
		public static InfoDailyMission Parse(string jsonText) {
			// The literal text "null" is treated like an empty input, so a serialized null record
			// parses to no entity.
			if (string.IsNullOrEmpty(jsonText) ||  jsonText == "null") {
				return null; // null entity
			}

			// An entity is returned even when the text fails to load, so a non-null result does
			// not prove the JSON was valid.
			InfoDailyMission entity = new InfoDailyMission();
			entity.Load(jsonText);
			return entity;
		}

		/// <summary>
		/// JObject로부터 InfoDailyMission 개체를 생성한다.
		/// </summary>
		/// <param name="json"></param>
		/// <returns>Success to load then return entity, Failed then return null.</returns>
		public static InfoDailyMission Parse(JObject json) {
			if (json == null) {
				return null; // null entity
			}

			InfoDailyMission entity = new InfoDailyMission();
			entity.Load(json);
			return entity;
		}
		#endregion Static Parse methods
		
	#region Base Methods

		/// <summary>
		/// 멤버 변수값들을 초기화한다.
		/// </summary>
		public void Clear() {
			idmsn = 0;
			title = null;
			description = null;
			amt = 0;
			reward_gold = 0;
			reward_cash = 0;
			reward_fp = 0;
			ccode = null;
		}

		/// <summary>
		/// 기본키 속성값을 반환한다
		/// </summary>
		public int GetPK1() {
			return idmsn;
		}

		/// <summary>
		/// JSON 텍스트로부터 멤버 변수의 값을 채운다.
		/// </summary>
		public bool Load(string jsonText) {
			// Empty text and the literal "null" return false before parsing and leave every field
			// untouched.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
				return false;
			}

			JObject json = null;

			// A parse failure is only logged; json stays null, so the Load(JObject) call below
			// logs a second warning and returns false.
			try {
				json = JObject.Parse(jsonText);
			}
			catch (System.Exception exception) {
				Debug.LogWarning(exception.ToString());
			}

			return Load(json);
		}

		/// <summary>
		/// JObject로부터 멤버 변수의 값을 채운다.
		/// </summary>
		public bool Load(JObject json) {
			if (json == null) {
				Debug.LogWarning("InfoDailyMission.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only keys present in the JSON are assigned. Absent keys keep their current values,
			// so call Clear first if a reload must not inherit old data.
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next) {
				if (jToken is JProperty) {
					JProperty prop = jToken as JProperty;
					string name = prop.Name;
					JToken value = prop.Value;
					switch (name) {
						case "idmsn" : idmsn = JsonClassUtil.ToInteger(value); break;
						case "title" : title = JsonClassUtil.ToString(value); break;
						case "description" : description = JsonClassUtil.ToString(value); break;
						case "amt" : amt = JsonClassUtil.ToInteger(value); break;
						case "reward_gold" : reward_gold = JsonClassUtil.ToInteger(value); break;
						case "reward_cash" : reward_cash = JsonClassUtil.ToInteger(value); break;
						case "reward_fp" : reward_fp = JsonClassUtil.ToInteger(value); break;
						case "ccode" : ccode = JsonClassUtil.ToString(value); break;
						// Unknown keys are ignored, so extra columns in the table data do not
						// cause a failure.
						default : break;
					}
				}//if(jToken is JProperty)
			}//for(jToken)
			// This returns true even when no key matched, for example for an empty object.
			return true;
		}

		/// <summary>
		/// InfoDailyMission 개체로부터 JSON 텍스트를 추출한다.
		/// </summary>
		public string Store() {
			return Store(Formatting.None);
		}

		/// <summary>
		/// InfoDailyMission 개체로부터 JSON 텍스트를 추출한다.
		/// </summary>
		public string Store(Formatting formatting) {
			string result = null;
			JObject json = ToJObject();
			if (json != null) {
				result = json.ToString(formatting);
			}//if(json != null)
			return result;
		}

		/// <summary>
		/// 멤버 변수의 값들로 JObject 을 생성한다.
		/// </summary>
		public JObject ToJObject() {
			// A failure while building the object yields null rather than a partial object, and
			// Store then returns null.
			JObject result = null;
			try {
				result = new JObject();
				result.Add("idmsn", idmsn);
				// A null title or description is written as a JSON null value, not left out.
				result.Add("title", title);
				result.Add("description", description);
				result.Add("amt", amt);
				result.Add("reward_gold", reward_gold);
				result.Add("reward_cash", reward_cash);
				result.Add("reward_fp", reward_fp);
				result.Add("ccode", ccode);
			}
			catch {
				return null;
			}
			return result;
		}

		/// <summary>
		/// 값 복제
		/// </summary>
		public bool CopyFrom(object value) {
			// Any other type, including null, returns false without changing this record.
			if (value is InfoDailyMission) {
				return CopyFrom((InfoDailyMission)value);
			} else {
				return false;
			}//if
		}

		/// <summary>
		/// 값 복제
		/// </summary>
		public bool CopyFrom(InfoDailyMission value) {
			if (value == null) {
				return false;
			}//if
			// Strings are assigned by reference; since strings are immutable, the two records
			// cannot affect each other through them.
			idmsn = value.idmsn;
			title = value.title;
			description = value.description;
			amt = value.amt;
			reward_gold = value.reward_gold;
			reward_cash = value.reward_cash;
			reward_fp = value.reward_fp;
			ccode = value.ccode;
			return true;
		}
	#endregion

	}//class
}//namespace
