/**
 * ReqGuildInviteCancel.cs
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
    /// Request message with one integer, usn; it is parsed from JSON text or a JObject, serialized
    /// back to JSON, and can copy usn from another ReqGuildInviteCancel.
    /// </summary>
    [Serializable]
    public class ReqGuildInviteCancel : NullCheck, IJsonClass
    {
#region member
        public const string ClassName = "ReqGuildInviteCancel";
    /** 초대받은 사람 시리얼(USN) */
        public int usn; 
#endregion // member

#region constructor
        public ReqGuildInviteCancel() 
        { 
            // Parameterless construction calls Clear, so usn starts at 0.
            this.Clear(); 
        }
        public ReqGuildInviteCancel(int usn)
        {
            this.usn = usn;
        }
#endregion // constructor

#region method
    /** Get class name */
        public string GetClassName()
        {
            return ReqGuildInviteCancel.ClassName;
        }

    /** Get value */
        public static int Get_usn(ReqGuildInviteCancel value)
        {
            // Returns 0 when the request is null, the same as an unset usn.
            return (value == null) ? 0 : value.usn;
        }

    /**
         * Parsing direct from json data
     *
     * @param  (string) jsonText (json)
     * @return (object) instance of ReqGuildInviteCancel
         */
        public static ReqGuildInviteCancel Parse(string jsonText) 
        {
            // Empty text and the literal "null" return null; everything else returns an instance.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }

            ReqGuildInviteCancel obj = new ReqGuildInviteCancel();
            // Whatever Load reports, the object is returned; text that fails to parse leaves usn
            // at 0.
            obj.Load(jsonText);

            return obj;
        }

    /**
     * Parse from JObject
     *
     * @param  (JObject) json (json data)
     * @return (object) instance of ReqGuildInviteCancel
     */
    public static ReqGuildInviteCancel Parse(JObject json)
    {
            if (json == null) { return null; }

            ReqGuildInviteCancel obj = new ReqGuildInviteCancel();
            // For a non-null JObject the instance is always filled, with usn 0 if the key is
            // missing.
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
            // The existing usn is untouched and false is returned for empty or "null" text.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }

            JObject jsonObject = null;
            try { jsonObject = JObject.Parse(jsonText); }
            catch (Exception e)
            {
                // Logs the parse exception; the following Load(null) logs once more and returns
                // false.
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
                Debug.LogWarning("ReqGuildInviteCancel.Load : Cannot load JObject(null)!");
                return false;
            }

            // Loops over the top-level properties only.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty jsonProperty = token as JProperty;
                if (null == jsonProperty) { continue; }

                string name = jsonProperty.Name;
                JToken value = jsonProperty.Value;

                switch(name)
                {
                    case "usn":
                        // Only "usn" is applied and other keys are ignored. Load never clears
                        // first, so an instance holding 11 keeps 11 after loading {"x":2}.
                        this.usn = JsonClassUtil.ToInteger(value); 
                        break;
                }
            }

            // True as long as a JObject was supplied, even without usn.
            return true;
    }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject() */
        public string Store()
        {
            // Compact JSON such as {"usn":300}.
            return this.Store(Formatting.None);
        }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject(Formatting) */
        public string Store(Formatting formatting)
        {
            string data = null;

            JObject jsonObject = ToJObject();
            // A failed ToJObject returns null, and Store then returns null.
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
                // Key name matches Load's case label, keeping Store and Parse symmetric.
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
            // Null or any other type fails the check and returns false.
            if(value is ReqGuildInviteCancel)
            {
                return this.CopyFrom((ReqGuildInviteCancel)value);
            }
            return false;
        }

    /** copy values from value
    * @return (bool) result */
        public bool CopyFrom(ReqGuildInviteCancel value) 
        {
            // No copy happens from a null source; false is returned.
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
