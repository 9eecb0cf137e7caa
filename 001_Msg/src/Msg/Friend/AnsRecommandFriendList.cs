/*
 * Holds a status code and message plus one friend data map, and converts them to and from JSON
 * with Newtonsoft.Json. Load(JObject), reached from Parse or Load(string), sets the two scalars
 * and builds the map on first sight of its key, loading it from an object or an array. ToJObject
 * writes the map through its ToJArray. CopyFrom either copies into the existing map or adopts the
 * source's map reference.
 */
namespace Msg.Friend {
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    [Serializable]
    public class AnsRecommandFriendList : NullCheck, IJsonClass {
    
        public const string ClassName = "AnsRecommandFriendList";

        public int    msgCode = 0;
        public string msgStr  = null;

        /// <summary>
        /// Stays null until Load meets the fDataMap key or a constructor or CopyFrom sets it.
        /// </summary>
        public Data.FriendDataMap fDataMap = null;

        // ----------------------------------------------------------------

        public AnsRecommandFriendList() {
        
            Clear();
        
        }

        /// <summary>
        /// The map is kept by reference, so the caller and this instance share it.
        /// </summary>
        public AnsRecommandFriendList(int msgCode, string msgStr, Data.FriendDataMap fDataMap) {
        
            this.msgCode  = msgCode;
            this.msgStr   = msgStr;
            this.fDataMap = fDataMap;
        
        }

        // ================================================================

        public string GetClassName() {
        
            return ClassName;
        
        }

        public static int Get_msgCode(AnsRecommandFriendList value) {
            return (value != null) ? value.msgCode : 0;
        }

        public static string Get_msgStr(AnsRecommandFriendList value) {
            return (value != null) ? value.msgStr : null;
        }

        /// <summary>
        /// Returns null both for a null instance and for an instance whose map was never set.
        /// </summary>
        public static Data.FriendDataMap Get_fDataMap(AnsRecommandFriendList value) {
            return (value != null) ? value.fDataMap : null;
        }

        // ================================================================

        public static AnsRecommandFriendList Parse(string jsonText) {
        
            // Empty text or the literal text null gives null. Any other text gives an instance
            // even when Load fails.
            if ( string.IsNullOrEmpty(jsonText) || (jsonText == "null") ) {
                return null;
            }

            AnsRecommandFriendList ret = new AnsRecommandFriendList();
            
            // The Load result is dropped, so failure shows only in msgCode and msgStr.
            ret.Load(jsonText);

            return ret;

        }

        public static AnsRecommandFriendList Parse(JObject json) {

            if ( json == null ) return null;
        
            AnsRecommandFriendList ret = new AnsRecommandFriendList();
            
            ret.Load(json);

            return ret;

        }

        public void Clear() {

            msgCode  = 0;
            msgStr   = null;
            fDataMap = null;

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
                // A parse failure sets the fixed negative code and its message, then Load(null)
                // below logs again and returns false. fDataMap keeps whatever it held.
                msgCode = -7296;
                msgStr  = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                UnityEngine.Debug.LogWarning(exception.ToString());
            }

            return Load(json);
        }

        public bool Load(JObject json) {

            if (json == null) {
                UnityEngine.Debug.LogWarning("AnsRecommandFriendList.Load : Cannot load JObject(null)!");
                return false;
            }

            // Fields are not cleared first, so a JSON without fDataMap keeps the current map.
            // Unknown keys are ignored.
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
                        case "fDataMap": {
                            // The map is created even when the value is JSON null or a scalar,
                            // leaving it constructed but not loaded. An existing map is loaded in
                            // place.
                            if (fDataMap == null) fDataMap = new Data.FriendDataMap();
                            if (value is JObject) {
                                fDataMap.Load(value as JObject);
                            }
                            else if (value is JArray) {
                                fDataMap.Load(value as JArray);
                            }
                        } break;
                    }

                }

            }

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

        /// <summary>
        /// When fDataMap is null, its key is left out, so a later Load leaves the map null.
        /// </summary>
        public JObject ToJObject() {

            JObject ret = null;

            try {
                ret = new JObject();
                ret.Add("msgCode",  msgCode);
                ret.Add("msgStr",   msgStr);
                if (fDataMap != null) ret.Add("fDataMap", fDataMap.ToJArray());
            }
            catch {
                return null;
            }

            return ret;

        }

        public bool CopyFrom(object value) {
            if (value is AnsRecommandFriendList) {
                return CopyFrom((AnsRecommandFriendList)value);
            }
            return false;
        }

        public bool CopyFrom(AnsRecommandFriendList value) {

            if (value == null) return false;

            msgCode = value.msgCode;

            msgStr  = value.msgStr;

            // A current map that implements IJsonClass receives the source's contents through
            // CopyFrom and is kept. Otherwise, including when it is null, the source's reference
            // is assigned, so both instances share one map.
            if (fDataMap is IJsonClass) {
                if (fDataMap == null) fDataMap = new Data.FriendDataMap();
                (fDataMap as IJsonClass).CopyFrom(value.fDataMap);
            }
            else {
                fDataMap = value.fDataMap;
            }

            // True once the source was non-null, regardless of how the map was handled.
            return true;

        }

    }

}
