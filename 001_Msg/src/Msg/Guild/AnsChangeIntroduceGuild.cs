/*
 * Holds the reply to a guild introduction change, a message code and message text, and converts it
 * between JSON text, a Newtonsoft JObject and its two fields. Parse creates a cleared instance and
 * feeds it to Load, which turns text into a JObject and then reads the recognised keys. ToJObject
 * and Store produce JSON again, while CopyFrom and the static getters read or copy the fields with
 * null handled.
 */
using UnityEngine;

using System;

using Msg.Guild;
using Newtonsoft.Json.Linq;

namespace Msg.Guild {
    /// <summary>
    /// AnsChangeIntroduceGuild : 길드 소개 변경 응답
    /// </summary>
    [Serializable]
    public class AnsChangeIntroduceGuild : NullCheck, IJsonClass {
        public const string ClassName = "AnsChangeIntroduceGuild";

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

        public AnsChangeIntroduceGuild() {
            Clear();
        }

        /// <summary>
        /// Assigns both values directly; unlike the parameterless constructor it does not call
        /// Clear.
        /// </summary>
        public AnsChangeIntroduceGuild(int msgCode, string msgStr) {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
        }

        public string GetClassName() {
            return ClassName;
        }

        #region Static Methods
        /// <summary>
        /// A null reply gives 0 here and null from Get_msgStr, so callers need no null test of
        /// their own.
        /// </summary>
        public static int Get_msgCode(AnsChangeIntroduceGuild value) {
            return value != null ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsChangeIntroduceGuild value) {
            return value != null ? value.msgStr : null;
        }

        /// <summary>
        /// Only null, empty or "null" text returns null. Unparsable text yields an instance whose
        /// msgCode is -7296, so the code, not null, signals failure.
        /// </summary>
        public static AnsChangeIntroduceGuild Parse(string jsonText) {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            AnsChangeIntroduceGuild instance = new AnsChangeIntroduceGuild();
            instance.Load(jsonText);
            return instance;
        }

        public static AnsChangeIntroduceGuild Parse(JObject json) {
            if (json == null) return null;

            AnsChangeIntroduceGuild instance = new AnsChangeIntroduceGuild();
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
        /// If JObject.Parse throws, the exception is logged and the error code and text are stored.
        /// Load(JObject) then receives null, warns and returns false.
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
        /// Returns true for any non-null object. Keys other than the two known ones are ignored,
        /// and a missing key leaves that field at its earlier value.
        /// </summary>
        public bool Load(JObject json) {
            if (json == null) {
                Debug.LogWarning("AnsChangeIntroduceGuild.Load : Cannot load JObject(null)!");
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
        /// Any exception while adding the keys makes this return null, which Store turns into null
        /// text.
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
        /// Null or an object of another type returns false with no field changed.
        /// </summary>
        public bool CopyFrom(System.Object value) {
            if (value is AnsChangeIntroduceGuild) {
                return CopyFrom((AnsChangeIntroduceGuild)value);
            }
            return false;
        }
        
        public bool CopyFrom(AnsChangeIntroduceGuild value) {
            if (value == null) return false;
            
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            return true;
        }
        #endregion
    }
}
