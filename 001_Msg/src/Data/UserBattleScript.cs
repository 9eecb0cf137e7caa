using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
	/// <summary>
	/// 공격대 전투 스크립트
	/// </summary>
	[Serializable]
    public class UserBattleScript : NullCheck, IJsonClass, IJsonClassMapValue
    {
		/// <summary>
		/// 클래스명 - Migration 에서 클래스 키 식별에 사용되는 값입니다.
		/// </summary>
        public const string ClassName = "UserBattleScript";

		/// <summary>
		/// SN
		/// </summary>
		public int sn;
		/// <summary>
		/// 사용자 번호
		/// </summary>
		public int userSN;
		/// <summary>
		/// 그룹번호
		/// </summary>
		public int groupNum;
		/// <summary>
		/// 클리어 여부
		/// </summary>
		public bool clear;
		/// <summary>
		/// 클리어 시간
		/// </summary>
		public int clearTime;
		
        /// <summary>
        /// 생성자
        /// </summary>
        public UserBattleScript()
        {
            // Starts from zeroed fields and clear = false, so keys missing from the JSON keep
            // these defaults.
            Clear();
        }
        
        /// <summary>
        /// 생성자
        /// </summary>
        public UserBattleScript(int sn, int userSN, int groupNum, bool clear, int clearTime)
        {
            this.sn = sn;
            this.userSN = userSN;
            this.groupNum = groupNum;
            this.clear = clear;
            this.clearTime = clearTime;
        }
        
        /// <summary>
        /// 인스턴스의 클래스명을 반환합니다. - Migration 에서 클래스 키 식별에 사용됩니다.
        /// </summary>
        public string GetClassName()
        {
            return ClassName;
        }
        
		
		/// <summary>
		/// sn 값을 반환합니다.
		/// </summary>
        static public int Get_sn(UserBattleScript value)
        {
            // A null record reads as 0, the same as a cleared field.
            return value != null ? value.sn : 0;
        }
		/// <summary>
		/// userSN 값을 반환합니다.
		/// </summary>
        static public int Get_userSN(UserBattleScript value)
        {
            return value != null ? value.userSN : 0;
        }
		/// <summary>
		/// groupNum 값을 반환합니다.
		/// </summary>
        static public int Get_groupNum(UserBattleScript value)
        {
            return value != null ? value.groupNum : 0;
        }
		/// <summary>
		/// clear 값을 반환합니다.
		/// </summary>
        static public bool Get_clear(UserBattleScript value)
        {
            // A null record reads as false, the same as an uncleared script.
            return value != null ? value.clear : false;
        }
		/// <summary>
		/// clearTime 값을 반환합니다.
		/// </summary>
        static public int Get_clearTime(UserBattleScript value)
        {
            // A null record reads as 0.
            return value != null ? value.clearTime : 0;
        }
		
        /// <summary>
        /// JText 의 Json 문서로 부터 인스턴스를 생성 후 Load 합니다.
        /// </summary>
        static public UserBattleScript Parse(string jsonText)
        {
            // Empty text and "null" give no instance. Malformed JSON still gives a cleared
            // instance, because the Load result is not checked.
            if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
                return null;
            var result = new UserBattleScript();
            result.Load(jsonText);
            return result;
        }
		
        /// <summary>
        /// json 으로 부터 인스턴스를 생성 후 Load 합니다.
        /// </summary>
        static public UserBattleScript Parse(JObject json)
        {
            if ( json == null )
                return null;
            var result = new UserBattleScript();
            result.Load(json);
            return result;
        }
        
		/// <summary>
		/// 클래스 내부 변수를 초기화합니다.
		/// </summary>
		public void Clear()
		{
			// Resets every field to the same values the null-safe getters return.
			this.sn = 0;
			this.userSN = 0;
			this.groupNum = 0;
			this.clear = false;
			this.clearTime = 0;
		}
        
		/// <summary>
		/// 1차 키에 해당하는 Key 값을 반환합니다.
		/// </summary>
		public int GetPK1()
		{
			// groupNum, not sn, is the primary key, and UserBattleScriptMap uses it to key its
			// entries. Changing groupNum on a record already in a map leaves it under its old key.
			return this.groupNum;
		}
		
        /// <summary>
        /// Jtext 문서로 부터 클래스 내부 변수를 로드 합니다.
        /// </summary>
		public bool Load(string jsonText)
		{
		    // The literal "null" is treated as no document and returns false without logging.
		    if ( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				// A parse failure is only logged. The Load(JObject) call below then receives null
				// and returns false.
				Debug.LogWarning(e.ToString());
			}
			return this.Load(json);
		}
		
        /// <summary>
        /// Json 문으로 부터 클래스 내부 변수를 로드 합니다.
        /// </summary>
		public bool Load(JObject json)
		{
			if ( json == null )
			{
				Debug.LogWarning("UserBattleScript.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Fields whose key is absent keep their current value, and unknown keys are ignored.
			var property = json.First;
			while (property != null)
			{
				if (property is JProperty)
				{
					var token = (property as JProperty);
					var key = token.Name;
					var value = token.Value;
					switch (key)
					{
					case "sn":
						this.sn = JsonClassUtil.ToInteger(value);
						break;
					case "userSN":
						this.userSN = JsonClassUtil.ToInteger(value);
						break;
					case "groupNum":
						this.groupNum = JsonClassUtil.ToInteger(value);
						break;
					case "clear":
						// Read through JsonClassUtil.ToBoolean. ToJObject writes this field as
						// "Y"/"N" text, not a JSON boolean, so the two formats have to stay in
						// step.
						this.clear = JsonClassUtil.ToBoolean(value);
						break;
					case "clearTime":
						// clearTime is read with ToTimestamp, not ToInteger, and so may be
						// converted from a different JSON form than the plain int that ToJObject
						// writes.
						this.clearTime = JsonClassUtil.ToTimestamp(value);
						break;
					}
				}
				property = property.Next;
			}
			return true;
		}


		/// <summary>
		/// 내부변수를 Json 문서로 변환합니다.
		/// </summary>
		public string Store()
		{
			return Store(Formatting.None);
		}
		

		/// <summary>
		/// 내부변수를 Json 문서로 변환합니다.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			var json = this.ToJObject();
			if ( json != null )
			{
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}
		

		/// <summary>
		/// 내부변수를 Json 오브젝트로 변환합니다.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("sn", this.sn);
				json.Add("userSN", this.userSN);
				json.Add("groupNum", this.groupNum);
				// clear is stored as the string "Y" or "N", not as a JSON boolean.
				json.Add("clear", this.clear ? "Y" : "N");
				json.Add("clearTime", this.clearTime);
			}
			catch
			{
				// Any failure while building the object makes the result null, and Store then
				// returns null.
				return null;
			}
			return json;
		}


        /// <summary>
        /// object 를 복사해줍니다.
        /// </summary>
        public bool CopyFrom(object value)
        {
            // Any other type returns false and leaves this instance untouched.
            if ( value is UserBattleScript )
                return this.CopyFrom((UserBattleScript)value);
            return false;
        }

		/// <summary>
		/// 내부변수를 복사해줍니다.
		/// </summary>
		public bool CopyFrom(UserBattleScript value)
		{
			if (value == null)
				return false;

			// Copies every field, including the key field groupNum.
			this.sn = value.sn;
			this.userSN = value.userSN;
			this.groupNum = value.groupNum;
			this.clear = value.clear;
			this.clearTime = value.clearTime;

			return true;
		}

    }
}
