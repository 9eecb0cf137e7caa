/*
 * Holds a trade answer made of a status code, a message and two nested maps, and converts it to
 * and from JSON through Newtonsoft's JObject. Text enters through Parse or Load(string), which
 * parses it and hands the tree to Load(JObject); that method walks the top-level properties and
 * fills the field whose name matches. ToJObject and Store go the other way, and CopyFrom takes
 * values from another instance. The static Get_ methods read one field from a possibly null
 * instance, giving 0 or null instead of throwing.
 */
#pragma warning disable 109

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    [Serializable]
    public class AnsMyTradeGoods : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsMyTradeGoods";

        public int msgCode;
        public string msgStr;
        public Data.TradeGoodsMap myTradeGoodsMap;
        public Data.CardMap myTradeCardMap;

        public AnsMyTradeGoods()
        {
            Clear();
        }

        /// <summary>
        /// Assigns all four fields without calling Clear; the maps passed in are held by reference,
        /// not copied.
        /// </summary>
        public AnsMyTradeGoods(int msgCode, string msgStr, Data.TradeGoodsMap myTradeGoodsMap, Data.CardMap myTradeCardMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.myTradeGoodsMap = myTradeGoodsMap;
            this.myTradeCardMap = myTradeCardMap;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        public static int Get_msgCode(AnsMyTradeGoods value)
        {
            return ((value != null) ? (value.msgCode) : 0);
        }

        public static string Get_msgStr(AnsMyTradeGoods value)
        {
            return ((value != null) ? (value.msgStr) : null);
        }

        public static Data.TradeGoodsMap Get_myTradeGoodsMap(AnsMyTradeGoods value)
        {
            return ((value != null) ? (value.myTradeGoodsMap) : null);
        }

        public static Data.CardMap Get_myTradeCardMap(AnsMyTradeGoods value)
        {
            return ((value != null) ? (value.myTradeCardMap) : null);
        }

        /// <summary>
        /// Returns null only for null, empty or the literal text "null". Any other input yields a
        /// new instance because Load's result is ignored, so malformed JSON gives an object whose
        /// msgCode is -7296, with the common error message in msgStr.
        /// </summary>
        public static AnsMyTradeGoods Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            var data = new AnsMyTradeGoods();
            data.Load(jsonText);
            return data;
        }

        public static AnsMyTradeGoods Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            var data = new AnsMyTradeGoods();
            data.Load(json);
            return data;
        }

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            myTradeGoodsMap = null;
            myTradeCardMap = null;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }

            JObject json = null;
            // A parse failure is logged rather than thrown, and json stays null, so the Load call
            // below logs a second warning and returns false.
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
        /// Fields are not cleared first, so a property absent from the JSON keeps the field's
        /// earlier value; unknown property names are ignored.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("AnsMyTradeGoods.Load : Cannot load JObject(null)!");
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
                case "myTradeGoodsMap":
                    // An existing map is loaded into rather than replaced. The map is created even
                    // when the value is neither an object nor an array, and it is then left as
                    // newly constructed.
                    if (myTradeGoodsMap == null)
                    {
                        myTradeGoodsMap = new Data.TradeGoodsMap();
                    }
                    if (value is JObject)
                    {
                        myTradeGoodsMap.Load(value as JObject);
                    }
                    else if (value is JArray)
                    {
                        myTradeGoodsMap.Load(value as JArray);
                    }
                    break;
                case "myTradeCardMap":
                    if (myTradeCardMap == null)
                    {
                        myTradeCardMap = new Data.CardMap();
                    }
                    if (value is JObject)
                    {
                        myTradeCardMap.Load(value as JObject);
                    }
                    else if (value is JArray)
                    {
                        myTradeCardMap.Load(value as JArray);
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
        /// Exceptions are swallowed and turned into a null result. Both maps are asked to Store
        /// themselves, so if either is null, as after Clear or the default constructor, no tree
        /// comes back and Store returns null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("myTradeGoodsMap", myTradeGoodsMap.Store());
                json.Add("myTradeCardMap", myTradeCardMap.Store());
            }
            catch
            {
                return null;
            }
            return json;
        }
        
        /// <summary>
        /// Returns false for null or an object of any other type.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsMyTradeGoods)
            {
                return CopyFrom((AnsMyTradeGoods)value);
            }
            return false;
        }

        /// <summary>
        /// After the code and message, each map field that already holds an IJsonClass is filled in
        /// place by its own CopyFrom. Otherwise, including when the field is null (the is test is
        /// false for null), the source's map reference is taken, so later edits show in both
        /// instances.
        /// </summary>
        public bool CopyFrom(AnsMyTradeGoods value)
        {
            if (value == null)
            {
                return false;
            }

            msgCode = value.msgCode;
            msgStr = value.msgStr;
            if (myTradeGoodsMap is IJsonClass)
            {
                if (myTradeGoodsMap == null)
                {
                    myTradeGoodsMap = new Data.TradeGoodsMap();
                }
                (myTradeGoodsMap as IJsonClass).CopyFrom(value.myTradeGoodsMap);
            }
            else
            {
                myTradeGoodsMap = value.myTradeGoodsMap;
            }
            if (myTradeCardMap is IJsonClass)
            {
                if (myTradeCardMap == null)
                {
                    myTradeCardMap = new Data.CardMap();
                }
                (myTradeCardMap as IJsonClass).CopyFrom(value.myTradeCardMap);
            }
            else
            {
                myTradeCardMap = value.myTradeCardMap;
            }
            return true;
        }
    }
}
