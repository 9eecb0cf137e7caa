using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Data
{
    /// <summary>
	/// 업적 변동사항을 정의한 클래스
    ///  Achieve.xsd에 정의된 AchieveData 대응
	/// </summary>
	[Serializable]
    public class AchieveData : NullCheck, IJsonClass, IJsonClassMapValue
    {
		/// <summary>
		/// 클래스 식별이름
		/// </summary>
        public const string ClassName = "AchieveData";


		/// <summary>
		/// 업적 식별값
		/// </summary>
        public int iasn;
		/// <summary>
		/// 업적 진행횟수
		/// </summary>
        public int cnt;
		/// <summary>
		/// 기존 업적 포인트
		/// </summary>
        public int d_apt;
		/// <summary>
		/// 변경된 업적 포인트
		/// </summary>
        public int c_apt;
		/// <summary>
		/// 업적 진행 상태 Y -완료 /N - 미완료
		/// </summary>
        public string is_clear;


        /// <summary>
        /// 생성자
        /// </summary>
        public AchieveData()
        {
            this.Clear();
        }


		/// <summary>         
		/// 생성자          
		/// </summary>         
		/// <param name="iasn">업적 식별값</param>         
		/// <param name="cnt">업적 진행횟수</param>         
		/// <param name="d_apt">기존 업적 포인트</param>         
		/// <param name="c_apt">변경된 업적 포인트</param>         
		/// <param name="is_clear">업적 진행 상태 Y -완료 /N - 미완료</param>   
        public AchieveData(int iasn, int cnt, int d_apt, int c_apt, string is_clear)
        {
            // Unlike the default constructor, this one does not call Clear; every field is set
            // directly from the arguments.
            this.iasn = iasn;
            this.cnt = cnt;
            this.d_apt = d_apt;
            this.c_apt = c_apt;
            this.is_clear = is_clear;
        }


        /// <summary>
        /// 클래스 이름(식별자)를 반환한다. (IJsonClass.GetClassName)
        /// </summary>
        public string GetClassName()
        {                        
            return ClassName;
        }


        /// <summary>
        /// 데이터의 iasn속성을 반환한다.
        /// </summary>
        public static int Get_iasn(AchieveData value)
        {
            // The static getters return 0 or null for a null record, so callers cannot tell a
            // missing record from zero values.
            return value != null ? value.iasn : default(int);
        }        


        /// <summary>
        /// 데이터의 cnt속성을 반환한다.
        /// </summary>
        public static int Get_cnt(AchieveData value)
        {
            return value != null ? value.cnt : default(int);
        }        


        /// <summary>
        /// 데이터의 d_apt속성을 반환한다.
        /// </summary>
        public static int Get_d_apt(AchieveData value)
        {
            return value != null ? value.d_apt : default(int);
        }        


        /// <summary>
        /// 데이터의 c_apt속성을 반환한다.
        /// </summary>
        public static int Get_c_apt(AchieveData value)
        {
            return value != null ? value.c_apt : default(int);
        }        


        /// <summary>
        /// 데이터의 is_clear속성을 반환한다.
        /// </summary>
        public static string Get_is_clear(AchieveData value)
        {
            return value != null ? value.is_clear : default(string);
        }        


        /// <summary>
        /// Json 텍스트를 분석하여 인스턴스를 생성한다.(IJsonClass.Parse)
        /// </summary>
        public static AchieveData Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText)) return null;
            if (jsonText == "null") return null;

            // The instance is returned even when Load fails, so malformed text gives a default
            // record with iasn 0 rather than null.
            AchieveData instance = new AchieveData();
            instance.Load(jsonText);

            return instance;
        }


        /// <summary>
        /// JSON 객체를 분석하여 인스턴스를 생성한다.(IJsonClass.Parse)
        /// </summary>
        public static AchieveData Parse(JObject json)
        {
            if (json == null) return null;

            AchieveData instance = new AchieveData();
            instance.Load(json);

            return instance;
        }


        /// <summary>
        /// 모든 멤버변수를 기본값으로 초기화 한다.(IJsonClass.Clear)
        /// </summary>
        public void Clear()
        {            
            this.iasn = 0;
            this.cnt = 0;
            this.d_apt = 0;
            this.c_apt = 0;
            // is_clear resets to null, not "N", so a cleared record is neither complete nor
            // incomplete by that flag.
            this.is_clear = null;
            
        }


        /// <summary>
        /// 고유번호를 반환한다.(IJsonClassMapValue.GetPK1)
        /// </summary>
        public int GetPK1()
        {
            // iasn is the key that AchieveDataMap stores this record under.
            return this.iasn;
        }


        /// <summary>
        /// Json을 읽어 멤버변수를 갱신한다.(IJsonClass.Load)
        /// </summary>
        public bool Load(string jsonText)
        {
            //
            // Syntax Check
            //
            if (string.IsNullOrEmpty(jsonText)) return false;
            if (jsonText == "null") return false;


            //
            // Parsing & Building Json Object
            //
            JObject json = null;

            try
            {                
                // A parse failure is only logged, then json stays null and the null check in
                // Load(JObject) returns false.
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }


            return Load(json);
        }


        /// <summary>
        /// JSON객체를 읽어 멤버변수를 갱신한다.(IJsonClass.Load)
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AchieveData.Load : Cannot load JObject(null)!");
                return false;
            }


            // Fields are filled in place without clearing first, so fields missing from the JSON
            // keep their current values and unknown names are ignored.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if (!(jToken is JProperty)) continue;				

				JProperty jPropertyInfo = jToken as JProperty;
                string name = jPropertyInfo.Name;
				JToken jTokenValue = jPropertyInfo.Value;				

                switch (name)
                {
                    // If a name repeats, the last occurrence wins because each assignment
                    // overwrites the one before.
                    case "iasn": this.iasn = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "cnt": this.cnt = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "d_apt": this.d_apt = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "c_apt": this.c_apt = JsonClassUtil.ToInteger(jTokenValue); break;
                    case "is_clear": this.is_clear = JsonClassUtil.ToString(jTokenValue); break;
                   
                }
            }


            return true;
        }


        /// <summary>
        /// 지정한 변수를 JSON텍스트 형태로 변환한다.(Without format)(IJsonClass.Store)
        /// </summary>
        public string Store()
        {
            return Store(Formatting.None);
        }


        /// <summary>
        /// 지정한 변수를 JSON텍스트 형태로 변환한다.(IJsonClass.Store)
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;

			JObject jObject = this.ToJObject();
			if (jObject != null)
			{
				jsonText = jObject.ToString(formatting);
			}

            return jsonText;
        }


        /// <summary>
        /// JSON 객체를 생성하여 반환한다.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jObject = null;
			
			try
			{
				jObject = new JObject();
				jObject.Add("iasn", this.iasn);
				jObject.Add("cnt", this.cnt);
				jObject.Add("d_apt", this.d_apt);
				jObject.Add("c_apt", this.c_apt);
				// A null is_clear is written as a JSON null value, and the key is still present.
				jObject.Add("is_clear", this.is_clear);
				
			}
			catch
			{
				return null;
			}           

            return jObject;            
        }


        /// <summary>
        /// 지정한 인스턴스 값으로 멤버변수를 초기화한다.
        /// </summary>
        public bool CopyFrom(object value)
        {
            // Any other type, including null, returns false and leaves the fields unchanged.
            if (value is AchieveData)
            {
                return CopyFrom((AchieveData)value);
            }

            return false;
        }


        /// <summary>
        /// 지정한 인스턴스 값으로 멤버변수를 초기화한다.
        /// </summary>
        public bool CopyFrom(AchieveData value)
        {
            if (value == null) return false;			

			// The string is copied by reference; every other field is a value copy.
			this.iasn = value.iasn;
			this.cnt = value.cnt;
			this.d_apt = value.d_apt;
			this.c_apt = value.c_apt;
			this.is_clear = value.is_clear;
			
            return true;
        }


      
	} // The end of class

} // The end of namespace
