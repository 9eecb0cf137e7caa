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
	public class InfoDeckRank : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// 클래스 이름
		/// </summary>
		public const string ClassName = "InfoDeckRank";

		#region attribute details
		public int level;
		
		public int rank01;
		
		public int rank02;
		
		public int rank03;
		
		public int rank04;
		
		public int rank05;
		#endregion attribute details


		public InfoDeckRank()
		{
			Clear();
		}

		public InfoDeckRank(int level, int rank01, int rank02, int rank03, int rank04, int rank05)
		{
			this.level = level;
			this.rank01 = rank01;
			this.rank02 = rank02;
			this.rank03 = rank03;
			this.rank04 = rank04;
			this.rank05 = rank05;
		}

		/// <summary>
		/// 클래스 이름을 반환한다
		/// </summary>
		public string GetClassName() {
			return ClassName;
		}

	#region Static EntityList methods 

		/// <summary>
		/// InfoDeckRank 에서 level 값을 반환한다
		/// </summary>
		public static int Get_level(InfoDeckRank value) {
			return value != null ? value.level : 0;
		}

		/// <summary>
		/// InfoDeckRank 에서 rank01 값을 반환한다
		/// </summary>
		public static int Get_rank01(InfoDeckRank value) {
			return value != null ? value.rank01 : 0;
		}

		/// <summary>
		/// InfoDeckRank 에서 rank02 값을 반환한다
		/// </summary>
		public static int Get_rank02(InfoDeckRank value) {
			return value != null ? value.rank02 : 0;
		}

		/// <summary>
		/// InfoDeckRank 에서 rank03 값을 반환한다
		/// </summary>
		public static int Get_rank03(InfoDeckRank value) {
			return value != null ? value.rank03 : 0;
		}

		/// <summary>
		/// InfoDeckRank 에서 rank04 값을 반환한다
		/// </summary>
		public static int Get_rank04(InfoDeckRank value) {
			return value != null ? value.rank04 : 0;
		}

		/// <summary>
		/// InfoDeckRank 에서 rank05 값을 반환한다
		/// </summary>
		public static int Get_rank05(InfoDeckRank value) {
			return value != null ? value.rank05 : 0;
		}
	#endregion

	#region Static Parse methods 
		/// <summary>
		/// JSON 텍스트로부터 InfoDeckRank 개체를 생성한다.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns>Success to load then return entity, Failed then return null.</returns>
		public static InfoDeckRank Parse(string jsonText) {
			// The literal text "null" is treated like an empty input, so a serialized null record
			// parses to no entity.
			if (string.IsNullOrEmpty(jsonText) ||  jsonText == "null") {
				return null; // null entity
			}

			// An entity is returned even when the text fails to load, so a non-null result does
			// not prove the JSON was valid.
			InfoDeckRank entity = new InfoDeckRank();
			entity.Load(jsonText);
			return entity;
		}

		/// <summary>
		/// JObject로부터 InfoDeckRank 개체를 생성한다.
		/// </summary>
		/// <param name="json"></param>
		/// <returns>Success to load then return entity, Failed then return null.</returns>
		public static InfoDeckRank Parse(JObject json) {
			if (json == null) {
				return null; // null entity
			}

			InfoDeckRank entity = new InfoDeckRank();
			entity.Load(json);
			return entity;
		}
		#endregion Static Parse methods
		
	#region Base Methods

		/// <summary>
		/// 멤버 변수값들을 초기화한다.
		/// </summary>
		public void Clear() {
			level = 0;
			rank01 = 0;
			rank02 = 0;
			rank03 = 0;
			rank04 = 0;
			rank05 = 0;
		}

		/// <summary>
		/// 기본키 속성값을 반환한다
		/// </summary>
		public int GetPK1() {
			return level;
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
				Debug.LogWarning("InfoDeckRank.Load : Cannot load JObject(null)!");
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
						case "level" : level = JsonClassUtil.ToInteger(value); break;
						case "rank01" : rank01 = JsonClassUtil.ToInteger(value); break;
						case "rank02" : rank02 = JsonClassUtil.ToInteger(value); break;
						case "rank03" : rank03 = JsonClassUtil.ToInteger(value); break;
						case "rank04" : rank04 = JsonClassUtil.ToInteger(value); break;
						case "rank05" : rank05 = JsonClassUtil.ToInteger(value); break;
						// Unknown keys are ignored, so extra columns in the table data do not
						// cause a failure.
						default : break;
					}
				}//if(jToken is JProperty)
			}//for(jToken)
			return true;
		}

		/// <summary>
		/// InfoDeckRank 개체로부터 JSON 텍스트를 추출한다.
		/// </summary>
		public string Store() {
			return Store(Formatting.None);
		}

		/// <summary>
		/// InfoDeckRank 개체로부터 JSON 텍스트를 추출한다.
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
				result.Add("level", level);
				result.Add("rank01", rank01);
				result.Add("rank02", rank02);
				result.Add("rank03", rank03);
				result.Add("rank04", rank04);
				result.Add("rank05", rank05);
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
			if (value is InfoDeckRank) {
				return CopyFrom((InfoDeckRank)value);
			} else {
				return false;
			}//if
		}

		/// <summary>
		/// 값 복제
		/// </summary>
		public bool CopyFrom(InfoDeckRank value) {
			if (value == null) {
				return false;
			}//if
			level = value.level;
			rank01 = value.rank01;
			rank02 = value.rank02;
			rank03 = value.rank03;
			rank04 = value.rank04;
			rank05 = value.rank05;
			return true;
		}
	#endregion

	}//class
}//namespace
