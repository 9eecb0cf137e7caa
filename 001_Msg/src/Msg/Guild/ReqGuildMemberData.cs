/**
 * ReqGuildMemberData.cs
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
    /// Request message holding a single integer, usn; it is parsed from JSON text or a JObject,
    /// written back to JSON, and can copy usn from another ReqGuildMemberData.
    /// </summary>
    [Serializable]
    public class ReqGuildMemberData : NullCheck, IJsonClass
    {
#region member
        public const string ClassName = "ReqGuildMemberData";
    /** USN, 인덱스 */
        public int usn; 
#endregion // member

#region constructor
        public ReqGuildMemberData() 
        { 
            // Clear sets usn to 0, making this the default starting state.
            this.Clear(); 
        }
        public ReqGuildMemberData(int usn)
        {
            this.usn = usn;
        }
#endregion // constructor

#region method
    /** Get class name */
        public string GetClassName()
        {
            return ReqGuildMemberData.ClassName;
        }

    /** Get value */
        public static int Get_usn(ReqGuildMemberData value)
        {
            // Null gives 0, so a null request and a zero usn look alike to callers.
            return (value == null) ? 0 : value.usn;
        }

    /**
         * Parsing direct from json data
     *
     * @param  (string) jsonText (json)
     * @return (object) instance of ReqGuildMemberData
         */
        public static ReqGuildMemberData Parse(string jsonText) 
        {
            // Only empty text or the literal "null" gives null; other text, valid or not, gives an
            // instance.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }

            ReqGuildMemberData obj = new ReqGuildMemberData();
            // Load's outcome is not checked; if parsing fails, usn stays at the cleared 0.
            obj.Load(jsonText);

            return obj;
        }

    /**
     * Parse from JObject
     *
     * @param  (JObject) json (json data)
     * @return (object) instance of ReqGuildMemberData
     */
    public static ReqGuildMemberData Parse(JObject json)
    {
            if (json == null) { return null; }

            ReqGuildMemberData obj = new ReqGuildMemberData();
            // Any non-null JObject yields a filled instance, with usn 0 when the key is absent.
            obj.Load(json);

            return obj;
        }

    /** Clear (set to initial values) */
    public void Clear()
    {
            this.usn = 0;
    }

    /**
         * Load from json data
     *
     * @param  (string) jsonText (json)
     */
        public bool Load(string jsonText)
        {
            // For empty or "null" text the instance is left as is and false is returned.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }

            JObject jsonObject = null;
            try { jsonObject = JObject.Parse(jsonText); }
            catch (Exception e)
            {
                // Catches and logs the parse error; the next call then sees null, logs again and
                // returns false.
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
                Debug.LogWarning("ReqGuildMemberData.Load : Cannot load JObject(null)!");
                return false;
            }

            // Goes through the object's direct properties, first to last.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty jsonProperty = token as JProperty;
                if (null == jsonProperty) { continue; }

                string name = jsonProperty.Name;
                JToken value = jsonProperty.Value;

                switch(name)
                {
                    case "usn":
                        // Only "usn" is read; unknown keys pass silently. Load does not clear
                        // first, so loading {"y":0} into an instance with usn 4 returns true and
                        // keeps 4.
                        this.usn = JsonClassUtil.ToInteger(value); 
                        break;
                }
            }

            // True indicates only that a non-null JObject was processed.
            return true;
    }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject() */
        public string Store()
        {
            // Formatting.None yields compact text like {"usn":15}.
            return this.Store(Formatting.None);
        }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject(Formatting) */
        public string Store(Formatting formatting)
        {
            string data = null;

            JObject jsonObject = ToJObject();
            // Null from ToJObject becomes a null result from Store.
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
                // Must use the same key as the case in Load so the value round-trips.
                jsonObject.Add("usn", this.usn);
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
            // Null and objects of other types return false without changing usn.
            if(value is ReqGuildMemberData)
            {
                return this.CopyFrom((ReqGuildMemberData)value);
            }
            return false;
        }

    /** copy values from value
    * @return (bool) result */
        public bool CopyFrom(ReqGuildMemberData value) 
        {
            // A null source leaves usn unchanged and returns false.
            if (value == null) { return false; }

            this.usn = value.usn;

            return true;
        }
#endregion // method

#region json

        static Dictionary<string, int> _FieldOffsetMap = null;
#endregion // json


    }
}
