/*
 * Holds a response message made of a result code, a text and one user map, and converts it to and
 * from JSON. Parse and Load(string) turn text into a JObject for Load(JObject), which fills fields
 * by property name and loads the map in place from either an object or an array. ToJObject and
 * Store write the reverse and need the map to be set. CopyFrom transfers the fields from another
 * instance, and an instance should be cleared before reuse because Load does not reset.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
    [Serializable]
    public class AnsGetGuardianBattleUsers : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGetGuardianBattleUsers";

        public int msgCode;
        public string msgStr;
        /// <summary>
        /// Load reuses this map: it creates one only when the field is null and then loads into it.
        /// </summary>
        public Data.GuardianBattleUserMap guardianBattleUserMap;

        #region Constructors

        public AnsGetGuardianBattleUsers()
        {
            Clear();
        }
        public AnsGetGuardianBattleUsers(int msgCode, string msgStr, Data.GuardianBattleUserMap guardianBattleUserMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.guardianBattleUserMap = guardianBattleUserMap;
        }

        #endregion

        #region class methods

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// These are null-safe static getters that return 0 or null when the instance is null.
        /// </summary>
        public static int Get_msgCode(AnsGetGuardianBattleUsers value)
        {
            return (value != null) ? value.msgCode : 0;
        }
        public static string Get_msgStr(AnsGetGuardianBattleUsers value)
        {
            return (value != null) ? value.msgStr : null;
        }
        public static Data.GuardianBattleUserMap Get_guardianBattleUserMap(AnsGetGuardianBattleUsers value)
        {
            return (value != null) ? value.guardianBattleUserMap : null;
        }

        /// <summary>
        /// Returns null for empty or "null" text. Any other input always yields an instance, whose
        /// msgCode holds the error value if the text did not parse.
        /// </summary>
        public static AnsGetGuardianBattleUsers Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsGetGuardianBattleUsers value = new AnsGetGuardianBattleUsers();
            value.Load(jsonText);
            return value;
        }

        public static AnsGetGuardianBattleUsers Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsGetGuardianBattleUsers value = new AnsGetGuardianBattleUsers();
            value.Load(json);
            return value;
        }

        public void Clear()
        {
            this.msgCode = 0;
            this.msgStr = null;
            this.guardianBattleUserMap = null;
        }

        /// <summary>
        /// When the text does not parse, the catch records the error code and a formatted message
        /// and logs the exception. Load(JObject) then gets null and returns false.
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
                Debug.LogWarning("AnsGetGuardianBattleUsers.Load : Cannot load JObject(null)!");
                return false;
            }
       
            // Unknown property names are ignored, and an absent property leaves its field as it
            // was.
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
                        case "guardianBattleUserMap":  ///< typeof(Data.GuardianBattleUserMap):
                            // A JSON null or any other non-object, non-array token still creates
                            // the map but loads nothing into it, so the field ends up non-null and
                            // empty. When the field already holds a map, the new data is loaded
                            // into that same object.
                            if (guardianBattleUserMap == null)
                                guardianBattleUserMap = new Data.GuardianBattleUserMap();

                            if (value is JObject)
                                guardianBattleUserMap.Load(value as JObject);
                            else if (value is JArray)
                                guardianBattleUserMap.Load(value as JArray);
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

        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();

                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                // guardianBattleUserMap must be non-null here. A null map throws inside the try,
                // which makes the whole method return null and Store return null. The map is added
                // as the result of its own Store(), not through ToJObject or ToJArray.
                json.Add("guardianBattleUserMap", guardianBattleUserMap.Store());
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsGetGuardianBattleUsers)
                return CopyFrom((AnsGetGuardianBattleUsers)value);

            return false;
        }

        /// <summary>
        /// Returns false only for a null source. The code and the text are assigned directly.
        /// </summary>
        public bool CopyFrom(AnsGetGuardianBattleUsers value)
        {
            if (value == null)
                return false;

            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;
            // If this field is null, the `is` test is false and the source map reference is taken
            // and shared. If it holds an object that implements IJsonClass, the source is copied
            // into that existing map.
            if (this.guardianBattleUserMap is IJsonClass)
            {
                if (this.guardianBattleUserMap == null)
                    this.guardianBattleUserMap = new Data.GuardianBattleUserMap();
                
                (this.guardianBattleUserMap as IJsonClass).CopyFrom(value.guardianBattleUserMap);
            }
            else
            {
                this.guardianBattleUserMap = value.guardianBattleUserMap;
            }
				
            return true;
        }
        #endregion
    }
}
