/*
 * Holds a status code and message, two integers f_usn and cnt, and three achievement fields, and
 * converts them to and from JSON with Newtonsoft.Json. Parse and Load(string) turn text into a
 * JObject, which Load(JObject) reads key by key. ToJObject and Store write the same seven keys
 * back. Every field is an int or a string, so CopyFrom is a plain field-by-field assignment that
 * leaves no mutable object shared between instances.
 */
namespace Msg.Friend {
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    [Serializable]
    public class AnsGiveStaminaStone : NullCheck, IJsonClass {
    
        public const string ClassName = "AnsGiveStaminaStone";

        public int    msgCode = 0;
        public string msgStr  = null;

        public int f_usn = 0;
        public int cnt   = 0;

        public string AchievementID   = null;
        public int    AchievementType = 0;
        public int    AchievementVal  = 0;

        // ----------------------------------------------------------------

        public AnsGiveStaminaStone() {
        
            // Clear sets the same zero and null defaults as the initializers, so a new instance
            // starts empty.
            Clear();
        
        }

        /// <summary>
        /// Every argument is stored as given, with no range or null checks.
        /// </summary>
        public AnsGiveStaminaStone(int msgCode, string msgStr, int f_usn, int cnt, string AchievementID, int AchievementType, int AchievementVal) {
        
            this.msgCode         = msgCode;
            this.msgStr          = msgStr;
            this.f_usn           = f_usn;
            this.cnt             = cnt;
            this.AchievementID   = AchievementID;
            this.AchievementType = AchievementType;
            this.AchievementVal  = AchievementVal;
        
        }

        // ================================================================

        public string GetClassName() {
        
            return ClassName;
        
        }

        /// <summary>
        /// Each Get_ helper tolerates a null instance and returns 0 or null, so an absent answer
        /// and a zero field look alike.
        /// </summary>
        public static int Get_msgCode(AnsGiveStaminaStone value) {
            return (value != null) ? value.msgCode : 0;
        }

        public static string Get_msgStr(AnsGiveStaminaStone value) {
            return (value != null) ? value.msgStr : null;
        }

        public static int Get_f_usn(AnsGiveStaminaStone value) {
            return (value != null) ? value.f_usn : 0;
        }

        public static int Get_cnt(AnsGiveStaminaStone value) {
            return (value != null) ? value.cnt : 0;
        }

        public static string Get_AchievementID(AnsGiveStaminaStone value) {
            return (value != null) ? value.AchievementID : null;
        }

        public static int Get_AchievementType(AnsGiveStaminaStone value) {
            return (value != null) ? value.AchievementType : 0;
        }

        public static int Get_AchievementVal(AnsGiveStaminaStone value) {
            return (value != null) ? value.AchievementVal : 0;
        }

        // ================================================================

        public static AnsGiveStaminaStone Parse(string jsonText) {
        
            // Empty text or the literal text null gives null. Any other text gives an instance
            // even if parsing fails.
            if ( string.IsNullOrEmpty(jsonText) || (jsonText == "null") ) {
                return null;
            }

            AnsGiveStaminaStone ret = new AnsGiveStaminaStone();
            
            // The Load result is discarded, so failure is visible only through msgCode and msgStr.
            ret.Load(jsonText);

            return ret;

        }

        public static AnsGiveStaminaStone Parse(JObject json) {

            if ( json == null ) return null;
        
            AnsGiveStaminaStone ret = new AnsGiveStaminaStone();
            
            ret.Load(json);

            return ret;

        }

        public void Clear() {

            msgCode         = 0;
            msgStr          = null;
            f_usn           = 0;
            cnt             = 0;
            AchievementID   = null;
            AchievementType = 0;
            AchievementVal  = 0;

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
                // Parsing failed. The fixed negative code and its formatted message are recorded
                // and the exception is logged. Load(null) below then logs again and returns false,
                // leaving the other fields as they were.
                msgCode = -7296;
                msgStr  = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                UnityEngine.Debug.LogWarning(exception.ToString());
            }

            return Load(json);
        }

        public bool Load(JObject json) {

            if (json == null) {
                UnityEngine.Debug.LogWarning("AnsGiveStaminaStone.Load : Cannot load JObject(null)!");
                return false;
            }

            // Fields are not cleared first, so a key missing from the JSON keeps its current
            // value. For example, loading {"cnt":2} after f_usn was 7 leaves f_usn at 7. Key
            // matching is exact and case-sensitive, and unknown keys are skipped.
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
                        case "f_usn": {
                            f_usn = JsonClassUtil.ToInteger(value);
                        } break;
                        case "cnt": {
                            cnt = JsonClassUtil.ToInteger(value);
                        } break;
                        case "AchievementID": {
                            AchievementID = JsonClassUtil.ToString(value);
                        } break;
                        case "AchievementType": {
                            AchievementType = JsonClassUtil.ToInteger(value);
                        } break;
                        case "AchievementVal": {
                            AchievementVal = JsonClassUtil.ToInteger(value);
                        } break;
                    }

                }

            }

            // Returns true whenever a JObject was supplied, whatever keys it held.
            return true;
        }

        public string Store() {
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

            // All seven keys are written every time, with null strings written as JSON null. Any
            // exception drops the whole object and returns null, which Store passes on as null
            // text.
            try {
                ret = new JObject();
                ret.Add("msgCode",         msgCode);
                ret.Add("msgStr",          msgStr);
                ret.Add("f_usn",           f_usn);
                ret.Add("cnt",             cnt);
                ret.Add("AchievementID",   AchievementID);
                ret.Add("AchievementType", AchievementType);
                ret.Add("AchievementVal",  AchievementVal);
            }
            catch {
                return null;
            }

            return ret;

        }

        public bool CopyFrom(object value) {
            // A null or differently typed argument returns false and changes nothing.
            if (value is AnsGiveStaminaStone) {
                return CopyFrom((AnsGiveStaminaStone)value);
            }
            return false;
        }

        public bool CopyFrom(AnsGiveStaminaStone value) {

            // A null source returns false with no field changed.
            if (value == null) return false;

            msgCode         = value.msgCode;
            msgStr          = value.msgStr;
            f_usn           = value.f_usn;
            cnt             = value.cnt;
            AchievementID   = value.AchievementID;
            AchievementType = value.AchievementType;
            AchievementVal  = value.AchievementVal;

            return true;

        }

    }

}
