/*
 * Represents the answer to cancelling a trade: a status code, a message and a map of mail entries,
 * readable from and writable to JSON via Newtonsoft's JObject. Text goes through Parse or
 * Load(string) to Load(JObject), which matches top-level property names to fields. ToJObject and
 * Store serialize back, and CopyFrom copies another instance. The Get_ helpers tolerate a null
 * instance by returning 0 or null.
 */
#pragma warning disable 109

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    [Serializable]
    public class AnsTradeCancel : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsTradeCancel";

        public int msgCode;
        public string msgStr;
        public Data.Mail2Map mDataMap;

        /// <summary>
        /// Leaves every field at its cleared value, with mDataMap null until a Load or CopyFrom
        /// sets it.
        /// </summary>
        public AnsTradeCancel()
        {
            Clear();
        }

        public AnsTradeCancel(int msgCode, string msgStr, Data.Mail2Map mDataMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.mDataMap = mDataMap;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Gives 0 for a null instance, the same value Clear sets.
        /// </summary>
        public static int Get_msgCode(AnsTradeCancel value)
        {
            return ((value != null) ? (value.msgCode) : 0);
        }

        public static string Get_msgStr(AnsTradeCancel value)
        {
            return ((value != null) ? (value.msgStr) : null);
        }

        public static Data.Mail2Map Get_mDataMap(AnsTradeCancel value)
        {
            return ((value != null) ? (value.mDataMap) : null);
        }

        /// <summary>
        /// Returns an instance for any text except null, empty or "null", without checking whether
        /// Load succeeded; a malformed string yields an instance with msgCode -7296.
        /// </summary>
        public static AnsTradeCancel Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            var data = new AnsTradeCancel();
            data.Load(jsonText);
            return data;
        }

        public static AnsTradeCancel Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            var data = new AnsTradeCancel();
            data.Load(json);
            return data;
        }

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            mDataMap = null;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                UnityEngine.Debug.LogWarning(e.ToString());
            }
            return Load(json);
        }

        /// <summary>
        /// Existing field values survive for any property the JSON omits, and unrecognized names
        /// are passed over.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("AnsTradeCancel.Load : Cannot load JObject(null)!");
                return false;
            }

            foreach (JToken token in json.Children())
            {
                if (!(token is JProperty))
                { 
                    continue;
                }

                var jp = token as JProperty;
                string name = jp.Name;
                JToken value = jp.Value;

                switch(name)
                {
                case "msgCode":
                    msgCode = JsonClassUtil.ToInteger(value);
                    break;
                case "msgStr":
                    msgStr = JsonClassUtil.ToString(value);
                    break;
                case "mDataMap":
                    // The map is reused if present and created otherwise. If the value is neither
                    // an object nor an array, the new map stays as constructed.
                    if (mDataMap == null)
                    {
                        mDataMap = new Data.Mail2Map();
                    }
                    if (value is JObject)
                    {
                        mDataMap.Load(value as JObject);
                    }
                    else if (value is JArray)
                    {
                        mDataMap.Load(value as JArray);
                    }
                    break;
                }
            }
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = this.ToJObject();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }

            return jsonText;
        }

        /// <summary>
        /// Returns null if anything throws. With mDataMap null, its Store call throws, so an
        /// instance without a map serializes to null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("mDataMap", mDataMap.Store());
            }
            catch
            {
                return null;
            }
            return json;
        }
        
        /// <summary>
        /// Returns false for null or any other type.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsTradeCancel)
            {
                return CopyFrom((AnsTradeCancel)value);
            }
            return false;
        }

        /// <summary>
        /// The map is filled in place only when the field already holds an IJsonClass. When the
        /// field is null or of another type, it takes the source's reference, and the two instances
        /// share one map.
        /// </summary>
        public bool CopyFrom(AnsTradeCancel value)
        {
            if (value == null)
            {
                return false;
            }

            msgCode = value.msgCode;
            msgStr = value.msgStr;
            if (mDataMap is IJsonClass)
            {
                if (mDataMap == null)
                {
                    mDataMap = new Data.Mail2Map();
                }
                (mDataMap as IJsonClass).CopyFrom(value.mDataMap);
            }
            else
            {
                mDataMap = value.mDataMap;
            }
            return true;
        }
    }
}
