/*
 * Represents one GuildJoinUser record and a map of such records keyed by the pair usn and
 * is_invite, with JSON parsing and writing for both. Parse and Load fill a cleared record by
 * walking the JSON properties and matching them to fields of the same name. ToJObject and Store
 * write the fields back under those names. GuildJoinUserMap parses each element of an array or
 * object into a record and files it through a two-level indexer, first by usn and then by
 * is_invite. One usn can therefore hold one record per is_invite value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;
namespace Data
{
    /// <summary>
    /// Nine public fields, six ints and three strings, which [Serializable] exposes to serializers
    /// that honour the attribute. Load, ToJObject, Clear and CopyFrom each list every field by
    /// name, so a new field has to be added to all four.
    /// </summary>
    [Serializable]
    public class GuildJoinUser : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "GuildJoinUser";
        public int usn;
        public string nick;
        public int gsn;
        public string msg;
        public int ihsn;
        public int ihsn_lv;
        public int arena_iagsn;
        public string is_invite;
        public int create_time;

        /// <summary>
        /// Starts from Clear's values, so fields missing from parsed JSON read 0 or null.
        /// </summary>
        public GuildJoinUser()
        {
            Clear();
        }

        /// <summary>
        /// Stores each argument in the field of the same name, in declaration order, with no
        /// checks.
        /// </summary>
        public GuildJoinUser(int usn, string nick, int gsn, string msg, int ihsn, int ihsn_lv, int arena_iagsn, string is_invite, int create_time)
        {
            this.usn = usn;
            this.nick = nick;
            this.gsn = gsn;
            this.msg = msg;
            this.ihsn = ihsn;
            this.ihsn_lv = ihsn_lv;
            this.arena_iagsn = arena_iagsn;
            this.is_invite = is_invite;
            this.create_time = create_time;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Null-tolerant readers. Each returns its field, or 0 for ints and null for strings when
        /// the record itself is null.
        /// </summary>
        public static int Get_usn(GuildJoinUser value)
        {
            return value != null ? value.usn : 0;
        }

        public static string Get_nick(GuildJoinUser value)
        {
            return value != null ? value.nick : null;
        }

        public static int Get_gsn(GuildJoinUser value)
        {
            return value != null ? value.gsn : 0;
        }

        public static string Get_msg(GuildJoinUser value)
        {
            return value != null ? value.msg : null;
        }

        public static int Get_ihsn(GuildJoinUser value)
        {
            return value != null ? value.ihsn : 0;
        }

        public static int Get_ihsn_lv(GuildJoinUser value)
        {
            return value != null ? value.ihsn_lv : 0;
        }

        public static int Get_arena_iagsn(GuildJoinUser value)
        {
            return value != null ? value.arena_iagsn : 0;
        }

        public static string Get_is_invite(GuildJoinUser value)
        {
            return value != null ? value.is_invite : null;
        }

        public static int Get_create_time(GuildJoinUser value)
        {
            return value != null ? value.create_time : 0;
        }

        /// <summary>
        /// Returns null only for empty text or the literal "null". Malformed text still yields a
        /// new cleared record, because Load's false result is ignored after its warnings are
        /// logged.
        /// </summary>
        public static GuildJoinUser Parse(string jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;
            GuildJoinUser guildjoinuser = new GuildJoinUser();
            guildjoinuser.Load(jsonText);
            return guildjoinuser;
        }

        /// <summary>
        /// Null gives null. Otherwise a new record is filled from json, and keys absent from json
        /// stay cleared.
        /// </summary>
        public static GuildJoinUser Parse(JObject json)
        {
            if (json == null)
                return null;
            GuildJoinUser guildjoinuser = new GuildJoinUser();
            guildjoinuser.Load(json);
            return guildjoinuser;
        }

        public void Clear()
        {
            this.usn = 0;
            this.nick = null;
            this.gsn = 0;
            this.msg = null;
            this.ihsn = 0;
            this.ihsn_lv = 0;
            this.arena_iagsn = 0;
            this.is_invite = null;
            this.create_time = 0;
        }

        /// <summary>
        /// First key, the outer key in GuildJoinUserMap.
        /// </summary>
        public int GetPK1()
        {
            return this.usn;
        }

        /// <summary>
        /// Second key, the is_invite string, used as the inner key in GuildJoinUserMap. With both
        /// keys, one usn can have several records.
        /// </summary>
        public string GetPK2()
        {
            return this.is_invite;
        }

        /// <summary>
        /// A parse error is logged and leaves jObject null. The call then falls to Load(JObject),
        /// which logs again and returns false without touching any field.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;
            JObject jObject = null;
            try
            {
                jObject = JObject.Parse(jsonText);
            }
            catch (Exception excep)
            {
                Debug.LogWarning(excep.ToString());
            }
            return Load(jObject);
        }

        /// <summary>
        /// Only recognised names are assigned. The record is not cleared first, so fields the JSON
        /// does not mention keep their current values. Returns true for any non-null json.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("GuildJoinUser.Load : Cannot load JObject(null)!");
                return false;
            }
            JToken jToken = json.First;
            while (jToken != null)
            {
                if (jToken is JProperty)
                {
                    JProperty jProperty = jToken as JProperty;
                    string name = jProperty.Name;
                    JToken jToken2 = jProperty.Value;
                    switch (name)
                    {
                        case "usn":
                        {
                            this.usn = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "nick":
                        {
                            this.nick = JsonClassUtil.ToString(jToken2);
                            break;
                        }
                        case "gsn":
                        {
                            this.gsn = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "msg":
                        {
                            this.msg = JsonClassUtil.ToString(jToken2);
                            break;
                        }
                        case "ihsn":
                        {
                            this.ihsn = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "ihsn_lv":
                        {
                            this.ihsn_lv = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "arena_iagsn":
                        {
                            this.arena_iagsn = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "is_invite":
                        {
                            this.is_invite = JsonClassUtil.ToString(jToken2);
                            break;
                        }
                        case "create_time":
                        {
                            // create_time is the only field read through ToTimestamp instead of
                            // ToInteger, while ToJObject writes the int field back as a plain
                            // number.
                            this.create_time = JsonClassUtil.ToTimestamp(jToken2);
                            break;
                        }
                    }
                }
                jToken = jToken.Next;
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
            JObject jObject = ToJObject();
            if (jObject != null)
                jsonText = jObject.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// Writes all nine fields under the names that Load reads. An exception discards the
        /// partial object and returns null, which Store passes on as null text.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jObject = null;
            try
            {
                jObject = new JObject();
                jObject.Add("usn", usn);
                jObject.Add("nick", nick);
                jObject.Add("gsn", gsn);
                jObject.Add("msg", msg);
                jObject.Add("ihsn", ihsn);
                jObject.Add("ihsn_lv", ihsn_lv);
                jObject.Add("arena_iagsn", arena_iagsn);
                jObject.Add("is_invite", is_invite);
                jObject.Add("create_time", create_time);
            }
            catch
            {
                return null;
            }
            return jObject;
        }

        /// <summary>
        /// Null, or an object that is not a GuildJoinUser, returns false with no change.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is GuildJoinUser)
                return CopyFrom((GuildJoinUser)value);
            return false;
        }

        /// <summary>
        /// Overwrites all fields, both keys included, so a record already in a map is not moved to
        /// its new keys. Returns false only for null.
        /// </summary>
        public bool CopyFrom(GuildJoinUser value)
        {
            if (value == null)
                return false;
            this.usn = value.usn;
            this.nick = value.nick;
            this.gsn = value.gsn;
            this.msg = value.msg;
            this.ihsn = value.ihsn;
            this.ihsn_lv = value.ihsn_lv;
            this.arena_iagsn = value.arena_iagsn;
            this.is_invite = value.is_invite;
            this.create_time = value.create_time;
            return true;
        }
    }

    /// <summary>
    /// The chained indexer this[usn][is_invite], supplied by MultiKeyDictionary, selects a record
    /// by both keys.
    /// </summary>
    public class GuildJoinUserMap : MultiKeyDictionary<int, string, GuildJoinUser>, IJsonClassMap, IJsonClassMap<GuildJoinUser>
    {
        public GuildJoinUserMap()
        {
        }

        /// <summary>
        /// Passes array or object input to the matching overload. Malformed text or a JSON scalar
        /// returns false with nothing logged.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;
            try
            {
                JToken jToken = JToken.Parse(jsonText);
                if (jToken is JArray)
                    return Load(jToken as JArray);
                if (jToken is JObject)
                    return Load(jToken as JObject);
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Non-object elements are skipped after the as-cast gives null. A record with the same usn
        /// and is_invite replaces the earlier one, while the same usn with a different is_invite
        /// adds a second entry. For example, {"usn":3,"is_invite":"a"} and
        /// {"usn":3,"is_invite":"b"} both stay. An exception ends the loop with false and keeps the
        /// records stored so far.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jToken in jArray)
                {
                    GuildJoinUser guildjoinuser = GuildJoinUser.Parse(jToken as JObject);
                    if (guildjoinuser)
                        this[guildjoinuser.usn][guildjoinuser.is_invite] = guildjoinuser;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                // The outer property names play no part in the keys; both keys come from each
                // record.
                foreach (JProperty jProperty in jObject.Values<JProperty>())
                {
                    JToken jToken = jProperty.Value;
                    GuildJoinUser guildjoinuser = GuildJoinUser.Parse(jToken as JObject);
                    if (guildjoinuser)
                        this[guildjoinuser.usn][guildjoinuser.is_invite] = guildjoinuser;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Merges, iterating the source through CastValues. Existing (usn, is_invite) entries are
        /// updated in place through CopyFrom, and new ones take the source's instance, so both maps
        /// then share it. Entries found only in this map remain. A null map returns false.
        /// </summary>
        public bool CopyFrom(GuildJoinUserMap map)
        {
            if (map == null)
                return false;
            foreach (GuildJoinUser value in map.CastValues())
            {
                if (value == null)
                    continue;
                // A null result is read as no record for that key pair yet.
                GuildJoinUser guildjoinuser = this[value.usn][value.is_invite];
                if (guildjoinuser == null)
                    this[value.usn][value.is_invite] = value;
                else
                    guildjoinuser.CopyFrom(value);
            }
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns the array text, and the parameter chooses compact or indented output.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JArray jArray = ToJArray();
            if (jArray != null)
                jsonText = jArray.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// Builds a new array on each call, so editing it leaves the map unchanged.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            // Each element is added as a nested object, as Load(JArray) reads it.
            foreach (GuildJoinUser guildjoinuser in ToValueArray())
                jArray.Add(guildjoinuser.ToJObject());
            return jArray;
        }

        public override string ToString()
        {
            // Count only, for example "GuildJoinUser[4]".
            return String.Format("GuildJoinUser[{0}]", Count);
        }

        /// <summary>
        /// Forwards to the inherited ToValueArray to meet IJsonClassMap&lt;GuildJoinUser&gt;.
        /// </summary>
        GuildJoinUser[] IJsonClassMap<GuildJoinUser>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
