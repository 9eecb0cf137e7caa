/*
 * Defines eight messages the client sends to the server, each a flat record of one to six public
 * fields that converts to and from JSON through Newtonsoft's JObject. Every class follows the same
 * path. Parse or Load reads a JSON object property by property into the fields, ToJObject builds a
 * new JObject from them, Store renders that as text, and CopyFrom copies another instance of the
 * same class. No state is shared between instances. Load overwrites only the properties it finds,
 * so a reused instance should be cleared first; Parse avoids this by always starting from a
 * freshly cleared instance.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.User // Message
{
    /// <summary>
    /// 클라이언트에 등록된 PUSH 토큰을 갱신(또는 등록)합니다.
    /// </summary>
    [System.Serializable]
    public class RegPushToken : NullCheck, IJsonClass
    {
        #region Constants
        /// <summary>
        /// 클래스 이름입니다.
        /// </summary>
        public const string ClassName = "RegPushToken";
        #endregion
        #region Static Field
        static Dictionary<string, int> _omitDefaults;
        #endregion
        #region Field
        /// <summary>
        /// Push token text. Clear sets it to null, and ToJObject then writes it as a JSON null
        /// under "token" rather than leaving the key out.
        /// </summary>
        public string token;
        #endregion
        #region Constructor
        /// <summary>
        /// Starts from Clear, so a new instance has a null token; Parse depends on this to have a
        /// known starting state before calling Load.
        /// </summary>
        public RegPushToken()
        {
            Clear();
        }

        /// <summary>
        /// Assigns the field directly without calling Clear; with a single field the result equals
        /// an empty instance followed by the assignment.
        /// </summary>
        public RegPushToken(string token)
        {
            this.token = token;
        }
        #endregion
        #region Overrides
        public string GetClassName()
        {
            return ClassName;
        }
        #endregion
        #region Static Method
        /// <summary>
        /// Null-tolerant reader: it yields null both for a null message and for a message whose
        /// token is null, so callers can't tell those two cases apart.
        /// </summary>
        public static string Get_token(RegPushToken value)
        {
            return value == null ? null : value.token;
        }

        public static RegPushToken Parse(string jsonText)
        {
            // Empty text and the literal "null" both give null instead of an instance, so an
            // absent payload passes through without logging a warning.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            var v = new RegPushToken();
            // The bool from Load is dropped. Text that fails to parse still yields an instance,
            // with the token left null by the constructor, after the warnings are logged.
            v.Load(jsonText);
            return v;
        }

        public static RegPushToken Parse(JObject json)
        {
            if (json == null)
                return null;

            var v = new RegPushToken();
            v.Load(json);
            return v;
        }
        #endregion
        #region Method
        public void Clear()
        {
            token = null;
        }

        /// <summary>
        /// Returns false without logging for empty or "null" text. For text JObject.Parse rejects,
        /// such as "[1]" or "{bad", the exception is logged and json stays null, so the JObject
        /// overload logs a second warning and returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;

            try { json = JObject.Parse(jsonText); }
            catch (Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        /// <summary>
        /// Updates only the properties present in json, and fields it doesn't see keep their
        /// current values. Returns true for any non-null object, even one with no recognised
        /// property.
        /// </summary>
        public bool Load(JObject json)
        {
            if(json == null)
            {
                UnityEngine.Debug.LogWarning("RegPushToken.Load : Cannot load JObject(null)!");
                return false;
            }

            // Names are matched exactly and case-sensitively, so "Token" or any extra property is
            // skipped without error.
            foreach(var item in json.Children())
            {
                if(item is JProperty)
                {
                    var prop = item as JProperty;
                    var name = prop.Name;
                    var value = prop.Value;

                    switch(name)
                    {
                        // JsonClassUtil.ToString converts the JToken, so what a number or nested
                        // value turns into is decided there, not here.
                        case "token": token = JsonClassUtil.ToString(value); break;
                    }
                }
            }
        
            return true;
        }

        /// <summary>
        /// Compact output: token "abc" gives {"token":"abc"}, and a null token gives
        /// {"token":null}.
        /// </summary>
        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null only when ToJObject returns null; otherwise formatting chooses between
        /// compact and indented text.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string result = null;

            JObject json = ToJObject();
            if(json != null)
                result = json.ToString(formatting);

            return result;
        }

        /// <summary>
        /// Builds a new JObject on each call, so editing the returned object does not change this
        /// message. Any exception while adding the property makes the method return null instead of
        /// throwing.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();
                json.Add("token", token);
            }
            catch
            {
                return null;
            }

            return json;
        }

        /// <summary>
        /// Returns false for null or for any other message type, and leaves this instance untouched
        /// in that case.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if(value is RegPushToken)
                return CopyFrom((RegPushToken)value);

            return false;
        }

        public bool CopyFrom(RegPushToken value)
        {
            if(value == null) return false;

            // Strings are immutable, so sharing the reference gives the copy an independent value.
            token = value.token;

            return true;
        }
        #endregion
    }
    /// <summary>
    /// 캐시 이용약관을 동의했다는 것을 서버에게 알려줍니다.
    /// </summary>
    [System.Serializable]
    public class ReqAgreeTerm : NullCheck, IJsonClass
    {
        #region Constants
        /// <summary>
        /// 클래스 이름입니다.
        /// </summary>
        public const string ClassName = "ReqAgreeTerm";
        #endregion
        #region Static Field
        static Dictionary<string, int> _omitDefaults;
        #endregion
        #region Field
        /// <summary>
        /// Integer identifier sent to the server. It is 0 after Clear, which is also what Get_usn
        /// reports for a null message.
        /// </summary>
        public int usn;
        #endregion
        #region Constructor
        public ReqAgreeTerm()
        {
            Clear();
        }

        /// <summary>
        /// Skips Clear, which makes no difference here because usn is the only field and is
        /// assigned at once.
        /// </summary>
        public ReqAgreeTerm(int usn)
        {
            this.usn = usn;
        }
        #endregion
        #region Overrides
        public string GetClassName()
        {
            return ClassName;
        }
        #endregion
        #region Static Method
        /// <summary>
        /// Returns 0 for a null message, the same as an instance whose usn is 0, so 0 cannot by
        /// itself signal a missing message.
        /// </summary>
        public static int Get_usn(ReqAgreeTerm value)
        {
            return value == null ? 0 : value.usn;
        }

        public static ReqAgreeTerm Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            var v = new ReqAgreeTerm();
            // If the text cannot be read, the returned instance keeps usn 0 from the constructor
            // rather than Parse returning null.
            v.Load(jsonText);
            return v;
        }

        public static ReqAgreeTerm Parse(JObject json)
        {
            if (json == null)
                return null;

            var v = new ReqAgreeTerm();
            v.Load(json);
            return v;
        }
        #endregion
        #region Method
        public void Clear()
        {
            usn = 0;
        }

        public bool Load(string jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;

            // A malformed body is only logged; the exception does not reach the caller, who sees
            // false from the JObject overload instead.
            try { json = JObject.Parse(jsonText); }
            catch (Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        /// <summary>
        /// A JSON object without "usn" leaves the current value in place, e.g. an instance holding
        /// 5 still holds 5 after loading {}.
        /// </summary>
        public bool Load(JObject json)
        {
            if(json == null)
            {
                UnityEngine.Debug.LogWarning("ReqAgreeTerm.Load : Cannot load JObject(null)!");
                return false;
            }

            foreach(var item in json.Children())
            {
                if(item is JProperty)
                {
                    var prop = item as JProperty;
                    var name = prop.Name;
                    var value = prop.Value;

                    switch(name)
                    {
                        // Only the "usn" property is read; its token is converted by
                        // JsonClassUtil.ToInteger.
                        case "usn": usn = JsonClassUtil.ToInteger(value); break;
                    }
                }
            }
        
            return true;
        }

        public string Store()
        {
            // Example: usn 42 gives {"usn":42} with no whitespace.
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string result = null;

            JObject json = ToJObject();
            if(json != null)
                result = json.ToString(formatting);

            return result;
        }

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();
                // The int is stored as a JSON number, not as a string, unlike the "Y"/"N" flags of
                // ReqPushConfig.
                json.Add("usn", usn);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            if(value is ReqAgreeTerm)
                return CopyFrom((ReqAgreeTerm)value);

            return false;
        }

        /// <summary>
        /// Copies the one integer, after which Store on both instances produces the same text.
        /// </summary>
        public bool CopyFrom(ReqAgreeTerm value)
        {
            if(value == null) return false;

            usn = value.usn;

            return true;
        }
        #endregion
    }
    /// <summary>
    /// 서버에게 클라이언트가 살아있다(잘 작동중이다)라고 신호를 보냅니다.
    /// </summary>
    [System.Serializable]
    public class ReqAliveCheck : NullCheck, IJsonClass
    {
        #region Constants
        /// <summary>
        /// 클래스 이름입니다.
        /// </summary>
        public const string ClassName = "ReqAliveCheck";
        #endregion
        #region Static Field
        static Dictionary<string, int> _omitDefaults;
        #endregion
        #region Field
        /// <summary>
        /// Same single-integer layout as ReqAgreeTerm; only the class name and the warning text
        /// differ.
        /// </summary>
        public int usn;
        #endregion
        #region Constructor
        public ReqAliveCheck()
        {
            Clear();
        }

        public ReqAliveCheck(int usn)
        {
            this.usn = usn;
        }
        #endregion
        #region Overrides
        public string GetClassName()
        {
            return ClassName;
        }
        #endregion
        #region Static Method
        public static int Get_usn(ReqAliveCheck value)
        {
            // Null-tolerant reader that gives 0 for a missing message.
            return value == null ? 0 : value.usn;
        }

        public static ReqAliveCheck Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            var v = new ReqAliveCheck();
            // Failed parsing still yields an instance with usn 0, so a caller needing to detect
            // bad input should call Load directly and check its result.
            v.Load(jsonText);
            return v;
        }

        public static ReqAliveCheck Parse(JObject json)
        {
            if (json == null)
                return null;

            var v = new ReqAliveCheck();
            v.Load(json);
            return v;
        }
        #endregion
        #region Method
        public void Clear()
        {
            usn = 0;
        }

        public bool Load(string jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;

            // The full exception text goes to UnityEngine.Debug.LogWarning and execution continues
            // instead of rethrowing.
            try { json = JObject.Parse(jsonText); }
            catch (Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        /// <summary>
        /// A null json logs a warning and returns false. Any non-null object returns true
        /// regardless of which properties it holds.
        /// </summary>
        public bool Load(JObject json)
        {
            if(json == null)
            {
                UnityEngine.Debug.LogWarning("ReqAliveCheck.Load : Cannot load JObject(null)!");
                return false;
            }

            foreach(var item in json.Children())
            {
                if(item is JProperty)
                {
                    var prop = item as JProperty;
                    var name = prop.Name;
                    var value = prop.Value;

                    switch(name)
                    {
                        // Any property other than "usn" is ignored.
                        case "usn": usn = JsonClassUtil.ToInteger(value); break;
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
            if(json != null)
                result = json.ToString(formatting);

            return result;
        }

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();
                // A fresh instance stores {"usn":0}, because zero is written out rather than
                // omitted.
                json.Add("usn", usn);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // Accepts any object but copies only from another ReqAliveCheck; otherwise it reports
            // false.
            if(value is ReqAliveCheck)
                return CopyFrom((ReqAliveCheck)value);

            return false;
        }

        public bool CopyFrom(ReqAliveCheck value)
        {
            if(value == null) return false;

            usn = value.usn;

            return true;
        }
        #endregion
    }
    /// <summary>
    /// 서버에게 언어 설정을 바꾸었다라고 알려줍니다.
    /// </summary>
    [System.Serializable]
    public class ReqChangeLanguage : NullCheck, IJsonClass
    {
        #region Constants
        /// <summary>
        /// 클래스 이름입니다.
        /// </summary>
        public const string ClassName = "ReqChangeLanguage";
        #endregion
        #region Static Field
        static Dictionary<string, int> _omitDefaults;
        #endregion
        #region Field
        /// <summary>
        /// Language value passed through as given; nothing here checks its format.
        /// </summary>
        public string lang;
        #endregion
        #region Constructor
        public ReqChangeLanguage()
        {
            Clear();
        }

        public ReqChangeLanguage(string lang)
        {
            // Direct assignment; a null argument gives the same state as the parameterless
            // constructor.
            this.lang = lang;
        }
        #endregion
        #region Overrides
        public string GetClassName()
        {
            return ClassName;
        }
        #endregion
        #region Static Method
        public static string Get_lang(ReqChangeLanguage value)
        {
            // Returns null for a null message as well as for an unset language.
            return value == null ? null : value.lang;
        }

        public static ReqChangeLanguage Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            var v = new ReqChangeLanguage();
            v.Load(jsonText);
            // A missing or unreadable body still gives an instance whose lang is null.
            return v;
        }

        public static ReqChangeLanguage Parse(JObject json)
        {
            if (json == null)
                return null;

            var v = new ReqChangeLanguage();
            v.Load(json);
            return v;
        }
        #endregion
        #region Method
        public void Clear()
        {
            lang = null;
        }

        public bool Load(string jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;

            // When parsing throws, json remains null and the next call reports the failure.
            try { json = JObject.Parse(jsonText); }
            catch (Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        /// <summary>
        /// An instance that already holds a language keeps it when the JSON has no "lang" property.
        /// </summary>
        public bool Load(JObject json)
        {
            if(json == null)
            {
                UnityEngine.Debug.LogWarning("ReqChangeLanguage.Load : Cannot load JObject(null)!");
                return false;
            }

            foreach(var item in json.Children())
            {
                if(item is JProperty)
                {
                    var prop = item as JProperty;
                    var name = prop.Name;
                    var value = prop.Value;

                    switch(name)
                    {
                        // JsonClassUtil.ToString converts the token; this is the only property
                        // read.
                        case "lang": lang = JsonClassUtil.ToString(value); break;
                    }
                }
            }
        
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Formatting.Indented spreads the object over several lines; Formatting.None keeps it on
        /// one line, e.g. {"lang":"en"}.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string result = null;

            JObject json = ToJObject();
            if(json != null)
                result = json.ToString(formatting);

            return result;
        }

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();
                // A null lang is written as JSON null, so the "lang" key is present in every
                // output.
                json.Add("lang", lang);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            if(value is ReqChangeLanguage)
                return CopyFrom((ReqChangeLanguage)value);

            return false;
        }

        public bool CopyFrom(ReqChangeLanguage value)
        {
            if(value == null) return false;

            // Shares the string reference, which is enough because strings cannot be changed in
            // place.
            lang = value.lang;

            return true;
        }
        #endregion
    }
    /// <summary>
    /// Carries six notification on/off flags. Unlike the other messages, its booleans travel as the
    /// strings "Y" and "N" rather than as JSON true/false.
    /// </summary>
    [System.Serializable]
    public class ReqPushConfig : NullCheck, IJsonClass
    {
        #region Constants
        /// <summary>
        /// 클래스 이름입니다.
        /// </summary>
        public const string ClassName = "ReqPushConfig";
        #endregion
        #region Static Field
        static Dictionary<string, int> _omitDefaults;
        #endregion
        #region Field
        /// <summary>
        /// All six flags are false after Clear, which is also what the Get_ helpers report for a
        /// null message.
        /// </summary>
        public bool is_kakao_notify;
        public bool is_push_notify1;
        public bool is_push_notify2;
        public bool is_push_notify3;
        public bool is_push_notify4;
        public bool is_push_notify5;
        #endregion
        #region Constructor
        public ReqPushConfig()
        {
            Clear();
        }

        /// <summary>
        /// Arguments map to fields in declaration order, so swapping two arguments at a call site
        /// silently swaps two settings.
        /// </summary>
        public ReqPushConfig(bool is_kakao_notify, bool is_push_notify1, bool is_push_notify2, bool is_push_notify3, bool is_push_notify4, bool is_push_notify5)
        {
            this.is_kakao_notify = is_kakao_notify;
            this.is_push_notify1 = is_push_notify1;
            this.is_push_notify2 = is_push_notify2;
            this.is_push_notify3 = is_push_notify3;
            this.is_push_notify4 = is_push_notify4;
            this.is_push_notify5 = is_push_notify5;
        }
        #endregion
        #region Overrides
        public string GetClassName()
        {
            return ClassName;
        }
        #endregion
        #region Static Method
        /// <summary>
        /// Each Get_ helper returns false for a null message, the same answer as a flag that is
        /// turned off.
        /// </summary>
        public static bool Get_is_kakao_notify(ReqPushConfig value)
        {
            return value == null ? false : value.is_kakao_notify;
        }

        public static bool Get_is_push_notify1(ReqPushConfig value)
        {
            return value == null ? false : value.is_push_notify1;
        }

        public static bool Get_is_push_notify2(ReqPushConfig value)
        {
            return value == null ? false : value.is_push_notify2;
        }

        public static bool Get_is_push_notify3(ReqPushConfig value)
        {
            return value == null ? false : value.is_push_notify3;
        }

        public static bool Get_is_push_notify4(ReqPushConfig value)
        {
            return value == null ? false : value.is_push_notify4;
        }

        public static bool Get_is_push_notify5(ReqPushConfig value)
        {
            return value == null ? false : value.is_push_notify5;
        }

        public static ReqPushConfig Parse(string jsonText)
        {
            // Empty or "null" text returns null; any other text returns an instance, with all
            // flags false if loading fails.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            var v = new ReqPushConfig();
            v.Load(jsonText);
            return v;
        }

        public static ReqPushConfig Parse(JObject json)
        {
            if (json == null)
                return null;

            var v = new ReqPushConfig();
            v.Load(json);
            return v;
        }
        #endregion
        #region Method
        /// <summary>
        /// Resets every flag to false; Load does not call this, so do it before reusing an
        /// instance.
        /// </summary>
        public void Clear()
        {
            is_kakao_notify = false;
            is_push_notify1 = false;
            is_push_notify2 = false;
            is_push_notify3 = false;
            is_push_notify4 = false;
            is_push_notify5 = false;
        }

        public bool Load(string jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;

            try { json = JObject.Parse(jsonText); }
            catch (Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        /// <summary>
        /// Properties missing from json keep their current flags, e.g. loading an object holding
        /// only "is_push_notify3" into a fresh instance can change just that flag.
        /// </summary>
        public bool Load(JObject json)
        {
            if(json == null)
            {
                UnityEngine.Debug.LogWarning("ReqPushConfig.Load : Cannot load JObject(null)!");
                return false;
            }

            foreach(var item in json.Children())
            {
                if(item is JProperty)
                {
                    var prop = item as JProperty;
                    var name = prop.Name;
                    var value = prop.Value;

                    switch(name)
                    {
                        // Each value goes through JsonClassUtil.ToBoolean. Because ToJObject
                        // writes "Y"/"N" strings, whether Store output reads back as true depends
                        // on how ToBoolean treats those strings.
                        case "is_kakao_notify": is_kakao_notify = JsonClassUtil.ToBoolean(value); break;
                        case "is_push_notify1": is_push_notify1 = JsonClassUtil.ToBoolean(value); break;
                        case "is_push_notify2": is_push_notify2 = JsonClassUtil.ToBoolean(value); break;
                        case "is_push_notify3": is_push_notify3 = JsonClassUtil.ToBoolean(value); break;
                        case "is_push_notify4": is_push_notify4 = JsonClassUtil.ToBoolean(value); break;
                        case "is_push_notify5": is_push_notify5 = JsonClassUtil.ToBoolean(value); break;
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
            if(json != null)
                result = json.ToString(formatting);

            return result;
        }

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();
                // Example: with only is_push_notify2 true, Store gives
                // {"is_kakao_notify":"N","is_push_notify1":"N","is_push_notify2":"Y","is_push_notify3":"N","is_push_notify4":"N","is_push_notify5":"N"},
                // with keys in this order.
                json.Add("is_kakao_notify", is_kakao_notify ? "Y" : "N");
                json.Add("is_push_notify1", is_push_notify1 ? "Y" : "N");
                json.Add("is_push_notify2", is_push_notify2 ? "Y" : "N");
                json.Add("is_push_notify3", is_push_notify3 ? "Y" : "N");
                json.Add("is_push_notify4", is_push_notify4 ? "Y" : "N");
                json.Add("is_push_notify5", is_push_notify5 ? "Y" : "N");
            }
            catch
            {
                // An exception during any Add discards the partial object, so Store returns null
                // rather than a message with only some of the flags.
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            if(value is ReqPushConfig)
                return CopyFrom((ReqPushConfig)value);

            return false;
        }

        public bool CopyFrom(ReqPushConfig value)
        {
            if(value == null) return false;

            // Copies all six flags field by field; adding a flag means updating this method,
            // Clear, Load and ToJObject together.
            is_kakao_notify = value.is_kakao_notify;
            is_push_notify1 = value.is_push_notify1;
            is_push_notify2 = value.is_push_notify2;
            is_push_notify3 = value.is_push_notify3;
            is_push_notify4 = value.is_push_notify4;
            is_push_notify5 = value.is_push_notify5;

            return true;
        }
        #endregion
    }
    /// <summary>
    /// 서버에게 즉시 응모하려고 하는 것을 알립니다.
    /// </summary>
    [System.Serializable]
    public class ReqRegPoll : NullCheck, IJsonClass
    {
        #region Constants
        /// <summary>
        /// 클래스 이름입니다.
        /// </summary>
        public const string ClassName = "ReqRegPoll";
        #endregion
        #region Static Field
        static Dictionary<string, int> _omitDefaults;
        #endregion
        #region Field
        /// <summary>
        /// Single integer field with the same handling as in ReqAgreeTerm: 0 after Clear and 0 from
        /// Get_usn for a null message.
        /// </summary>
        public int usn;
        #endregion
        #region Constructor
        public ReqRegPoll()
        {
            Clear();
        }

        public ReqRegPoll(int usn)
        {
            this.usn = usn;
        }
        #endregion
        #region Overrides
        public string GetClassName()
        {
            return ClassName;
        }
        #endregion
        #region Static Method
        public static int Get_usn(ReqRegPoll value)
        {
            return value == null ? 0 : value.usn;
        }

        public static ReqRegPoll Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            var v = new ReqRegPoll();
            // Result of Load is not checked; unreadable text gives an instance with usn 0.
            v.Load(jsonText);
            return v;
        }

        public static ReqRegPoll Parse(JObject json)
        {
            if (json == null)
                return null;

            var v = new ReqRegPoll();
            v.Load(json);
            return v;
        }
        #endregion
        #region Method
        public void Clear()
        {
            usn = 0;
        }

        public bool Load(string jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;

            try { json = JObject.Parse(jsonText); }
            catch (Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        /// <summary>
        /// Returns true for any non-null object, even when "usn" is absent and the old value stays.
        /// </summary>
        public bool Load(JObject json)
        {
            if(json == null)
            {
                UnityEngine.Debug.LogWarning("ReqRegPoll.Load : Cannot load JObject(null)!");
                return false;
            }

            foreach(var item in json.Children())
            {
                if(item is JProperty)
                {
                    var prop = item as JProperty;
                    var name = prop.Name;
                    var value = prop.Value;

                    switch(name)
                    {
                        case "usn": usn = JsonClassUtil.ToInteger(value); break;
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
            if(json != null)
                result = json.ToString(formatting);

            return result;
        }

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();
                // Written as a JSON number, e.g. usn 3 gives {"usn":3}.
                json.Add("usn", usn);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            if(value is ReqRegPoll)
                return CopyFrom((ReqRegPoll)value);

            return false;
        }

        /// <summary>
        /// A null source returns false and leaves usn as it was.
        /// </summary>
        public bool CopyFrom(ReqRegPoll value)
        {
            if(value == null) return false;

            usn = value.usn;

            return true;
        }
        #endregion
    }
    /// <summary>
    /// 서버에게 추천코드를 등록한다는것을 알립니다.
    /// </summary>
    [System.Serializable]
    public class ReqRegRecommendCode : NullCheck, IJsonClass
    {
        #region Constants
        /// <summary>
        /// 클래스 이름입니다.
        /// </summary>
        public const string ClassName = "ReqRegRecommendCode";
        #endregion
        #region Static Field
        static Dictionary<string, int> _omitDefaults;
        #endregion
        #region Field
        /// <summary>
        /// Code text sent to the server as given; this class does no length or format check.
        /// </summary>
        public string code;
        #endregion
        #region Constructor
        public ReqRegRecommendCode()
        {
            Clear();
        }

        public ReqRegRecommendCode(string code)
        {
            this.code = code;
        }
        #endregion
        #region Overrides
        public string GetClassName()
        {
            return ClassName;
        }
        #endregion
        #region Static Method
        public static string Get_code(ReqRegRecommendCode value)
        {
            // Gives null both for a null message and for a message without a code.
            return value == null ? null : value.code;
        }

        public static ReqRegRecommendCode Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            var v = new ReqRegRecommendCode();
            // An instance is returned even if the text fails to parse, with code left null.
            v.Load(jsonText);
            return v;
        }

        public static ReqRegRecommendCode Parse(JObject json)
        {
            if (json == null)
                return null;

            var v = new ReqRegRecommendCode();
            v.Load(json);
            return v;
        }
        #endregion
        #region Method
        public void Clear()
        {
            code = null;
        }

        public bool Load(string jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;

            try { json = JObject.Parse(jsonText); }
            catch (Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        /// <summary>
        /// Reads only "code"; other properties are skipped, and an absent "code" keeps the current
        /// value.
        /// </summary>
        public bool Load(JObject json)
        {
            if(json == null)
            {
                UnityEngine.Debug.LogWarning("ReqRegRecommendCode.Load : Cannot load JObject(null)!");
                return false;
            }

            foreach(var item in json.Children())
            {
                if(item is JProperty)
                {
                    var prop = item as JProperty;
                    var name = prop.Name;
                    var value = prop.Value;

                    switch(name)
                    {
                        // JsonClassUtil.ToString decides how a non-string JSON value becomes text.
                        case "code": code = JsonClassUtil.ToString(value); break;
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
            if(json != null)
                result = json.ToString(formatting);

            return result;
        }

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();
                // A null code is written as {"code":null}, not omitted.
                json.Add("code", code);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // Only another ReqRegRecommendCode is copied; any other object, including null, gives
            // false.
            if(value is ReqRegRecommendCode)
                return CopyFrom((ReqRegRecommendCode)value);

            return false;
        }

        public bool CopyFrom(ReqRegRecommendCode value)
        {
            if(value == null) return false;

            code = value.code;

            return true;
        }
        #endregion
    }
    /// <summary>
    /// Sends a single text field named is_ok. It is kept as a string, so unlike ReqPushConfig
    /// nothing here converts a bool to "Y"/"N"; the caller supplies the exact text.
    /// </summary>
    [System.Serializable]
    public class ReqRegReview : NullCheck, IJsonClass
    {
        #region Constants
        /// <summary>
        /// 클래스 이름입니다.
        /// </summary>
        public const string ClassName = "ReqRegReview";
        #endregion
        #region Static Field
        static Dictionary<string, int> _omitDefaults;
        #endregion
        #region Field
        /// <summary>
        /// Free text stored and sent unchanged; Clear sets it to null.
        /// </summary>
        public string is_ok;
        #endregion
        #region Constructor
        public ReqRegReview()
        {
            Clear();
        }

        public ReqRegReview(string is_ok)
        {
            this.is_ok = is_ok;
        }
        #endregion
        #region Overrides
        public string GetClassName()
        {
            return ClassName;
        }
        #endregion
        #region Static Method
        public static string Get_is_ok(ReqRegReview value)
        {
            // Null for a null message as well as for an unset value.
            return value == null ? null : value.is_ok;
        }

        public static ReqRegReview Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            var v = new ReqRegReview();
            // Unreadable text still gives an instance with is_ok null, after the warnings from
            // Load.
            v.Load(jsonText);
            return v;
        }

        public static ReqRegReview Parse(JObject json)
        {
            if (json == null)
                return null;

            var v = new ReqRegReview();
            v.Load(json);
            return v;
        }
        #endregion
        #region Method
        public void Clear()
        {
            is_ok = null;
        }

        public bool Load(string jsonText)
        {
            if(string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;

            // Parse errors are logged, not thrown, and leave json null for the overload below.
            try { json = JObject.Parse(jsonText); }
            catch (Exception e) { UnityEngine.Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        /// <summary>
        /// Fields absent from json are left as they were, so reused instances carry old values
        /// unless Clear runs first.
        /// </summary>
        public bool Load(JObject json)
        {
            if(json == null)
            {
                UnityEngine.Debug.LogWarning("ReqRegReview.Load : Cannot load JObject(null)!");
                return false;
            }

            foreach(var item in json.Children())
            {
                if(item is JProperty)
                {
                    var prop = item as JProperty;
                    var name = prop.Name;
                    var value = prop.Value;

                    switch(name)
                    {
                        // The token is converted with JsonClassUtil.ToString, so a JSON boolean
                        // here is turned into text by that helper.
                        case "is_ok": is_ok = JsonClassUtil.ToString(value); break;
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
            if(json != null)
                result = json.ToString(formatting);

            return result;
        }

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();
                // Written as a JSON string, or JSON null when unset, e.g. is_ok "Y" gives
                // {"is_ok":"Y"}.
                json.Add("is_ok", is_ok);
            }
            catch
            {
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            if(value is ReqRegReview)
                return CopyFrom((ReqRegReview)value);

            return false;
        }

        public bool CopyFrom(ReqRegReview value)
        {
            if(value == null) return false;

            // Copies the string reference, which gives an independent value because strings are
            // immutable.
            is_ok = value.is_ok;

            return true;
        }
        #endregion
    }
}
