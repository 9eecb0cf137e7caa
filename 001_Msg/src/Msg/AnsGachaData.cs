/*
 * Holds a response with a numeric code, a message string and a nested Data.Gacha object, and
 * converts it to and from JSON. Load(string) parses text into a JObject, and Load(JObject) walks
 * its properties and passes the ugData object to Data.Gacha.Parse. Store formats the tree that
 * ToJObject builds, and ToJObject nests ugData through that object's own ToJObject. A JSON parse
 * failure is reported in the instance as msgCode -7296 with a formatted message, not as an
 * exception.
 */
using System;
using System.Security;
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using ICSharpCode.SharpZipLib.GZip;
using Data;

namespace Msg
{
    [System.Serializable]
    public class AnsGachaData :  NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGachaData";
        public int msgCode;
        public string msgStr;
        /// <summary>
        /// This field is null after Clear, and Load replaces it only when an ugData property is
        /// present.
        /// </summary>
        public Data.Gacha ugData;

        public AnsGachaData()
        {
            Clear();
        }

        public AnsGachaData(
              int msgCode
            , string msgStr
            , Data.Gacha ugData
        )
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.ugData = ugData;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        public static int Get_msgCode(AnsGachaData value) { return (value != null) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsGachaData value) { return (value != null) ? value.msgStr : null; }
        public static Data.Gacha Get_ugData(AnsGachaData value) { return (value != null) ? value.ugData : null; }

        /// <summary>
        /// Returns null only for null, empty or the text "null". Malformed JSON still gives an
        /// instance, marked with msgCode -7296.
        /// </summary>
        public static new AnsGachaData Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsGachaData value = new AnsGachaData();
            value.Load(jsonText);

            return value;
        }

        public static new AnsGachaData Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsGachaData value = new AnsGachaData();
            value.Load(json);

            return value;
        }

        public void Clear()
        {
            this.msgCode = 0;
            this.msgStr = null;
            this.ugData = null;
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
                // The error is recorded here because the Load(json) call below gets a null json,
                // logs a warning and returns false without touching any field.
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
                Debug.LogWarning("AnsGachaData.Load : Cannot load JObject(null)!");

                return false;
            }

            // Walks the top-level properties in order. Names other than the three below are
            // ignored, and a property that is missing leaves its field untouched.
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
                        // The value is cast with as, so a property that is not a JSON object (an
                        // array, a string or JSON null) reaches Data.Gacha.Parse as null.
                        case "ugData": this.ugData     = Data.Gacha.Parse(jsonObject as JObject); break;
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

        /// <summary>
        /// ugData is written as its nested object (ToJObject). If ugData is
        /// null, the property is written as JSON null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("ugData", (ugData != null) ? ugData.ToJObject() : null);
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
            if(value is AnsGachaData)
                return CopyFrom((AnsGachaData)value);

            return false;
        }

        /// <summary>
        /// Returns false for a null source without touching this instance.
        /// </summary>
        public bool CopyFrom(AnsGachaData value)
        {
            if(value == null)
                return false;

            this.msgCode  = value.msgCode;
            this.msgStr       = value.msgStr;

            // The is test is false when this.ugData is null, so a fresh instance takes the
            // source's Data.Gacha reference and both responses then share one object. Only when
            // this.ugData already holds an IJsonClass is the source copied into that existing
            // object, so other references to it stay valid.
            if(this.ugData is IJsonClass)
            {
                if (this.ugData == null)
                    this.ugData = new Data.Gacha();

                ((IJsonClass)this.ugData).CopyFrom(value.ugData);
            }
            else
                this.ugData = value.ugData;


            return true;
        }
        #endregion
    }
}
