/*
 * Holds a response made of a numeric code and a message string, and converts it to and from JSON
 * through Json.NET's JObject. Text comes in through Parse or Load(string), which turns it into a
 * JObject and passes it to Load(JObject). Output goes through Store, which formats the tree that
 * ToJObject builds. When the text cannot be parsed, Load(string) puts the code -7296 and a
 * formatted message into the instance instead of throwing, so callers read the failure from
 * msgCode.
 */
using System;
using System.Security;
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using ICSharpCode.SharpZipLib.GZip;

namespace Msg
{
    [System.Serializable]
    public class AnsChkHack :  NullCheck, IJsonClass
    {
        public const string ClassName = "AnsChkHack";
        public int msgCode;
        public string msgStr;

        public AnsChkHack()
        {
            Clear();
        }

        public AnsChkHack(
              int msgCode
            , string msgStr
        )
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// These static readers let callers take a field from a response that may be null; a null
        /// instance gives 0 or null instead of throwing.
        /// </summary>
        public static int Get_msgCode(AnsChkHack value) { return (value != null) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsChkHack value) { return (value != null) ? value.msgStr : null; }

        /// <summary>
        /// Null, empty and the literal text "null" give a null result. Any other text gives an
        /// instance even when Load fails, so malformed JSON comes back as an object with msgCode
        /// -7296 rather than as null.
        /// </summary>
        public static new AnsChkHack Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsChkHack value = new AnsChkHack();
            value.Load(jsonText);

            return value;
        }

        public static new AnsChkHack Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsChkHack value = new AnsChkHack();
            value.Load(json);

            return value;
        }

        public void Clear()
        {
            this.msgCode = 0;
            this.msgStr = null;
        }

        public bool Load(string jsonText)
        {
            // Check for null or empty input
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            JObject json = null;

            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception exception)
            {
                // After this catch, json is still null, so the Load(json) call that follows logs a
                // warning and returns false. The code and message set here are what the caller
                // sees.
                this.msgCode = -7296;
                this.msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", this.msgCode);

                // Log the exception
                Debug.LogWarning(exception.ToString());
            }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsChkHack.Load : Cannot load JObject(null)!");

                return false;
            }

            // Fields are matched by exact property name and unknown names are skipped. A field
            // whose property is absent keeps its current value, so loading into a used instance
            // without calling Clear mixes old and new data.
            for (JToken jt = json.First; jt != null; jt = jt.Next)
            {
                if (jt is JProperty)
                {
                    JProperty property = jt as JProperty;

                    string name       = property.Name;
                    JToken jsonObject = property.Value;

                    switch (name)
                    {
                        case "msgCode": this.msgCode = JsonClassUtil.ToInteger(jsonObject); break;
                        case "msgStr": this.msgStr     = JsonClassUtil.ToString(jsonObject); break;
                    }
                }
            }

            // Returns true for any non-null object, even one with none of the expected properties.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string text = null;

            JObject json = this.ToJObject();
            if (json != null)
                text = json.ToString(formatting);

            return text;
        }

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
            }
            catch
            {
                return null;
            }

            return json;
        }

        #region ICopyForm
        /// <summary>
        /// Copies only from an AnsChkHack; null or any other type returns false and leaves this
        /// instance unchanged.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if(value is AnsChkHack)
                return CopyFrom((AnsChkHack)value);

            return false;
        }

        public bool CopyFrom(AnsChkHack value)
        {
            if(value == null)
                return false;

            this.msgCode  = value.msgCode;
            this.msgStr       = value.msgStr;


            return true;
        }
        #endregion
    }
}
