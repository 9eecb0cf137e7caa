/*
 * Carries the reply to a guild buff purchase (a message code and text, the buff number, its end
 * time and two spent amounts) and converts it between JSON text, a Newtonsoft JObject and public
 * fields. Parse creates an instance that the constructor has already cleared and passes its input
 * to Load. Load(string) parses the text and hands the JObject to Load(JObject), which fills the
 * fields. Store goes the other way through ToJObject. The static Get_ methods and CopyFrom read or
 * transfer fields without a separate null check.
 */
using UnityEngine;

using System;

using Msg.Guild;
using Newtonsoft.Json.Linq;

namespace Msg.Guild {
    /// <summary>
    /// AnsBuyGuildBuffItem : 길드 버프 구매 응답
    /// </summary>
    [Serializable]
    public class AnsBuyGuildBuffItem : NullCheck, IJsonClass {
        public const string ClassName = "AnsBuyGuildBuffItem";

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

        #region Field: buff_issn
        // buff_issn(BUFF_ISSN)
        // 버프 고유번호
        public int buff_issn;
        #endregion

        #region Field: buff_end_time
        // buff_end_time(TIMESTAMP)
        // 유효기간
        public int buff_end_time;
        #endregion

        #region Field: d_gold
        // d_gold(DOLLOR)
        // 사용한 젬 양
        public int d_gold;
        #endregion

        #region Field: c_gold
        // c_gold(COIN)
        // 사용한 골드 양
        public int c_gold;
        #endregion

        /// <summary>
        /// Clearing here gives every field a known starting value, 0 or null, which Load keeps for
        /// any key absent from the JSON.
        /// </summary>
        public AnsBuyGuildBuffItem() {
            Clear();
        }

        public AnsBuyGuildBuffItem(int msgCode, string msgStr, int buff_issn, int buff_end_time, int d_gold, int c_gold) {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.buff_issn = buff_issn;
            this.buff_end_time = buff_end_time;
            this.d_gold = d_gold;
            this.c_gold = c_gold;
        }

        public string GetClassName() {
            return ClassName;
        }

        #region Static Methods
        /// <summary>
        /// Each static getter tolerates a null reply and then returns the default, so
        /// Get_d_gold(null) is 0 and Get_msgStr(null) is null.
        /// </summary>
        public static int Get_msgCode(AnsBuyGuildBuffItem value) {
            return value != null ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsBuyGuildBuffItem value) {
            return value != null ? value.msgStr : null;
        }

        public static int Get_buff_issn(AnsBuyGuildBuffItem value) {
            return value != null ? value.buff_issn : default(int);
        }

        public static int Get_buff_end_time(AnsBuyGuildBuffItem value) {
            return value != null ? value.buff_end_time : default(int);
        }

        public static int Get_d_gold(AnsBuyGuildBuffItem value) {
            return value != null ? value.d_gold : default(int);
        }

        public static int Get_c_gold(AnsBuyGuildBuffItem value) {
            return value != null ? value.c_gold : default(int);
        }

        /// <summary>
        /// Returns null only for null, empty or literal "null" text. Malformed JSON still returns
        /// an instance, with msgCode -7296 and an error msgStr set by Load, so callers must test
        /// msgCode rather than null.
        /// </summary>
        public static AnsBuyGuildBuffItem Parse(string jsonText) {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            AnsBuyGuildBuffItem instance = new AnsBuyGuildBuffItem();
            instance.Load(jsonText);
            return instance;
        }

        /// <summary>
        /// The bool from Load is dropped, so a non-null JObject always yields an instance.
        /// </summary>
        public static AnsBuyGuildBuffItem Parse(JObject json) {
            if (json == null) return null;

            AnsBuyGuildBuffItem instance = new AnsBuyGuildBuffItem();
            instance.Load(json);
            return instance;
        }
        #endregion

        #region Public Methods
        public void Clear() {
            msgCode = default(int);
            msgStr = null;
            buff_issn = default(int);
            buff_end_time = default(int);
            d_gold = default(int);
            c_gold = default(int);
        }

        /// <summary>
        /// On a parse exception the exception is logged and msgCode and msgStr are set to the
        /// common error. The null json then makes Load(JObject) log again and return false.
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
        /// Only keys that are present overwrite fields. Unknown keys are skipped and missing ones
        /// keep earlier values, so reusing an instance without Clear can mix two replies. Any
        /// non-null object, even {}, returns true.
        /// </summary>
        public bool Load(JObject json) {
            if (json == null) {
                Debug.LogWarning("AnsBuyGuildBuffItem.Load : Cannot load JObject(null)!");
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
                            // continue moves to the next property; a name matching no case leaves
                            // the switch and is ignored.
                            continue;
                        case "msgStr":
                            this.msgStr = JsonClassUtil.ToString(value);
                            continue;
                        case "buff_issn":
                            this.buff_issn = JsonClassUtil.ToInteger(value);
                            continue;
                        case "buff_end_time":
                            // The end time is read with ToTimestamp, unlike the other ints, while
                            // ToJObject writes the stored int back unchanged.
                            this.buff_end_time = JsonClassUtil.ToTimestamp(value);
                            continue;
                        case "d_gold":
                            this.d_gold = JsonClassUtil.ToInteger(value);
                            continue;
                        case "c_gold":
                            this.c_gold = JsonClassUtil.ToInteger(value);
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
        /// All six keys are written with the names Load reads. If any Add throws, null is returned
        /// instead of a partial object, and Store then returns null too.
        /// </summary>
        public JObject ToJObject() {
            JObject json = null;

            try {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("buff_issn", buff_issn);
                json.Add("buff_end_time", buff_end_time);
                json.Add("d_gold", d_gold);
                json.Add("c_gold", c_gold);
            } catch {
                return null;
            }
            return json;
        }

        /// <summary>
        /// Only another AnsBuyGuildBuffItem is copied; null or any other type returns false and
        /// leaves the fields as they were.
        /// </summary>
        public bool CopyFrom(System.Object value) {
            if (value is AnsBuyGuildBuffItem) {
                return CopyFrom((AnsBuyGuildBuffItem)value);
            }
            return false;
        }
        
        public bool CopyFrom(AnsBuyGuildBuffItem value) {
            if (value == null) return false;
            
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            buff_issn = value.buff_issn;
            buff_end_time = value.buff_end_time;
            d_gold = value.d_gold;
            c_gold = value.c_gold;
            return true;
        }
        #endregion
    }
}
