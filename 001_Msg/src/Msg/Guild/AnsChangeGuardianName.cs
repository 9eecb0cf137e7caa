/*
 * Represents the reply to a guild leader name change and converts it between JSON text, a
 * Newtonsoft JObject and fields. It carries a message code and text, guild gold spent and
 * remaining, and an is_news_notify string. Parse builds a cleared instance and sends its input
 * through Load, where text is first parsed into a JObject and then each known key sets its field.
 * Store renders the JObject that ToJObject builds. The static getters and CopyFrom handle null
 * arguments by returning defaults or false.
 */
using UnityEngine;

using System;

using Msg.Guild;
using Newtonsoft.Json.Linq;

namespace Msg.Guild {
    /// <summary>
    /// AnsChangeGuardianName : 길드장 이름 변경 응답. QST_LEADER_NAME 메시지를 이용해 길드 가입자들에게 전달
    /// </summary>
    [Serializable]
    public class AnsChangeGuardianName : NullCheck, IJsonClass {
        public const string ClassName = "AnsChangeGuardianName";

        #region Field: msgCode
        // msgCode(MESSAGE_CODE)
        // 메시지 코드
        public int msgCode;
        #endregion

        #region Field: msgStr
        // msgStr(MESSAGE_CODE)
        // 메시지  문자열
        public string msgStr;
        #endregion

        #region Field: d_guildgold
        // d_guildgold(GUILD_GOLD)
        // 사용한 GuildGoods 양
        public int d_guildgold;
        #endregion

        #region Field: c_guildgold
        // c_guildgold(GUILD_GOLD)
        // GuildGoods 양
        public int c_guildgold;
        #endregion

        #region Field: is_news_notify
        // is_news_notify(YN)
        // 뉴스를 등록했는지 여부
        public string is_news_notify;
        #endregion

        /// <summary>
        /// Clear sets the three ints to 0 and both strings to null, which are the values Load
        /// leaves for keys the reply omits.
        /// </summary>
        public AnsChangeGuardianName() {
            Clear();
        }

        public AnsChangeGuardianName(int msgCode, string msgStr, int d_guildgold, int c_guildgold, string is_news_notify) {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.d_guildgold = d_guildgold;
            this.c_guildgold = c_guildgold;
            this.is_news_notify = is_news_notify;
        }

        public string GetClassName() {
            return ClassName;
        }

        #region Static Methods
        public static int Get_msgCode(AnsChangeGuardianName value) {
            return value != null ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsChangeGuardianName value) {
            return value != null ? value.msgStr : null;
        }

        /// <summary>
        /// For a null reply this returns 0, which cannot be told apart from a reply that reports 0
        /// guild gold.
        /// </summary>
        public static int Get_d_guildgold(AnsChangeGuardianName value) {
            return value != null ? value.d_guildgold : default(int);
        }

        public static int Get_c_guildgold(AnsChangeGuardianName value) {
            return value != null ? value.c_guildgold : default(int);
        }

        /// <summary>
        /// is_news_notify is kept as a raw string and returned as is; a null reply gives null.
        /// </summary>
        public static string Get_is_news_notify(AnsChangeGuardianName value) {
            return value != null ? value.is_news_notify : null;
        }

        /// <summary>
        /// Empty, null or "null" text returns null. Text that JObject.Parse rejects still returns
        /// an instance marked with msgCode -7296 and the common error message.
        /// </summary>
        public static AnsChangeGuardianName Parse(string jsonText) {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            AnsChangeGuardianName instance = new AnsChangeGuardianName();
            instance.Load(jsonText);
            return instance;
        }

        public static AnsChangeGuardianName Parse(JObject json) {
            if (json == null) return null;

            AnsChangeGuardianName instance = new AnsChangeGuardianName();
            instance.Load(json);
            return instance;
        }
        #endregion

        #region Public Methods
        public void Clear() {
            msgCode = default(int);
            msgStr = null;
            d_guildgold = default(int);
            c_guildgold = default(int);
            is_news_notify = null;
        }

        /// <summary>
        /// Returns false without changing fields on empty input. When parsing throws, the exception
        /// is logged, the error code and script text are stored, and Load(null) adds its own
        /// warning and returns false.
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
        /// Fields are overwritten only for keys present in the object, and unknown names fall out
        /// of the switch and are skipped. A second Load without Clear therefore keeps any values
        /// the new JSON lacks.
        /// </summary>
        public bool Load(JObject json) {
            if (json == null) {
                Debug.LogWarning("AnsChangeGuardianName.Load : Cannot load JObject(null)!");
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
                        case "d_guildgold":
                            this.d_guildgold = JsonClassUtil.ToInteger(value);
                            continue;
                        case "c_guildgold":
                            this.c_guildgold = JsonClassUtil.ToInteger(value);
                            continue;
                        case "is_news_notify":
                            // is_news_notify goes through ToString like msgStr; its YN form is not
                            // checked here.
                            this.is_news_notify = JsonClassUtil.ToString(value);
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
        /// Writes the five keys under the names Load reads. Any exception during the Adds gives
        /// null, and Store then returns null as well.
        /// </summary>
        public JObject ToJObject() {
            JObject json = null;

            try {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("d_guildgold", d_guildgold);
                json.Add("c_guildgold", c_guildgold);
                json.Add("is_news_notify", is_news_notify);
            } catch {
                return null;
            }
            return json;
        }

        public bool CopyFrom(System.Object value) {
            if (value is AnsChangeGuardianName) {
                return CopyFrom((AnsChangeGuardianName)value);
            }
            return false;
        }
        
        /// <summary>
        /// Copies all five fields, the strings by reference; a null argument returns false and
        /// leaves this object as it was.
        /// </summary>
        public bool CopyFrom(AnsChangeGuardianName value) {
            if (value == null) return false;
            
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            d_guildgold = value.d_guildgold;
            c_guildgold = value.c_guildgold;
            is_news_notify = value.is_news_notify;
            return true;
        }
        #endregion
    }
}
