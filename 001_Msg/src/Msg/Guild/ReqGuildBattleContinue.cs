/**
 * ReqGuildBattleContinue.cs
 */

using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Msg.Guild
{
    /// <summary>
    /// Request message carrying one integer, ugbsn, which can be read from JSON text or a JObject,
    /// written back to JSON, and copied from another ReqGuildBattleContinue.
    /// </summary>
    [Serializable]
    public class ReqGuildBattleContinue : NullCheck, IJsonClass
    {
#region member
        public const string ClassName = "ReqGuildBattleContinue";
    /** USN, 인덱스 */
        public int ugbsn; 
#endregion // member

#region constructor
        public ReqGuildBattleContinue() 
        { 
            // The parameterless constructor uses Clear, so ugbsn starts at 0; the other
            // constructor assigns ugbsn directly, which for an int gives the same result as Clear
            // followed by assignment.
            this.Clear(); 
        }
        public ReqGuildBattleContinue(int ugbsn)
        {
            this.ugbsn = ugbsn;
        }
#endregion // constructor

#region method
    /** Get class name */
        public string GetClassName()
        {
            return ReqGuildBattleContinue.ClassName;
        }

    /** Get value */
        public static int Get_ugbsn(ReqGuildBattleContinue value)
        {
            // Returns 0 for a null request, the same value as an instance whose ugbsn was never
            // set.
            return (value == null) ? 0 : value.ugbsn;
        }

    /**
         * Parsing direct from json data
     *
     * @param  (string) jsonText (json)
     * @return (object) instance of ReqGuildBattleContinue
         */
        public static ReqGuildBattleContinue Parse(string jsonText) 
        {
            // Empty text and the literal "null" give null; text such as "  " passes this check,
            // fails in JObject.Parse, and still produces an instance with ugbsn 0.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }

            ReqGuildBattleContinue obj = new ReqGuildBattleContinue();
            // Load's boolean is discarded, so a failed parse is visible only through the logged
            // warnings.
            obj.Load(jsonText);

            return obj;
        }

    /**
     * Parse from JObject
     *
     * @param  (JObject) json (json data)
     * @return (object) instance of ReqGuildBattleContinue
     */
    public static ReqGuildBattleContinue Parse(JObject json)
    {
            // Only a null JObject gives null here; any non-null JObject produces an instance.
            if (json == null) { return null; }

            ReqGuildBattleContinue obj = new ReqGuildBattleContinue();
            obj.Load(json);

            return obj;
        }

    /** Clear (set to initial values) */
    public void Clear()
    {
            this.ugbsn = 0;
    }

    /**
         * Load from json data
     *
     * @param  (string) jsonText (json)
     */
        public bool Load(string jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }

            JObject jsonObject = null;
            // Parse failures are caught and logged, leaving jsonObject null so that Load(JObject)
            // below reports the failure by returning false.
            try { jsonObject = JObject.Parse(jsonText); }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }

            return Load(jsonObject);
        }

    /**
     * Load from JObject
     *
     * @param  (JObject) json (json data)
     */
    public bool Load(JObject json) 
    {
            if(json == null) 
            { 
                Debug.LogWarning("ReqGuildBattleContinue.Load : Cannot load JObject(null)!");
                return false;
            }

            // Each direct child of the object is visited once, in document order.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty jsonProperty = token as JProperty;
                if (null == jsonProperty) { continue; }

                string name = jsonProperty.Name;
                JToken value = jsonProperty.Value;

                switch(name)
                {
                    case "ugbsn":
                        // Any key other than "ugbsn" is ignored. Because Clear is not called
                        // first, a JObject without "ugbsn" leaves the existing value in place,
                        // e.g. 7 stays 7 after loading {}.
                        this.ugbsn = JsonClassUtil.ToInteger(value); 
                        break;
                }
            }

            // Returns true for any non-null JObject, whether or not it held ugbsn.
            return true;
    }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject() */
        public string Store()
        {
            // Compact output, for example {"ugbsn":12}.
            return this.Store(Formatting.None);
        }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject(Formatting) */
        public string Store(Formatting formatting)
        {
            string data = null;

            JObject jsonObject = ToJObject();
            // A null from ToJObject means adding the property threw; Store passes that on as null.
            if (null != jsonObject)
            {
                data = jsonObject.ToString(formatting);
            }

            return data;
        }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject() 
    * @return (JObject) */
        public JObject ToJObject()
        {
            JObject jsonObject = null;

            try
            {
                jsonObject = new JObject();
                // Written under the same key Load reads, so the value survives a Store then Parse
                // round trip.
                jsonObject.Add("ugbsn", this.ugbsn);
            }
            catch
            {
                return null;
            }

            return jsonObject;
        }

    /** copy values by object type.
    * @return (bool) result */
        public bool CopyFrom(object value)
        {
            // Null and objects of other types fail the type test and return false with ugbsn
            // untouched.
            if(value is ReqGuildBattleContinue)
            {
                return this.CopyFrom((ReqGuildBattleContinue)value);
            }
            return false;
        }

    /** copy values from value
    * @return (bool) result */
        public bool CopyFrom(ReqGuildBattleContinue value) 
        {
            // With a null source nothing is copied and false is returned.
            if (value == null) { return false; }

            this.ugbsn = value.ugbsn;

            return true;
        }
#endregion // method

#region json

        static Dictionary<string, int> _FieldOffsetMap = null;
#endregion // json


    }
}
