/*
 * Keeps ArenaHonor records in a dictionary keyed by usn and converts them to and from JSON. Text
 * goes through Load(string), which sends an array to Load(JArray) and an object to Load(JObject).
 * Each element is parsed by ArenaHonor.Parse and stored under its usn, with existing entries
 * overwritten and others kept. CopyFrom folds another map in, and Store writes the map out through
 * ToJArray.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data.Arena
{
    /// <summary>
    /// 아레나 기사단 정보
    ///  ArenaHonor에 대한 Map클래스
    /// </summary>
    public class ArenaHonorMap : SafeDictionary<int, ArenaHonor>, IJsonClassMap, IJsonClassMap<ArenaHonor>
    {

        /// <summary>
        /// 생성자
        /// </summary>
        public ArenaHonorMap()
        {
        }


        /// <summary>
        /// Json을 읽어 ValueMap 멤버를 갱신한다.
        /// </summary>
        public bool Load(string jsonText)
        {
         
            if (string.IsNullOrEmpty(jsonText)) return false;
            if (jsonText == "null") return false;

            // Malformed text throws inside JToken.Parse, is swallowed, and ends in false. A
            // top-level string, number or boolean matches neither branch and also returns false.
            try
            {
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
                    // Non-object elements turn into null through the as cast, and Parse(null)
                    // returns null, so they are skipped.
                    ArenaHonor jCls = ArenaHonor.Parse(jToken as JObject);
                    if (jCls)
                    {
                        // Duplicate usn values overwrite: [{usn:7,win:2},{usn:7,win:4}] ends with
                        // one entry holding win 4. The map is not cleared first, so earlier
                        // entries with other keys survive.
                        this[jCls.usn] = jCls;
                    }
                }
            }
            catch
            {
                // Records stored before the exception remain. A null jArray also reaches here
                // through the foreach.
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
                    // The property name is ignored. The stored key is the usn read from the
                    // property's value.
                    ArenaHonor jCls = ArenaHonor.Parse(jToken as JObject);
                    if (jCls)
                    {
                        this[jCls.usn] = jCls;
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
        public bool CopyFrom(ArenaHonorMap map)
        {
            if (map == null) return false;

            foreach (ArenaHonor value in map.Values)
            {
                if (value == null) continue;

                // Keys present only in this map are never removed, so the result is a merge.
                ArenaHonor thisValue = this[value.usn];

                if (thisValue == null)
                {
                    // The same ArenaHonor object is placed in both maps, so a change made through
                    // one map is visible in the other.
                    this[value.usn] = value;
                }
                else
                {
                    // The existing object keeps its identity and receives every field from the
                    // source, including usn.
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
                // A null jArray would give a null result, but ToJArray always builds a new array
                // here.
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

            ArenaHonor[] valueArray = this.ToValueArray();
            foreach (ArenaHonor jClass in valueArray)
            {
                // Store() returns text, so each element becomes a JSON string token containing the
                // record's serialised object.
                jArray.Add(jClass.Store());
            }

            return jArray;
        }


        /// <summary>
        /// 문맥을 표현하는 문자열을 반환한다.
        /// </summary>
        public override string ToString()
        {
            // Gives the count only, e.g. ArenaHonor[0] for an empty map.
            return string.Format("ArenaHonor[{0}]", this.Count);
        }


        // Explicit interface implementation
        // ====================================================================================
        ArenaHonor[] IJsonClassMap<ArenaHonor>.ToValueArray()
        {
            // Explicit implementation that returns the class's own ToValueArray for callers using
            // IJsonClassMap<ArenaHonor>.
            return ToValueArray();
        }


    } // The end of class

} // The end of namespace
