using System;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SecureTypeForUnity;

namespace Info
{
    /// <summary>
    /// Information type class of the table 'SkillEffectInfo'.
    /// 
    /// <summary lang="ko">
    /// 'SkillEffectInfo' 테이블의 정보 형식 클래스.
    /// </summary>
    [System.Serializable]
    public class InfoSkillEffect : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary lang="en">
        /// This class name.
        /// </summary>
        /// 
        /// <summary lang="ko">
        /// 본 클래스 이름.
        /// </summary>
        public const string ClassName = "InfoSkillEffect";

        /// <remarks>
        /// This value is non-negative.
        /// 
        /// 본 값은 0 이상.
        /// </remarks>
        [SerializeField]
        private SecureInt m_sn;

        /// <remarks>
        /// DB:TEXT[Nullable]
        /// </remarks>
        public string description;

        /// <remarks>
        /// DB:TEXT[Nullable]
        /// </remarks>
        public string buffText;

        /// <remarks>
        /// 스킬 효과의 타입
        /// </remarks>
        [SerializeField]
        private SecureInt m_skillEffect;

        /// <remarks>
        /// 어느 능력치에 영향을 줄 것인지 (skillEffect == ADD_ATTR_PER)
        /// </remarks>
        [SerializeField]
        private SecureInt m_attributeType;

        /// <remarks>
        /// 버프/디버프 효과로써 구분해야 하는지
        /// </remarks>
        [SerializeField]
        private SecureBool m_buffEffect;

        /// <remarks>
        /// 스킬이 활성화 될 확률
        /// </remarks>
        public GrowthValue activate_ratio_growth;

        /// <remarks>
        /// 효과를 발휘하는 시간이 특정 Turn인지, 영구적인지
        /// </remarks>
        [SerializeField]
        private SecureInt m_effectTimeType;

        /// <remarks>
        /// 스킬 사용 전/후에 효과를 부여할 것인지
        /// </remarks>
        [SerializeField]
        private SecureInt m_applyType;

        /// <remarks>
        /// 스킬 효과의 지속 Turn
        /// </remarks>
        public GrowthValue effect_turn_cnt_growth;

        /// <remarks>
        /// 효과를 받는 대상
        /// </remarks>
        [SerializeField]
        private SecureInt m_targetType;

        /// <remarks>
        /// 스킬 효과 값 계수
        /// </remarks>
        public GrowthValue effect_value_growth;

        /// <remarks>
        /// 스킬 효과 값 배율
        /// </remarks>
        public GrowthValue effect_ratio_growth;

        /// <summary lang="en">
        /// Default constructor.
        /// </summary>
        /// 
        /// <summary lang="ko">
        /// 기본 생성자.
        /// </summary>
        public InfoSkillEffect()
        {
            // Clear sets every field through its property, so the Secure fields start holding
            // defaults instead of being left unset.
            Clear();
        }

        /// <summary lang="en">
        /// Constructor with specified values.
        /// </summary>
        /// <param name="sn">스킬 일련번호 (Primary Key)</param>
        /// <param name="description">스킬 효과 설명</param>
        /// <param name="buffText">효과적용 UI text</param>
        /// <param name="skillEffect">스킬 효과의 타입</param>
        /// <param name="attributeType">어느 능력치에 영향을 줄 것인지 (skillEffect == ADD_ATTR_PER)</param>
        /// <param name="buffEffect">버프/디버프 효과로써 구분해야 하는지</param>
        /// <param name="activate_ratio_growth">스킬이 활성화 될 확률</param>
        /// <param name="effectTimeType">효과를 발휘하는 시간이 특정 Turn인지, 영구적인지</param>
        /// <param name="applyType">스킬 사용 전/후에 효과를 부여할 것인지</param>
        /// <param name="effect_turn_cnt_growth">스킬 효과의 지속 Turn</param>
        /// <param name="targetType">효과를 받는 대상</param>
        /// <param name="effect_value_growth">스킬 효과 값 계수</param>
        /// <param name="effect_ratio_growth">스킬 효과 값 배율</param>
        ///
        /// <summary lang="ko">
        /// 명시된 값으로 초기화하는 생성자.
        /// </summary>
        /// <param name="sn">스킬 일련번호 (Primary Key)</param>
        /// <param name="description">스킬 효과 설명</param>
        /// <param name="buffText">효과적용 UI text</param>
        /// <param name="skillEffect">스킬 효과의 타입</param>
        /// <param name="attributeType">어느 능력치에 영향을 줄 것인지 (skillEffect == ADD_ATTR_PER)</param>
        /// <param name="buffEffect">버프/디버프 효과로써 구분해야 하는지</param>
        /// <param name="activate_ratio_growth">스킬이 활성화 될 확률</param>
        /// <param name="effectTimeType">효과를 발휘하는 시간이 특정 Turn인지, 영구적인지</param>
        /// <param name="applyType">스킬 사용 전/후에 효과를 부여할 것인지</param>
        /// <param name="effect_turn_cnt_growth">스킬 효과의 지속 Turn</param>
        /// <param name="targetType">효과를 받는 대상</param>
        /// <param name="effect_value_growth">스킬 효과 값 계수</param>
        /// <param name="effect_ratio_growth">스킬 효과 값 배율</param>
        public InfoSkillEffect(int sn, string description, string buffText, Battle.SkillEffectType skillEffect, AttrType attributeType, bool buffEffect, GrowthValue activate_ratio_growth, Battle.SkillEffectTimeType effectTimeType, Battle.EffectApplyType applyType, GrowthValue effect_turn_cnt_growth, Battle.SkillEffectTargetType targetType, GrowthValue effect_value_growth, GrowthValue effect_ratio_growth)
        {
            // Values pass through the properties so each enum or int goes into its SecureInt or
            // SecureBool backing field rather than being kept in plain form.
            this.sn = sn;
            this.description = description;
            this.buffText = buffText;
            this.skillEffect = skillEffect;
            this.attributeType = attributeType;
            this.buffEffect = buffEffect;
            this.activate_ratio_growth = activate_ratio_growth;
            this.effectTimeType = effectTimeType;
            this.applyType = applyType;
            this.effect_turn_cnt_growth = effect_turn_cnt_growth;
            this.targetType = targetType;
            this.effect_value_growth = effect_value_growth;
            this.effect_ratio_growth = effect_ratio_growth;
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
        /// 스킬 일련번호 (Primary Key)<br />
        /// 
        /// [DB:INT]
        /// </summary>
        /// 
        /// <remarks>
        /// This value is non-negative.
        /// </remarks>
        public int sn
        {
            get { return m_sn; }
            set { m_sn = value; }
        }

        /// <summary>
        /// 스킬 효과의 타입<br />
        /// 
        /// [DB:INT]
        /// </summary>
        public Battle.SkillEffectType skillEffect
        {
            // Enums are kept as their int value inside SecureInt; any int read from JSON is
            // accepted, even one with no named member.
            get { return (Battle.SkillEffectType)(int)m_skillEffect; }
            set { m_skillEffect = (int)value; }
        }

        /// <summary>
        /// 어느 능력치에 영향을 줄 것인지 (skillEffect == ADD_ATTR_PER)<br />
        /// 
        /// [DB:INT]
        /// </summary>
        public AttrType attributeType
        {
            get { return (AttrType)(int)m_attributeType; }
            set { m_attributeType = (int)value; }
        }

        /// <summary>
        /// 버프/디버프 효과로써 구분해야 하는지<br />
        /// 
        /// [DB:TEXT]
        /// </summary>
        public bool buffEffect
        {
            get { return m_buffEffect; }
            set { m_buffEffect = value; }
        }

        /// <summary>
        /// 효과를 발휘하는 시간이 특정 Turn인지, 영구적인지<br />
        /// 
        /// [DB:INT]
        /// </summary>
        public Battle.SkillEffectTimeType effectTimeType
        {
            get { return (Battle.SkillEffectTimeType)(int)m_effectTimeType; }
            set { m_effectTimeType = (int)value; }
        }

        /// <summary>
        /// 스킬 사용 전/후에 효과를 부여할 것인지<br />
        /// 
        /// [DB:INT]
        /// </summary>
        public Battle.EffectApplyType applyType
        {
            get { return (Battle.EffectApplyType)(int)m_applyType; }
            set { m_applyType = (int)value; }
        }

        /// <summary>
        /// 효과를 받는 대상<br />
        /// 
        /// [DB:INT]
        /// </summary>
        public Battle.SkillEffectTargetType targetType
        {
            get { return (Battle.SkillEffectTargetType)(int)m_targetType; }
            set { m_targetType = (int)value; }
        }

        /// <summary lang="en">
        /// Returns the 'sn' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'sn' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'sn' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'sn' 값.</returns>
        public static int Get_sn(InfoSkillEffect value) { return (value != null) ? value.sn : 0; }

        /// <summary lang="en">
        /// Returns the 'description' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'description' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'description' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'description' 값.</returns>
        public static string Get_description(InfoSkillEffect value) { return (value != null) ? value.description : null; }

        /// <summary lang="en">
        /// Returns the source of the 'description' value.
        /// </summary>
        /// <returns>The source of the 'description' value.</returns>
        /// 
        /// <summary lang="ko">
        /// 'description' 값의 소스.
        /// </summary>
        /// <returns>'description' 값의 소스.</returns>
        public string GetSource_description()
        {
            // Builds a lookup key such as "InfoSkillEffect.description.sn=12" for the record with
            // sn 12.
            string source = GetClassName() + ".description";
            source += ".sn=" + GetPK1().ToString();
            return source;
        }

        /// <summary lang="en">
        /// Returns the 'buffText' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'buffText' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'buffText' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'buffText' 값.</returns>
        public static string Get_buffText(InfoSkillEffect value) { return (value != null) ? value.buffText : null; }

        /// <summary lang="en">
        /// Returns the source of the 'buffText' value.
        /// </summary>
        /// <returns>The source of the 'buffText' value.</returns>
        /// 
        /// <summary lang="ko">
        /// 'buffText' 값의 소스.
        /// </summary>
        /// <returns>'buffText' 값의 소스.</returns>
        public string GetSource_buffText()
        {
            string source = GetClassName() + ".buffText";
            source += ".sn=" + GetPK1().ToString();
            return source;
        }

        /// <summary lang="en">
        /// Returns the 'skillEffect' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'skillEffect' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'skillEffect' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'skillEffect' 값.</returns>
        public static Battle.SkillEffectType Get_skillEffect(InfoSkillEffect value) { return (value != null) ? value.skillEffect : Battle.SkillEffectType.None; }

        /// <summary lang="en">
        /// Returns the 'attributeType' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'attributeType' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'attributeType' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'attributeType' 값.</returns>
        public static AttrType Get_attributeType(InfoSkillEffect value) { return (value != null) ? value.attributeType : AttrType.None; }

        /// <summary lang="en">
        /// Returns the 'buffEffect' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'buffEffect' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'buffEffect' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'buffEffect' 값.</returns>
        public static bool Get_buffEffect(InfoSkillEffect value) { return (value != null) ? value.buffEffect : false; }

        /// <summary lang="en">
        /// Returns the 'activate_ratio_growth' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'activate_ratio_growth' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'activate_ratio_growth' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'activate_ratio_growth' 값.</returns>
        public static GrowthValue Get_activate_ratio_growth(InfoSkillEffect value) { return (value != null) ? value.activate_ratio_growth : default(GrowthValue); }

        /// <summary lang="en">
        /// Returns the 'effectTimeType' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'effectTimeType' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'effectTimeType' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'effectTimeType' 값.</returns>
        public static Battle.SkillEffectTimeType Get_effectTimeType(InfoSkillEffect value) { return (value != null) ? value.effectTimeType : Battle.SkillEffectTimeType.None; }

        /// <summary lang="en">
        /// Returns the 'applyType' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'applyType' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'applyType' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'applyType' 값.</returns>
        public static Battle.EffectApplyType Get_applyType(InfoSkillEffect value) { return (value != null) ? value.applyType : Battle.EffectApplyType.BeforeSkill; }

        /// <summary lang="en">
        /// Returns the 'effect_turn_cnt_growth' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'effect_turn_cnt_growth' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'effect_turn_cnt_growth' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'effect_turn_cnt_growth' 값.</returns>
        public static GrowthValue Get_effect_turn_cnt_growth(InfoSkillEffect value) { return (value != null) ? value.effect_turn_cnt_growth : default(GrowthValue); }

        /// <summary lang="en">
        /// Returns the 'targetType' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'targetType' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'targetType' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'targetType' 값.</returns>
        public static Battle.SkillEffectTargetType Get_targetType(InfoSkillEffect value) { return (value != null) ? value.targetType : Battle.SkillEffectTargetType.None; }

        /// <summary lang="en">
        /// Returns the 'effect_value_growth' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'effect_value_growth' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'effect_value_growth' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'effect_value_growth' 값.</returns>
        public static GrowthValue Get_effect_value_growth(InfoSkillEffect value) { return (value != null) ? value.effect_value_growth : default(GrowthValue); }

        /// <summary lang="en">
        /// Returns the 'effect_ratio_growth' value of the specified instance.
        /// </summary>
        /// <param name="value">Specified instance.</param>
        /// <returns>The 'effect_ratio_growth' value of the instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 객체의 'effect_ratio_growth' 값을 리턴한다.
        /// </summary>
        /// <param name="value">지정된 객체.</param>
        /// <returns>객체의 'effect_ratio_growth' 값.</returns>
        public static GrowthValue Get_effect_ratio_growth(InfoSkillEffect value) { return (value != null) ? value.effect_ratio_growth : default(GrowthValue); }

        /// <summary lang="en">
        /// Parses a 'InfoSkillEffect' instance from the specified JSON text.
        /// </summary>
        /// <param name="jsonText">The JSON text.</param>
        /// <returns>InfoSkillEffect instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 JSON 문자열부터 'InfoSkillEffect' 객체를 파싱한다.
        /// </summary>
        /// <param name="jsonText">JSON 문자열.</param>
        /// <returns>InfoSkillEffect 객체.</returns>
        public static InfoSkillEffect Parse(string jsonText)
        {
            // Empty text and the literal "null" give null; any other text gives a new instance
            // even when it fails to parse, left at Clear() defaults.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            InfoSkillEffect result = new InfoSkillEffect();
            result.Load(jsonText);
            return result;
        }

        /// <summary lang="en">
        /// Parses a 'InfoSkillEffect' instance from the specified JSON object.
        /// </summary>
        /// <param name="json">The JSON object.</param>
        /// <returns>InfoSkillEffect instance.</returns>
        /// 
        /// <summary lang="ko">
        /// 지정된 JSON 객체부터 'InfoSkillEffect' 객체를 파싱한다.
        /// </summary>
        /// <param name="jsonText">JSON 객체.</param>
        /// <returns>InfoSkillEffect 객체.</returns>
        public static InfoSkillEffect Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            // Load's result is ignored, so a record with none of the known properties still comes
            // back with sn 0.
            InfoSkillEffect result = new InfoSkillEffect();
            result.Load(json);
            return result;
        }

        /// <remarks>
        /// Initialize all fields with default values.
        /// </remarks>
        public void Clear()
        {
            sn = 0;
            description = null;
            buffText = null;
            skillEffect = Battle.SkillEffectType.None;
            attributeType = AttrType.None;
            buffEffect = false;
            activate_ratio_growth = default(GrowthValue);
            effectTimeType = Battle.SkillEffectTimeType.None;
            // BeforeSkill is the default apply type instead of a None value, matching the value
            // Get_applyType returns for a null instance.
            applyType = Battle.EffectApplyType.BeforeSkill;
            effect_turn_cnt_growth = default(GrowthValue);
            targetType = Battle.SkillEffectTargetType.None;
            effect_value_growth = default(GrowthValue);
            effect_ratio_growth = default(GrowthValue);
        }

        public int GetPK1()
        {
            return sn;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            // A parse failure is logged and json stays null, so the call below returns false after
            // the warning.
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
            // Properties are applied one by one as they appear; fields not present keep their
            // current values, so loading into a used instance merges rather than resets.
            if (json == null)
            {
                Debug.LogWarning("InfoSkillEffect.Load : Cannot load JObject(null)!");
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
                        case "sn":
                            // A duplicated property name is applied twice and the last one wins.
                            this.sn = JsonClassUtil.ToInteger(value);
                            break;
                        case "description":
                            this.description = JsonClassUtil.ToString(value);
                            break;
                        case "buffText":
                            this.buffText = JsonClassUtil.ToString(value);
                            break;
                        case "skillEffect":
                            this.skillEffect = (Battle.SkillEffectType)JsonClassUtil.ToInteger(value);
                            break;
                        case "attributeType":
                            this.attributeType = (AttrType)JsonClassUtil.ToInteger(value);
                            break;
                        case "buffEffect":
                            // Stored as "Y" or "N" by ToJObject, so the reader has to turn that
                            // text back into a bool.
                            this.buffEffect = JsonClassUtil.ToBoolean(value);
                            break;
                        case "activate_ratio_growth":
                            // The growth value is passed to its own Load as JSON text; the struct
                            // field is changed in place, not replaced.
                            string strActivate_ratio_growth = value.ToString();
                            this.activate_ratio_growth.Load(strActivate_ratio_growth);
                            break;
                        case "effectTimeType":
                            this.effectTimeType = (Battle.SkillEffectTimeType)JsonClassUtil.ToInteger(value);
                            break;
                        case "applyType":
                            this.applyType = (Battle.EffectApplyType)JsonClassUtil.ToInteger(value);
                            break;
                        case "effect_turn_cnt_growth":
                            string strEffect_turn_cnt_growth = value.ToString();
                            this.effect_turn_cnt_growth.Load(strEffect_turn_cnt_growth);
                            break;
                        case "targetType":
                            this.targetType = (Battle.SkillEffectTargetType)JsonClassUtil.ToInteger(value);
                            break;
                        case "effect_value_growth":
                            string strEffect_value_growth = value.ToString();
                            this.effect_value_growth.Load(strEffect_value_growth);
                            break;
                        case "effect_ratio_growth":
                            string strEffect_ratio_growth = value.ToString();
                            this.effect_ratio_growth.Load(strEffect_ratio_growth);
                            break;
                        // Unknown property names are skipped so extra columns in the data do not
                        // break loading.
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
        /// Returns the JSON expression of this 'InfoSkillEffect'.
        /// </summary>
        /// <returns>JSON expression of this 'InfoSkillEffect'.</returns>
        /// 
        /// <summary lang="ko">
        /// 이 'InfoSkillEffect'의 JSON 표현을 리턴한다.
        /// </summary>
        /// <returns>이 'InfoSkillEffect'의 JSON 표현.</returns>
        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();

                json.Add("sn", sn);
                json.Add("description", description);
                json.Add("buffText", buffText);
                json.Add("skillEffect", (int)skillEffect);
                json.Add("attributeType", (int)attributeType);
                // Written as "Y"/"N" text rather than a JSON boolean, matching the DB:TEXT column.
                json.Add("buffEffect", buffEffect?"Y":"N");
                // Each growth value is nested as its own JSON text string, which Load reads back
                // through value.ToString().
                json.Add("activate_ratio_growth", activate_ratio_growth.Store());
                json.Add("effectTimeType", (int)effectTimeType);
                json.Add("applyType", (int)applyType);
                json.Add("effect_turn_cnt_growth", effect_turn_cnt_growth.Store());
                json.Add("targetType", (int)targetType);
                json.Add("effect_value_growth", effect_value_growth.Store());
                json.Add("effect_ratio_growth", effect_ratio_growth.Store());
            }
            catch
            {
                // Any failure while building yields null, which Store turns into null text.
                return null;
            }
            return json;
        }

        /// <summary>
        /// Returns false for anything that is not an InfoSkillEffect, including null.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is InfoSkillEffect)
            {
                return CopyFrom((InfoSkillEffect)value);
            }
            return false;
        }

        public bool CopyFrom(InfoSkillEffect value)
        {
            if (value == null)
            {
                return false;
            }

            // The key is copied too; when called from a map merge the source has the same sn, so
            // the map entry stays in step with its key.
            sn = value.sn;
            description = value.description;
            buffText = value.buffText;
            skillEffect = value.skillEffect;
            attributeType = value.attributeType;
            buffEffect = value.buffEffect;
            // GrowthValue is assigned by value, the same way default(GrowthValue) is used as its
            // empty state.
            activate_ratio_growth = value.activate_ratio_growth;
            effectTimeType = value.effectTimeType;
            applyType = value.applyType;
            effect_turn_cnt_growth = value.effect_turn_cnt_growth;
            targetType = value.targetType;
            effect_value_growth = value.effect_value_growth;
            effect_ratio_growth = value.effect_ratio_growth;
            return true;
        }
    }
}
