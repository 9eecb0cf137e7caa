/*
 * Represents a request with two integers, iisn and cnt, and turns it into and out of JSON.
 * Incoming text passes through Load(string) to Load(JObject), which picks out the two keys. Parse
 * runs this on a new instance whose fields Clear has zeroed. Store serialises the result of
 * ToJObject, and CopyFrom takes both values from another instance.
 */
using System;
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Security.Cryptography;


namespace Msg.ItemShop
{
    [System.Serializable]
    public class ReqSellItem : NullCheck, IJsonClass
    {
        public const string ClassName = "ReqSellItem";
        public int iisn;
        public int cnt;

        public ReqSellItem()
        {
            Clear();
        }

        public ReqSellItem(int iisn, int cnt)
        {
            this.iisn = iisn;
            this.cnt = cnt;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Both static getters fall back to 0 when given a null message, so 0 is also what an
        /// absent message reports.
        /// </summary>
        public static int Get_iisn( ReqSellItem value )
        {
            return (value!=null) ? value.iisn : 0;
        }

        public static int Get_cnt( ReqSellItem value )
        {
            return (value!=null) ? value.cnt : 0;
        }

        public static ReqSellItem Parse(string jsonText)
        {
            // Text that fails to parse still produces an instance here, left at iisn 0 and cnt 0,
            // because Load's return value is not checked.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            ReqSellItem p = new ReqSellItem();
            p.Load( jsonText );
            return p;
        }

        public static ReqSellItem Parse(JObject json)
        {
            if( json == null ) return null;
            ReqSellItem p = new ReqSellItem();
            p.Load( json );
            return p;
        }

        public void Clear()
        {
            iisn = 0;
            cnt = 0;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            JObject json = null;
            // Parse errors are logged, not thrown, so Load(JObject) then receives null, warns and
            // returns false.
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e) { Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if( json == null ) { Debug.LogWarning("ReqSellItem.Load : Cannot load JObject(null)!"); return false; } 
            // For the input {"cnt":4}, only cnt is set. iisn keeps whatever value it already held,
            // and the method still returns true.
            foreach (JToken token in json.Children())
            {
                if (token is JProperty)
                {
                    JProperty param = token as JProperty;
                    string key = param.Name;
                    JToken value = param.Value;

                    switch (key)
                    {
                        case "iisn":
                            iisn = JsonClassUtil.ToInteger(value);
                            break;
                        case "cnt":
                            cnt = JsonClassUtil.ToInteger(value);
                            break;
                    }
                }
            }
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store( Formatting formatting )
        {
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }
            return jsonText;
        }

        public JObject ToJObject()
        {
            // If building the object throws, null is returned and Store returns null text.
            // Otherwise iisn 7 and cnt 2 are stored as {"iisn":7,"cnt":2}.
            JObject json = null;
            try
            {            
                json = new JObject();
                json.Add("iisn", iisn );
                json.Add("cnt", cnt );
            }
            catch (Exception) { return null; }
            return json;
        }

        /// <summary>
        /// Returns false without touching the fields when the argument is null or not a
        /// ReqSellItem.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is ReqSellItem) return this.CopyFrom((ReqSellItem)value);
            return false;
        }

        public bool CopyFrom(ReqSellItem value)
        {
            if( value == null ) return false;
            iisn = value.iisn;
            cnt = value.cnt;
            return true;
        }
    }
}
