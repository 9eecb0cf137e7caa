/**
 * ReqGiveSpiritGuild.cs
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
    /// Request message holding one integer, d_spirit, which can be filled from JSON text or a
    /// JObject, written back to JSON, and copied from another instance of the same class.
    /// </summary>
    [Serializable]
    public class ReqGiveSpiritGuild : NullCheck, IJsonClass
    {
#region member
        public const string ClassName = "ReqGiveSpiritGuild";
    /** 신수 뽑기 기여도 */
        public int d_spirit; 
#endregion // member

#region constructor
        public ReqGiveSpiritGuild() 
        { 
            // Default construction goes through Clear, so d_spirit starts at 0, the same state
            // Clear restores later.
            this.Clear(); 
        }
        public ReqGiveSpiritGuild(int d_spirit)
        {
            this.d_spirit = d_spirit;
        }
#endregion // constructor

#region method
    /** Get class name */
        public string GetClassName()
        {
            return ReqGiveSpiritGuild.ClassName;
        }

    /** Get value */
        public static int Get_d_spirit(ReqGiveSpiritGuild value)
        {
            // A null request reads as 0, so callers cannot tell a null reference from a request
            // whose d_spirit is 0.
            return (value == null) ? 0 : value.d_spirit;
        }

    /**
         * Parsing direct from json data
     *
     * @param  (string) jsonText (json)
     * @return (object) instance of ReqGiveSpiritGuild
         */
        public static ReqGiveSpiritGuild Parse(string jsonText) 
        {
            // An empty string or the literal text "null" gives a null result; any other text, even
            // malformed, yields an instance.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }

            ReqGiveSpiritGuild obj = new ReqGiveSpiritGuild();
            // The result of Load is ignored, so text that fails to parse still returns an instance
            // whose d_spirit is the cleared value 0.
            obj.Load(jsonText);

            return obj;
        }

    /**
     * Parse from JObject
     *
     * @param  (JObject) json (json data)
     * @return (object) instance of ReqGiveSpiritGuild
     */
    public static ReqGiveSpiritGuild Parse(JObject json)
    {
            if (json == null) { return null; }

            ReqGiveSpiritGuild obj = new ReqGiveSpiritGuild();
            obj.Load(json);

            return obj;
        }

    /** Clear (set to initial values) */
    public void Clear()
    {
            this.d_spirit = 0;
    }

    /**
         * Load from json data
     *
     * @param  (string) jsonText (json)
     */
        public bool Load(string jsonText)
        {
            // The instance already exists here, so on empty or "null" input false is returned and
            // d_spirit keeps whatever value it had.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }

            JObject jsonObject = null;
            try { jsonObject = JObject.Parse(jsonText); }
            catch (Exception e)
            {
                // A parse error is only logged; jsonObject stays null, and the call below logs a
                // second warning and returns false. Example: "{d_spirit" logs the exception, then
                // the null-JObject warning, and the result is false.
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
                Debug.LogWarning("ReqGiveSpiritGuild.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks only the top-level properties in their order; nested objects are not entered.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty jsonProperty = token as JProperty;
                if (null == jsonProperty) { continue; }

                string name = jsonProperty.Name;
                JToken value = jsonProperty.Value;

                switch(name)
                {
                    case "d_spirit":
                        // Only the key "d_spirit" is read and other keys are skipped. Load does
                        // not call Clear, so a missing key leaves the current value: loading
                        // {"x":1} into an instance holding 5 returns true with d_spirit still 5.
                        this.d_spirit = JsonClassUtil.ToInteger(value); 
                        break;
                }
            }

            // True means only that a JObject was given, not that d_spirit was found in it.
            return true;
    }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject() */
        public string Store()
        {
            // Formatting.None gives the compact form, for example {"d_spirit":3}.
            return this.Store(Formatting.None);
        }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject(Formatting) */
        public string Store(Formatting formatting)
        {
            string data = null;

            JObject jsonObject = ToJObject();
            // ToJObject returns null if building the object threw, and Store then returns null
            // rather than an empty string.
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
                // This key must match the case label in Load so that Store followed by Parse gives
                // back the same d_spirit.
                jsonObject.Add("d_spirit", this.d_spirit);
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
            // Objects of any other type, and null, return false without touching d_spirit.
            if(value is ReqGiveSpiritGuild)
            {
                return this.CopyFrom((ReqGiveSpiritGuild)value);
            }
            return false;
        }

    /** copy values from value
    * @return (bool) result */
        public bool CopyFrom(ReqGiveSpiritGuild value) 
        {
            // A null source returns false and leaves d_spirit as it was.
            if (value == null) { return false; }

            this.d_spirit = value.d_spirit;

            return true;
        }
#endregion // method

#region json

        static Dictionary<string, int> _FieldOffsetMap = null;
#endregion // json


    }
}
