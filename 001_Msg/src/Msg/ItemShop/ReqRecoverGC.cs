/*
 * Carries one integer, usn, as a request message and converts it between JSON text, a Newtonsoft
 * JObject and other instances of the same class. Text input goes through Load(string), which
 * parses it into a JObject and hands that to Load(JObject). The static Parse methods run the same
 * path on a freshly cleared instance. Output runs the other way, from ToJObject to Store.
 */
using System;
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Security.Cryptography;


namespace Msg.ItemShop
{
    [System.Serializable]
    public class ReqRecoverGC : NullCheck, IJsonClass
    {
        public const string ClassName = "ReqRecoverGC";
        public int   usn;

        public ReqRecoverGC()
        {
            Clear();
        }

        public ReqRecoverGC(int usn)
        {
            this.usn = usn;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// A null message reads as 0, the same as a message whose usn really is 0.
        /// </summary>
        public static int Get_usn( ReqRecoverGC value )
        {
            return (value!=null) ? value.usn : 0;
        }

        /// <summary>
        /// Only empty text or the literal "null" gives null. Any other text returns an instance,
        /// because the result of Load is ignored, so malformed JSON comes back as an instance with
        /// usn 0.
        /// </summary>
        public static ReqRecoverGC Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            ReqRecoverGC p = new ReqRecoverGC();
            p.Load( jsonText );
            return p;
        }

        public static ReqRecoverGC Parse(JObject json)
        {
            if( json == null ) return null;
            ReqRecoverGC p = new ReqRecoverGC();
            p.Load( json );
            return p;
        }

        public void Clear()
        {
            usn = 0;
        }

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            JObject json = null;
            // A parse error is logged and swallowed, and json stays null, so Load(JObject) logs a
            // second warning and returns false.
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e) { Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if( json == null ) { Debug.LogWarning("ReqRecoverGC.Load : Cannot load JObject(null)!"); return false; } 
            // Keys other than usn are skipped, and a missing usn leaves the current value in
            // place, so "{}" returns true without changing anything.
            foreach (JToken token in json.Children())
            {
                if (token is JProperty)
                {
                    JProperty param = token as JProperty;
                    string key = param.Name;
                    JToken value = param.Value;

                    switch (key)
                    {
                        case "usn":
                            usn = JsonClassUtil.ToInteger(value);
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
            try
            {            
                // Any exception here makes the method return null, and Store then returns null
                // text. For usn 5, Store gives {"usn":5}.
                json = new JObject();
                json.Add("usn", usn );
            }
            catch (Exception) { return null; }
            return json;
        }

        public bool CopyFrom(object value)
        {
            // A null argument or an object of another type fails the type test and returns false
            // without changing usn.
            if (value is ReqRecoverGC) return this.CopyFrom((ReqRecoverGC)value);
            return false;
        }

        public bool CopyFrom(ReqRecoverGC value)
        {
            if( value == null ) return false;
            usn = value.usn;
            return true;
        }
    }
}
