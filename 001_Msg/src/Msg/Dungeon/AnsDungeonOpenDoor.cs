/*
 * Holds one reply to opening a dungeon door (a result code and message, four counters and the
 * player's dungeon record) and converts it to and from JSON. Parse passes text to Load(string),
 * which turns it into a JObject for Load(JObject) to map onto fields by property name. ToJObject
 * and Store write the same keys back. CopyFrom copies another reply in, sharing or copying the
 * dungeon record depending on whether this reply already holds one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Dungeon
{
    [System.Serializable]
    public class AnsDungeonOpenDoor : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsDungeonOpenDoor";
        private static Dictionary<string, int> MemberWidths = null;

        public int msgCode;
        public string msgStr;
        public int c_cnt;
        public int d_cnt;
        public int d_item_cnt;
        public int c_item_cnt;
        public Data.UserDungeon udData;

        /// <summary>
        /// Starts from Clear's defaults; Load overwrites only the keys it finds.
        /// </summary>
        public AnsDungeonOpenDoor() 
        {
            Clear();
        }

        /// <summary>
        /// Keeps the given dungeon record by reference and does not call Clear.
        /// </summary>
        public AnsDungeonOpenDoor(int msgCode, string msgStr, int c_cnt, int d_cnt, int d_item_cnt, int c_item_cnt, Data.UserDungeon udData)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.c_cnt = c_cnt;
            this.d_cnt = d_cnt;
            this.d_item_cnt = d_item_cnt;
            this.c_item_cnt = c_item_cnt;
            this.udData = udData;
        }

        public string GetClassName()
        {
            return (ClassName);
        }

        /// <summary>
        /// A null reply reads as 0, or as null for msgStr and udData, so callers need no null check
        /// of their own.
        /// </summary>
        public static int Get_msgCode(AnsDungeonOpenDoor value) { return (value != null ? value.msgCode : 0); }
        public static string Get_msgStr(AnsDungeonOpenDoor value) { return (value != null ? value.msgStr : null); }
        public static int Get_c_cnt(AnsDungeonOpenDoor value) { return (value != null ? value.c_cnt : 0); }
        public static int Get_d_cnt(AnsDungeonOpenDoor value) { return (value != null ? value.d_cnt : 0); }
        public static int Get_d_item_cnt(AnsDungeonOpenDoor value) { return (value != null ? value.d_item_cnt : 0); }
        public static int Get_c_item_cnt(AnsDungeonOpenDoor value) { return (value != null ? value.c_item_cnt : 0); }
        public static Data.UserDungeon Get_udData(AnsDungeonOpenDoor value) { return (value != null ? value.udData : null); }

        /// <summary>
        /// Empty or "null" text gives null. Invalid JSON still returns an instance carrying msgCode
        /// -7296 and the formatted COMMON_ERROR_MSG text in msgStr.
        /// </summary>
        public static AnsDungeonOpenDoor Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (null);

            AnsDungeonOpenDoor newObject = new AnsDungeonOpenDoor();
            newObject.Load(jsonText);

            return (newObject);
        }

        public static AnsDungeonOpenDoor Parse(JObject json)
        {
            if (json == null)
                return (null);

            AnsDungeonOpenDoor newObject = new AnsDungeonOpenDoor();
            newObject.Load(json);

            return (newObject);
        }

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            c_cnt = 0;
            d_cnt = 0;
            d_item_cnt = 0;
            c_item_cnt = 0;
            udData = null;
        }

        /// <summary>
        /// On a parse exception the error fields are filled before Load(null) runs. Load(null) logs
        /// a warning and returns false without clearing them.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (false);

            JObject json = null;

            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { msgCode });

                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return (Load(json));
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("AnsDungeonOpenDoor.Load : Cannot load JObject(null)!");
                return (false);
            }

            // Only direct properties are read; other tokens and unknown names are skipped. Keys
            // absent from the JSON keep their earlier values.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if ((jToken is JProperty) == false)
                    continue;

                JProperty jProperty = jToken as JProperty;
                string sName = jProperty.Name;
                JToken jValue = jProperty.Value;

                switch (sName)
                {
                    case "msgCode":
                        msgCode = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "msgStr":
                        msgStr = JsonClassUtil.ToString(jValue);
                        break;
                    case "c_cnt":
                        c_cnt = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "d_cnt":
                        d_cnt = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "d_item_cnt":
                        d_item_cnt = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "c_item_cnt":
                        c_item_cnt = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "udData":
                        // udData is replaced each time, not merged. The as cast turns a non-object
                        // value into null before Data.UserDungeon.Parse sees it.
                        udData = Data.UserDungeon.Parse(jValue as JObject);
                        break;
                    default:
                        break;
                }
            }

            // Returns true for any non-null object, even one with none of the expected keys.
            return (true);
        }

        public string Store()
        {
            return (Store(Newtonsoft.Json.Formatting.None));
        }

        /// <summary>
        /// Returns null when ToJObject fails, as it does while udData is null.
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string sResult = null;
            JObject json = ToJObject();
            if (json != null)
            {
                sResult = json.ToString(formatting);
            }

            return (sResult);
        }

        /// <summary>
        /// A null udData makes ToJObject() throw, so the whole result is null rather than missing
        /// only that key.
        /// </summary>
        public JObject ToJObject()
        {
            // The keys written here are the same strings Load(JObject) matches on, so a rename
            // must be made in both methods to keep a stored reply readable.
            JObject json = null;

            try
            {
                json = new JObject();

                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("c_cnt", c_cnt);
                json.Add("d_cnt", d_cnt);
                json.Add("d_item_cnt", d_item_cnt);
                json.Add("c_item_cnt", c_item_cnt);
                json.Add("udData", udData.ToJObject());
            }
            catch
            {
                return (null);
            }

            return (json);
        }

        public bool CopyFrom(System.Object value)
        {
            if (value is AnsDungeonOpenDoor)
            {
                return (CopyFrom((AnsDungeonOpenDoor)value));
            }

            return (false);
        }

        /// <summary>
        /// A null source returns false and leaves this reply unchanged.
        /// </summary>
        public bool CopyFrom(AnsDungeonOpenDoor value)
        {
            if (value == null)
                return false;

            msgCode = value.msgCode;
            msgStr = value.msgStr;
            c_cnt = value.c_cnt;
            d_cnt = value.d_cnt;
            d_item_cnt = value.d_item_cnt;
            c_item_cnt = value.c_item_cnt;

            // While udData is still null the is test fails, and the source's record is shared by
            // reference. An existing IJsonClass record is instead filled from the source in place.
            if (udData is IJsonClass)
            {
                if (udData == null)
                {
                    udData = new Data.UserDungeon();
                }
                (udData as IJsonClass).CopyFrom(value.udData);
            }
            else
            {
                udData = value.udData;
            }

            return (true);
        }
    };
}
