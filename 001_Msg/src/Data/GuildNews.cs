/*
 * Converts guild activity-feed entries between JSON and objects, and holds them in a dictionary
 * keyed by gnsn. GuildNews.Parse builds a cleared instance and passes it to Load, which copies the
 * recognized properties out of a JObject; ToJObject and Store go the other way. GuildNewsMap takes
 * either a JSON array of entries or an object whose property values are entries, and parses each
 * one with GuildNews.Parse. It files each entry under its gnsn, so a later entry replaces an
 * earlier one with the same gnsn. CopyFrom on the map merges another map into this one and updates
 * existing entries in place.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
    /// <summary>
    /// 활동 피드
    /// 피드 맨 앞에 3개는 가정사항 고정 되어 있다. (0, 1, 2)
    /// 0 : 길드원 증감
    /// 1 : 길드장 주간 피드
    /// 2 : 길드장 닉네임
    /// </summary>
    [Serializable]
    public class GuildNews : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "GuildNews";
        /// <summary>
        /// Primary key: GetPK1 returns it, and GuildNewsMap files each entry under it.
        /// </summary>
        public int gnsn;	//활동 피드 시퀀스
        public int to_usn;	//피드 대상 시퀀스
        public string to_nick;	//피드 대상 닉네임
        public int ignsn;	//길드 이벤트 피드 시퀀스
        public int rsn;	//길드 이벤트 피드 보상 시퀀스
        public string rstr;	//길드 이벤트 피드 보셔 지급 여부
        public int create_time;	//생성일


        static Dictionary<string /*property*/, int /*IndexOf(property)*/> propertyIndex = null;

        public GuildNews()
        {
            Clear();
        }

        public GuildNews(int gnsn, int to_usn, string to_nick, int ignsn, int rsn, string rstr, int create_time)
        {
            this.gnsn = gnsn;
            this.to_usn = to_usn;
            this.to_nick = to_nick;
            this.ignsn = ignsn;
            this.rsn = rsn;
            this.rstr = rstr;
            this.create_time = create_time;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Each static getter accepts a null instance and then returns the field's empty value, 0
        /// for ints and null for strings.
        /// </summary>
        public static int Get_gnsn(GuildNews value)
        {
            return value != null ? value.gnsn : 0;
        }

        public static int Get_to_usn(GuildNews value)
        {
            return value != null ? value.to_usn : 0;
        }

        public static string Get_to_nick(GuildNews value)
        {
            return value != null ? value.to_nick : (null);
        }

        public static int Get_ignsn(GuildNews value)
        {
            return value != null ? value.ignsn : 0;
        }

        public static int Get_rsn(GuildNews value)
        {
            return value != null ? value.rsn : 0;
        }

        public static string Get_rstr(GuildNews value)
        {
            return value != null ? value.rstr : (null);
        }

        public static int Get_create_time(GuildNews value)
        {
            return value != null ? value.create_time : 0;
        }

        /// <summary>
        /// A null or empty string, or the literal text null, gives null. Any other text gives an
        /// instance even when Load fails, so malformed text such as "{gnsn" comes back as an
        /// all-zero entry after two logged warnings.
        /// </summary>
        public static GuildNews Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == @"null") return null;

            GuildNews context = new GuildNews();
            context.Load(jsonText);
            return context;
        }

        public static GuildNews Parse(JObject json)
        {
            if (json == null) return null;

            GuildNews context = new GuildNews();
            context.Load(json);
            return context;
        }

        /// <summary>
        /// Load does not call this, so call it first when reusing an instance whose earlier values
        /// must not survive a reload.
        /// </summary>
        public void Clear()
        {
            this.gnsn = 0;
            this.to_usn = 0;
            this.to_nick = null;
            this.ignsn = 0;
            this.rsn = 0;
            this.rstr = null;
            this.create_time = 0;
        }

        public int GetPK1()
        {
            return gnsn;
        }

        /// <summary>
        /// A parse error is logged and swallowed, and json stays null. The call then falls through
        /// to Load(JObject), which logs its own warning and returns false, leaving every field
        /// unchanged.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == @"null") return false;

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            return Load(json);
        }

        /// <summary>
        /// Properties are applied in document order, and only the seven known names are read.
        /// Unknown names are skipped, and missing ones keep the values the instance already held.
        /// For example, loading {"rsn":5} into an entry with gnsn 9 leaves gnsn 9 and sets rsn to
        /// 5.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("GuildNews.Load : Cannot load JObject(null)!");
                return false;
            }

            for (JToken jt = json.First; jt != null; jt = jt.Next)
            {
                if (jt is JProperty)
                {
                    JProperty itemProp = jt as JProperty;
                    string name = itemProp.Name;
                    JToken jvalue = itemProp.Value;

                    switch (name)
                    {
                        case "gnsn":
                            this.gnsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "to_usn":
                            this.to_usn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "to_nick":
                            this.to_nick = JsonClassUtil.ToString(jvalue);
                            break;
                        case "ignsn":
                            this.ignsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "rsn":
                            this.rsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "rstr":
                            this.rstr = JsonClassUtil.ToString(jvalue);
                            break;
                        case "create_time":
                            this.create_time = JsonClassUtil.ToTimestamp(jvalue);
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
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null) jsonText = json.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// The keys written here are the same names Load reads. If any exception occurs while
        /// building, the partial object is discarded and null is returned, and Store then returns
        /// null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("gnsn", gnsn);
                json.Add("to_usn", to_usn);
                json.Add("to_nick", to_nick);
                json.Add("ignsn", ignsn);
                json.Add("rsn", rsn);
                json.Add("rstr", rstr);
                json.Add("create_time", create_time);
            }
            catch
            {
                return null;
            }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is GuildNews)
            {
                return CopyFrom((GuildNews)value);
            }
            return false;
        }

        /// <summary>
        /// Fields are copied one by one, so this instance keeps its identity and every holder of it
        /// sees the new values. String fields end up sharing the source's string references.
        /// </summary>
        public bool CopyFrom(GuildNews value)
        {
            if (value == null) return false;

            this.gnsn = value.gnsn;
            this.to_usn = value.to_usn;
            this.to_nick = value.to_nick;
            this.ignsn = value.ignsn;
            this.rsn = value.rsn;
            this.rstr = value.rstr;
            this.create_time = value.create_time;

            return true;
        }
    }

    /// <summary>
    /// Dictionary of feed entries keyed by gnsn. None of the Load overloads remove keys that are
    /// already present; they only add or overwrite.
    /// </summary>
    public class GuildNewsMap : SafeDictionary<int, GuildNews>, IJsonClassMap, IJsonClassMap<GuildNews>
    {
        public GuildNewsMap()
        {
        }

        /// <summary>
        /// The top-level token picks the overload: an array goes to Load(JArray) and an object to
        /// Load(JObject). Any other token, such as a bare number, returns false, and so does any
        /// parse exception.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == @"null") return false;

            try
            {
                JToken token = JToken.Parse(jsonText);
                if (token is JArray)
                {
                    return Load(token as JArray);
                }
                else if (token is JObject)
                {
                    return Load(token as JObject);
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// An element that is not an object becomes null through the as-cast and Parse, and is then
        /// handed to the NullCheck test. If an exception stops the loop, entries inserted before it
        /// remain and the method returns false.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken value in jArray)
                {
                    GuildNews item = GuildNews.Parse(value as JObject);
                    if ((NullCheck)item)
                    {
                        // With elements gnsn 3, gnsn 5 and gnsn 3, the map ends with two keys, and
                        // key 3 holds the third element.
                        this[item.gnsn] = item;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The wrapping object's property names are ignored, and the key comes from each parsed
        /// entry's own gnsn. For example, {"a":{"gnsn":7}} is stored under 7, not under "a".
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty itemProp in jObject.Values<JProperty>())
                {
                    JToken jvalue = itemProp.Value;

                    GuildNews item = GuildNews.Parse(jvalue as JObject);
                    if ((NullCheck)item)
                    {
                        this[item.gnsn] = item;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Merges rather than replaces: keys found only in this map are kept. A new key receives
        /// the source instance itself rather than a copy, and an existing entry is overwritten
        /// field by field through GuildNews.CopyFrom.
        /// </summary>
        public bool CopyFrom(GuildNewsMap map)
        {
            if (map == null) return false;

            foreach (GuildNews value in map.Values)
            {
                if (value == null) continue;

                GuildNews dest = this[value.gnsn];

                if (dest == null)
                {
                    this[value.gnsn] = value;
                }
                else
                {
                    dest.CopyFrom(value);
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
            string jsonText = null;
            JArray jArray = ToJArray();
            if (jArray != null) jsonText = jArray.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// Each element is added as the JObject from ToJObject(), so the result is an array of
        /// nested objects.
        /// </summary>
        public JArray ToJArray()
        {
            JArray json = new JArray();
            foreach (GuildNews value in this.ToValueArray())
            {
                json.Add(value.ToJObject());
            }
            return json;
        }

        /// <summary>
        /// Reports only the entry count; for example, three entries give "GuildNews[3]".
        /// </summary>
        public override string ToString()
        {
            return string.Format(@"GuildNews[{0}]", this.Count);
        }

        GuildNews[] IJsonClassMap<GuildNews>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
