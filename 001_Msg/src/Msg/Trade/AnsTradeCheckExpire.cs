/*
 * Holds the answer to an expiry check on trades: a status code and a raw JSON array kept without
 * conversion to typed records. It reads JSON through Parse, Load(string) and Load(JObject), writes
 * it through ToJObject and Store, and copies another instance with CopyFrom. Unlike the other
 * answers it has no message string, so a parse failure is reported only through msgCode.
 */
#pragma warning disable 109

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    [Serializable]
    public class AnsTradeCheckExpire : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsTradeCheckExpire";

        public int msgCode;
        /// <summary>
        /// Kept as Newtonsoft's JArray, so its items are whatever tokens the JSON supplied.
        /// </summary>
        public JArray tradeSNArray;

        public AnsTradeCheckExpire()
        {
            Clear();
        }

        /// <summary>
        /// Takes the array reference as given, without copying it.
        /// </summary>
        public AnsTradeCheckExpire(int msgCode, JArray tradeSNArray)
        {
            this.msgCode = msgCode;
            this.tradeSNArray = tradeSNArray;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        public static int Get_msgCode(AnsTradeCheckExpire value)
        {
            return ((value != null) ? (value.msgCode) : 0);
        }

        public static JArray Get_tradeSNArray(AnsTradeCheckExpire value)
        {
            return ((value != null) ? (value.tradeSNArray) : null);
        }

        /// <summary>
        /// Non-empty text other than "null" always yields an instance, even when parsing fails and
        /// msgCode is left at -7296.
        /// </summary>
        public static AnsTradeCheckExpire Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            var data = new AnsTradeCheckExpire();
            data.Load(jsonText);
            return data;
        }

        public static AnsTradeCheckExpire Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            var data = new AnsTradeCheckExpire();
            data.Load(json);
            return data;
        }

        public void Clear()
        {
            msgCode = 0;
            tradeSNArray = null;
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
                UnityEngine.Debug.LogWarning(e.ToString());
            }
            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("AnsTradeCheckExpire.Load : Cannot load JObject(null)!");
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
                // The as cast turns any non-array value into null, overwriting an earlier array.
                // An array is kept as the same token from the parsed tree, not a copy.
                case "tradeSNArray":
                    tradeSNArray = value as JArray;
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
        /// Returns null if building the tree throws. The array is added as it is rather than
        /// through a Store call.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("tradeSNArray", tradeSNArray);
            }
            catch
            {
                return null;
            }
            return json;
        }
        
        public bool CopyFrom(object value)
        {
            if (value is AnsTradeCheckExpire)
            {
                return CopyFrom((AnsTradeCheckExpire)value);
            }
            return false;
        }

        /// <summary>
        /// Both fields are assigned directly, so the two instances share the same JArray, and an
        /// edit to it through either one shows in both.
        /// </summary>
        public bool CopyFrom(AnsTradeCheckExpire value)
        {
            if (value == null)
            {
                return false;
            }

            msgCode = value.msgCode;
            tradeSNArray = value.tradeSNArray;
            return true;
        }
    }
}
