/**
 * ReqGuildLogin.cs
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
    /// Request message carrying one integer, usn; it can be read from JSON text or a JObject,
    /// written as JSON, and copied from another ReqGuildLogin.
    /// </summary>
    [Serializable]
    public class ReqGuildLogin : NullCheck, IJsonClass
    {
#region member
        public const string ClassName = "ReqGuildLogin";
    /** 유저 시리얼(USN) */
        public int usn; 
#endregion // member

#region constructor
        public ReqGuildLogin() 
        { 
            // Routes through Clear so usn starts at 0.
            this.Clear(); 
        }
        public ReqGuildLogin(int usn)
        {
            this.usn = usn;
        }
#endregion // constructor

#region method
    /** Get class name */
        public string GetClassName()
        {
            return ReqGuildLogin.ClassName;
        }

    /** Get value */
        public static int Get_usn(ReqGuildLogin value)
        {
            // A null request reads as 0, the same as one whose usn is 0.
            return (value == null) ? 0 : value.usn;
        }

    /**
         * Parsing direct from json data
     *
     * @param  (string) jsonText (json)
     * @return (object) instance of ReqGuildLogin
         */
        public static ReqGuildLogin Parse(string jsonText) 
        {
            // Null is returned only for empty or "null" text; malformed text still gives an
            // instance.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }

            ReqGuildLogin obj = new ReqGuildLogin();
            // The boolean from Load is ignored, so unparsable text gives an instance with usn 0.
            obj.Load(jsonText);

            return obj;
        }

    /**
     * Parse from JObject
     *
     * @param  (JObject) json (json data)
     * @return (object) instance of ReqGuildLogin
     */
    public static ReqGuildLogin Parse(JObject json)
    {
            if (json == null) { return null; }

            ReqGuildLogin obj = new ReqGuildLogin();
            // A non-null JObject always produces a filled instance; an absent key leaves usn 0.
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
            // Returns false on empty or "null" text and keeps the current usn.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }

            JObject jsonObject = null;
            try { jsonObject = JObject.Parse(jsonText); }
            catch (Exception e)
            {
                // The exception is only logged; the null jsonObject then makes Load(JObject) warn
                // again and return false.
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
                Debug.LogWarning("ReqGuildLogin.Load : Cannot load JObject(null)!");
                return false;
            }

            // Visits each top-level property in sequence.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty jsonProperty = token as JProperty;
                if (null == jsonProperty) { continue; }

                string name = jsonProperty.Name;
                JToken value = jsonProperty.Value;

                switch(name)
                {
                    case "usn":
                        // Only the key "usn" is used. Since Clear is not run first, an instance
                        // holding 8 still holds 8 after loading {}.
                        this.usn = JsonClassUtil.ToInteger(value); 
                        break;
                }
            }

            // Returns true for every non-null JObject, usn present or not.
            return true;
    }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject() */
        public string Store()
        {
            // Compact form, for example {"usn":77}.
            return this.Store(Formatting.None);
        }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject(Formatting) */
        public string Store(Formatting formatting)
        {
            string data = null;

            JObject jsonObject = ToJObject();
            // When ToJObject gives null, Store returns null too.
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
                // The key matches Load's case label, so Parse(Store()) keeps usn.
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
            // Returns false for null and for values that are not ReqGuildLogin.
            if(value is ReqGuildLogin)
            {
                return this.CopyFrom((ReqGuildLogin)value);
            }
            return false;
        }

    /** copy values from value
    * @return (bool) result */
        public bool CopyFrom(ReqGuildLogin value) 
        {
            // A null source copies nothing and returns false.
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
