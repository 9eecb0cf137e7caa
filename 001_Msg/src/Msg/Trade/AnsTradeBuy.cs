/*
 * Carries the answer to a trade purchase: a status code, a message, and one card and one item
 * record, with JSON round-tripping through Newtonsoft's JObject. Parse and Load(string) turn text
 * into a tree that Load(JObject) reads property by property, ToJObject and Store write the fields
 * back out, and CopyFrom takes values from another instance. The Get_ helpers return a field, or a
 * default when the instance is null.
 */
#pragma warning disable 109

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    [Serializable]
    public class AnsTradeBuy : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsTradeBuy";

        public int msgCode;
        public string msgStr;
        public Data.Card cData;
        public Data.Item iData;

        public AnsTradeBuy()
        {
            Clear();
        }

        /// <summary>
        /// Stores the given card and item references as they are; nothing is cloned.
        /// </summary>
        public AnsTradeBuy(int msgCode, string msgStr, Data.Card cData, Data.Item iData)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.cData = cData;
            this.iData = iData;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        public static int Get_msgCode(AnsTradeBuy value)
        {
            return ((value != null) ? (value.msgCode) : 0);
        }

        public static string Get_msgStr(AnsTradeBuy value)
        {
            return ((value != null) ? (value.msgStr) : null);
        }

        public static Data.Card Get_cData(AnsTradeBuy value)
        {
            return ((value != null) ? (value.cData) : null);
        }

        public static Data.Item Get_iData(AnsTradeBuy value)
        {
            return ((value != null) ? (value.iData) : null);
        }

        /// <summary>
        /// Any non-empty text other than "null" produces an instance, even when parsing fails. In
        /// that case msgCode holds -7296 and msgStr the common error text, so a failed parse shows
        /// only through the code, not through a null result.
        /// </summary>
        public static AnsTradeBuy Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            var data = new AnsTradeBuy();
            data.Load(jsonText);
            return data;
        }

        public static AnsTradeBuy Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            var data = new AnsTradeBuy();
            data.Load(json);
            return data;
        }

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            cData = null;
            iData = null;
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
        /// Properties are applied over the current values without clearing them, and names other
        /// than the four fields are skipped.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("AnsTradeBuy.Load : Cannot load JObject(null)!");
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
                case "cData":
                    // Each record is replaced with a fresh parse rather than loaded in place. The
                    // as cast passes null to Parse when the value is not a JSON object.
                    cData = Data.Card.Parse(value as JObject);
                    break;
                case "iData":
                    iData = Data.Item.Parse(value as JObject);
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
        /// Returns null on any exception. Because Store is called on both records, a null cData or
        /// iData makes the whole tree null, and Store then returns null too.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("cData", cData.Store());
                json.Add("iData", iData.Store());
            }
            catch
            {
                return null;
            }
            return json;
        }
        
        /// <summary>
        /// Returns false for null or an object of another type; otherwise it delegates to the typed
        /// overload.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsTradeBuy)
            {
                return CopyFrom((AnsTradeBuy)value);
            }
            return false;
        }

        /// <summary>
        /// Copies the code and message, then each record. A record field that already holds an
        /// IJsonClass is filled in place through its CopyFrom; otherwise, including when the field
        /// is null, it takes the source's reference.
        /// </summary>
        public bool CopyFrom(AnsTradeBuy value)
        {
            if (value == null)
            {
                return false;
            }

            msgCode = value.msgCode;
            msgStr = value.msgStr;
            if (cData is IJsonClass)
            {
                if (cData == null)
                {
                    cData = new Data.Card();
                }
                (cData as IJsonClass).CopyFrom(value.cData);
            }
            else
            {
                cData = value.cData;
            }
            if (iData is IJsonClass)
            {
                if (iData == null)
                {
                    iData = new Data.Item();
                }
                (iData as IJsonClass).CopyFrom(value.iData);
            }
            else
            {
                iData = value.iData;
            }
            return true;
        }
    }
}
