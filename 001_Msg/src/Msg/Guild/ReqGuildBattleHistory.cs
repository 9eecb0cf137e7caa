/**
 * ReqGuildBattleHistory.cs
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
    /// Request message with a single integer usn; it is parsed from JSON text or a JObject,
    /// serialized back to JSON, and can take its value from another ReqGuildBattleHistory.
    /// </summary>
    [Serializable]
    public class ReqGuildBattleHistory : NullCheck, IJsonClass
    {
#region member
        public const string ClassName = "ReqGuildBattleHistory";
    /** USN, 검색할 유저 시리얼 */
        public int usn; 
#endregion // member

#region constructor
        public ReqGuildBattleHistory() 
        { 
            // Clear sets usn to 0, so a default-built request and a cleared one are identical.
            this.Clear(); 
        }
        public ReqGuildBattleHistory(int usn)
        {
            this.usn = usn;
        }
#endregion // constructor

#region method
    /** Get class name */
        public string GetClassName()
        {
            return ReqGuildBattleHistory.ClassName;
        }

    /** Get value */
        public static int Get_usn(ReqGuildBattleHistory value)
        {
            // Null input yields 0, indistinguishable from a request whose usn is 0.
            return (value == null) ? 0 : value.usn;
        }

    /**
         * Parsing direct from json data
     *
     * @param  (string) jsonText (json)
     * @return (object) instance of ReqGuildBattleHistory
         */
        public static ReqGuildBattleHistory Parse(string jsonText) 
        {
            // Returns null only for empty text or the literal "null"; malformed text still yields
            // an instance.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }

            ReqGuildBattleHistory obj = new ReqGuildBattleHistory();
            // The success flag from Load is not checked; if parsing fails, usn keeps the value 0
            // set by the constructor.
            obj.Load(jsonText);

            return obj;
        }

    /**
     * Parse from JObject
     *
     * @param  (JObject) json (json data)
     * @return (object) instance of ReqGuildBattleHistory
     */
    public static ReqGuildBattleHistory Parse(JObject json)
    {
            if (json == null) { return null; }

            ReqGuildBattleHistory obj = new ReqGuildBattleHistory();
            // Load(JObject) cannot fail for a non-null argument, so the returned instance always
            // reflects json, with usn 0 when the key is absent.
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
            // On empty or "null" text the existing instance is left unchanged and false is
            // returned.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }

            JObject jsonObject = null;
            try { jsonObject = JObject.Parse(jsonText); }
            catch (Exception e)
            {
                // The exception is logged and swallowed; the null jsonObject then makes the next
                // call log its own warning and return false.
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
                Debug.LogWarning("ReqGuildBattleHistory.Load : Cannot load JObject(null)!");
                return false;
            }

            // Iterates only the top-level members of the object.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty jsonProperty = token as JProperty;
                if (null == jsonProperty) { continue; }

                string name = jsonProperty.Name;
                JToken value = jsonProperty.Value;

                switch(name)
                {
                    case "usn":
                        // Only "usn" is read and unknown keys are skipped silently. Without a
                        // prior Clear, a missing "usn" keeps the old value: an instance holding 42
                        // still holds 42 after loading {"other":1}.
                        this.usn = JsonClassUtil.ToInteger(value); 
                        break;
                }
            }

            // True signals that a JObject was processed, not that usn was present.
            return true;
    }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject() */
        public string Store()
        {
            // Uses Formatting.None, giving output like {"usn":1001}.
            return this.Store(Formatting.None);
        }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject(Formatting) */
        public string Store(Formatting formatting)
        {
            string data = null;

            JObject jsonObject = ToJObject();
            // If ToJObject failed and returned null, the string result is null as well.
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
                // Key name shared with the case label in Load; changing one without the other
                // breaks round trips.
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
            // Any non-ReqGuildBattleHistory value, including null, returns false.
            if(value is ReqGuildBattleHistory)
            {
                return this.CopyFrom((ReqGuildBattleHistory)value);
            }
            return false;
        }

    /** copy values from value
    * @return (bool) result */
        public bool CopyFrom(ReqGuildBattleHistory value) 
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
