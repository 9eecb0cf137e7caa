/*
 * Holds a response with a numeric code, a message, two untyped JSON objects, and a language text
 * with its version number, and converts it to and from JSON. Load(string) parses text into a
 * JObject, and Load(JObject) matches each top-level property by name into its field. Store formats
 * the tree that ToJObject builds, using the same names. When parsing fails, Load(string) records
 * msgCode -7296 and a formatted message and then returns false, so callers can check either the
 * return value or msgCode. Both JObject fields hold references into the parsed tree rather than
 * copies.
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
    public class AnsGetInfo :  NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGetInfo";
        public int msgCode;
        public string msgStr;
        /// <summary>
        /// Kept as raw JSON. Load takes it only when the property value is a JSON object; otherwise
        /// the field becomes null.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject infoData;
        public Newtonsoft.Json.Linq.JObject infoVersions;
        /// <summary>
        /// Carried as a plain string; this class does not parse or check its contents. langVersion
        /// is stored next to it as a separate integer.
        /// </summary>
        public string langDataStr;
        public int langVersion;

        public AnsGetInfo()
        {
            Clear();
        }

        public AnsGetInfo(
              int msgCode
            , string msgStr
            , Newtonsoft.Json.Linq.JObject infoData
            , Newtonsoft.Json.Linq.JObject infoVersions
            , string langDataStr
            , int langVersion
        )
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.infoData = infoData;
            this.infoVersions = infoVersions;
            this.langDataStr = langDataStr;
            this.langVersion = langVersion;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Each static getter reads one field from an instance that may be null. In that case it
        /// returns 0 or null, the same values Clear assigns.
        /// </summary>
        public static int Get_msgCode(AnsGetInfo value) { return (value != null) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsGetInfo value) { return (value != null) ? value.msgStr : null; }
        public static Newtonsoft.Json.Linq.JObject Get_infoData(AnsGetInfo value) { return (value != null) ? value.infoData : null; }
        public static Newtonsoft.Json.Linq.JObject Get_infoVersions(AnsGetInfo value) { return (value != null) ? value.infoVersions : null; }
        public static string Get_langDataStr(AnsGetInfo value) { return (value != null) ? value.langDataStr : null; }
        public static int Get_langVersion(AnsGetInfo value) { return (value != null) ? value.langVersion : 0; }

        /// <summary>
        /// Null, empty and "null" text give null. Every other input gives an instance, and a failed
        /// parse shows up as msgCode -7296 on that instance, not as a null return.
        /// </summary>
        public static new AnsGetInfo Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsGetInfo value = new AnsGetInfo();
            value.Load(jsonText);

            return value;
        }

        public static new AnsGetInfo Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsGetInfo value = new AnsGetInfo();
            value.Load(json);

            return value;
        }

        public void Clear()
        {
            this.msgCode = 0;
            this.msgStr = null;
            this.infoData = null;
            this.infoVersions = null;
            this.langDataStr = null;
            this.langVersion = 0;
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
                // json stays null after this catch, so the Load(json) call below logs a warning
                // and returns false. The code and formatted message set here stay in the instance.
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
                Debug.LogWarning("AnsGetInfo.Load : Cannot load JObject(null)!");

                return false;
            }

            // Switches on the property name with an ordinal, case-sensitive match. Unrecognised
            // names are skipped, and a property that is absent leaves the earlier value in place.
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
                        // Both JObject fields use an as cast. A non-object value such as an array
                        // or JSON null sets the field to null instead of throwing.
                        case "infoData": this.infoData = jsonObject as Newtonsoft.Json.Linq.JObject; break;
                        case "infoVersions": this.infoVersions = jsonObject as Newtonsoft.Json.Linq.JObject; break;
                        case "langDataStr": this.langDataStr = JsonClassUtil.ToString(jsonObject); break;
                        case "langVersion": this.langVersion = JsonClassUtil.ToInteger(jsonObject); break;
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
                // These six names must stay in step with the cases in Load(JObject) so that Store
                // output loads back into the same fields.
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("infoData", infoData);
                json.Add("infoVersions", infoVersions);
                json.Add("langDataStr", langDataStr);
                json.Add("langVersion", langVersion);
            }
            catch
            {
                return null;
            }

            return json;
        }

        #region ICopyForm
        public bool CopyFrom(System.Object value)
        {
            if(value is AnsGetInfo)
                return CopyFrom((AnsGetInfo)value);

            return false;
        }

        /// <summary>
        /// Makes a shallow copy of all six fields. Afterwards infoData and infoVersions are the
        /// same JObject instances in both responses, so editing one changes the other.
        /// </summary>
        public bool CopyFrom(AnsGetInfo value)
        {
            if(value == null)
                return false;

            this.msgCode  = value.msgCode;
            this.msgStr       = value.msgStr;
            this.infoData       = value.infoData;
            this.infoVersions       = value.infoVersions;
            this.langDataStr       = value.langDataStr;
            this.langVersion       = value.langVersion;


            return true;
        }
        #endregion
    }
}
