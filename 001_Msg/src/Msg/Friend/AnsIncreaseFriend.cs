/*
 * Holds a status code and message plus three integers, d_cash, c_cash and friend_maxcnt, and
 * converts them to and from JSON with Newtonsoft.Json. Text goes through Parse or Load(string)
 * into a JObject, and Load(JObject) assigns each recognised key. ToJObject and Store produce the
 * matching five-key JSON. CopyFrom assigns field by field, and the static Get_ helpers read fields
 * from an instance that may be null.
 */
namespace Msg.Friend {
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    [Serializable]
    public class AnsIncreaseFriend : NullCheck, IJsonClass {
    
        public const string ClassName = "AnsIncreaseFriend";

        public int    msgCode = 0;
        public string msgStr  = null;

        public int d_cash       = 0;
        public int c_cash       = 0;
        public int friend_maxcnt = 0;

        // ----------------------------------------------------------------

        public AnsIncreaseFriend() {
        
            // Clear gives the same zero and null defaults as the field initializers.
            Clear();
        
        }

        /// <summary>
        /// Values are stored exactly as passed, with no validation.
        /// </summary>
        public AnsIncreaseFriend(int msgCode, string msgStr, int d_cash, int c_cash, int friend_maxcnt) {
        
            this.msgCode       = msgCode;
            this.msgStr        = msgStr;
            this.d_cash        = d_cash;
            this.c_cash        = c_cash;
            this.friend_maxcnt = friend_maxcnt;
        
        }

        // ================================================================

        public string GetClassName() {
        
            return ClassName;
        
        }

        /// <summary>
        /// Each Get_ helper returns 0 or null for a null instance, so a missing answer cannot be
        /// told apart from a zero field.
        /// </summary>
        public static int Get_msgCode(AnsIncreaseFriend value) {
            return (value != null) ? value.msgCode : 0;
        }

        public static string Get_msgStr(AnsIncreaseFriend value) {
            return (value != null) ? value.msgStr : null;
        }

        public static int Get_d_cash(AnsIncreaseFriend value) {
            return (value != null) ? value.d_cash : 0;
        }

        public static int Get_c_cash(AnsIncreaseFriend value) {
            return (value != null) ? value.c_cash : 0;
        }

        public static int Get_friend_maxcnt(AnsIncreaseFriend value) {
            return (value != null) ? value.friend_maxcnt : 0;
        }

        // ================================================================

        public static AnsIncreaseFriend Parse(string jsonText) {
        
            // Empty text or the literal text null returns null. Any other text returns an instance
            // even when parsing fails, so callers check msgCode.
            if ( string.IsNullOrEmpty(jsonText) || (jsonText == "null") ) {
                return null;
            }

            AnsIncreaseFriend ret = new AnsIncreaseFriend();
            
            // The bool from Load is ignored here.
            ret.Load(jsonText);

            return ret;

        }

        public static AnsIncreaseFriend Parse(JObject json) {

            if ( json == null ) return null;
        
            AnsIncreaseFriend ret = new AnsIncreaseFriend();
            
            ret.Load(json);

            return ret;

        }

        public void Clear() {

            msgCode       = 0;
            msgStr        = null;
            d_cash        = 0;
            c_cash        = 0;
            friend_maxcnt = 0;

        }

        public bool Load(string jsonText) {

            if ( string.IsNullOrEmpty(jsonText) || (jsonText == "null") ) {
                return false;
            }

            JObject json = null;

            try {
                json = JObject.Parse(jsonText);
            }
            catch (Exception exception) {
                // On a parse failure, only msgCode and msgStr change. Load(null) below then logs a
                // second warning and returns false.
                msgCode = -7296;
                msgStr  = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                UnityEngine.Debug.LogWarning(exception.ToString());
            }

            return Load(json);
        }

        public bool Load(JObject json) {

            if (json == null) {
                UnityEngine.Debug.LogWarning("AnsIncreaseFriend.Load : Cannot load JObject(null)!");
                return false;
            }

            // Nothing is reset before the walk, so a partial JSON such as {"c_cash":40} updates
            // only c_cash and keeps d_cash and friend_maxcnt. Unknown keys fall through the switch
            // untouched.
            foreach (JToken jToken in json.Children()) {
            
                if ( jToken is JProperty ) {
                
                    JProperty jProp = jToken as JProperty;

                    string name = jProp.Name;
                    JToken value = jProp.Value;

                    switch (name) {
                        case "msgCode": {
                            msgCode = JsonClassUtil.ToInteger(value);
                        } break;
                        case "msgStr": {
                            msgStr = JsonClassUtil.ToString(value);
                        } break;
                        case "d_cash": {
                            d_cash = JsonClassUtil.ToInteger(value);
                        } break;
                        case "c_cash": {
                            c_cash = JsonClassUtil.ToInteger(value);
                        } break;
                        case "friend_maxcnt": {
                            friend_maxcnt = JsonClassUtil.ToInteger(value);
                        } break;
                    }

                }

            }

            // True only means a JObject was present, not that any key matched.
            return true;
        }

        public string Store() {
            // Formatting.None produces compact single-line text.
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting) {

            string ret = null;

            JObject jObject = ToJObject();

            if ( jObject != null ) {
                ret = jObject.ToString(formatting);
            }

            return ret;

        }

        public JObject ToJObject() {

            JObject ret = null;

            // All five keys are written every time. An exception from any Add returns null instead
            // of a partial object.
            try {
                ret = new JObject();
                ret.Add("msgCode",       msgCode);
                ret.Add("msgStr",        msgStr);
                ret.Add("d_cash",        d_cash);
                ret.Add("c_cash",        c_cash);
                ret.Add("friend_maxcnt", friend_maxcnt);
            }
            catch {
                return null;
            }

            return ret;

        }

        public bool CopyFrom(object value) {
            // Returns false for null or any other type, leaving the fields unchanged.
            if (value is AnsIncreaseFriend) {
                return CopyFrom((AnsIncreaseFriend)value);
            }
            return false;
        }

        public bool CopyFrom(AnsIncreaseFriend value) {

            // A null source returns false, and no field is changed.
            if (value == null) return false;

            msgCode       = value.msgCode;
            msgStr        = value.msgStr;
            d_cash        = value.d_cash;
            c_cash        = value.c_cash;
            friend_maxcnt = value.friend_maxcnt;

            return true;

        }

    }

}
