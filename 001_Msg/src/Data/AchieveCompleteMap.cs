using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
    /// <summary>
    /// 업적달성여부 모음 클래스
    ///  AchieveComplete에 대한 Map클래스
    /// </summary>
    public class AchieveCompleteMap : SafeDictionary<int, AchieveComplete>, IJsonClassMap, IJsonClassMap<AchieveComplete>
    {

        /// <summary>
        /// 생성자
        /// </summary>
        public AchieveCompleteMap()
        {
        }


        /// <summary>
        /// Json을 읽어 ValueMap 멤버를 갱신한다.
        /// </summary>
        public bool Load(string jsonText)
        {
         
            // Null, empty text and the literal "null" are rejected before parsing, so the map is
            // left untouched and false is returned.
            if (string.IsNullOrEmpty(jsonText)) return false;
            if (jsonText == "null") return false;

            try
            {
                // A top-level array and an object keyed by anything are both accepted; any other
                // token such as a number or string falls through to false.
                JToken jToken = JToken.Parse(jsonText);

                if (jToken is JArray)
                {
                    return Load(jToken as JArray);
                }
                else if (jToken is JObject)
                {
                    return Load(jToken as JObject);
                }
            }
            catch { }

            return false;
        }


        /// <summary>
        /// JSON 배열객체를 읽어 맵을 갱신한다.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jToken in jArray)
                {
                    // Array items that are not JSON objects become null through the cast, Parse
                    // then returns null, and the item is skipped.
                    AchieveComplete jCls = AchieveComplete.Parse(jToken as JObject);
                    if (jCls)
                    {
                        // Entries are keyed by iasn, so a later item with the same iasn replaces
                        // an earlier one, and items without iasn all land on key 0.
                        this[jCls.iasn] = jCls;
                    }
                }
            }
            catch
            {
                // Entries added before the failure stay in the map; a false return does not roll
                // back a partial load.
                return false;
            }

            return true;
        }


        /// <summary>
        /// JSON 객체를 읽어 맵을 갱신한다.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                IEnumerable<JProperty> jPropertyInfoEnumeration = jObject.Values<JProperty>();
                foreach (JProperty jPropertyInfo in jPropertyInfoEnumeration)
                {
                    // The property names of the outer object are ignored; only the iasn inside
                    // each value decides the key.
                    JToken jToken = jPropertyInfo.Value;
                    AchieveComplete jCls = AchieveComplete.Parse(jToken as JObject);
                    if (jCls)
                    {
                        this[jCls.iasn] = jCls;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// 다른 맵과 내용을 동일하게 만든다.
        /// </summary>
        public bool CopyFrom(AchieveCompleteMap map)
        {
            if (map == null) return false;

            // This merges rather than replaces: keys present only in this map are kept, not
            // removed.
            foreach (AchieveComplete value in map.Values)
            {
                if (value == null) continue;

                // The indexer is expected to return null for a missing key instead of throwing,
                // which this lookup depends on.
                AchieveComplete thisValue = this[value.iasn];

                if (thisValue == null)
                {
                    // A new key stores the source instance itself, so both maps then share that
                    // object and later edits show in both.
                    this[value.iasn] = value;
                }
                else
                {
                    // An existing entry is overwritten field by field, which keeps references
                    // other code holds to it valid.
                    thisValue.CopyFrom(value);
                }
            }

            return true;
        }


        /// <summary>
        /// 저장에 사용하는 Json Text형태로 변경한다.(Without format)
        /// </summary>
        public string Store()
        {
            return Store(Formatting.None);
        }


        /// <summary>
        /// 저장에 사용하는 Json Text형태로 변경한다.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;

            JArray jArray = this.ToJArray();
            if (jArray != null)
            {
                jsonText = jArray.ToString(formatting);
            }

            return jsonText;
        }


        /// <summary>
        /// 지정한 변수로부터 JSON배열객체를 생성하여 반환한다.
        /// </summary>
        public JArray ToJArray()
        {
			JArray jArray = new JArray();            

            AchieveComplete[] valueArray = this.ToValueArray();
            foreach (AchieveComplete jClass in valueArray)
            {
                // Each element is the record's ToJObject(), so the array holds JSON objects that
                // Load(JArray) can read back.
                jArray.Add(jClass.ToJObject());
            }

            return jArray;
        }


        /// <summary>
        /// 문맥을 표현하는 문자열을 반환한다.
        /// </summary>
        public override string ToString()
        {
            return string.Format("AchieveComplete[{0}]", this.Count);
        }


        // Explicit interface implementation
        // ====================================================================================
        AchieveComplete[] IJsonClassMap<AchieveComplete>.ToValueArray()
        {
            return ToValueArray();
        }


    } // The end of class

} // The end of namespace
