/*
 * Holds the reply to a guild name duplicate check, a message code and text, and converts it
 * between JSON text, a Newtonsoft JObject and its fields. Parse starts from a cleared instance and
 * calls Load, which parses text when given a string and then assigns each recognised key. Store
 * and ToJObject write the fields back as JSON. CopyFrom and the static getters read or transfer
 * them with null arguments handled.
 */
using UnityEngine;

using System;

using Msg.Guild;
using Newtonsoft.Json.Linq;

namespace Msg.Guild {
    /// <summary>
    /// AnsCheckNameGuild : 길드명 중복확인 응답
    /// </summary>
    [Serializable]
    public class AnsCheckNameGuild : NullCheck, IJsonClass {
        public const string ClassName = "AnsCheckNameGuild";

        #region Field: msgCode
        // msgCode(MESSAGE_CODE)
        // 메시지 코드
        public int msgCode;
        #endregion

        #region Field: msgStr
        // msgStr(MESSAGE_CODE)
        // 메시지 문자열
        public string msgStr;
        #endregion

        public AnsCheckNameGuild() {
            Clear();
        }

        /// <summary>
        /// Takes both values as given; Clear is not called on this path.
        /// </summary>
        public AnsCheckNameGuild(int msgCode, string msgStr) {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
        }

        public string GetClassName() {
            return ClassName;
        }

        #region Static Methods
        /// <summary>
        /// A null reply returns 0 here and null from Get_msgStr, so callers can skip their own null
        /// check.
        /// </summary>
        public static int Get_msgCode(AnsCheckNameGuild value) {
            return value != null ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsCheckNameGuild value) {
            return value != null ? value.msgStr : null;
        }

        /// <summary>
        /// Null, empty or "null" text gives null. Text that fails to parse still gives an instance
        /// with msgCode -7296 and the common error message.
        /// </summary>
        public static AnsCheckNameGuild Parse(string jsonText) {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            AnsCheckNameGuild instance = new AnsCheckNameGuild();
            instance.Load(jsonText);
            return instance;
        }

        public static AnsCheckNameGuild Parse(JObject json) {
            if (json == null) return null;

            AnsCheckNameGuild instance = new AnsCheckNameGuild();
            instance.Load(json);
            return instance;
        }
        #endregion

        #region Public Methods
        public void Clear() {
            msgCode = default(int);
            msgStr = null;
        }

        /// <summary>
        /// When JObject.Parse throws, the warning is logged and msgCode and msgStr record the
        /// error. Load(JObject) then sees null, warns again and returns false.
        /// </summary>
        public bool Load(string jsonText) {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            JObject json = null;
            try {
                json = JObject.Parse(jsonText);
            } catch (Exception e) {
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                Debug.LogWarning(e.ToString());
            }
            return Load(json);
        }

        /// <summary>
        /// True for any non-null object. Only msgCode and msgStr are read, and either may be
        /// absent, in which case the field keeps its current value.
        /// </summary>
        public bool Load(JObject json) {
            if (json == null) {
                Debug.LogWarning("AnsCheckNameGuild.Load : Cannot load JObject(null)!");
                return false;
            }

            foreach (JToken token in json.Children()) {
                if(token is JProperty) {
                    var prop = token as JProperty;
                    string name = prop.Name;
                    var value = prop.Value;
                    switch (name) {
                        case "msgCode":
                            this.msgCode = JsonClassUtil.ToInteger(value);
                            continue;
                        case "msgStr":
                            this.msgStr = JsonClassUtil.ToString(value);
                            continue;
                    }
                }
            }
            return true;
        }

        public string Store() {
            return Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting) {
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null) jsonText = json.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// Returns null when adding a key throws, so no partial object escapes; Store forwards that
        /// null.
        /// </summary>
        public JObject ToJObject() {
            JObject json = null;

            try {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
            } catch {
                return null;
            }
            return json;
        }

        /// <summary>
        /// A null argument or an object of another type returns false and copies nothing.
        /// </summary>
        public bool CopyFrom(System.Object value) {
            if (value is AnsCheckNameGuild) {
                return CopyFrom((AnsCheckNameGuild)value);
            }
            return false;
        }
        
        public bool CopyFrom(AnsCheckNameGuild value) {
            if (value == null) return false;
            
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            return true;
        }
        #endregion
    }
}
