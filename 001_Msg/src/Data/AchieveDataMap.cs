using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
    /// <summary>
    /// 업적 변동사항 모음 클래스
    ///  AchieveData에 대한 Map클래스
    /// </summary>
    public class AchieveDataMap : SafeDictionary<int, AchieveData>, IJsonClassMap, IJsonClassMap<AchieveData>
    {

        /// <summary>
        /// 생성자
        /// </summary>
        public AchieveDataMap()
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
                // token falls through to false.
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
                    // Array items that are not JSON objects become null through the cast and are
                    // skipped by the check below.
                    AchieveData jCls = AchieveData.Parse(jToken as JObject);
                    if (jCls)
                    {
                        // Entries are keyed by iasn, so a later item with the same iasn replaces
                        // an earlier one, and items without iasn share key 0.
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
                    JToken jToken = jPropertyInfo.Value;
                    // The property names of the outer object are ignored; only the iasn inside
                    // each value decides the key.
                    AchieveData jCls = AchieveData.Parse(jToken as JObject);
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
        public bool CopyFrom(AchieveDataMap map)
        {
            if (map == null) return false;

            // This merges rather than replaces: keys present only in this map are kept.
            foreach (AchieveData value in map.Values)
            {
                if (value == null) continue;

                // This relies on the indexer returning null for a missing key.
                AchieveData thisValue = this[value.iasn];

                if (thisValue == null)
                {
                    // A new key stores the source instance itself, so both maps then share that
                    // object.
                    this[value.iasn] = value;
                }
                else
                {
                    // An existing entry is updated in place, which keeps outside references to it
                    // valid.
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

            AchieveData[] valueArray = this.ToValueArray();
            foreach (AchieveData jClass in valueArray)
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
            return string.Format("AchieveData[{0}]", this.Count);
        }


        // Explicit interface implementation
        // ====================================================================================
        AchieveData[] IJsonClassMap<AchieveData>.ToValueArray()
        {
            return ToValueArray();
        }


    } // The end of class

} // The end of namespace
