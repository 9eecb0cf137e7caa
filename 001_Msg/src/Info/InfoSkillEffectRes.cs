using System;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SecureTypeForUnity;

namespace Info
{
    /// <summary>
    /// Information type class of the table 'SkillEffectResist'.
    /// 
    /// <summary lang="ko">
    /// 'SkillEffectResist' 테이블의 정보 형식 클래스.
    /// </summary>
    [System.Serializable]
    public class InfoSkillEffectRes : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary lang="en">
        /// This class name.
        /// </summary>
        /// 
        /// <summary lang="ko">
        /// 본 클래스 이름.
        /// </summary>
        public const string ClassName = "InfoSkillEffectRes";

        /// <remarks>
        /// This value is non-negative.
        /// 
        /// 본 값은 0 이상.
        /// </remarks>
        [SerializeField]
        private SecureInt m_isersn;

        /// <remarks>
        /// 캐릭터 일련번호
        /// 
        /// This value is non-negative.
        /// </remarks>
        [SerializeField]
        private SecureInt m_icsn;

        /// <remarks>
        /// Default:0
        /// </remarks>
        [SerializeField]
        private SecureInt m_isesn;

        /// <remarks>
        /// Default:0
        /// </remarks>
        [SerializeField]
        private SecureInt m_resist_ratio;

        /// <summary lang="en">
        /// Default constructor.
        /// </summary>
        /// 
        /// <summary lang="ko">
        /// 기본 생성자.
        /// </summary>
        public InfoSkillEffectRes()
        {
            // Runs Clear so every Secure backing field starts with a default value.
            Clear();
        }

        /// <summary lang="en">
        /// Constructor with specified values.
        /// </summary>
        /// <param name="isersn"></param>
        /// <param name="icsn">캐릭터 일련번호</param>
        /// <param name="isesn">Default:0</param>
        /// <param name="resist_ratio">Default:0</param>
        ///
        /// <summary lang="ko">
        /// 명시된 값으로 초기화하는 생성자.
        /// </summary>
        /// <param name="isersn"></param>
        /// <param name="icsn">캐릭터 일련번호</param>
        /// <param name="isesn">Default:0</param>
        /// <param name="resist_ratio">Default:0</param>
        public InfoSkillEffectRes(int isersn, int icsn, Battle.SkillEffectType isesn, int resist_ratio)
        {
            // Assigned through the properties so each value ends up in its SecureInt field.
            this.isersn = isersn;
            this.icsn = icsn;
            this.isesn = isesn;
            this.resist_ratio = resist_ratio;
        }

        /// <summary lang="en">
        /// Interface 'IJsonClass' implementation.
        /// </summary>
        /// 
        /// <summary lang="ko">
        /// 'IJsonClass' 인터페이스 확장.
        /// </summary>
        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// [DB:INT]
        /// </summary>
        /// 
        /// <remarks>
        /// This value is non-negative.
        /// </remarks>
        public int isersn
        {
            get { return m_isersn; }
            set { m_isersn = value; }
        }

        /// <summary>
        /// 캐릭터 일련번호<br />
        /// 
        /// [DB:INT]
        /// </summary>
        /// 
        /// <remarks>
        /// This value is non-negative.
        /// </remarks>
        public int icsn
        {
            get { return m_icsn; }
            set { m_icsn = value; }
        }

        /// <summary>
        /// [DB:INT]
        /// </summary>
        /// 
        /// <remarks>
        /// Default:0
        /// </remarks>
        public Battle.SkillEffectType isesn
        {
            // isesn holds a SkillEffectType kept as an int; any int from JSON is accepted as is.
            get { return (Battle.SkillEffectType)(int)m_isesn; }
            set { m_isesn = (int)value; }
        }

        /// <summary>
        /// [DB:INT]
        /// </summary>
        /// 
        /// <remarks>
        /// Default:0
        /// </remarks>
        public int resist_ratio
        {
            get { return m_resist_ratio; }
            set { m_resist_ratio = value; }
        }

        /// <summary lang="en">
        /// Returns the 'isersn' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'isersn' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'isersn' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'isersn' 값.</returns>
        public static int Get_isersn(InfoSkillEffectRes value) { return (value != null) ? value.isersn : 0; }

        /// <summary lang="en">
        /// Returns the 'icsn' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'icsn' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'icsn' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'icsn' 값.</returns>
        public static int Get_icsn(InfoSkillEffectRes value) { return (value != null) ? value.icsn : 0; }

        /// <summary lang="en">
        /// Returns the 'isesn' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'isesn' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'isesn' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'isesn' 값.</returns>
        public static Battle.SkillEffectType Get_isesn(InfoSkillEffectRes value) { return (value != null) ? value.isesn : Battle.SkillEffectType.None; }

        /// <summary lang="en">
        /// Returns the 'resist_ratio' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'resist_ratio' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'resist_ratio' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'resist_ratio' 값.</returns>
        public static int Get_resist_ratio(InfoSkillEffectRes value) { return (value != null) ? value.resist_ratio : 0; }

        /// <summary lang="en">
        /// Parses a 'InfoSkillEffectRes' instance from the specified JSON text.
        /// </summary>
        /// <param name="jsonText">The JSON text.</param>
        /// <returns>InfoSkillEffectRes instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 JSON 문자열부터 'InfoSkillEffectRes' 객체를 파싱한다.
        /// </summary>
        /// <param name="jsonText">JSON 문자열.</param>
        /// <returns>InfoSkillEffectRes 객체.</returns>
        public static InfoSkillEffectRes Parse(string jsonText)
        {
            // Empty text or the literal "null" gives null; other text always gives an instance,
            // holding defaults if parsing fails.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            InfoSkillEffectRes result = new InfoSkillEffectRes();
            result.Load(jsonText);
            return result;
        }

        /// <summary lang="en">
        /// Parses a 'InfoSkillEffectRes' instance from the specified JSON object.
        /// </summary>
        /// <param name="json">The JSON object.</param>
        /// <returns>InfoSkillEffectRes instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 JSON 객체부터 'InfoSkillEffectRes' 객체를 파싱한다.
        /// </summary>
        /// <param name="jsonText">JSON 객체.</param>
        /// <returns>InfoSkillEffectRes 객체.</returns>
        public static InfoSkillEffectRes Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            // Load's result is ignored, so an object with no known properties comes back with
            // isersn 0.
            InfoSkillEffectRes result = new InfoSkillEffectRes();
            result.Load(json);
            return result;
        }

        /// <remarks>
        /// Initialize all fields with default values.
        /// </remarks>
        public void Clear()
        {
            isersn = 0;
            icsn = 0;
            isesn = Battle.SkillEffectType.None;
            resist_ratio = 0;
        }

        /// <summary>
        /// The map key is isersn alone, so two records for the same icsn and isesn with different
        /// isersn stay separate.
        /// </summary>
        public int GetPK1()
        {
            return isersn;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            // On a parse error json stays null and the call below logs a second warning and
            // returns false.
            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            return Load(json);
        }

        /// <summary>
        /// Loads all records, which are stored in a JSON object instance.
        /// </summary>
        /// <param name="jObject">JSON object instance.</param>
        public bool Load(JObject json)
        {
            // Only properties that are present are applied; the rest keep their current values.
            if (json == null)
            {
                Debug.LogWarning("InfoSkillEffectRes.Load : Cannot load JObject(null)!");
                return false;
            }

            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if (jToken is JProperty)
                {
                    JProperty property = jToken as JProperty;
                    string name = property.Name;
                    JToken value = property.Value;
                    switch (name)
                    {
                        case "isersn":
                            this.isersn = JsonClassUtil.ToInteger(value);
                            break;
                        case "icsn":
                            this.icsn = JsonClassUtil.ToInteger(value);
                            break;
                        case "isesn":
                            this.isesn = (Battle.SkillEffectType)JsonClassUtil.ToInteger(value);
                            break;
                        case "resist_ratio":
                            this.resist_ratio = JsonClassUtil.ToInteger(value);
                            break;
                        // Unknown property names are ignored.
                        default:
                            // DO NOTHING!!
                            break;
                    }
                }
            }
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject jObject = ToJObject();
            if (jObject != null)
            {
                jsonText = jObject.ToString(formatting);
            }
            return jsonText;
        }

        /// <summary lang="en">
        /// Returns the JSON expression of this 'InfoSkillEffectRes'.
        /// </summary>
        /// <returns>JSON expression of this 'InfoSkillEffectRes'.</returns>
        /// 
        /// <summary lang="ko">
        /// 이 'InfoSkillEffectRes'의 JSON 표현을 리턴한다.
        /// </summary>
        /// <returns>이 'InfoSkillEffectRes'의 JSON 표현.</returns>
        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();

                json.Add("isersn", isersn);
                json.Add("icsn", icsn);
                // The enum is written as its int so Load's integer cast reads it back.
                json.Add("isesn", (int)isesn);
                json.Add("resist_ratio", resist_ratio);
            }
            catch
            {
                // Any failure while building gives null, and Store then returns null.
                return null;
            }
            return json;
        }

        /// <summary>
        /// Returns false when value is null or of another type.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is InfoSkillEffectRes)
            {
                return CopyFrom((InfoSkillEffectRes)value);
            }
            return false;
        }

        public bool CopyFrom(InfoSkillEffectRes value)
        {
            if (value == null)
            {
                return false;
            }

            // The key is copied along with the data; in a map merge the source key matches, so the
            // entry stays under the right key.
            isersn = value.isersn;
            icsn = value.icsn;
            isesn = value.isesn;
            resist_ratio = value.resist_ratio;
            return true;
        }
    }
}
