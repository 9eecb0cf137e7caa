/*
 * Holds the reply to opening the first dungeon door, which carries only a result code, and
 * converts it to and from JSON. Parse and Load(string) turn text into a JObject, Load(JObject)
 * reads msgCode from it, and ToJObject and Store write msgCode back under the same key.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Dungeon
{
    [System.Serializable]
    public class AnsDungeonOpenFirstDoor : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsDungeonOpenFirstDoor";
        private static Dictionary<string, int> MemberWidths = null;

        public int msgCode;

        /// <summary>
        /// Clear sets msgCode to 0, the value kept when the JSON lacks that key.
        /// </summary>
        public AnsDungeonOpenFirstDoor() 
        {
            Clear();
        }

        public AnsDungeonOpenFirstDoor(int msgCode)
        {
            this.msgCode = msgCode;
        }

        public string GetClassName()
        {
            return (ClassName);
        }

        /// <summary>
        /// Reads 0 for a null reply, the same value as a cleared one.
        /// </summary>
        public static int Get_msgCode(AnsDungeonOpenFirstDoor value) { return (value != null ? value.msgCode : 0); }

        /// <summary>
        /// Empty or "null" text gives null. Malformed JSON still returns an instance whose msgCode
        /// is -7296.
        /// </summary>
        public static AnsDungeonOpenFirstDoor Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (null);

            AnsDungeonOpenFirstDoor newObject = new AnsDungeonOpenFirstDoor();
            newObject.Load(jsonText);

            return (newObject);
        }

        public static AnsDungeonOpenFirstDoor Parse(JObject json)
        {
            if (json == null)
                return (null);

            AnsDungeonOpenFirstDoor newObject = new AnsDungeonOpenFirstDoor();
            newObject.Load(json);

            return (newObject);
        }

        public void Clear()
        {
            msgCode = 0;
        }

        /// <summary>
        /// A parse failure sets msgCode before the null JObject reaches Load(JObject), which logs a
        /// warning and returns false and leaves that code in place.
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

                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return (Load(json));
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("AnsDungeonOpenFirstDoor.Load : Cannot load JObject(null)!");
                return (false);
            }

            // Every top-level property other than msgCode is ignored.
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
                    default:
                        break;
                }
            }

            // Returns true for any non-null object, even one without msgCode.
            return (true);
        }

        public string Store()
        {
            return (Store(Newtonsoft.Json.Formatting.None));
        }

        /// <summary>
        /// Returns null only if ToJObject returns null.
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

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();

                json.Add("msgCode", msgCode);
            }
            catch
            {
                return (null);
            }

            return (json);
        }

        public bool CopyFrom(System.Object value)
        {
            if (value is AnsDungeonOpenFirstDoor)
            {
                return (CopyFrom((AnsDungeonOpenFirstDoor)value));
            }

            return (false);
        }

        /// <summary>
        /// Returns false for a null source; otherwise copies msgCode and returns true.
        /// </summary>
        public bool CopyFrom(AnsDungeonOpenFirstDoor value)
        {
            if (value == null)
                return false;

            msgCode = value.msgCode;

            return (true);
        }
    };
}
