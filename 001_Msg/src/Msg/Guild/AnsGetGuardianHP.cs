/*
 * Holds a response message made of a result code, a text and three integer fields, and converts it
 * to and from JSON. Parse and Load(string) turn text into a JObject that Load(JObject) reads
 * property by property. ToJObject and Store write the same five keys back out. Because every field
 * is a value or a string, ToJObject has no null member to trip over, and CopyFrom leaves the two
 * instances independent.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
    [Serializable]
    public class AnsGetGuardianHP : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGetGuardianHP";

        public int msgCode;
        public string msgStr;
        /// <summary>
        /// These integers are 0 after Clear. 0 is also what the static getters return for a null
        /// instance, so a 0 alone does not tell a missing reply from a real zero.
        /// </summary>
        public int myGuardianHP;
        public int enemyGuildSN;
        public int enemyGuardianHP;

        #region Constructors

        public AnsGetGuardianHP()
        {
            Clear();
        }
        public AnsGetGuardianHP(int msgCode, string msgStr, int myGuardianHP, int enemyGuildSN, int enemyGuardianHP)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.myGuardianHP = myGuardianHP;
            this.enemyGuildSN = enemyGuildSN;
            this.enemyGuardianHP = enemyGuardianHP;
        }

        #endregion

        #region class methods

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// These are null-safe static getters. They return 0 for an int and null for the text when
        /// the instance is null.
        /// </summary>
        public static int Get_msgCode(AnsGetGuardianHP value)
        {
            return (value != null) ? value.msgCode : 0;
        }
        public static string Get_msgStr(AnsGetGuardianHP value)
        {
            return (value != null) ? value.msgStr : null;
        }
        public static int Get_myGuardianHP(AnsGetGuardianHP value)
        {
            return (value != null) ? value.myGuardianHP : 0;
        }
        public static int Get_enemyGuildSN(AnsGetGuardianHP value)
        {
            return (value != null) ? value.enemyGuildSN : 0;
        }
        public static int Get_enemyGuardianHP(AnsGetGuardianHP value)
        {
            return (value != null) ? value.enemyGuardianHP : 0;
        }

        /// <summary>
        /// Returns null for empty or "null" text. Any other input always yields an instance,
        /// possibly carrying Load's error code in msgCode.
        /// </summary>
        public static AnsGetGuardianHP Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsGetGuardianHP value = new AnsGetGuardianHP();
            value.Load(jsonText);
            return value;
        }

        public static AnsGetGuardianHP Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsGetGuardianHP value = new AnsGetGuardianHP();
            value.Load(json);
            return value;
        }

        public void Clear()
        {
            this.msgCode = 0;
            this.msgStr = null;
            this.myGuardianHP = 0;
            this.enemyGuildSN = 0;
            this.enemyGuardianHP = 0;
        }

        /// <summary>
        /// Returns false for empty or "null" text and leaves the fields untouched. For text that
        /// does not parse, the catch stores the error code and message and logs the exception, and
        /// Load(JObject) then returns false on the null object.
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
				this.msgCode = -7296;
                this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", this.msgCode);
                
				Debug.LogWarning(e.ToString());
			}

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsGetGuardianHP.Load : Cannot load JObject(null)!");
                return false;
            }
       
            // Absent properties keep their previous values. For example, loading
            // {"myGuardianHP":50} into an instance holding enemyGuardianHP 30 leaves 30 in place.
            // Unknown names are ignored.
            foreach (JToken token in json.Children())
            {
                if (token is JProperty)
                {
                    JProperty property = (token as JProperty);
                    string name = property.Name;
                    JToken value = property.Value;

                    switch (name)
                    {
                        case "msgCode":  ///< typeof(Int32): 返回結果代碼
                            msgCode = JsonClassUtil.ToInteger(value);
                            break;
                        case "msgStr":  ///< typeof(String): 回傳結果說明
                            msgStr = JsonClassUtil.ToString(value);
                            break;
                        case "myGuardianHP":  ///< typeof(Int32):
                            // Each integer is read through JsonClassUtil.ToInteger.
                            myGuardianHP = JsonClassUtil.ToInteger(value);
                            break;
                        case "enemyGuildSN":  ///< typeof(Int32):
                            enemyGuildSN = JsonClassUtil.ToInteger(value);
                            break;
                        case "enemyGuardianHP":  ///< typeof(Int32):
                            enemyGuardianHP = JsonClassUtil.ToInteger(value);
                            break;
                    }
                }
            }

            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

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
        /// Writes all five keys in a fixed order, with a null msgStr written as JSON null. The
        /// catch returns null if building throws.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();

                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("myGuardianHP", myGuardianHP);
                json.Add("enemyGuildSN", enemyGuildSN);
                json.Add("enemyGuardianHP", enemyGuardianHP);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsGetGuardianHP)
                return CopyFrom((AnsGetGuardianHP)value);

            return false;
        }

        /// <summary>
        /// Returns false only for a null source. Otherwise every field is assigned directly and the
        /// method returns true, so later changes to either instance do not affect the other.
        /// </summary>
        public bool CopyFrom(AnsGetGuardianHP value)
        {
            if (value == null)
                return false;

            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;
            this.myGuardianHP = value.myGuardianHP;
            this.enemyGuildSN = value.enemyGuildSN;
            this.enemyGuardianHP = value.enemyGuardianHP;
				
            return true;
        }
        #endregion
    }
}
