/*
 * Converts guild board posts between JSON and objects, and collects them in a dictionary keyed by
 * gbsn. A post's JSON fields are read in GuildPost.Load and written in ToJObject, and the two use
 * the same property names, so stored text reads back into the same field values. GuildPostMap
 * parses either an array of post objects or an object whose property values are posts. It inserts
 * each post under its gbsn, and its CopyFrom merges another map in, reusing existing post
 * instances.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
    [Serializable]
    public class GuildPost : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "GuildPost";
        /// <summary>
        /// Key used by GetPK1 and by GuildPostMap; two posts with the same gbsn cannot both be held
        /// in one map.
        /// </summary>
        public int gbsn;	//게시물 시퀀스
        public int gsn;	//길드 시퀀스
        public int usn;	//유저 시퀀스
        public string nick;	//닉네임
        public int ihsn;	//인벤토리 홈 시퀀스
        public int ihsn_lv;	//ihsn의 레벨
        public int arena_iagsn;	//아레나 이벤트 시퀀스
        public string msg;	//내용
        /// <summary>
        /// Filled through JsonClassUtil.ToTimestamp when loading, but ToJObject writes back the
        /// plain stored int.
        /// </summary>
        public int create_time;	//생성일


        static Dictionary<string /*property*/, int /*IndexOf(property)*/> propertyIndex = null;

        /// <summary>
        /// Starting from Clear gives every field 0 or null, which Parse depends on before Load
        /// overlays the JSON.
        /// </summary>
        public GuildPost()
        {
            Clear();
        }

        public GuildPost(int gbsn, int gsn, int usn, string nick, int ihsn, int ihsn_lv, int arena_iagsn, string msg, int create_time)
        {
            this.gbsn = gbsn;
            this.gsn = gsn;
            this.usn = usn;
            this.nick = nick;
            this.ihsn = ihsn;
            this.ihsn_lv = ihsn_lv;
            this.arena_iagsn = arena_iagsn;
            this.msg = msg;
            this.create_time = create_time;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Each static getter is null-tolerant: on a missing post it returns 0 or null instead of
        /// throwing.
        /// </summary>
        public static int Get_gbsn(GuildPost value)
        {
            return value != null ? value.gbsn : 0;
        }

        public static int Get_gsn(GuildPost value)
        {
            return value != null ? value.gsn : 0;
        }

        public static int Get_usn(GuildPost value)
        {
            return value != null ? value.usn : 0;
        }

        public static string Get_nick(GuildPost value)
        {
            return value != null ? value.nick : (null);
        }

        public static int Get_ihsn(GuildPost value)
        {
            return value != null ? value.ihsn : 0;
        }

        public static int Get_ihsn_lv(GuildPost value)
        {
            return value != null ? value.ihsn_lv : 0;
        }

        public static int Get_arena_iagsn(GuildPost value)
        {
            return value != null ? value.arena_iagsn : 0;
        }

        public static string Get_msg(GuildPost value)
        {
            return value != null ? value.msg : (null);
        }

        public static int Get_create_time(GuildPost value)
        {
            return value != null ? value.create_time : 0;
        }

        public static GuildPost Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == @"null") return null;

            GuildPost context = new GuildPost();
            context.Load(jsonText);
            return context;
        }

        /// <summary>
        /// Returns null only for a null JObject. The bool from Load is discarded, so a post built
        /// from an object with no known keys comes back with every field 0 or null.
        /// </summary>
        public static GuildPost Parse(JObject json)
        {
            if (json == null) return null;

            GuildPost context = new GuildPost();
            context.Load(json);
            return context;
        }

        public void Clear()
        {
            this.gbsn = 0;
            this.gsn = 0;
            this.usn = 0;
            this.nick = null;
            this.ihsn = 0;
            this.ihsn_lv = 0;
            this.arena_iagsn = 0;
            this.msg = null;
            this.create_time = 0;
        }

        public int GetPK1()
        {
            return gbsn;
        }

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
            // Reached even after a parse failure, with json still null. Load(JObject) then logs a
            // second warning and returns false.
            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("GuildPost.Load : Cannot load JObject(null)!");
                return false;
            }

            // Each of the nine known names sets its field. Other names are ignored, and fields
            // whose names are absent keep their current values, because nothing is reset here.
            for (JToken jt = json.First; jt != null; jt = jt.Next)
            {
                if (jt is JProperty)
                {
                    JProperty itemProp = jt as JProperty;
                    string name = itemProp.Name;
                    JToken jvalue = itemProp.Value;

                    switch (name)
                    {
                        case "gbsn":
                            this.gbsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "gsn":
                            this.gsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "usn":
                            this.usn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "nick":
                            this.nick = JsonClassUtil.ToString(jvalue);
                            break;
                        case "ihsn":
                            this.ihsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "ihsn_lv":
                            this.ihsn_lv = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "arena_iagsn":
                            this.arena_iagsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "msg":
                            this.msg = JsonClassUtil.ToString(jvalue);
                            break;
                        case "create_time":
                            this.create_time = JsonClassUtil.ToTimestamp(jvalue);
                            break;
                    }
                }
            }

            // True for any non-null JObject, including {}, so a true result does not mean any
            // field was set.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Null comes back only when ToJObject fails; otherwise the text uses the formatting passed
        /// in, and the parameterless overload uses Formatting.None.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null) jsonText = json.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// Builds the object inside a try, so any failure gives null rather than a partly filled
        /// object.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("gbsn", gbsn);
                json.Add("gsn", gsn);
                json.Add("usn", usn);
                json.Add("nick", nick);
                json.Add("ihsn", ihsn);
                json.Add("ihsn_lv", ihsn_lv);
                json.Add("arena_iagsn", arena_iagsn);
                json.Add("msg", msg);
                json.Add("create_time", create_time);
            }
            catch
            {
                return null;
            }
            return json;
        }

        /// <summary>
        /// Anything that is not a GuildPost, including null, returns false and changes nothing.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is GuildPost)
            {
                return CopyFrom((GuildPost)value);
            }
            return false;
        }

        /// <summary>
        /// Overwrites every field, including gbsn, so calling this on a map entry with a post of
        /// another gbsn leaves it filed under its old key.
        /// </summary>
        public bool CopyFrom(GuildPost value)
        {
            if (value == null) return false;

            this.gbsn = value.gbsn;
            this.gsn = value.gsn;
            this.usn = value.usn;
            this.nick = value.nick;
            this.ihsn = value.ihsn;
            this.ihsn_lv = value.ihsn_lv;
            this.arena_iagsn = value.arena_iagsn;
            this.msg = value.msg;
            this.create_time = value.create_time;

            return true;
        }
    }

    /// <summary>
    /// Dictionary of posts keyed by gbsn. Loading adds to the existing contents and never clears
    /// them.
    /// </summary>
    public class GuildPostMap : SafeDictionary<int, GuildPost>, IJsonClassMap, IJsonClassMap<GuildPost>
    {
        public GuildPostMap()
        {
        }

        /// <summary>
        /// Routes an array to Load(JArray) and an object to Load(JObject). Other top-level tokens
        /// and malformed text both end in false, with the exception swallowed.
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
        /// Non-object elements yield null from Parse and go to the NullCheck test. An exception
        /// partway through returns false but keeps the posts already inserted.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken value in jArray)
                {
                    GuildPost item = GuildPost.Parse(value as JObject);
                    if ((NullCheck)item)
                    {
                        // Posts with gbsn 10, 11 and 10 leave two keys, and key 10 holds the last
                        // one read.
                        this[item.gbsn] = item;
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
        /// Iterates the object's properties and ignores their names; each post is filed under the
        /// gbsn inside it.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty itemProp in jObject.Values<JProperty>())
                {
                    JToken jvalue = itemProp.Value;

                    GuildPost item = GuildPost.Parse(jvalue as JObject);
                    if ((NullCheck)item)
                    {
                        this[item.gbsn] = item;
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
        /// Posts found only in this map stay. A post with a new gbsn is stored as the source's own
        /// instance, and one with an existing gbsn updates the stored instance through
        /// GuildPost.CopyFrom.
        /// </summary>
        public bool CopyFrom(GuildPostMap map)
        {
            if (map == null) return false;

            foreach (GuildPost value in map.Values)
            {
                if (value == null) continue;

                // A null from the indexer is taken to mean the gbsn is not yet present.
                GuildPost dest = this[value.gbsn];

                if (dest == null)
                {
                    this[value.gbsn] = value;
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
            foreach (GuildPost value in this.ToValueArray())
            {
                json.Add(value.ToJObject());
            }
            return json;
        }

        /// <summary>
        /// Shows only the count; for example, an empty map gives "GuildPost[0]".
        /// </summary>
        public override string ToString()
        {
            return string.Format(@"GuildPost[{0}]", this.Count);
        }

        /// <summary>
        /// Explicit implementation of IJsonClassMap&lt;GuildPost&gt;.ToValueArray that forwards to
        /// the inherited ToValueArray.
        /// </summary>
        GuildPost[] IJsonClassMap<GuildPost>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
