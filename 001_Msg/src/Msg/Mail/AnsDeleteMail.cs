/*
 * Holds a result code and message text and converts them to and from JSON with Newtonsoft.Json. It
 * follows the same Parse, Load, Store and CopyFrom flow as AnsAcceptMailAll: text is parsed into a
 * JObject, matching properties are read by name, and ToJObject rebuilds the object for output.
 */
using Data;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Mail
{
    [Serializable]
    public class AnsDeleteMail : NullCheck, IJsonClass
    {
        #region CLASS_NAME

        /// <summary>
        /// Literal type name returned by GetClassName and used as the prefix of Load's warning.
        /// </summary>
        public const string ClassName = "AnsDeleteMail";

        public string GetClassName() { return ClassName; }

        #endregion

        public int msgCode;
        public string msgStr;

        #region FAST_ACCESS

        /// <summary>
        /// Both helpers tolerate a null instance, returning 0 or null instead of throwing.
        /// </summary>
        public static int Get_msgCode(AnsDeleteMail value) { return (value != null) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsDeleteMail value) { return (value != null) ? value.msgStr : null; }

        #endregion
        #region STATIC_METHOD

        public static AnsDeleteMail Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) == true) return null;
            if (jsonText == "null") return null;
            var instance = new AnsDeleteMail();
            // Malformed JSON still returns an instance, carrying msgCode -7296, because Load's
            // result is not checked.
            instance.Load(jsonText);
            return instance;
        }

        public static AnsDeleteMail Parse(JObject json)
        {
            if (json == null) return null;
            var instance = new AnsDeleteMail();
            instance.Load(json);
            return instance;
        }

        #endregion

        #region CONSTRUCTOR
        public AnsDeleteMail()
        {
            Clear();
        }

        /// <summary>
        /// Sets both fields directly; Clear is not called because every field is assigned here.
        /// </summary>
        public AnsDeleteMail(int msgCode, string msgStr)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
        }
        #endregion

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
        }
        #region LOAD_N_STORE

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) == true) return false;
            if (jsonText == "null") return false;

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception ex)
            {
                // On a parse failure the error code and formatted message replace any earlier
                // values; Load(null) then logs a warning and returns false.
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                Debug.LogWarning(ex.ToString());
            }
            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsDeleteMail.Load : Cannot load JObject(null)!");
                return false;
            }

            // Only the msgCode and msgStr properties are read; other names are ignored, and
            // missing ones keep their current values.
            for (var propertyJson = json.First; propertyJson != null; propertyJson = propertyJson.Next)
            {
                if (propertyJson is JProperty)
                {
                    var jproperty = (propertyJson as JProperty);
                    var name = jproperty.Name;
                    var value = jproperty.Value;

                    switch (name)
                    {
                        case "msgCode": msgCode = JsonClassUtil.ToInteger(value); break;
                        case "msgStr": msgStr = JsonClassUtil.ToString(value); break;
                    }
                }
            }
            // True whenever a non-null JObject was given, whether or not either property was
            // present.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            var json = ToJObject();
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
                // With no nested maps to call Store on, this builds the two-property object
                // directly.
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
            }
            catch
            {
                return null;
            }

            return json;
        }
        #endregion

        #region COPY_N_CLONE

        public bool CopyFrom(object value)
        {
            if (value is AnsDeleteMail)
            {
                return CopyFrom((AnsDeleteMail)value);
            }
            return false;
        }

        /// <summary>
        /// Copies both fields, msgStr by reference; only a null source returns false.
        /// </summary>
        public bool CopyFrom(AnsDeleteMail value)
        {
            if (value == null) return false;
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            return true;
        }
        #endregion
    }
}
