/**
 * ReqGuildData.cs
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
    /// Request message holding one string, is_only_guilddata; it is filled from JSON text or a
    /// JObject, written back as JSON, and can copy its value from another ReqGuildData.
    /// </summary>
    [Serializable]
    public class ReqGuildData : NullCheck, IJsonClass
    {
#region member
        public const string ClassName = "ReqGuildData";
    /** 길드 정보만 요청 여부, Y=길드 정보만 */
        public string is_only_guilddata; 
#endregion // member

#region constructor
        public ReqGuildData() 
        { 
            // Clear sets the field to null, so a default-built request carries no value at all.
            this.Clear(); 
        }
        public ReqGuildData(string is_only_guilddata)
        {
            // Stores the given string as is; any text is accepted here, not only "Y".
            this.is_only_guilddata = is_only_guilddata;
        }
#endregion // constructor

#region method
    /** Get class name */
        public string GetClassName()
        {
            return ReqGuildData.ClassName;
        }

    /** Get value */
        public static string Get_is_only_guilddata(ReqGuildData value)
        {
            // Returns null both for a null request and for one whose field is unset.
            return (value == null) ? null : value.is_only_guilddata;
        }

    /**
         * Parsing direct from json data
     *
     * @param  (string) jsonText (json)
     * @return (object) instance of ReqGuildData
         */
        public static ReqGuildData Parse(string jsonText) 
        {
            // Empty text or the literal "null" yields null; other text always yields an instance.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }

            ReqGuildData obj = new ReqGuildData();
            // Load's result is ignored, so if the text does not parse the instance keeps
            // is_only_guilddata null.
            obj.Load(jsonText);

            return obj;
        }

    /**
     * Parse from JObject
     *
     * @param  (JObject) json (json data)
     * @return (object) instance of ReqGuildData
     */
    public static ReqGuildData Parse(JObject json)
    {
            if (json == null) { return null; }

            ReqGuildData obj = new ReqGuildData();
            // A non-null JObject always produces an instance; the field stays null if the key is
            // missing.
            obj.Load(json);

            return obj;
        }

    /** Clear (set to initial values) */
    public void Clear()
    {
            this.is_only_guilddata = null;
    }

    /**
         * Load from json data
     *
     * @param  (string) jsonText (json)
     */
        public bool Load(string jsonText)
        {
            // On empty or "null" input the existing value is kept and false is returned.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }

            JObject jsonObject = null;
            try { jsonObject = JObject.Parse(jsonText); }
            catch (Exception e)
            {
                // The exception is logged and execution continues with a null jsonObject, which
                // the next call turns into a second warning and false.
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
                Debug.LogWarning("ReqGuildData.Load : Cannot load JObject(null)!");
                return false;
            }

            // Visits the object's top-level properties one after another.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty jsonProperty = token as JProperty;
                if (null == jsonProperty) { continue; }

                string name = jsonProperty.Name;
                JToken value = jsonProperty.Value;

                switch(name)
                {
                    case "is_only_guilddata":
                        // Only "is_only_guilddata" is read, converted through
                        // JsonClassUtil.ToString. A missing key leaves the current string in
                        // place, since Clear is not called: an instance holding "Y" keeps "Y"
                        // after loading {}.
                        this.is_only_guilddata = JsonClassUtil.ToString(value); 
                        break;
                }
            }

            // True only means the JObject was non-null.
            return true;
    }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject() */
        public string Store()
        {
            // Compact output, for example {"is_only_guilddata":"Y"}.
            return this.Store(Formatting.None);
        }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject(Formatting) */
        public string Store(Formatting formatting)
        {
            string data = null;

            JObject jsonObject = ToJObject();
            // A null JObject from ToJObject makes Store return null.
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
                // The key is added even when the field is null, and its name must match the case
                // label in Load for round trips to work.
                jsonObject.Add("is_only_guilddata", this.is_only_guilddata);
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
            // Null or an object of another type returns false with the field untouched.
            if(value is ReqGuildData)
            {
                return this.CopyFrom((ReqGuildData)value);
            }
            return false;
        }

    /** copy values from value
    * @return (bool) result */
        public bool CopyFrom(ReqGuildData value) 
        {
            if (value == null) { return false; }

            // Copies the string reference; C# strings are immutable, so the two instances cannot
            // change each other's text through it.
            this.is_only_guilddata = value.is_only_guilddata;

            return true;
        }
#endregion // method

#region json

        static Dictionary<string, int> _FieldOffsetMap = null;
#endregion // json


    }
}
