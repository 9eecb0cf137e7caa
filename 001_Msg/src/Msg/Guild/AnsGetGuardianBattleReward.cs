/*
 * Holds a response message made of a result code, a text, one nested battle record and a reward
 * map, and converts it to and from JSON. Parse and Load(string) turn text into a JObject for
 * Load(JObject), which fills fields by property name and loads the map in place from either a JSON
 * object or an array. ToJObject and Store write the reverse and need both nested fields to be set.
 * CopyFrom transfers the fields from another instance, and because Load never resets, an instance
 * should be cleared before reuse.
 */
using UnityEngine;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Guild
{
    [Serializable]
    public class AnsGetGuardianBattleReward : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGetGuardianBattleReward";

        public int msgCode;
        public string msgStr;
        public Data.GuardianBattle guardianBattle;
        /// <summary>
        /// Load reuses this map: it creates one only when the field is null and otherwise loads
        /// into the existing object.
        /// </summary>
        public Data.GuardianBattleRewardMap guardianBattleRewardMap;

        #region Constructors

        public AnsGetGuardianBattleReward()
        {
            Clear();
        }
        public AnsGetGuardianBattleReward(int msgCode, string msgStr, Data.GuardianBattle guardianBattle, Data.GuardianBattleRewardMap guardianBattleRewardMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.guardianBattle = guardianBattle;
            this.guardianBattleRewardMap = guardianBattleRewardMap;
        }

        #endregion

        #region class methods

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// These are null-safe static getters that return 0 or null when the instance itself is
        /// null.
        /// </summary>
        public static int Get_msgCode(AnsGetGuardianBattleReward value)
        {
            return (value != null) ? value.msgCode : 0;
        }
        public static string Get_msgStr(AnsGetGuardianBattleReward value)
        {
            return (value != null) ? value.msgStr : null;
        }
        public static Data.GuardianBattle Get_guardianBattle(AnsGetGuardianBattleReward value)
        {
            return (value != null) ? value.guardianBattle : null;
        }
        public static Data.GuardianBattleRewardMap Get_guardianBattleRewardMap(AnsGetGuardianBattleReward value)
        {
            return (value != null) ? value.guardianBattleRewardMap : null;
        }

        /// <summary>
        /// Returns null for empty or "null" text. Any other input always yields an instance, which
        /// may carry Load's error code in msgCode if the text did not parse.
        /// </summary>
        public static AnsGetGuardianBattleReward Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsGetGuardianBattleReward value = new AnsGetGuardianBattleReward();
            value.Load(jsonText);
            return value;
        }

        public static AnsGetGuardianBattleReward Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsGetGuardianBattleReward value = new AnsGetGuardianBattleReward();
            value.Load(json);
            return value;
        }

        public void Clear()
        {
            this.msgCode = 0;
            this.msgStr = null;
            this.guardianBattle = null;
            this.guardianBattleRewardMap = null;
        }

        /// <summary>
        /// On malformed text the catch stores the error code and a formatted message and logs the
        /// exception. json stays null, so the call to Load(JObject) below logs again and returns
        /// false.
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
                Debug.LogWarning("AnsGetGuardianBattleReward.Load : Cannot load JObject(null)!");
                return false;
            }
       
            // Unknown property names are skipped, and an absent property leaves its field
            // unchanged.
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
                        case "guardianBattle":  ///< typeof(Data.GuardianBattle): 關所戰鬥資料
                            guardianBattle = Data.GuardianBattle.Parse(value as JObject);
                            break;
                        case "guardianBattleRewardMap":  ///< typeof(Data.GuardianBattleRewardMap):
                            // Because the map is created only when absent, a second Load goes into
                            // the same map object; how it merges depends on that map's Load. A
                            // token that is neither an object nor an array, such as JSON null,
                            // still creates the map but leaves it as constructed. So after loading
                            // {"guardianBattleRewardMap":null} the field is non-null.
                            if (guardianBattleRewardMap == null)
                                guardianBattleRewardMap = new Data.GuardianBattleRewardMap();

                            if (value is JObject)
                                guardianBattleRewardMap.Load(value as JObject);
                            else if (value is JArray)
                                guardianBattleRewardMap.Load(value as JArray);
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
                // Both nested fields must be non-null here. A null one throws inside the try, and
                // the catch then returns null for the whole object, so Store also returns null.
                // The map is written through ToJArray, and Load reads that form back through its
                // JArray branch.
                json.Add("guardianBattle", guardianBattle.ToJObject());
                json.Add("guardianBattleRewardMap", guardianBattleRewardMap.ToJArray());
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsGetGuardianBattleReward)
                return CopyFrom((AnsGetGuardianBattleReward)value);

            return false;
        }

        /// <summary>
        /// Returns false only for a null source. The code and the text are assigned directly.
        /// </summary>
        public bool CopyFrom(AnsGetGuardianBattleReward value)
        {
            if (value == null)
                return false;

            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;
            // A null field fails the `is` test and takes the source reference, so it then shares
            // that object with the source. A non-null field that implements IJsonClass copies the
            // source into itself and keeps its own identity. The map below follows the same rule.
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
            if (this.guardianBattleRewardMap is IJsonClass)
            {
                if (this.guardianBattleRewardMap == null)
                    this.guardianBattleRewardMap = new Data.GuardianBattleRewardMap();
                
                (this.guardianBattleRewardMap as IJsonClass).CopyFrom(value.guardianBattleRewardMap);
            }
            else
            {
                this.guardianBattleRewardMap = value.guardianBattleRewardMap;
            }
				
            return true;
        }
        #endregion
    }
}
