/*
 * Represents the reply to a guild notice change, made of a message code and its text, and converts
 * it between JSON text, a Newtonsoft JObject and fields. Parse builds a cleared instance and runs
 * Load on it. Load(string) parses the text and delegates to Load(JObject), which sets fields from
 * matching keys. Store uses ToJObject to write both keys, and CopyFrom and the static getters give
 * false or defaults for null input.
 */
using UnityEngine;

using System;

using Msg.Guild;
using Newtonsoft.Json.Linq;

namespace Msg.Guild {
    /// <summary>
    /// AnsChangeNoticeGuild : 길드 공지 변경 응답
    /// </summary>
    [Serializable]
    public class AnsChangeNoticeGuild : NullCheck, IJsonClass {
        public const string ClassName = "AnsChangeNoticeGuild";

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

        public AnsChangeNoticeGuild() {
            Clear();
        }

        /// <summary>
        /// Stores the arguments unchanged, skipping the Clear call of the parameterless
        /// constructor.
        /// </summary>
        public AnsChangeNoticeGuild(int msgCode, string msgStr) {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
        }

        public string GetClassName() {
            return ClassName;
        }

        #region Static Methods
        /// <summary>
        /// Returns 0 when the reply is null, matching Get_msgStr's null, so both read as an absent
        /// value.
        /// </summary>
        public static int Get_msgCode(AnsChangeNoticeGuild value) {
            return value != null ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsChangeNoticeGuild value) {
            return value != null ? value.msgStr : null;
        }

        /// <summary>
        /// Returns null only for null, empty or "null" text. A JSON syntax error still returns an
        /// object holding msgCode -7296 and the common error string.
        /// </summary>
        public static AnsChangeNoticeGuild Parse(string jsonText) {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            AnsChangeNoticeGuild instance = new AnsChangeNoticeGuild();
            instance.Load(jsonText);
            return instance;
        }

        public static AnsChangeNoticeGuild Parse(JObject json) {
            if (json == null) return null;

            AnsChangeNoticeGuild instance = new AnsChangeNoticeGuild();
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
        /// A parse exception is logged and turned into the error code and message, and the call
        /// into Load(null) then warns and returns false.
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
        /// Unrecognised keys are passed over, and keys the JSON lacks keep the values already in
        /// the fields. Any non-null object returns true.
        /// </summary>
        public bool Load(JObject json) {
            if (json == null) {
                Debug.LogWarning("AnsChangeNoticeGuild.Load : Cannot load JObject(null)!");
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
        /// If an Add throws, null is returned rather than a half-built object, and Store then gives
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
        /// Returns false for null or any other type, leaving the fields unchanged.
        /// </summary>
        public bool CopyFrom(System.Object value) {
            if (value is AnsChangeNoticeGuild) {
                return CopyFrom((AnsChangeNoticeGuild)value);
            }
            return false;
        }
        
        public bool CopyFrom(AnsChangeNoticeGuild value) {
            if (value == null) return false;
            
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            return true;
        }
        #endregion
    }
}
