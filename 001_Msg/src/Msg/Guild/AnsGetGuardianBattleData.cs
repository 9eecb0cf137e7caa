/*
 * Holds a response message made of a result code, a text and seven nested data records, and
 * converts it to and from JSON. Text enters through Parse or Load(string). Those parse it into a
 * JObject and hand it to Load(JObject), which matches each property name and fills the matching
 * field, passing nested objects to each record type's own Parse. ToJObject and Store go the other
 * way, and CopyFrom moves every field over from another instance. Load never resets fields first,
 * so a reused instance should be cleared before it receives a new reply.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
    [Serializable]
    public class AnsGetGuardianBattleData : NullCheck, IJsonClass
    {
        /// <summary>
        /// GetClassName returns this name, which is the type's own name.
        /// </summary>
        public const string ClassName = "AnsGetGuardianBattleData";

        /// <summary>
        /// Set from the "msgCode" property. Load(string) overwrites it with its own error value
        /// when the text does not parse. Clear and the default constructor set it to 0.
        /// </summary>
        public int msgCode;
        public string msgStr;
        /// <summary>
        /// Each nested record stays null until Load sees its property or a caller assigns it. The
        /// static getters return null for it in the same way as for a missing instance.
        /// </summary>
        public Data.Guild enemyGuild;
        public Data.GuildGuardian enemyGuildGuardian;
        public Data.GuardianBattle enemyGuardianBattle;
        public Data.GuardianBattle guardianBattle;
        public Data.GuardianBattleUser guardianBattleUser;
        public Data.GuardianBattleRecord guardianBattleRecord;
        public Data.GuardianBattleRecordTotal guardianBattleRecordTotal;

        #region Constructors

        /// <summary>
        /// Starts from the Clear state: code 0 and every reference null.
        /// </summary>
        public AnsGetGuardianBattleData()
        {
            Clear();
        }
        /// <summary>
        /// Stores each argument as given. The nested records are kept by reference, not copied, so
        /// later changes to those objects show through this instance.
        /// </summary>
        public AnsGetGuardianBattleData(int msgCode, string msgStr, Data.Guild enemyGuild, Data.GuildGuardian enemyGuildGuardian, Data.GuardianBattle enemyGuardianBattle, Data.GuardianBattle guardianBattle, Data.GuardianBattleUser guardianBattleUser, Data.GuardianBattleRecord guardianBattleRecord, Data.GuardianBattleRecordTotal guardianBattleRecordTotal)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.enemyGuild = enemyGuild;
            this.enemyGuildGuardian = enemyGuildGuardian;
            this.enemyGuardianBattle = enemyGuardianBattle;
            this.guardianBattle = guardianBattle;
            this.guardianBattleUser = guardianBattleUser;
            this.guardianBattleRecord = guardianBattleRecord;
            this.guardianBattleRecordTotal = guardianBattleRecordTotal;
        }

        #endregion

        #region class methods

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// These static getters are null-safe. Each returns the field, or the type's default (0 for
        /// the code, null for the rest) when the instance itself is null, so callers can read a
        /// reply that may be missing without checking it first.
        /// </summary>
        public static int Get_msgCode(AnsGetGuardianBattleData value)
        {
            return (value != null) ? value.msgCode : 0;
        }
        public static string Get_msgStr(AnsGetGuardianBattleData value)
        {
            return (value != null) ? value.msgStr : null;
        }
        public static Data.Guild Get_enemyGuild(AnsGetGuardianBattleData value)
        {
            return (value != null) ? value.enemyGuild : null;
        }
        public static Data.GuildGuardian Get_enemyGuildGuardian(AnsGetGuardianBattleData value)
        {
            return (value != null) ? value.enemyGuildGuardian : null;
        }
        public static Data.GuardianBattle Get_enemyGuardianBattle(AnsGetGuardianBattleData value)
        {
            return (value != null) ? value.enemyGuardianBattle : null;
        }
        public static Data.GuardianBattle Get_guardianBattle(AnsGetGuardianBattleData value)
        {
            return (value != null) ? value.guardianBattle : null;
        }
        public static Data.GuardianBattleUser Get_guardianBattleUser(AnsGetGuardianBattleData value)
        {
            return (value != null) ? value.guardianBattleUser : null;
        }
        public static Data.GuardianBattleRecord Get_guardianBattleRecord(AnsGetGuardianBattleData value)
        {
            return (value != null) ? value.guardianBattleRecord : null;
        }
        public static Data.GuardianBattleRecordTotal Get_guardianBattleRecordTotal(AnsGetGuardianBattleData value)
        {
            return (value != null) ? value.guardianBattleRecordTotal : null;
        }

        /// <summary>
        /// Returns null for null, empty or the literal text "null", so a missing reply and an
        /// explicit JSON null are treated alike. Any other text always yields an instance, even
        /// when parsing fails. In that case msgCode holds the error value set by Load(string), so
        /// callers must check the code and not just null.
        /// </summary>
        public static AnsGetGuardianBattleData Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsGetGuardianBattleData value = new AnsGetGuardianBattleData();
            value.Load(jsonText);
            return value;
        }

        /// <summary>
        /// A null JObject gives null. Otherwise it returns a fresh, cleared instance filled by
        /// Load(JObject), whose bool result is not passed on.
        /// </summary>
        public static AnsGetGuardianBattleData Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsGetGuardianBattleData value = new AnsGetGuardianBattleData();
            value.Load(json);
            return value;
        }

        /// <summary>
        /// Resets the fields to the state the default constructor gives. Load does not call this,
        /// so call it before loading into an instance that already holds data.
        /// </summary>
        public void Clear()
        {
            this.msgCode = 0;
            this.msgStr = null;
            this.enemyGuild = null;
            this.enemyGuildGuardian = null;
            this.enemyGuardianBattle = null;
            this.guardianBattle = null;
            this.guardianBattleUser = null;
            this.guardianBattleRecord = null;
            this.guardianBattleRecordTotal = null;
        }

        /// <summary>
        /// Returns false for empty or "null" text without touching any field. If JObject.Parse
        /// throws, for malformed text or a top-level array, the catch records an error code and
        /// message and logs the exception. json then stays null, so Load(JObject) logs again and
        /// returns false. All other fields keep their earlier values.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception e)
			{
				// The code is stored before FormatScript runs, so the message is formatted from
				// that same value.
				this.msgCode = -7296;
                this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", this.msgCode);
                
				Debug.LogWarning(e.ToString());
			}

            return Load(json);
        }

        /// <summary>
        /// Returns true for any non-null object, even one in which no property name matched.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsGetGuardianBattleData.Load : Cannot load JObject(null)!");
                return false;
            }
       
            // Walks the top-level properties in document order. Names not in the switch are
            // skipped, and matching is case-sensitive, so "MsgCode" would be ignored. A field
            // whose property is absent keeps its earlier value rather than being reset.
            foreach (JToken token in json.Children())
            {
                if (token is JProperty)
                {
                    JProperty property = (token as JProperty);
                    string name = property.Name;
                    JToken value = property.Value;

                    switch (name)
                    {
                        // JsonClassUtil decides how it handles non-numeric or out-of-range tokens.
                        case "msgCode":  ///< typeof(Int32): 返回結果代碼
                            msgCode = JsonClassUtil.ToInteger(value);
                            break;
                        case "msgStr":  ///< typeof(String): 回傳結果說明
                            msgStr = JsonClassUtil.ToString(value);
                            break;
                        case "enemyGuild":  ///< typeof(Data.Guild): 敵方公會資料
                            // `as` yields null for a token that is not an object, such as JSON
                            // null, a number or an array, so the nested Parse receives null in
                            // those cases.
                            enemyGuild = Data.Guild.Parse(value as JObject);
                            break;
                        case "enemyGuildGuardian":  ///< typeof(Data.GuildGuardian): 敵方公會關所資料
                            enemyGuildGuardian = Data.GuildGuardian.Parse(value as JObject);
                            break;
                        case "enemyGuardianBattle":  ///< typeof(Data.GuardianBattle): 敵方公會關所戰鬥資料
                            enemyGuardianBattle = Data.GuardianBattle.Parse(value as JObject);
                            break;
                        case "guardianBattle":  ///< typeof(Data.GuardianBattle): 我方公會關所戰鬥資料
                            guardianBattle = Data.GuardianBattle.Parse(value as JObject);
                            break;
                        case "guardianBattleUser":  ///< typeof(Data.GuardianBattleUser): 關所戰鬥個人資料
                            guardianBattleUser = Data.GuardianBattleUser.Parse(value as JObject);
                            break;
                        case "guardianBattleRecord":  ///< typeof(Data.GuardianBattleRecord):
                            guardianBattleRecord = Data.GuardianBattleRecord.Parse(value as JObject);
                            break;
                        case "guardianBattleRecordTotal":  ///< typeof(Data.GuardianBattleRecordTotal):
                            guardianBattleRecordTotal = Data.GuardianBattleRecordTotal.Parse(value as JObject);
                            break;
                    }
                }
            }

            return true;
        }

        public string Store()
        {
            // Produces compact JSON without indentation.
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null when ToJObject returns null because building failed. Otherwise it returns
        /// the text in the requested formatting.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }
            return jsonText;
        }

        /// <summary>
        /// A null nested field is written as JSON null. Any exception while building the object
        /// makes this return null instead of a partial object, so Store() then returns null too.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();

                // On success the object carries all nine keys in this fixed order, using the same
                // names that Load reads, with null fields written as JSON null.
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("enemyGuild", enemyGuild != null ? enemyGuild.ToJObject() : null);
                json.Add("enemyGuildGuardian", enemyGuildGuardian != null ? enemyGuildGuardian.ToJObject() : null);
                json.Add("enemyGuardianBattle", enemyGuardianBattle != null ? enemyGuardianBattle.ToJObject() : null);
                json.Add("guardianBattle", guardianBattle != null ? guardianBattle.ToJObject() : null);
                json.Add("guardianBattleUser", guardianBattleUser != null ? guardianBattleUser.ToJObject() : null);
                json.Add("guardianBattleRecord", guardianBattleRecord != null ? guardianBattleRecord.ToJObject() : null);
                json.Add("guardianBattleRecordTotal", guardianBattleRecordTotal != null ? guardianBattleRecordTotal.ToJObject() : null);
            }
            catch
            {
                return null;
            }

            return json;
        }

        /// <summary>
        /// Returns false for null or any object of another type. Otherwise it passes to the typed
        /// overload.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsGetGuardianBattleData)
                return CopyFrom((AnsGetGuardianBattleData)value);

            return false;
        }

        /// <summary>
        /// Returns false only for a null source and true in every other case. The code and the text
        /// are assigned directly.
        /// </summary>
        public bool CopyFrom(AnsGetGuardianBattleData value)
        {
            if (value == null)
                return false;

            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;
            // The `is` test is false when this field is null, so a null field simply takes the
            // source reference and from then on shares that object with the source. When this
            // field already holds an object that implements IJsonClass, the source is copied into
            // that existing object through its CopyFrom, so the object keeps its identity. Every
            // nested field below follows the same rule.
            if (this.enemyGuild is IJsonClass)
            {
                if (this.enemyGuild == null)
                    this.enemyGuild = new Data.Guild();
                
                ((IJsonClass)this.enemyGuild).CopyFrom(value.enemyGuild);
            }
            else
            {
                this.enemyGuild = value.enemyGuild;
            }
            if (this.enemyGuildGuardian is IJsonClass)
            {
                if (this.enemyGuildGuardian == null)
                    this.enemyGuildGuardian = new Data.GuildGuardian();
                
                ((IJsonClass)this.enemyGuildGuardian).CopyFrom(value.enemyGuildGuardian);
            }
            else
            {
                this.enemyGuildGuardian = value.enemyGuildGuardian;
            }
            if (this.enemyGuardianBattle is IJsonClass)
            {
                if (this.enemyGuardianBattle == null)
                    this.enemyGuardianBattle = new Data.GuardianBattle();
                
                ((IJsonClass)this.enemyGuardianBattle).CopyFrom(value.enemyGuardianBattle);
            }
            else
            {
                this.enemyGuardianBattle = value.enemyGuardianBattle;
            }
            if (this.guardianBattle is IJsonClass)
            {
                if (this.guardianBattle == null)
                    this.guardianBattle = new Data.GuardianBattle();
                
                ((IJsonClass)this.guardianBattle).CopyFrom(value.guardianBattle);
            }
            else
            {
                this.guardianBattle = value.guardianBattle;
            }
            if (this.guardianBattleUser is IJsonClass)
            {
                if (this.guardianBattleUser == null)
                    this.guardianBattleUser = new Data.GuardianBattleUser();
                
                ((IJsonClass)this.guardianBattleUser).CopyFrom(value.guardianBattleUser);
            }
            else
            {
                this.guardianBattleUser = value.guardianBattleUser;
            }
            if (this.guardianBattleRecord is IJsonClass)
            {
                if (this.guardianBattleRecord == null)
                    this.guardianBattleRecord = new Data.GuardianBattleRecord();
                
                ((IJsonClass)this.guardianBattleRecord).CopyFrom(value.guardianBattleRecord);
            }
            else
            {
                this.guardianBattleRecord = value.guardianBattleRecord;
            }
            if (this.guardianBattleRecordTotal is IJsonClass)
            {
                if (this.guardianBattleRecordTotal == null)
                    this.guardianBattleRecordTotal = new Data.GuardianBattleRecordTotal();
                
                ((IJsonClass)this.guardianBattleRecordTotal).CopyFrom(value.guardianBattleRecordTotal);
            }
            else
            {
                this.guardianBattleRecordTotal = value.guardianBattleRecordTotal;
            }
				
            return true;
        }
        #endregion
    }
}
