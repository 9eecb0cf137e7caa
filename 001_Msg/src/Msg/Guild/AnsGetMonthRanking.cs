/*
 * Converts a monthly guild-ranking reply between JSON and fields: result code, an integer usn, one
 * monthly record object and a message. Load walks top-level properties and sets each known key.
 * Unlike the map-based replies, the record is rebuilt through its own Parse instead of being
 * loaded in place. Store serialises through ToJObject and yields null if building fails. CopyFrom
 * copies the scalar fields and either fills or shares the record.
 */
namespace Msg.Guild
{
    using System;
    using UnityEngine;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// AnsGetMonthRanking class for readonly of protocol
    /// </summary>
    [Serializable]
    public class AnsGetMonthRanking : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGetMonthRanking";

        public int msgCode;
        /// <summary>
        /// This value is read and written with the integer helper like msgCode and defaults to 0
        /// after Clear.
        /// </summary>
        public int usn;
        public Data.GuardianBattleMonthRecord guildMonthRanking;
        public string msgStr;

        public AnsGetMonthRanking()
        {
            Clear();
        }

        public AnsGetMonthRanking(int msgCode, int usn, Data.GuardianBattleMonthRecord guildMonthRanking, string msgStr)
        {
            this.msgCode = msgCode;
            this.usn = usn;
            this.guildMonthRanking = guildMonthRanking;
            this.msgStr = msgStr;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        #region " function of numeric "

        #endregion

        #region " operators "

        public static int Get_msgCode(AnsGetMonthRanking value)
        {
            return value != null ? value.msgCode : 0;
        }

        public static int Get_usn(AnsGetMonthRanking value)
        {
            return value != null ? value.usn : 0;
        }

        public static Data.GuardianBattleMonthRecord Get_guildMonthRanking(AnsGetMonthRanking value)
        {
            return value != null ? value.guildMonthRanking : null;
        }

        public static string Get_msgStr(AnsGetMonthRanking value)
        {
            return value != null ? value.msgStr : null;
        }
        #endregion

        #region " static functions "

        /// <summary>
        /// Returns null for null, empty or literal "null" text. Any other input returns an instance
        /// even if Load failed, carrying Load's error code in that case.
        /// </summary>
        public static AnsGetMonthRanking Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            AnsGetMonthRanking instance = new AnsGetMonthRanking();
            instance.Load(jsonText);
            return instance;
        }

        public static AnsGetMonthRanking Parse(JObject json)
        {
            if (json == null) return null;
            AnsGetMonthRanking instance = new AnsGetMonthRanking();
            instance.Load(json);
            return instance;
        }

        #endregion

        #region " function of IJsonClass "

        public void Clear()
        {
            msgCode = 0;
            usn = 0;
            guildMonthRanking = null;
            msgStr = null;
        }

        /// <summary>
        /// A parse exception is caught and logged, not rethrown. msgCode and msgStr are set to the
        /// error code and its script text, and the method returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            JObject _json = null;
            try
            {
                _json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                Debug.LogWarning(e.ToString());
            }

            return Load(_json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsGetMonthRanking.Load : Cannot load JObject(null)!");
                return false;
            }

            // Keys are matched in document order, and unrecognised ones are ignored. Fields whose
            // keys are absent keep their previous values because nothing is cleared here.
            for (JToken dataToken = json.First; dataToken != null; dataToken = dataToken.Next)
            {
                if(dataToken is JProperty)
                {
                    JProperty property = dataToken as JProperty;
                    string strKey = property.Name;
                    JToken value = property.Value;

                    switch (strKey)
                    {
                    case "msgCode":
                        msgCode = JsonClassUtil.ToInteger(value);
                        break;
                    case "usn":
                        usn = JsonClassUtil.ToInteger(value);
                        break;
                    case "guildMonthRanking":
					    // The record is replaced on every load instead of being updated in place.
					    // A token that is not an object becomes null through the as cast before it
					    // reaches Parse.
					    guildMonthRanking = Data.GuardianBattleMonthRecord.Parse(value as JObject);
                        break;
                    case "msgStr":
                        msgStr = JsonClassUtil.ToString(value);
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
            string strJson = null;

            JObject json = ToJObject();
            if (json != null) strJson = json.ToString(formatting);

            return strJson;
        }

        /// <summary>
        /// A null guildMonthRanking makes its Store call throw inside the try, so this returns null
        /// and Store returns null for the whole reply.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("usn", usn);
                json.Add("guildMonthRanking", guildMonthRanking.Store());
                json.Add("msgStr", msgStr);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsGetMonthRanking)
            {
                return CopyFrom((AnsGetMonthRanking)value);
            }

            return false;
        }

        public bool CopyFrom(AnsGetMonthRanking value)
        {
            if (value == null) return false;

            this.msgCode = value.msgCode;
            this.usn = value.usn;
            // The is test is false when guildMonthRanking is null. In that case the source's
            // record reference is assigned and shared, and only an existing IJsonClass record is
            // filled by value.
            if(guildMonthRanking is IJsonClass)
            {
                if(guildMonthRanking == null) guildMonthRanking = new Data.GuardianBattleMonthRecord();
				(guildMonthRanking as IJsonClass).CopyFrom(value.guildMonthRanking);
            }
            else guildMonthRanking = value.guildMonthRanking;
            // msgStr is copied last by reference; strings are immutable, so sharing it is
            // harmless.
            this.msgStr = value.msgStr;

            return true;
        }
        #endregion
    }
}
