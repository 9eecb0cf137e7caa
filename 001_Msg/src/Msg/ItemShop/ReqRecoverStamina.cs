/*
 * Holds a request message with a string field, is_cash, and an integer, d_cnt, and converts it
 * between JSON text, a Newtonsoft JObject and copies of itself. Parse creates a cleared instance
 * and fills it through Load(string), which parses the text and passes the result to Load(JObject).
 * Store builds its text from ToJObject, and CopyFrom copies both fields from another instance.
 */
using System;
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Security.Cryptography;


namespace Msg.ItemShop
{
    [System.Serializable]
    public class ReqRecoverStamina : NullCheck, IJsonClass
    {
        public const string ClassName = "ReqRecoverStamina";
        public string is_cash;
        public int   d_cnt;

        /// <summary>
        /// Clear sets is_cash to null and d_cnt to 0, while the two-argument constructor sets both
        /// fields directly instead.
        /// </summary>
        public ReqRecoverStamina()
        {
            Clear();
        }

        public ReqRecoverStamina(string is_cash, int d_cnt)
        {
            this.is_cash = is_cash;
            this.d_cnt = d_cnt;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Returns null for a null message, so a missing message and an unset is_cash look alike to
        /// the caller.
        /// </summary>
        public static string Get_is_cash( ReqRecoverStamina value )
        {
            return (value!=null) ? value.is_cash : null;
        }

        public static int Get_d_cnt( ReqRecoverStamina value )
        {
            return (value!=null) ? value.d_cnt : 0;
        }

        public static ReqRecoverStamina Parse(string jsonText)
        {
            // Malformed text still returns an instance, with is_cash null and d_cnt 0, since the
            // bool from Load is dropped.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            ReqRecoverStamina p = new ReqRecoverStamina();
            p.Load( jsonText );
            return p;
        }

        public static ReqRecoverStamina Parse(JObject json)
        {
            if( json == null ) return null;
            ReqRecoverStamina p = new ReqRecoverStamina();
            p.Load( json );
            return p;
        }

        public void Clear()
        {
            is_cash = null;
            d_cnt = 0;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            JObject json = null;
            // A failed parse is only logged, and the null json then makes Load(JObject) warn again
            // and return false.
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e) { Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if( json == null ) { Debug.LogWarning("ReqRecoverStamina.Load : Cannot load JObject(null)!"); return false; } 
            // Properties are applied in the order they appear. Fields whose keys are absent keep
            // their previous values and unrecognised keys are ignored, so the method returns true
            // for any non-null object.
            foreach (JToken token in json.Children())
            {
                if (token is JProperty)
                {
                    JProperty param = token as JProperty;
                    string key = param.Name;
                    JToken value = param.Value;

                    switch (key)
                    {
                        case "is_cash":
                            is_cash = JsonClassUtil.ToString(value);
                            break;
                        case "d_cnt":
                            d_cnt = JsonClassUtil.ToInteger(value);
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
            // Building is wrapped so that any exception yields null instead. With is_cash null and
            // d_cnt 3, Store gives {"is_cash":null,"d_cnt":3}.
            JObject json = null;
            try
            {            
                json = new JObject();
                json.Add("is_cash", is_cash );
                json.Add("d_cnt", d_cnt );
            }
            catch (Exception) { return null; }
            return json;
        }

        /// <summary>
        /// A null argument or an object of another type fails the type test, returns false and
        /// leaves both fields unchanged.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is ReqRecoverStamina) return this.CopyFrom((ReqRecoverStamina)value);
            return false;
        }

        public bool CopyFrom(ReqRecoverStamina value)
        {
            if( value == null ) return false;
            is_cash = value.is_cash;
            d_cnt = value.d_cnt;
            return true;
        }
    }
}
