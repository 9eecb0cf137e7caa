/**
 * ReqGuildBattleRank.cs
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
    /// Request message holding one integer, gbsn; it is loaded from JSON text or a JObject, stored
    /// back as JSON, and can copy gbsn from another ReqGuildBattleRank.
    /// </summary>
    [Serializable]
    public class ReqGuildBattleRank : NullCheck, IJsonClass
    {
#region member
        public const string ClassName = "ReqGuildBattleRank";
    /** 검색할 길드 시리얼, '길드 시리얼' */
        public int gbsn; 
#endregion // member

#region constructor
        public ReqGuildBattleRank() 
        { 
            // Construction without arguments routes through Clear, so gbsn begins at 0.
            this.Clear(); 
        }
        public ReqGuildBattleRank(int gbsn)
        {
            this.gbsn = gbsn;
        }
#endregion // constructor

#region method
    /** Get class name */
        public string GetClassName()
        {
            return ReqGuildBattleRank.ClassName;
        }

    /** Get value */
        public static int Get_gbsn(ReqGuildBattleRank value)
        {
            // A null request is reported as 0, the same as an unset gbsn.
            return (value == null) ? 0 : value.gbsn;
        }

    /**
         * Parsing direct from json data
     *
     * @param  (string) jsonText (json)
     * @return (object) instance of ReqGuildBattleRank
         */
        public static ReqGuildBattleRank Parse(string jsonText) 
        {
            // Empty input and the text "null" return null instead of an object; everything else
            // produces one.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return null; }

            ReqGuildBattleRank obj = new ReqGuildBattleRank();
            // The instance is returned whatever Load reports, so invalid JSON gives an object with
            // gbsn 0.
            obj.Load(jsonText);

            return obj;
        }

    /**
     * Parse from JObject
     *
     * @param  (JObject) json (json data)
     * @return (object) instance of ReqGuildBattleRank
     */
    public static ReqGuildBattleRank Parse(JObject json)
    {
            // Null JObject gives null; any other JObject gives a populated instance.
            if (json == null) { return null; }

            ReqGuildBattleRank obj = new ReqGuildBattleRank();
            obj.Load(json);

            return obj;
        }

    /** Clear (set to initial values) */
    public void Clear()
    {
            this.gbsn = 0;
    }

    /**
         * Load from json data
     *
     * @param  (string) jsonText (json)
     */
        public bool Load(string jsonText)
        {
            // Returns false for empty or "null" text without changing gbsn.
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null") { return false; }

            JObject jsonObject = null;
            try { jsonObject = JObject.Parse(jsonText); }
            catch (Exception e)
            {
                // A parsing exception is logged here, then Load(null) logs again and yields false.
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
                Debug.LogWarning("ReqGuildBattleRank.Load : Cannot load JObject(null)!");
                return false;
            }

            // Steps through the object's direct properties from first to last.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty jsonProperty = token as JProperty;
                if (null == jsonProperty) { continue; }

                string name = jsonProperty.Name;
                JToken value = jsonProperty.Value;

                switch(name)
                {
                    case "gbsn":
                        // Only the "gbsn" key is used; other keys are skipped. No Clear runs
                        // before the loop, so loading {} into an instance with gbsn 3 returns true
                        // and keeps 3.
                        this.gbsn = JsonClassUtil.ToInteger(value); 
                        break;
                }
            }

            // The result is true for every non-null JObject, even one lacking gbsn.
            return true;
    }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject() */
        public string Store()
        {
            // Compact JSON, for example {"gbsn":20}.
            return this.Store(Formatting.None);
        }

    /** Stringify with Newtonsoft.Json.JsonConvert.SerializeObject(Formatting) */
        public string Store(Formatting formatting)
        {
            string data = null;

            JObject jsonObject = ToJObject();
            // Null from ToJObject propagates to Store's result as null.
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
                // Must stay identical to the "gbsn" case in Load so Parse(Store()) reproduces the
                // same gbsn.
                jsonObject.Add("gbsn", this.gbsn);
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
            // Values of any other type, or null, make this overload return false.
            if(value is ReqGuildBattleRank)
            {
                return this.CopyFrom((ReqGuildBattleRank)value);
            }
            return false;
        }

    /** copy values from value
    * @return (bool) result */
        public bool CopyFrom(ReqGuildBattleRank value) 
        {
            // Nothing is copied from a null source; false is returned.
            if (value == null) { return false; }

            this.gbsn = value.gbsn;

            return true;
        }
#endregion // method

#region json

        static Dictionary<string, int> _FieldOffsetMap = null;
#endregion // json


    }
}
