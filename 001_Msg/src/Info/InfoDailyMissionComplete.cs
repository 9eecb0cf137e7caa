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
	public class InfoDailyMissionComplete : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// 클래스 이름
		/// </summary>
		public const string ClassName = "InfoDailyMissionComplete";

		#region attribute details
		public int weekday;
		
		public int reward_gold;
		
		public int reward_cash;
		
		public int reward_iisn;
		
		public int reward_iisn_cnt;
		
		public int reward_icsn1;
		
		public int reward_icsn_lv1;
		
		public int reward_icsn2;

		public int reward_icsn_lv2;
		#endregion attribute details


		public InfoDailyMissionComplete()
		{
			Clear();
		}

		public InfoDailyMissionComplete(int weekday, int reward_gold, int reward_cash, int reward_iisn, int reward_iisn_cnt, int reward_icsn1, int reward_icsn_lv1, int reward_icsn2, int reward_icsn_lv2)
		{
			this.weekday = weekday;
			this.reward_gold = reward_gold;
			this.reward_cash = reward_cash;
			this.reward_iisn = reward_iisn;
			this.reward_iisn_cnt = reward_iisn_cnt;
			this.reward_icsn1 = reward_icsn1;
			this.reward_icsn_lv1 = reward_icsn_lv1;
			this.reward_icsn2 = reward_icsn2;
			this.reward_icsn_lv2 = reward_icsn_lv2;
		}

		/// <summary>
		/// 클래스 이름을 반환한다
		/// </summary>
		public string GetClassName() {
			return ClassName;
		}

	#region Static EntityList methods 

		/// <summary>
		/// InfoDailyMissionComplete 에서 weekday 값을 반환한다
		/// </summary>
		public static int Get_weekday(InfoDailyMissionComplete value) {
			return value != null ? value.weekday : 0;
		}

		/// <summary>
		/// InfoDailyMissionComplete 에서 reward_gold 값을 반환한다
		/// </summary>
		public static int Get_reward_gold(InfoDailyMissionComplete value) {
			return value != null ? value.reward_gold : 0;
		}

		/// <summary>
		/// InfoDailyMissionComplete 에서 reward_cash 값을 반환한다
		/// </summary>
		public static int Get_reward_cash(InfoDailyMissionComplete value) {
			return value != null ? value.reward_cash : 0;
		}

		/// <summary>
		/// InfoDailyMissionComplete 에서 reward_iisn 값을 반환한다
		/// </summary>
		public static int Get_reward_iisn(InfoDailyMissionComplete value) {
			return value != null ? value.reward_iisn : 0;
		}

		/// <summary>
		/// InfoDailyMissionComplete 에서 reward_iisn_cnt 값을 반환한다
		/// </summary>
		public static int Get_reward_iisn_cnt(InfoDailyMissionComplete value) {
			return value != null ? value.reward_iisn_cnt : 0;
		}

		/// <summary>
		/// InfoDailyMissionComplete 에서 reward_icsn1 값을 반환한다
		/// </summary>
		public static int Get_reward_icsn1(InfoDailyMissionComplete value) {
			return value != null ? value.reward_icsn1 : 0;
		}

		/// <summary>
		/// InfoDailyMissionComplete 에서 reward_icsn_lv1 값을 반환한다
		/// </summary>
		public static int Get_reward_icsn_lv1(InfoDailyMissionComplete value) {
			return value != null ? value.reward_icsn_lv1 : 0;
		}

		/// <summary>
		/// InfoDailyMissionComplete 에서 reward_icsn2 값을 반환한다
		/// </summary>
		public static int Get_reward_icsn2(InfoDailyMissionComplete value) {
			return value != null ? value.reward_icsn2 : 0;
		}

		/// <summary>
		/// InfoDailyMissionComplete 에서 reward_icsn_lv2 값을 반환한다
		/// </summary>
		public static int Get_reward_icsn_lv2(InfoDailyMissionComplete value) {
			return value != null ? value.reward_icsn_lv2 : 0;
		}
	#endregion

	#region Static Parse methods 
		/// <summary>
		/// JSON 텍스트로부터 InfoDailyMissionComplete 개체를 생성한다.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns>Success to load then return entity, Failed then return null.</returns>
		public static InfoDailyMissionComplete Parse(string jsonText) {
			// The literal text "null" is treated like an empty input, so a serialized null record
			// parses to no entity.
			if (string.IsNullOrEmpty(jsonText) ||  jsonText == "null") {
				return null; // null entity
			}

			// An entity is returned even when the text fails to load, so a non-null result does
			// not prove the JSON was valid.
			InfoDailyMissionComplete entity = new InfoDailyMissionComplete();
			entity.Load(jsonText);
			return entity;
		}

		/// <summary>
		/// JObject로부터 InfoDailyMissionComplete 개체를 생성한다.
		/// </summary>
		/// <param name="json"></param>
		/// <returns>Success to load then return entity, Failed then return null.</returns>
		public static InfoDailyMissionComplete Parse(JObject json) {
			if (json == null) {
				return null; // null entity
			}

			InfoDailyMissionComplete entity = new InfoDailyMissionComplete();
			entity.Load(json);
			return entity;
		}
		#endregion Static Parse methods
		
	#region Base Methods

		/// <summary>
		/// 멤버 변수값들을 초기화한다.
		/// </summary>
		public void Clear() {
			weekday = 0;
			reward_gold = 0;
			reward_cash = 0;
			reward_iisn = 0;
			reward_iisn_cnt = 0;
			reward_icsn1 = 0;
			reward_icsn_lv1 = 0;
			reward_icsn2 = 0;
			reward_icsn_lv2 = 0;
		}

		/// <summary>
		/// 기본키 속성값을 반환한다
		/// </summary>
		public int GetPK1() {
			return weekday;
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
				Debug.LogWarning("InfoDailyMissionComplete.Load : Cannot load JObject(null)!");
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
						case "weekday" : weekday = JsonClassUtil.ToInteger(value); break;
						case "reward_gold" : reward_gold = JsonClassUtil.ToInteger(value); break;
						case "reward_cash" : reward_cash = JsonClassUtil.ToInteger(value); break;
						case "reward_iisn" : reward_iisn = JsonClassUtil.ToInteger(value); break;
						case "reward_iisn_cnt" : reward_iisn_cnt = JsonClassUtil.ToInteger(value); break;
						case "reward_icsn1" : reward_icsn1 = JsonClassUtil.ToInteger(value); break;
						case "reward_icsn_lv1" : reward_icsn_lv1 = JsonClassUtil.ToInteger(value); break;
						case "reward_icsn2" : reward_icsn2 = JsonClassUtil.ToInteger(value); break;
						case "reward_icsn_lv2" : reward_icsn_lv2 = JsonClassUtil.ToInteger(value); break;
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
		/// InfoDailyMissionComplete 개체로부터 JSON 텍스트를 추출한다.
		/// </summary>
		public string Store() {
			return Store(Formatting.None);
		}

		/// <summary>
		/// InfoDailyMissionComplete 개체로부터 JSON 텍스트를 추출한다.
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
				result.Add("weekday", weekday);
				result.Add("reward_gold", reward_gold);
				result.Add("reward_cash", reward_cash);
				result.Add("reward_iisn", reward_iisn);
				result.Add("reward_iisn_cnt", reward_iisn_cnt);
				result.Add("reward_icsn1", reward_icsn1);
				result.Add("reward_icsn_lv1", reward_icsn_lv1);
				result.Add("reward_icsn2", reward_icsn2);
				result.Add("reward_icsn_lv2", reward_icsn_lv2);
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
			if (value is InfoDailyMissionComplete) {
				return CopyFrom((InfoDailyMissionComplete)value);
			} else {
				return false;
			}//if
		}

		/// <summary>
		/// 값 복제
		/// </summary>
		public bool CopyFrom(InfoDailyMissionComplete value) {
			if (value == null) {
				return false;
			}//if
			// Every field is an int, so this is a full value copy and the two records stay
			// independent.
			weekday = value.weekday;
			reward_gold = value.reward_gold;
			reward_cash = value.reward_cash;
			reward_iisn = value.reward_iisn;
			reward_iisn_cnt = value.reward_iisn_cnt;
			reward_icsn1 = value.reward_icsn1;
			reward_icsn_lv1 = value.reward_icsn_lv1;
			reward_icsn2 = value.reward_icsn2;
			reward_icsn_lv2 = value.reward_icsn_lv2;
			return true;
		}
	#endregion

	}//class
}//namespace
