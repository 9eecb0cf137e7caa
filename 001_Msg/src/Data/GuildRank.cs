/*
 * Converts guild ranking rows between JSON and objects, and keeps them in a dictionary keyed by
 * the rank field, not by the guild sequence gsn. GuildRank.Load copies fourteen known properties
 * out of a JObject, and ToJObject writes the same names back. GuildRankMap accepts an array of
 * rows or an object whose property values are rows. It parses each row with GuildRank.Parse and
 * stores it under its rank, so two rows with an equal rank cannot coexist. The map's CopyFrom
 * merges another ranking into this one, matching rows by rank and updating matched instances in
 * place.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Data
{
    [Serializable]
    public class GuildRank : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "GuildRank";
        /// <summary>
        /// Primary key: GetPK1 returns it, and GuildRankMap files each row under it. It is read as
        /// a plain integer, and nothing here checks that it is positive or unique.
        /// </summary>
        public int rank;
        /// <summary>
        /// Not a key. With rows rank 1 gsn 10 and rank 1 gsn 20 loaded in that order, the map keeps
        /// only the gsn 20 row.
        /// </summary>
        public int gsn;	//길드 시퀀스
        public string title;	//길드장 쪽지 제목
        public int master_usn;	//길드장 시퀀스
        public string master_nick;	//길드장 닉네임
        public int win;	//길드 시즌 승리 수
        public int lose;	//길드 시즌 패배 수
        public int member_cnt;	//멤버 수
        public int igefsn;	//길드 이벤트 시퀀스
        public int igefcsn;	//길드 이벤트 정산 시퀀스
        public int igebsn;	//길드 시즌 시퀀스
        public int igebcsn;	//길드 시즌 정산 시퀀스
        public int igessn;	//길드 시즌 이벤트 시퀀스
        public int igescsn;	//길드 시즌 이벤트 정산 시퀀스


        static Dictionary<string /*property*/, int /*IndexOf(property)*/> propertyIndex = null;

        public GuildRank()
        {
            Clear();
        }

        /// <summary>
        /// Assigns all fourteen fields directly and skips Clear, since every field is given a
        /// value.
        /// </summary>
        public GuildRank(int rank, int gsn, string title, int master_usn, string master_nick, int win, int lose, int member_cnt, int igefsn, int igefcsn, int igebsn, int igebcsn, int igessn, int igescsn)
        {
            this.rank = rank;
            this.gsn = gsn;
            this.title = title;
            this.master_usn = master_usn;
            this.master_nick = master_nick;
            this.win = win;
            this.lose = lose;
            this.member_cnt = member_cnt;
            this.igefsn = igefsn;
            this.igefcsn = igefcsn;
            this.igebsn = igebsn;
            this.igebcsn = igebcsn;
            this.igessn = igessn;
            this.igescsn = igescsn;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Each static getter returns 0, or null for the two strings, when handed a null row, so
        /// callers can pass in the result of a failed lookup.
        /// </summary>
        public static int Get_rank(GuildRank value)
        {
            return value != null ? value.rank : 0;
        }

        public static int Get_gsn(GuildRank value)
        {
            return value != null ? value.gsn : 0;
        }

        public static string Get_title(GuildRank value)
        {
            return value != null ? value.title : (null);
        }

        public static int Get_master_usn(GuildRank value)
        {
            return value != null ? value.master_usn : 0;
        }

        public static string Get_master_nick(GuildRank value)
        {
            return value != null ? value.master_nick : (null);
        }

        public static int Get_win(GuildRank value)
        {
            return value != null ? value.win : 0;
        }

        public static int Get_lose(GuildRank value)
        {
            return value != null ? value.lose : 0;
        }

        public static int Get_member_cnt(GuildRank value)
        {
            return value != null ? value.member_cnt : 0;
        }

        public static int Get_igefsn(GuildRank value)
        {
            return value != null ? value.igefsn : 0;
        }

        public static int Get_igefcsn(GuildRank value)
        {
            return value != null ? value.igefcsn : 0;
        }

        public static int Get_igebsn(GuildRank value)
        {
            return value != null ? value.igebsn : 0;
        }

        public static int Get_igebcsn(GuildRank value)
        {
            return value != null ? value.igebcsn : 0;
        }

        public static int Get_igessn(GuildRank value)
        {
            return value != null ? value.igessn : 0;
        }

        public static int Get_igescsn(GuildRank value)
        {
            return value != null ? value.igescsn : 0;
        }

        /// <summary>
        /// Null, empty or literal null text gives null. Otherwise a row is always returned, so
        /// malformed text yields a row whose fields are all 0 or null, and the failure shows only
        /// in the logged warnings.
        /// </summary>
        public static GuildRank Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == @"null") return null;

            GuildRank context = new GuildRank();
            context.Load(jsonText);
            return context;
        }

        /// <summary>
        /// A null JObject gives null. Any other object gives a row, whether or not Load found any
        /// known properties.
        /// </summary>
        public static GuildRank Parse(JObject json)
        {
            if (json == null) return null;

            GuildRank context = new GuildRank();
            context.Load(json);
            return context;
        }

        /// <summary>
        /// Resets every field to 0 or null. Load does not do this, so call it before reusing a row.
        /// </summary>
        public void Clear()
        {
            this.rank = 0;
            this.gsn = 0;
            this.title = null;
            this.master_usn = 0;
            this.master_nick = null;
            this.win = 0;
            this.lose = 0;
            this.member_cnt = 0;
            this.igefsn = 0;
            this.igefcsn = 0;
            this.igebsn = 0;
            this.igebcsn = 0;
            this.igessn = 0;
            this.igescsn = 0;
        }

        /// <summary>
        /// Because the key is rank, reloading the same guild with a new rank moves it to a
        /// different map key. The old key keeps whatever row was there.
        /// </summary>
        public int GetPK1()
        {
            return rank;
        }

        /// <summary>
        /// Returns false on empty, null or malformed text. Malformed text is logged here, and then
        /// logged again by Load(JObject) when it receives the null.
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
        /// Updates only the properties present, in document order. Loading {"win":12,"lose":4} into
        /// a row with rank 2 keeps rank 2 and every other field as it was.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("GuildRank.Load : Cannot load JObject(null)!");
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
                        case "rank":
                            this.rank = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "gsn":
                            this.gsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "title":
                            this.title = JsonClassUtil.ToString(jvalue);
                            break;
                        case "master_usn":
                            this.master_usn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "master_nick":
                            this.master_nick = JsonClassUtil.ToString(jvalue);
                            break;
                        case "win":
                            this.win = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "lose":
                            this.lose = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "member_cnt":
                            this.member_cnt = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "igefsn":
                            this.igefsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "igefcsn":
                            this.igefcsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "igebsn":
                            this.igebsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "igebcsn":
                            this.igebcsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "igessn":
                            this.igessn = JsonClassUtil.ToInteger(jvalue);
                            break;
                        case "igescsn":
                            this.igescsn = JsonClassUtil.ToInteger(jvalue);
                            break;
                    }
                }
            }

            // True for any non-null object, including one that matched none of the fourteen names.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Gives null only when ToJObject returns null; Formatting.None is what the parameterless
        /// overload passes.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null) jsonText = json.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// Writes all fourteen fields under the names Load reads. Any exception during the build
        /// returns null instead of a partial object.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("rank", rank);
                json.Add("gsn", gsn);
                json.Add("title", title);
                json.Add("master_usn", master_usn);
                json.Add("master_nick", master_nick);
                json.Add("win", win);
                json.Add("lose", lose);
                json.Add("member_cnt", member_cnt);
                json.Add("igefsn", igefsn);
                json.Add("igefcsn", igefcsn);
                json.Add("igebsn", igebsn);
                json.Add("igebcsn", igebcsn);
                json.Add("igessn", igessn);
                json.Add("igescsn", igescsn);
            }
            catch
            {
                return null;
            }
            return json;
        }

        /// <summary>
        /// A non-GuildRank value or null returns false and leaves this row untouched.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is GuildRank)
            {
                return CopyFrom((GuildRank)value);
            }
            return false;
        }

        /// <summary>
        /// Copies rank as well as the other fields. The map merge only calls this for rows already
        /// matched by rank, so the key does not change.
        /// </summary>
        public bool CopyFrom(GuildRank value)
        {
            if (value == null) return false;

            this.rank = value.rank;
            this.gsn = value.gsn;
            this.title = value.title;
            this.master_usn = value.master_usn;
            this.master_nick = value.master_nick;
            this.win = value.win;
            this.lose = value.lose;
            this.member_cnt = value.member_cnt;
            this.igefsn = value.igefsn;
            this.igefcsn = value.igefcsn;
            this.igebsn = value.igebsn;
            this.igebcsn = value.igebcsn;
            this.igessn = value.igessn;
            this.igescsn = value.igescsn;

            return true;
        }
    }

    /// <summary>
    /// Ranking dictionary keyed by GuildRank.rank. Load calls only insert or overwrite entries and
    /// never remove existing ones.
    /// </summary>
    public class GuildRankMap : SafeDictionary<int, GuildRank>, IJsonClassMap, IJsonClassMap<GuildRank>
    {
        public GuildRankMap()
        {
        }

        /// <summary>
        /// An array top-level token goes to Load(JArray), and an object goes to Load(JObject). Any
        /// other token type, or text that fails to parse, returns false with the exception
        /// swallowed.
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
        /// For each element, the as-cast gives null for non-objects, Parse then returns null, and
        /// the result goes through the NullCheck test. If an exception ends the loop, rows already
        /// stored stay in the map and false is returned.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken value in jArray)
                {
                    GuildRank item = GuildRank.Parse(value as JObject);
                    if ((NullCheck)item)
                    {
                        // Elements ranked 1, 2 and 1 leave keys 1 and 2, and key 1 holds the third
                        // element.
                        this[item.rank] = item;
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
        /// Walks the object's properties, ignores each property name and keys each row by its own
        /// rank; {"x":{"rank":4}} is stored under 4.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty itemProp in jObject.Values<JProperty>())
                {
                    JToken jvalue = itemProp.Value;

                    GuildRank item = GuildRank.Parse(jvalue as JObject);
                    if ((NullCheck)item)
                    {
                        this[item.rank] = item;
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
        /// Source rows with a rank not yet present are stored as the same instances, so this map
        /// and the source share them. For example, merging a source with ranks 2 and 3 into a map
        /// with ranks 1 and 2 leaves ranks 1, 2 and 3; row 2 is updated in place and row 3 is the
        /// source's own object.
        /// </summary>
        public bool CopyFrom(GuildRankMap map)
        {
            if (map == null) return false;

            foreach (GuildRank value in map.Values)
            {
                if (value == null) continue;

                // A null returned by the indexer is handled as a rank that is not yet stored.
                GuildRank dest = this[value.rank];

                if (dest == null)
                {
                    this[value.rank] = value;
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

        /// <summary>
        /// ToJArray in this class never returns null, so the null check only guards the conversion
        /// to text.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JArray jArray = ToJArray();
            if (jArray != null) jsonText = jArray.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// Each element is added as a nested object from ToJObject(), so the result loads back
        /// through Load(JArray).
        /// </summary>
        public JArray ToJArray()
        {
            JArray json = new JArray();
            foreach (GuildRank value in this.ToValueArray())
            {
                json.Add(value.ToJObject());
            }
            return json;
        }

        /// <summary>
        /// Gives only the row count; for example, ten rows give "GuildRank[10]".
        /// </summary>
        public override string ToString()
        {
            return string.Format(@"GuildRank[{0}]", this.Count);
        }

        /// <summary>
        /// Explicit IJsonClassMap&lt;GuildRank&gt; implementation that forwards to the inherited
        /// ToValueArray.
        /// </summary>
        GuildRank[] IJsonClassMap<GuildRank>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
