/*
 * Holds a response with a numeric code and message, a version table kept as an untyped JObject,
 * several strings, a language with its version, a boolean flag and two server time integers, and
 * converts it to and from JSON. Load(string) parses text into a JObject, and Load(JObject) assigns
 * each recognised top-level property through the JsonClassUtil converters. Store formats the tree
 * that ToJObject builds. is_cpi is read through ToBoolean but written as the string "Y" or "N". A
 * parse failure leaves msgCode -7296 and a formatted message in the instance.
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
    public class AnsGetInfoVersion :  NullCheck, IJsonClass
    {
        public const string ClassName = "AnsGetInfoVersion";
        public int msgCode;
        public string msgStr;
        /// <summary>
        /// Kept as raw JSON. Only a JSON object value is stored; other values set it to null.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject infoVersions;
        public string cloud_url;
        public string cdn_url;
        public string language;
        public int langVersion;
        public string cafe_url;
        /// <summary>
        /// Only this flag is a bool. is_opening and is_maker are kept as raw strings with no
        /// conversion, so any test on them is a text comparison.
        /// </summary>
        public bool is_cpi;
        /// <summary>
        /// Stored as a 32-bit int as returned by JsonClassUtil.ToInteger. This class does not
        /// convert or interpret this value or server_time_zone.
        /// </summary>
        public int server_time;
        public int server_time_zone;
        public string is_opening;
        public string ios_url;
        public string android_url;
        public string is_maker;

        public AnsGetInfoVersion()
        {
            Clear();
        }

        public AnsGetInfoVersion(
              int msgCode
            , string msgStr
            , Newtonsoft.Json.Linq.JObject infoVersions
            , string cloud_url
            , string cdn_url
            , string language
            , int langVersion
            , string cafe_url
            , bool is_cpi
            , int server_time
            , int server_time_zone
            , string is_opening
            , string ios_url
            , string android_url
            , string is_maker
        )
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.infoVersions = infoVersions;
            this.cloud_url = cloud_url;
            this.cdn_url = cdn_url;
            this.language = language;
            this.langVersion = langVersion;
            this.cafe_url = cafe_url;
            this.is_cpi = is_cpi;
            this.server_time = server_time;
            this.server_time_zone = server_time_zone;
            this.is_opening = is_opening;
            this.ios_url = ios_url;
            this.android_url = android_url;
            this.is_maker = is_maker;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Static readers for a response that may be null. A null instance gives 0, false or null,
        /// matching what Clear sets for each field.
        /// </summary>
        public static int Get_msgCode(AnsGetInfoVersion value) { return (value != null) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsGetInfoVersion value) { return (value != null) ? value.msgStr : null; }
        public static Newtonsoft.Json.Linq.JObject Get_infoVersions(AnsGetInfoVersion value) { return (value != null) ? value.infoVersions : null; }
        public static string Get_cloud_url(AnsGetInfoVersion value) { return (value != null) ? value.cloud_url : null; }
        public static string Get_cdn_url(AnsGetInfoVersion value) { return (value != null) ? value.cdn_url : null; }
        public static string Get_language(AnsGetInfoVersion value) { return (value != null) ? value.language : null; }
        public static int Get_langVersion(AnsGetInfoVersion value) { return (value != null) ? value.langVersion : 0; }
        public static string Get_cafe_url(AnsGetInfoVersion value) { return (value != null) ? value.cafe_url : null; }
        public static bool Get_is_cpi(AnsGetInfoVersion value) { return (value != null) ? value.is_cpi : false; }
        public static int Get_server_time(AnsGetInfoVersion value) { return (value != null) ? value.server_time : 0; }
        public static int Get_server_time_zone(AnsGetInfoVersion value) { return (value != null) ? value.server_time_zone : 0; }
        public static string Get_is_opening(AnsGetInfoVersion value) { return (value != null) ? value.is_opening : null; }
        public static string Get_ios_url(AnsGetInfoVersion value) { return (value != null) ? value.ios_url : null; }
        public static string Get_android_url(AnsGetInfoVersion value) { return (value != null) ? value.android_url : null; }
        public static string Get_is_maker(AnsGetInfoVersion value) { return (value != null) ? value.is_maker : null; }

        /// <summary>
        /// Returns null only for null, empty or "null" text. Malformed JSON still gives an instance
        /// carrying msgCode -7296, so callers must check msgCode rather than rely on a null result.
        /// </summary>
        public static new AnsGetInfoVersion Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsGetInfoVersion value = new AnsGetInfoVersion();
            value.Load(jsonText);

            return value;
        }

        public static new AnsGetInfoVersion Parse(JObject json)
        {
            if (json == null)
                return null;

            AnsGetInfoVersion value = new AnsGetInfoVersion();
            value.Load(json);

            return value;
        }

        /// <summary>
        /// Resets all fifteen fields. A new field has to be added here, in the parameterized
        /// constructor, in Load(JObject), in ToJObject and in CopyFrom to keep the class
        /// consistent.
        /// </summary>
        public void Clear()
        {
            this.msgCode = 0;
            this.msgStr = null;
            this.infoVersions = null;
            this.cloud_url = null;
            this.cdn_url = null;
            this.language = null;
            this.langVersion = 0;
            this.cafe_url = null;
            this.is_cpi = false;
            this.server_time = 0;
            this.server_time_zone = 0;
            this.is_opening = null;
            this.ios_url = null;
            this.android_url = null;
            this.is_maker = null;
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
                // Records the failure in the instance because the Load(json) call that follows
                // gets a null json, only logs a warning and returns false.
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
                Debug.LogWarning("AnsGetInfoVersion.Load : Cannot load JObject(null)!");

                return false;
            }

            // Properties are matched case-sensitively by exact name. A property that is unmatched
            // or absent leaves its field as it was, so call Clear before reusing an instance.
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
                        // The as cast turns an array, a scalar or JSON null into a null field
                        // instead of throwing.
                        case "infoVersions": this.infoVersions = jsonObject as Newtonsoft.Json.Linq.JObject; break;
                        case "cloud_url": this.cloud_url = JsonClassUtil.ToString(jsonObject); break;
                        case "cdn_url": this.cdn_url     = JsonClassUtil.ToString(jsonObject); break;
                        case "language": this.language     = JsonClassUtil.ToString(jsonObject); break;
                        case "langVersion": this.langVersion = JsonClassUtil.ToInteger(jsonObject); break;
                        case "cafe_url": this.cafe_url     = JsonClassUtil.ToString(jsonObject); break;
                        // Turning the JSON value into a bool is left to JsonClassUtil.ToBoolean.
                        // The "Y" or "N" text that ToJObject writes reaches it as a JSON string.
                        case "is_cpi": this.is_cpi       = JsonClassUtil.ToBoolean(jsonObject); break;
                        case "server_time": this.server_time = JsonClassUtil.ToInteger(jsonObject); break;
                        case "server_time_zone": this.server_time_zone = JsonClassUtil.ToInteger(jsonObject); break;
                        case "is_opening": this.is_opening     = JsonClassUtil.ToString(jsonObject); break;
                        case "ios_url": this.ios_url     = JsonClassUtil.ToString(jsonObject); break;
                        case "android_url": this.android_url     = JsonClassUtil.ToString(jsonObject); break;
                        case "is_maker": this.is_maker     = JsonClassUtil.ToString(jsonObject); break;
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
                // Property names here must match the cases in Load(JObject) one for one; a renamed
                // or added field needs both places changed.
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("infoVersions", infoVersions);
                json.Add("cloud_url", cloud_url);
                json.Add("cdn_url", cdn_url);
                json.Add("language", language);
                json.Add("langVersion", langVersion);
                json.Add("cafe_url", cafe_url);
                // Written as the string "Y" or "N", not as a JSON boolean, so anything reading
                // Store output finds text in this property.
                json.Add("is_cpi", is_cpi ? "Y" : "N");
                json.Add("server_time", server_time);
                json.Add("server_time_zone", server_time_zone);
                json.Add("is_opening", is_opening);
                json.Add("ios_url", ios_url);
                json.Add("android_url", android_url);
                json.Add("is_maker", is_maker);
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
            if(value is AnsGetInfoVersion)
                return CopyFrom((AnsGetInfoVersion)value);

            return false;
        }

        /// <summary>
        /// Copies all fifteen fields by assignment. Afterwards infoVersions is shared by reference
        /// between the two instances, while the ints, the bool and the immutable strings act as
        /// independent copies.
        /// </summary>
        public bool CopyFrom(AnsGetInfoVersion value)
        {
            if(value == null)
                return false;

            this.msgCode  = value.msgCode;
            this.msgStr       = value.msgStr;
            this.infoVersions       = value.infoVersions;
            this.cloud_url       = value.cloud_url;
            this.cdn_url       = value.cdn_url;
            this.language       = value.language;
            this.langVersion       = value.langVersion;
            this.cafe_url       = value.cafe_url;
            this.is_cpi       = value.is_cpi;
            this.server_time       = value.server_time;
            this.server_time_zone       = value.server_time_zone;
            this.is_opening       = value.is_opening;
            this.ios_url       = value.ios_url;
            this.android_url       = value.android_url;
            this.is_maker       = value.is_maker;


            return true;
        }
        #endregion
    }
}
