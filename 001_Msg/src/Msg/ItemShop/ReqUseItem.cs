/*
 * Wraps one integer, iisn, in a request message that can be read from and written to JSON. Reading
 * runs from Parse or Load(string) through Load(JObject), and writing runs from Store through
 * ToJObject. CopyFrom copies the field between instances.
 */
using System;
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Security.Cryptography;


namespace Msg.ItemShop
{
    [System.Serializable]
    public class ReqUseItem : NullCheck, IJsonClass
    {
        public const string ClassName = "ReqUseItem";
        public int   iisn;

        /// <summary>
        /// Starts from iisn 0 via Clear, which is the state that Parse then fills in.
        /// </summary>
        public ReqUseItem()
        {
            Clear();
        }

        public ReqUseItem(int iisn)
        {
            this.iisn = iisn;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Reports 0 for a null message, which callers cannot tell apart from a real iisn of 0.
        /// </summary>
        public static int Get_iisn( ReqUseItem value )
        {
            return (value!=null) ? value.iisn : 0;
        }

        public static ReqUseItem Parse(string jsonText)
        {
            // Empty text and "null" give null. Any other text returns an instance even if parsing
            // fails, in which case iisn stays 0.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            ReqUseItem p = new ReqUseItem();
            p.Load( jsonText );
            return p;
        }

        public static ReqUseItem Parse(JObject json)
        {
            if( json == null ) return null;
            ReqUseItem p = new ReqUseItem();
            p.Load( json );
            return p;
        }

        public void Clear()
        {
            iisn = 0;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            JObject json = null;
            // The exception is logged and dropped, which leaves json null, so the next call logs
            // again and returns false.
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e) { Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if( json == null ) { Debug.LogWarning("ReqUseItem.Load : Cannot load JObject(null)!"); return false; } 
            // Non-property tokens and keys other than iisn are passed over. If iisn is absent, the
            // field keeps its earlier value and the method still returns true.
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
            JObject json = null;
            // An exception while building returns null, which Store turns into null text. iisn 9
            // is stored as {"iisn":9}.
            try
            {            
                json = new JObject();
                json.Add("iisn", iisn );
            }
            catch (Exception) { return null; }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is ReqUseItem) return this.CopyFrom((ReqUseItem)value);
            return false;
        }

        /// <summary>
        /// A null source returns false and leaves iisn unchanged.
        /// </summary>
        public bool CopyFrom(ReqUseItem value)
        {
            if( value == null ) return false;
            iisn = value.iisn;
            return true;
        }
    }
}
