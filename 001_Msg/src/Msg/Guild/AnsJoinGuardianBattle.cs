/*
 * Moves an integer code and a message string between JSON text, Newtonsoft's JObject and two
 * public fields. Parsing runs Parse or Load(string) into Load(JObject), which assigns fields by
 * property name, and Store runs through ToJObject for the reverse. Fields that the input does not
 * name keep their earlier values, so a reused instance mixes old and new values unless Clear runs
 * first.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

using Data;
using Msg;
using Msg.Guild;


namespace Msg.Guild
{
    [Serializable]
    public class AnsJoinGuardianBattle : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsJoinGuardianBattle";


        public int msgCode;
        public string msgStr;

        /// <summary>
        /// Clear sets the code to 0 and the message to null.
        /// </summary>
        public AnsJoinGuardianBattle()
        {
            Clear();
        }



        /// <summary>
        /// Does not call Clear; both fields come straight from the arguments.
        /// </summary>
        public AnsJoinGuardianBattle(
            
            int msgCode, 
            string msgStr)
        {
            
            this.msgCode = msgCode;
            this.msgStr = msgStr;
        }

        public string GetClassName()
        {
            return ClassName;
        }
        public static int Get_msgCode(AnsJoinGuardianBattle value)
        {
            return (value != null) ? value.msgCode : default(int);
        }

        public static string Get_msgStr(AnsJoinGuardianBattle value)
        {
            return (value != null) ? value.msgStr : default(string);
        }


        /// <summary>
        /// Returns null only for empty or "null" input. Given "[1]", which is not a JSON object,
        /// JObject.Parse throws, so the instance comes back with msgCode -7296 instead.
        /// </summary>
        public static AnsJoinGuardianBattle Parse(string jsonText)
        {
            AnsJoinGuardianBattle result = null;
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
                return result;
            }
            result = new AnsJoinGuardianBattle();
            result.Load(jsonText);
            return result;
        }

        public static AnsJoinGuardianBattle Parse(JObject json)
        {
            AnsJoinGuardianBattle result = null;
            if (json == null) {
                return result;
            }
            result = new AnsJoinGuardianBattle();
            result.Load(json);
            return result;
        }

        public void Clear()
        {
            msgCode = default(int);
            msgStr = default(string);
        }


        /// <summary>
        /// The parse exception is logged and turned into the error pair. Control still reaches
        /// Load(JObject) with null, which logs a second warning and returns false.
        /// </summary>
        public bool Load(string jsonText)
        {

            bool result = false;
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null"){
                return result;
            }

            JObject jsonResult = null;

            try {
                jsonResult = JObject.Parse(jsonText);

            }catch(Exception e) {
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                UnityEngine.Debug.LogWarning(e.ToString());
            }


            result = this.Load(jsonResult);
            return result;
        }

        public bool Load(JObject json)
        {
            if (json == null) {
                UnityEngine.Debug.LogWarning("AnsJoinGuardianBattle.Load : Cannot load JObject(null)!");
                return false;
            }
            foreach (JToken item in json.Children())
            {
                if (item is JProperty) {
                    JProperty jproperty = item as JProperty;
                    string key = jproperty.Name;
                    JToken jtoken = jproperty.Value;

                    // Only the two known keys are read; others are ignored, and the method still
                    // returns true.
                    switch(key) 
                    {
                                            
                    case "msgCode":
                        msgCode = JsonClassUtil.ToInteger(jtoken);
                        break;
                    case "msgStr":
                        msgStr = JsonClassUtil.ToString(jtoken);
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
            string result = null;

            JObject json = ToJObject();
            if (json != null) {
                result = json.ToString(formatting);
            }

            return result;
        }

        /// <summary>
        /// A failure while building is swallowed and reported as a null result.
        /// </summary>
        public JObject ToJObject()
        {
            JObject result = null;

            try {     
                result = new JObject();
                
                result.Add(new JProperty("msgCode", msgCode));
                result.Add(new JProperty("msgStr", msgStr));

            }catch {
                return null;
            }

            return result;
        }



        /// <summary>
        /// Assigns both fields from a non-null source and returns true; a null source changes
        /// nothing.
        /// </summary>
        public bool CopyFrom(AnsJoinGuardianBattle value)
        {
            if (value == null) {
                return false;
            }
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            return true;
        }

        /// <summary>
        /// Anything that is not this type, null included, returns false.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is AnsJoinGuardianBattle) {
                return this.CopyFrom((AnsJoinGuardianBattle)value);
            }else {
                return false;
            }
        }
    }
}
