/**
 * ReqGuildHome.cs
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
    /// Request message with one integer, gsn; it is read from JSON text or a JObject, written back
    /// to JSON, and can copy gsn from another ReqGuildHome.
    /// </summary>
    [Serializable]
    public class ReqGuildHome : NullCheck, IJsonClass
    {
#region member
        public const string ClassName = "ReqGuildHome";
    /** 길드 시리얼 */
        public int gsn; 
#endregion // member

#region constructor
        public ReqGuildHome() 
        { 
            // Clear puts gsn at 0, the starting value for a request built without arguments.
            this.Clear(); 
        }
        public ReqGuildHome(int gsn)
        {
            this.gsn = gsn;
        }
#endregion // constructor

#region method
    /** Get class name */
        public string GetClassName()
        {
            return ReqGuildHome.ClassName;
        }

    /** Get value */
        public static int Get_gsn(ReqGuildHome value)
        {
            // Null input gives 0, which looks the same as a request with gsn 0.
            return (value == null) ? 0 : value.gsn;
        }

    /**
         * Parsing direct from json data
     *
     * @param  (string) jsonText (json)
     * @return (object) instance of ReqGuildHome
         */
        public static ReqGuildHome Parse(string jsonText) 
        {
            // Null comes back only for empty or "null" text; malformed text still yields an
            // object.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }

            ReqGuildHome obj = new ReqGuildHome();
            // Because Load's result is dropped, bad JSON returns an instance whose gsn is 0 from
            // the constructor.
            obj.Load(jsonText);

            return obj;
        }

    /**
     * Parse from JObject
     *
     * @param  (JObject) json (json data)
     * @return (object) instance of ReqGuildHome
     */
    public static ReqGuildHome Parse(JObject json)
    {
            if (json == null) { return null; }

            ReqGuildHome obj = new ReqGuildHome();
            // Filling from a non-null JObject always succeeds, with gsn 0 when the key is absent.
            obj.Load(json);

            return obj;
        }

    /** Clear (set to initial values) */
    public void Clear()
    {
            this.gsn = 0;
    }

    /**
         * Load from json data
     *
     * @param  (string) jsonText (json)
     */
        public bool Load(string jsonText)
        {
            // False for empty or "null" text; the instance keeps its current gsn.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }

            JObject jsonObject = null;
            try { jsonObject = JObject.Parse(jsonText); }
            catch (Exception e)
            {
                // The exception is logged, and the null jsonObject passed below causes a second
                // warning and a false result.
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
                Debug.LogWarning("ReqGuildHome.Load : Cannot load JObject(null)!");
                return false;
            }

            // Reads each direct property of the object in order.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty jsonProperty = token as JProperty;
                if (null == jsonProperty) { continue; }

                string name = jsonProperty.Name;
                JToken value = jsonProperty.Value;

                switch(name)
                {
                    case "gsn":
                        // Only "gsn" sets anything; other keys are skipped. With no Clear first,
                        // loading {"a":1} into an instance holding 9 keeps gsn at 9 and still
                        // returns true.
                        this.gsn = JsonClassUtil.ToInteger(value); 
                        break;
                }
            }

            // Any non-null JObject yields true, whether or not gsn was present.
            return true;
    }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject() */
        public string Store()
        {
            // Formatting.None produces output like {"gsn":5}.
            return this.Store(Formatting.None);
        }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject(Formatting) */
        public string Store(Formatting formatting)
        {
            string data = null;

            JObject jsonObject = ToJObject();
            // Store returns null when ToJObject failed and gave null.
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
                // Uses the same key as Load so a stored request parses back to the same gsn.
                jsonObject.Add("gsn", this.gsn);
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
            // Returns false for null and for objects of other types.
            if(value is ReqGuildHome)
            {
                return this.CopyFrom((ReqGuildHome)value);
            }
            return false;
        }

    /** copy values from value
    * @return (bool) result */
        public bool CopyFrom(ReqGuildHome value) 
        {
            // A null source returns false and gsn is not changed.
            if (value == null) { return false; }

            this.gsn = value.gsn;

            return true;
        }
#endregion // method

#region json

        static Dictionary<string, int> _FieldOffsetMap = null;
#endregion // json


    }
}
