/*
 * Carries a trade goods listing answer: a status code, three nested maps of goods, cards and
 * items, and an item count, with JSON conversion through Newtonsoft's JObject. Parse and
 * Load(string) parse text and pass the tree to Load(JObject), which fills each field whose name
 * matches a top-level property. ToJObject and Store serialize the fields, and CopyFrom copies
 * another instance's values field by field. Static Get_ helpers return a field, or 0 or null for a
 * null instance.
 */
#pragma warning disable 109

using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Trade
{
    [Serializable]
    public class AnsTradeGoods : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsTradeGoods";

        public int msgCode;
        public Data.TradeGoodsMap tradeGoodsMap;
        public Data.CardMap tradeCardMap;
        public Data.ItemMap tradeItemMap;
        public int totalItemCount;

        public AnsTradeGoods()
        {
            Clear();
        }

        /// <summary>
        /// All five fields are set from the arguments; the three maps are kept as the given
        /// references.
        /// </summary>
        public AnsTradeGoods(int msgCode, Data.TradeGoodsMap tradeGoodsMap, Data.CardMap tradeCardMap, Data.ItemMap tradeItemMap, int totalItemCount)
        {
            this.msgCode = msgCode;
            this.tradeGoodsMap = tradeGoodsMap;
            this.tradeCardMap = tradeCardMap;
            this.tradeItemMap = tradeItemMap;
            this.totalItemCount = totalItemCount;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        public static int Get_msgCode(AnsTradeGoods value)
        {
            return ((value != null) ? (value.msgCode) : 0);
        }

        public static Data.TradeGoodsMap Get_tradeGoodsMap(AnsTradeGoods value)
        {
            return ((value != null) ? (value.tradeGoodsMap) : null);
        }

        public static Data.CardMap Get_tradeCardMap(AnsTradeGoods value)
        {
            return ((value != null) ? (value.tradeCardMap) : null);
        }

        public static Data.ItemMap Get_tradeItemMap(AnsTradeGoods value)
        {
            return ((value != null) ? (value.tradeItemMap) : null);
        }

        /// <summary>
        /// Returns 0 for a null instance, which cannot be told apart from an answer whose count is
        /// 0.
        /// </summary>
        public static int Get_totalItemCount(AnsTradeGoods value)
        {
            return ((value != null) ? (value.totalItemCount) : 0);
        }

        /// <summary>
        /// Yields null only for null, empty or "null" text. Otherwise it returns an instance
        /// whatever Load reports, so a malformed string gives one with msgCode -7296 and every
        /// other field at its cleared value.
        /// </summary>
        public static AnsTradeGoods Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            var data = new AnsTradeGoods();
            data.Load(jsonText);
            return data;
        }

        public static AnsTradeGoods Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            var data = new AnsTradeGoods();
            data.Load(json);
            return data;
        }

        public void Clear()
        {
            msgCode = 0;
            tradeGoodsMap = null;
            tradeCardMap = null;
            tradeItemMap = null;
            totalItemCount = 0;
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

        /// <summary>
        /// Values are written over the current ones without clearing, so a property the JSON omits
        /// keeps its prior value, and names outside the switch are ignored. For example, loading
        /// {"totalItemCount":3} into a filled instance changes only the count.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("AnsTradeGoods.Load : Cannot load JObject(null)!");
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
                case "tradeGoodsMap":
                    // Each of the three maps follows one pattern: reuse the existing map or create
                    // one, then load an object or an array into it. Any other value type leaves a
                    // newly created map as constructed.
                    if (tradeGoodsMap == null)
                    {
                        tradeGoodsMap = new Data.TradeGoodsMap();
                    }
                    if (value is JObject)
                    {
                        tradeGoodsMap.Load(value as JObject);
                    }
                    else if (value is JArray)
                    {
                        tradeGoodsMap.Load(value as JArray);
                    }
                    break;
                case "tradeCardMap":
                    if (tradeCardMap == null)
                    {
                        tradeCardMap = new Data.CardMap();
                    }
                    if (value is JObject)
                    {
                        tradeCardMap.Load(value as JObject);
                    }
                    else if (value is JArray)
                    {
                        tradeCardMap.Load(value as JArray);
                    }
                    break;
                case "tradeItemMap":
                    if (tradeItemMap == null)
                    {
                        tradeItemMap = new Data.ItemMap();
                    }
                    if (value is JObject)
                    {
                        tradeItemMap.Load(value as JObject);
                    }
                    else if (value is JArray)
                    {
                        tradeItemMap.Load(value as JArray);
                    }
                    break;
                case "totalItemCount":
                    totalItemCount = JsonClassUtil.ToInteger(value);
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
        /// Any exception gives a null result. All three maps must be non-null because Store is
        /// called on each; if any is null, as after Clear, no tree is built and Store returns null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("tradeGoodsMap", tradeGoodsMap.Store());
                json.Add("tradeCardMap", tradeCardMap.Store());
                json.Add("tradeItemMap", tradeItemMap.Store());
                json.Add("totalItemCount", totalItemCount);
            }
            catch
            {
                return null;
            }
            return json;
        }
        
        /// <summary>
        /// Returns false for null or another type; otherwise it calls the typed overload.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsTradeGoods)
            {
                return CopyFrom((AnsTradeGoods)value);
            }
            return false;
        }

        /// <summary>
        /// Each map is filled in place when the field already holds an IJsonClass. When the field
        /// is null (the is test is false for null) or of another type, it takes the source's
        /// reference, so both instances share that map.
        /// </summary>
        public bool CopyFrom(AnsTradeGoods value)
        {
            if (value == null)
            {
                return false;
            }

            msgCode = value.msgCode;
            if (tradeGoodsMap is IJsonClass)
            {
                if (tradeGoodsMap == null)
                {
                    tradeGoodsMap = new Data.TradeGoodsMap();
                }
                (tradeGoodsMap as IJsonClass).CopyFrom(value.tradeGoodsMap);
            }
            else
            {
                tradeGoodsMap = value.tradeGoodsMap;
            }
            if (tradeCardMap is IJsonClass)
            {
                if (tradeCardMap == null)
                {
                    tradeCardMap = new Data.CardMap();
                }
                (tradeCardMap as IJsonClass).CopyFrom(value.tradeCardMap);
            }
            else
            {
                tradeCardMap = value.tradeCardMap;
            }
            if (tradeItemMap is IJsonClass)
            {
                if (tradeItemMap == null)
                {
                    tradeItemMap = new Data.ItemMap();
                }
                (tradeItemMap as IJsonClass).CopyFrom(value.tradeItemMap);
            }
            else
            {
                tradeItemMap = value.tradeItemMap;
            }
            // A plain int, so it is copied by value, unlike the maps above, which may end up
            // shared.
            totalItemCount = value.totalItemCount;
            return true;
        }
    }
}
