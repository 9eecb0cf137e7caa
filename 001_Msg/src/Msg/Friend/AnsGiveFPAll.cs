/*
 * Holds a status code and message, three data maps, three integers and one string, and converts
 * them to and from JSON with Newtonsoft.Json. Text goes through Parse or Load(string), which
 * parses it into a JObject and hands that to Load(JObject). That method walks the top-level
 * properties and fills the matching fields, building each map on demand and loading it from an
 * object or an array. ToJObject builds the reverse form, and Store turns it into text. CopyFrom
 * overwrites this instance from another one, and the static Get_ helpers read a field from an
 * instance that may be null.
 */
namespace Msg.Friend {
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    [Serializable]
    public class AnsGiveFPAll : NullCheck, IJsonClass {
    
        public const string ClassName = "AnsGiveFPAll";

        public int    msgCode = 0;
        public string msgStr  = null;

        /// <summary>
        /// Each map stays null until Load meets its key. It is then built even when the value is
        /// neither an object nor an array, so a key holding JSON null still yields a constructed
        /// map that was never loaded.
        /// </summary>
        public Data.AchieveDataMap aDataMap = null;
        public Data.Mail2Map       mDataMap = null;

        public int d_fp = 0;
        public int c_fp = 0;

        public Data.DMissionDataMap dmDataMap = null;

        public int    cnt        = 0;
        public string giftusnstr = null;

        // ----------------------------------------------------------------

        public AnsGiveFPAll() {
        
            // Clear sets the same zero and null defaults as the field initializers, so a new
            // instance starts from a known empty state.
            Clear();
        
        }

        /// <summary>
        /// The maps are stored by reference, so this instance and the caller share the same map
        /// objects afterwards.
        /// </summary>
        public AnsGiveFPAll(int msgCode, string msgStr, Data.AchieveDataMap aDataMap, Data.Mail2Map mDataMap, int d_fp, int c_fp, Data.DMissionDataMap dmDataMap, int cnt, string giftusnstr) {
        
            this.msgCode     = msgCode;
            this.msgStr      = msgStr;
            this.aDataMap    = aDataMap;
            this.mDataMap    = mDataMap;
            this.d_fp        = d_fp;
            this.c_fp        = c_fp;
            this.dmDataMap   = dmDataMap;
            this.cnt         = cnt;
            this.giftusnstr  = giftusnstr;
        
        }

        // ================================================================

        public string GetClassName() {
        
            return ClassName;
        
        }

        /// <summary>
        /// Each Get_ helper returns the field, or 0 or null when the instance is null. An absent
        /// answer therefore reads the same as one whose field is zero or null.
        /// </summary>
        public static int Get_msgCode(AnsGiveFPAll value) {
            return (value != null) ? value.msgCode : 0;
        }

        public static string Get_msgStr(AnsGiveFPAll value) {
            return (value != null) ? value.msgStr : null;
        }

        public static Data.AchieveDataMap Get_aDataMap(AnsGiveFPAll value) {
            return (value != null) ? value.aDataMap : null;
        }

        public static Data.Mail2Map Get_mDataMap(AnsGiveFPAll value) {
            return (value != null) ? value.mDataMap : null;
        }

        public static int Get_d_fp(AnsGiveFPAll value) {
            return (value != null) ? value.d_fp : 0;
        }

        public static int Get_c_fp(AnsGiveFPAll value) {
            return (value != null) ? value.c_fp : 0;
        }

        public static Data.DMissionDataMap Get_dmDataMap(AnsGiveFPAll value) {
            return (value != null) ? value.dmDataMap : null;
        }

        public static int Get_cnt(AnsGiveFPAll value) {
            return (value != null) ? value.cnt : 0;
        }

        public static string Get_giftusnstr(AnsGiveFPAll value) {
            return (value != null) ? value.giftusnstr : null;
        }

        // ================================================================

        public static AnsGiveFPAll Parse(string jsonText) {
        
            // Empty text and the literal text null give no instance at all. Any other text yields
            // an instance even when Load fails, so callers check msgCode rather than the return
            // value.
            if ( string.IsNullOrEmpty(jsonText) || (jsonText == "null") ) {
                return null;
            }

            AnsGiveFPAll ret = new AnsGiveFPAll();
            
            // The bool from Load is dropped, so a parse failure shows only through msgCode and
            // msgStr.
            ret.Load(jsonText);

            return ret;

        }

        public static AnsGiveFPAll Parse(JObject json) {

            if ( json == null ) return null;
        
            AnsGiveFPAll ret = new AnsGiveFPAll();
            
            ret.Load(json);

            return ret;

        }

        public void Clear() {

            msgCode    = 0;
            msgStr     = null;
            aDataMap   = null;
            mDataMap   = null;
            d_fp       = 0;
            c_fp       = 0;
            dmDataMap  = null;
            cnt        = 0;
            giftusnstr = null;

        }

        public bool Load(string jsonText) {

            // These inputs return false before any field is touched, unlike a parse failure.
            if ( string.IsNullOrEmpty(jsonText) || (jsonText == "null") ) {
                return false;
            }

            JObject json = null;

            try {
                json = JObject.Parse(jsonText);
            }
            catch (Exception exception) {
                // On a parse failure, the fixed negative code and its formatted message are set
                // and json stays null. The call below then logs a second warning and returns
                // false. All other fields keep their earlier values.
                msgCode = -7296;
                msgStr  = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                UnityEngine.Debug.LogWarning(exception.ToString());
            }

            return Load(json);
        }

        public bool Load(JObject json) {

            if (json == null) {
                UnityEngine.Debug.LogWarning("AnsGiveFPAll.Load : Cannot load JObject(null)!");
                return false;
            }

            // No Clear runs first, so keys absent from the JSON keep their current values and
            // unknown keys are ignored. For example, loading {"cnt":3} into an instance whose d_fp
            // is 5 leaves d_fp at 5 and sets cnt to 3.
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
                        case "aDataMap": {
                            // An existing map is loaded in place rather than replaced. A new one
                            // is created only when the field is still null.
                            if (aDataMap == null) aDataMap = new Data.AchieveDataMap();
                            if (value is JObject) {
                                aDataMap.Load(value as JObject);
                            }
                            else if (value is JArray) {
                                aDataMap.Load(value as JArray);
                            }
                        } break;
                        case "mDataMap": {
                            if (mDataMap == null) mDataMap = new Data.Mail2Map();
                            if (value is JObject) {
                                mDataMap.Load(value as JObject);
                            }
                            else if (value is JArray) {
                                mDataMap.Load(value as JArray);
                            }
                        } break;
                        case "d_fp": {
                            d_fp = JsonClassUtil.ToInteger(value);
                        } break;
                        case "c_fp": {
                            c_fp = JsonClassUtil.ToInteger(value);
                        } break;
                        case "dmDataMap": {
                            if (dmDataMap == null) dmDataMap = new Data.DMissionDataMap();
                            if (value is JObject) {
                                dmDataMap.Load(value as JObject);
                            }
                            else if (value is JArray) {
                                dmDataMap.Load(value as JArray);
                            }
                        } break;
                        case "cnt": {
                            cnt = JsonClassUtil.ToInteger(value);
                        } break;
                        case "giftusnstr": {
                            giftusnstr = JsonClassUtil.ToString(value);
                        } break;
                    }

                }

            }

            // True means only that a JObject was walked. It says nothing about which keys were
            // found.
            return true;
        }

        public string Store() {
            // Formatting.None gives compact single-line text.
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

        /// <summary>
        /// Any exception here makes the whole result null. A map that is still null is written as
        /// null. Store(formatting) then returns null as well.
        /// </summary>
        public JObject ToJObject() {

            JObject ret = null;

            try {
                ret = new JObject();
                ret.Add("msgCode",    msgCode);
                ret.Add("msgStr",     msgStr);
                // A non-null map contributes whatever its own Store returns as the property value.
                ret.Add("aDataMap",   (aDataMap != null) ? aDataMap.Store() : null);
                ret.Add("mDataMap",   (mDataMap != null) ? mDataMap.Store() : null);
                ret.Add("d_fp",       d_fp);
                ret.Add("c_fp",       c_fp);
                ret.Add("dmDataMap",  (dmDataMap != null) ? dmDataMap.Store() : null);
                ret.Add("cnt",        cnt);
                ret.Add("giftusnstr", giftusnstr);
            }
            catch {
                return null;
            }

            return ret;

        }

        public bool CopyFrom(object value) {
            // Null or any other type returns false and leaves this instance unchanged.
            if (value is AnsGiveFPAll) {
                return CopyFrom((AnsGiveFPAll)value);
            }
            return false;
        }

        public bool CopyFrom(AnsGiveFPAll value) {

            // A null source returns false with no field changed.
            if (value == null) return false;

            msgCode = value.msgCode;

            msgStr  = value.msgStr;

            // When this instance already holds a map that implements IJsonClass, the source map is
            // copied into it through CopyFrom and the existing object is kept. Otherwise,
            // including when the current map is null, the source's reference is taken, so both
            // instances then share one map object. The same rule applies to mDataMap and dmDataMap
            // below.
            if (aDataMap is IJsonClass) {
                if (aDataMap == null) aDataMap = new Data.AchieveDataMap();
                (aDataMap as IJsonClass).CopyFrom(value.aDataMap);
            }
            else {
                aDataMap = value.aDataMap;
            }

            if (mDataMap is IJsonClass) {
                if (mDataMap == null) mDataMap = new Data.Mail2Map();
                (mDataMap as IJsonClass).CopyFrom(value.mDataMap);
            }
            else {
                mDataMap = value.mDataMap;
            }

            d_fp = value.d_fp;
            c_fp = value.c_fp;

            if (dmDataMap is IJsonClass) {
                if (dmDataMap == null) dmDataMap = new Data.DMissionDataMap();
                (dmDataMap as IJsonClass).CopyFrom(value.dmDataMap);
            }
            else {
                dmDataMap = value.dmDataMap;
            }

            cnt = value.cnt;

            giftusnstr = value.giftusnstr;

            return true;

        }

    }

}
