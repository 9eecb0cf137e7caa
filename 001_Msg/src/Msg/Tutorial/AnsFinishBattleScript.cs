/*
 * Holds a reply carrying a numeric code and a user battle script, and converts it to and from JSON
 * text and Json.NET JObjects. Load(string) parses the text and passes the object to Load(JObject),
 * which reads msgCode and builds battleScript through UserBattleScript.Parse. ToJObject and Store
 * write both keys back, the script as a nested object. CopyFrom takes another reply's values, and
 * the static Parse and Get_ helpers let callers pass null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Tutorial
{
    [Serializable]
    public class AnsFinishBattleScript : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsFinishBattleScript";

        public int msgCode = 0;
        public Data.UserBattleScript battleScript = null;
        
        public AnsFinishBattleScript()
        {
            Clear();
        }

        /// <summary>
        /// The script reference is stored as given, not copied.
        /// </summary>
        public AnsFinishBattleScript(int msgCode, Data.UserBattleScript battleScript)
        {
            this.msgCode = msgCode;
            this.battleScript = battleScript;
        }
        
        public string GetClassName() { return ClassName; }

        #region Get Key Value Functions
        /// <summary>
        /// Get_ helpers return 0 or null for a null reply instead of throwing.
        /// </summary>
        public static int Get_msgCode(AnsFinishBattleScript value) { return (value != null) ? value.msgCode : 0; }
        public static Data.UserBattleScript Get_battleScript(AnsFinishBattleScript value) { return (value != null) ? value.battleScript : null; }
        #endregion
        
        /// <summary>
        /// Any text other than empty or the literal null yields an instance, even when its JSON
        /// cannot be parsed; in that case msgCode holds -7296.
        /// </summary>
        public static AnsFinishBattleScript Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsFinishBattleScript inst = new AnsFinishBattleScript();
            inst.Load(jsonText);

            return inst;
        }

        public static AnsFinishBattleScript Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsFinishBattleScript inst = new AnsFinishBattleScript();
            inst.Load(json);

            return inst;
        }
        
        public void Clear()
        {
            msgCode = 0;
            battleScript = null;
        }
        
        /// <summary>
        /// Unlike the replies that carry a text field, a parse failure here sets only msgCode;
        /// Load(null) then logs a warning and returns false.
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
			catch(Exception exception)
			{
                msgCode = -7296;
                Debug.LogWarning(exception.ToString());
			}
            return Load(json);
        }

        /// <summary>
        /// Fields are not reset first, so keys absent from json keep their current values, and
        /// unknown keys are ignored.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsFinishBattleScript.Load : Cannot load JObject(null)!");
                return false;
            }

            for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
            {
                if (jtoken is JProperty)
                {
                    JProperty prop = jtoken as JProperty;
                    string name = prop.Name;
                    JToken value = prop.Value;

                    switch (name)
                    {
                        case "msgCode": msgCode = JsonClassUtil.ToInteger(value); continue;                                                                                                                                                                                         
                        // battleScript is replaced, not merged: a value that is not a JObject,
                        // such as JSON null or an array, becomes null through the as cast and is
                        // handed to UserBattleScript.Parse as null.
                        case "battleScript": battleScript = Data.UserBattleScript.Parse(value as JObject); continue;                                                                                                                                                                
                    }
                }
            }
            // true only says the object was walked; it does not mean msgCode or battleScript were
            // present.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null if ToJObject returns null.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string retText = null;
            JObject json = ToJObject();
            if (json != null)
                retText = json.ToString(formatting);
            return retText;
        }

        public JObject ToJObject()
        {
            JObject result = null;
            try
            {
                result = new JObject();
                result.Add("msgCode", msgCode);
                // battleScript is stored as a nested object; with battleScript null the key is
                // stored as a JSON null.
                result.Add("battleScript", battleScript != null ? battleScript.ToJObject() : null); 
            }
            catch
            {
                return null;
            }
            return result;
        }
        /// <summary>
        /// A null value or one of another type returns false with no change.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is AnsFinishBattleScript )
                return CopyFrom((AnsFinishBattleScript)value);
            return false;
        }
        
        /// <summary>
        /// Returns false for a null source; otherwise msgCode is always taken from it.
        /// </summary>
        public bool CopyFrom(AnsFinishBattleScript value)
        {
            if (value == null)
                return false;

            msgCode = value.msgCode;
            if (battleScript is IJsonClass)
            {   
                if (battleScript == null)
                    battleScript = new Data.UserBattleScript();
                (battleScript as IJsonClass).CopyFrom(value.battleScript);
            }
            else 
            {   
                battleScript = value.battleScript;
            }

            return true;
        }
    }
}
