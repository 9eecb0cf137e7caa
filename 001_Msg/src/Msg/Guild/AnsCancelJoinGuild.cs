/*
 * Holds the reply to cancelling a guild join request, only a message code and its text, and moves
 * it between JSON text, a Newtonsoft JObject and fields. Parse makes a cleared instance and calls
 * Load, which parses text if needed and copies the recognised keys. Store and ToJObject write the
 * two keys back, and CopyFrom and the static getters read or transfer them while tolerating null.
 */
using UnityEngine;

using System;

using Msg.Guild;
using Newtonsoft.Json.Linq;

namespace Msg.Guild {
    /// <summary>
    /// AnsCancelJoinGuild : 길드 가입 요청 취소 응답
    /// </summary>
    [Serializable]
    public class AnsCancelJoinGuild : NullCheck, IJsonClass {
        public const string ClassName = "AnsCancelJoinGuild";

        #region Field: msgCode
        // msgCode(MESSAGE_CODE)
        // 메시지 코드
        public int msgCode;
        #endregion

        #region Field: msgStr
        // msgStr(MESSAGE_STR)
        // 메시지 문자열
        public string msgStr;
        #endregion

        public AnsCancelJoinGuild() {
            Clear();
        }

        /// <summary>
        /// Sets both fields as given, without the Clear step the parameterless constructor runs.
        /// </summary>
        public AnsCancelJoinGuild(int msgCode, string msgStr) {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
        }

        public string GetClassName() {
            return ClassName;
        }

        #region Static Methods
        /// <summary>
        /// Returns 0 for a null reply, just as Get_msgStr returns null, so a missing reply reads
        /// like an empty one.
        /// </summary>
        public static int Get_msgCode(AnsCancelJoinGuild value) {
            return value != null ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsCancelJoinGuild value) {
            return value != null ? value.msgStr : null;
        }

        /// <summary>
        /// Null, empty or "null" text gives null. Text that JObject.Parse rejects still gives an
        /// instance whose msgCode is -7296, carrying the common error string.
        /// </summary>
        public static AnsCancelJoinGuild Parse(string jsonText) {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            AnsCancelJoinGuild instance = new AnsCancelJoinGuild();
            instance.Load(jsonText);
            return instance;
        }

        public static AnsCancelJoinGuild Parse(JObject json) {
            if (json == null) return null;

            AnsCancelJoinGuild instance = new AnsCancelJoinGuild();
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
        /// A parse failure is logged and recorded in msgCode and msgStr, after which Load(null)
        /// logs once more and returns false.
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
        /// Keys other than msgCode and msgStr are ignored, and an absent key keeps the field's
        /// prior value. The result is true for every non-null object.
        /// </summary>
        public bool Load(JObject json) {
            if (json == null) {
                Debug.LogWarning("AnsCancelJoinGuild.Load : Cannot load JObject(null)!");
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
        /// Returns null instead of a partial object if adding a key throws; Store passes that null
        /// on.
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
        /// A null or differently typed argument returns false and changes nothing.
        /// </summary>
        public bool CopyFrom(System.Object value) {
            if (value is AnsCancelJoinGuild) {
                return CopyFrom((AnsCancelJoinGuild)value);
            }
            return false;
        }
        
        public bool CopyFrom(AnsCancelJoinGuild value) {
            if (value == null) return false;
            
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            return true;
        }
        #endregion
    }
}
