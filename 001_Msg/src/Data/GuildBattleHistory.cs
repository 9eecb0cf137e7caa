/*
 * Holds one guild battle history record as sixteen public fields and converts it to and from JSON
 * with Newtonsoft.Json. Parse creates a record, which its constructor resets through Clear, and
 * then fills it with Load. Load reads the recognised property names from a JObject, and ToJObject
 * and Store write those same names back out. GetPK1 exposes gbsn, the field GuildBattleHistoryMap
 * uses as its dictionary key. CopyFrom overwrites every field from another record, so a map can
 * update an entry in place instead of replacing the object.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
    /// <summary>
    /// [Serializable] combined with public fields lets Unity's own serializer handle the record,
    /// separately from the JSON methods below.
    /// </summary>
    [Serializable]
    public class GuildBattleHistory : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// A literal constant, so renaming the class does not change what GetClassName reports.
        /// </summary>
        public const string ClassName = "GuildBattleHistory";
        public int gbsn;
        public int gsn;
        public string title;
        public int master_usn;
        public string master_nick;
        /// <summary>
        /// Stored as int but filled through JsonClassUtil.ToTimestamp rather than ToInteger, while
        /// ToJObject writes the stored int back unchanged.
        /// </summary>
        public int start_time;
        /// <summary>
        /// The only 64-bit field here; Load reads it with ToLong and ToJObject writes it as a long.
        /// </summary>
        public long total_atk;
        public int rank;
        /// <summary>
        /// Kept as the string read from JSON rather than a bool, so any test of it has to compare
        /// text.
        /// </summary>
        public string is_win;
        public int member_cnt;
        public int igefsn;
        public int igefcsn;
        public int igebsn;
        public int igebcsn;
        public int igessn;
        public int igescsn;

        //=========================================================================
        // Constructor/Destructor
        //=========================================================================

        public GuildBattleHistory()
        {
            // Clear writes the same zeros and null strings the runtime already gives new fields,
            // so a record built this way starts with every field at its type default.
            Clear();
        }

        /// <summary>
        /// Assigns every field directly and does not call Clear, since nothing is left unset;
        /// strings are kept exactly as passed, null included.
        /// </summary>
        public GuildBattleHistory(
            int gbsn, int gsn, string title, int master_usn, string master_nick,
            int start_time, long total_atk, int rank, string is_win, int member_cnt,
            int igefsn, int igefcsn, int igebsn, int igebcsn,
            int igessn, int igescsn)
        {
            this.gbsn = gbsn;
            this.gsn = gsn;
            this.title = title;
            this.master_usn = master_usn;
            this.master_nick = master_nick;
            this.start_time = start_time;
            this.total_atk = total_atk;
            this.rank = rank;
            this.is_win = is_win;
            this.member_cnt = member_cnt;
            this.igefsn = igefsn;
            this.igefcsn = igefcsn;
            this.igebsn = igebsn;
            this.igebcsn = igebcsn;
            this.igessn = igessn;
            this.igescsn = igescsn;
        }

        //=========================================================================
        // IJsonClassMapValue implementation
        //=========================================================================

        public string GetClassName()
        {
            // Returns the constant, not GetType().Name, so a subclass would still report
            // "GuildBattleHistory".
            return ClassName;
        }

        /// <summary>
        /// Each static getter returns the field, or the type default when the record itself is
        /// null. For example, Get_total_atk(null) gives 0 and Get_title(null) gives null, so a
        /// caller can read from a lookup that found nothing without its own null check.
        /// </summary>
        public static int Get_gbsn(GuildBattleHistory value) { return (value != null ? value.gbsn : default(int)); }
        public static int Get_gsn(GuildBattleHistory value) { return (value != null ? value.gsn : default(int)); }
        public static string Get_title(GuildBattleHistory value) { return (value != null ? value.title : default(string)); }
        public static int Get_master_usn(GuildBattleHistory value) { return (value != null ? value.master_usn : default(int)); }
        public static string Get_master_nick(GuildBattleHistory value) { return (value != null ? value.master_nick : default(string)); }
        public static int Get_start_time(GuildBattleHistory value) { return (value != null ? value.start_time : default(int)); }
        public static long Get_total_atk(GuildBattleHistory value) { return (value != null ? value.total_atk : default(long)); }
        public static int Get_rank(GuildBattleHistory value) { return (value != null ? value.rank : default(int)); }
        public static string Get_is_win(GuildBattleHistory value) { return (value != null ? value.is_win : default(string)); }
        public static int Get_member_cnt(GuildBattleHistory value) { return (value != null ? value.member_cnt : default(int)); }
        public static int Get_igefsn(GuildBattleHistory value) { return (value != null ? value.igefsn : default(int)); }
        public static int Get_igefcsn(GuildBattleHistory value) { return (value != null ? value.igefcsn : default(int)); }
        public static int Get_igebsn(GuildBattleHistory value) { return (value != null ? value.igebsn : default(int)); }
        public static int Get_igebcsn(GuildBattleHistory value) { return (value != null ? value.igebcsn : default(int)); }
        public static int Get_igessn(GuildBattleHistory value) { return (value != null ? value.igessn : default(int)); }
        public static int Get_igescsn(GuildBattleHistory value) { return (value != null ? value.igescsn : default(int)); }

        //=========================================================================
        // Parse method
        //=========================================================================

        /**
         * JSON 문자열에서 파싱하여 GuildBattleHistory 객체를 생성한다.
         *
         * @param jsonText GuildBattleHistory 정보를 담은 JSON 문자열.
         * @return 생성된 GuildBattleHistory 객체를 반환한다.
         */
        public static GuildBattleHistory Parse(string jsonText)
        {
            // Empty text and the literal "null" give a null result. Any other text yields a new
            // object, because the bool from Load is ignored: malformed JSON still returns a record
            // with every field at its default.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (null);
            GuildBattleHistory value = new GuildBattleHistory();
            value.Load(jsonText);
            return (value);
        }

        /**
         * JSON 객체로부터 파싱하여 GuildBattleHistory 객체를 생성한다.
         *
         * @param json GuildBattleHistory 정보를 담은 JObject.
         * @return 생성된 GuildBattleHistory 객체를 반환한다.
         */
        public static GuildBattleHistory Parse(JObject json)
        {
            // Unlike the string overload, the only null case is a null JObject; an empty object {}
            // still yields a record with default fields.
            if (json == null)
                return (null);
            GuildBattleHistory value = new GuildBattleHistory();
            value.Load(json);
            return (value);
        }

        //=========================================================================
        // Member methods
        //=========================================================================

        /**
         * GuildBattleHistory::Clear.
         */
        public void Clear()
        {
            // Resets all sixteen fields; Load does not call this, so clear first when a reused
            // record must not keep old values.
            this.gbsn = default(int);
            this.gsn = default(int);
            this.title = default(string);
            this.master_usn = default(int);
            this.master_nick = default(string);
            this.start_time = default(int);
            this.total_atk = default(long);
            this.rank = default(int);
            this.is_win = default(string);
            this.member_cnt = default(int);
            this.igefsn = default(int);
            this.igefcsn = default(int);
            this.igebsn = default(int);
            this.igebcsn = default(int);
            this.igessn = default(int);
            this.igescsn = default(int);
        }

        /**
         * Primary Key 항목 Value를 반환(GuildBattleHistory::GetPK1)한다.
         *
         * @return Primary Key Value
         */
        public int GetPK1()
        {
            // Returns gbsn, the same value the map classes use as the key under which this record
            // is stored.
            return this.gbsn;
        }

        /**
         * JSON 문자열로부터 내용을 읽어오기(GuildBattleHistory::Load)한다.
         *
         * @param jsonText History 정보를 담은 JSON 문자열.
         * @return 결과를 반환한다.
         */
        public bool Load(string jsonText)
        {
            // Returns false without logging, unlike the malformed-text path below, which logs
            // twice.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (false);
            JObject json = null;
            try
            {
                // JObject.Parse throws on malformed text and also when the top-level token is not
                // an object, for example "[1,2]". The exception is logged as a warning and json
                // stays null, so the Load(JObject) call below logs a second warning and returns
                // false.
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            return (Load(json));
        }

        /**
         * JSON 객체로부터 내용을 읽어오기(GuildBattleHistory::Load)한다.
         *
         * @param json History 정보를 담은 JObject.
         * @return 결과를 반환한다.
         */
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("GuildBattleHistory.Load : Cannot load JObject(null)!");
                return (false);
            }
            // Walks the object's direct children from First along Next. Names are matched
            // case-sensitively, so "GBSN" is ignored, and unknown names fall through the switch. A
            // field whose name is absent keeps its current value, so loading {"rank":3} into a
            // filled record changes only rank.
            for (JToken node = json.First; node != null; node = node.Next)
            {
                if (node is JProperty)
                {
                    JProperty property = node as JProperty;
                    string name = property.Name;
                    JToken value = property.Value;
                    switch (name)
                    {
                        case "gbsn": this.gbsn = JsonClassUtil.ToInteger(value); break;
                        case "gsn": this.gsn = JsonClassUtil.ToInteger(value); break;
                        case "title": this.title = JsonClassUtil.ToString(value); break;
                        case "master_usn": this.master_usn = JsonClassUtil.ToInteger(value); break;
                        case "master_nick": this.master_nick = JsonClassUtil.ToString(value); break;
                        // start_time and the other int fields go through different JsonClassUtil
                        // converters, so its accepted input forms may differ from theirs.
                        case "start_time": this.start_time = JsonClassUtil.ToTimestamp(value); break;
                        case "total_atk": this.total_atk = JsonClassUtil.ToLong(value); break;
                        case "rank": this.rank = JsonClassUtil.ToInteger(value); break;
                        case "is_win": this.is_win = JsonClassUtil.ToString(value); break;
                        case "member_cnt": this.member_cnt = JsonClassUtil.ToInteger(value); break;
                        case "igefsn": this.igefsn = JsonClassUtil.ToInteger(value); break;
                        case "igefcsn": this.igefcsn = JsonClassUtil.ToInteger(value); break;
                        case "igebsn": this.igebsn = JsonClassUtil.ToInteger(value); break;
                        case "igebcsn": this.igebcsn = JsonClassUtil.ToInteger(value); break;
                        case "igessn": this.igessn = JsonClassUtil.ToInteger(value); break;
                        case "igescsn": this.igescsn = JsonClassUtil.ToInteger(value); break;
                    }
                }
            }
            // Returns true for any non-null object, even one in which no property name matched.
            return (true);
        }

        /**
         * JSON 문자열로 내용을 직렬화하기(GuildBattleHistory::Store)한다.
         *
         * @return History 정보를 담은 JSON 문자열을 반환한다.
         */
        public string Store()
        {
            // Formatting.None produces compact single-line JSON; pass Formatting.Indented for
            // readable multi-line output.
            return (Store(Formatting.None));
        }

        /**
         * JSON 문자열로 내용을 직렬화하기(GuildBattleHistory::Store)한다.
         *
         * @param formatting JSON 출력 포맷
         * @return History 정보를 담은 JSON 문자열을 반환한다.
         */
        public string Store(Formatting formatting)
        {
            string ret = null;
            // If ToJObject fails and returns null, Store passes that null on instead of throwing.
            JObject json = ToJObject();
            if (json != null)
                ret = json.ToString(formatting);
            return (ret);
        }

        /**
         * GuildBattleHistory::ToJObject.
         */
        public JObject ToJObject()
        {
            JObject ret = null;
            try
            {
                // The property names match Load's switch cases one for one, so Store output fed
                // back to Load restores the same field values.
                ret = new JObject();
                ret.Add("gbsn", this.gbsn);
                ret.Add("gsn", this.gsn);
                ret.Add("title", this.title);
                ret.Add("master_usn", this.master_usn);
                ret.Add("master_nick", this.master_nick);
                ret.Add("start_time", this.start_time);
                ret.Add("total_atk", this.total_atk);
                ret.Add("rank", this.rank);
                ret.Add("is_win", this.is_win);
                ret.Add("member_cnt", this.member_cnt);
                ret.Add("igefsn", this.igefsn);
                ret.Add("igefcsn", this.igefcsn);
                ret.Add("igebsn", this.igebsn);
                ret.Add("igebcsn", this.igebcsn);
                ret.Add("igessn", this.igessn);
                ret.Add("igescsn", this.igescsn);
            }
            catch
            {
                // Any exception while building discards the partial object, so callers see null
                // rather than an incomplete JSON object.
                return (null);
            }
            return (ret);
        }

        /**
         * GuildBattleHistory::CopyFrom.
         */
        public bool CopyFrom(object value)
        {
            // The is test is false for null and for every other type, so both cases return false
            // and leave the fields untouched.
            if (value is GuildBattleHistory)
                return CopyFrom((GuildBattleHistory)value);
            return (false);
        }

        /**
         * GuildBattleHistory::CopyFrom.
         */
        public bool CopyFrom(GuildBattleHistory value)
        {
            // A null source leaves the record unchanged and returns false. Otherwise every field
            // is overwritten, and string references are shared with the source, which needs no
            // deeper copy because strings are immutable.
            if (value == null)
                return (false);
            this.gbsn = value.gbsn;
            this.gsn = value.gsn;
            this.title = value.title;
            this.master_usn = value.master_usn;
            this.master_nick = value.master_nick;
            this.start_time = value.start_time;
            this.total_atk = value.total_atk;
            this.rank = value.rank;
            this.is_win = value.is_win;
            this.member_cnt = value.member_cnt;
            this.igefsn = value.igefsn;
            this.igefcsn = value.igefcsn;
            this.igebsn = value.igebsn;
            this.igebcsn = value.igebcsn;
            this.igessn = value.igessn;
            this.igescsn = value.igescsn;
            return (true);
        }
    }
}
