/*
 * Holds one arena grade record as public fields and converts it to and from Newtonsoft.Json
 * objects, in the same shape as InfoArena but keyed by iagsn. Parse creates an instance, which
 * starts from the Clear values, and passes the JSON to Load, which reads known property names
 * through JsonClassUtil. ToJObject and Store write every field back under the same names. Static
 * Get_ accessors accept a null record, and GetSource_ methods build text keys from the class name,
 * field name and iagsn.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
    /// <summary>
    /// 아레나 등급 정보
    /// </summary>
    [Serializable]
    public class InfoArenaGrade : NullCheck, IJsonClass, IJsonClassMapValue
    {
        #region JSON FIELDS

        /// <summary>
        /// Prefix of every GetSource_ key this class builds.
        /// </summary>
        public const string ClassName = "InfoArenaGrade";

        /// <summary>
        /// Primary key: GetPK1 returns it, and every GetSource_ key ends with it.
        /// </summary>
        public int iagsn;

        public string title;

        public int rank;

        public int rank_ratio;

        public string filename;

        public string star_filename;

        /// <summary>
        /// star_cnt, rank, rank_ratio and next_season_score are plain ints; this class enforces no
        /// range on any of them.
        /// </summary>
        public int star_cnt;

        public string frame_filename;

        public int next_season_score;

        #endregion // JSON FIELDS

        // ----------------------------------------------------------------

        #region JSON METHODS

        public InfoArenaGrade()
        {
            // Starts from the Clear values, which Load then overwrites field by field.
            this.Clear();
        }

        /// <summary>
        /// Sets all nine fields directly, in the same order that Load, ToJObject and CopyFrom use.
        /// </summary>
        public InfoArenaGrade(
            int iagsn,
            string title,
            int rank,
            int rank_ratio,
            string filename,
            string star_filename,
            int star_cnt,
            string frame_filename,
            int next_season_score)
        {
            this.iagsn = iagsn;
            this.title = title;
            this.rank = rank;
            this.rank_ratio = rank_ratio;
            this.filename = filename;
            this.star_filename = star_filename;
            this.star_cnt = star_cnt;
            this.frame_filename = frame_filename;
            this.next_season_score = next_season_score;
        }

        public string GetClassName() { return ClassName; }

        /// <summary>
        /// get value of [ iagsn ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_iagsn(InfoArenaGrade value) { return (value != null) ? value.iagsn : 0; }

        /// <summary>
        /// get value of [ title ] (for SafeDictionary.Get)
        /// </summary>
        public static string Get_title(InfoArenaGrade value) { return (value != null) ? value.title : null; }

        /// <summary>
        /// get source string of [ title ] for multilanguage
        /// </summary>
        public string GetSource_title()
        {
            // With iagsn 4 the key is "InfoArenaGrade.title.iagsn=4". Only the primary key is
            // read, so a null title still gets a key.
            string __source = GetClassName() + ".title";
            __source = __source + ".iagsn=" + GetPK1();

            return __source;
        }

        /// <summary>
        /// get value of [ rank ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_rank(InfoArenaGrade value) { return (value != null) ? value.rank : 0; }

        /// <summary>
        /// get value of [ rank_ratio ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_rank_ratio(InfoArenaGrade value) { return (value != null) ? value.rank_ratio : 0; }

        /// <summary>
        /// get value of [ filename ] (for SafeDictionary.Get)
        /// </summary>
        public static string Get_filename(InfoArenaGrade value) { return (value != null) ? value.filename : null; }

        /// <summary>
        /// get source string of [ filename ] for multilanguage
        /// </summary>
        public string GetSource_filename()
        {
            // Every string field here, the filenames included, gets such a key; with iagsn 2 this
            // gives "InfoArenaGrade.filename.iagsn=2".
            string __source = GetClassName() + ".filename";
            __source = __source + ".iagsn=" + GetPK1();

            return __source;
        }

        /// <summary>
        /// get value of [ star_filename ] (for SafeDictionary.Get)
        /// </summary>
        public static string Get_star_filename(InfoArenaGrade value) { return (value != null) ? value.star_filename : null; }

        /// <summary>
        /// get source string of [ star_filename ] for multilanguage
        /// </summary>
        public string GetSource_star_filename()
        {
            string __source = GetClassName() + ".star_filename";
            __source = __source + ".iagsn=" + GetPK1();

            return __source;
        }

        /// <summary>
        /// get value of [ star_cnt ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_star_cnt(InfoArenaGrade value) { return (value != null) ? value.star_cnt : 0; }

        /// <summary>
        /// get value of [ frame_filename ] (for SafeDictionary.Get)
        /// </summary>
        public static string Get_frame_filename(InfoArenaGrade value) { return (value != null) ? value.frame_filename : null; }

        /// <summary>
        /// get source string of [ frame_filename ] for multilanguage
        /// </summary>
        public string GetSource_frame_filename()
        {
            // Same shape again, for example "InfoArenaGrade.frame_filename.iagsn=9" when iagsn is
            // 9.
            string __source = GetClassName() + ".frame_filename";
            __source = __source + ".iagsn=" + GetPK1();

            return __source;
        }

        /// <summary>
        /// get value of [ next_season_score ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_next_season_score(InfoArenaGrade value) { return (value != null) ? value.next_season_score : 0; }

        /// <summary>
        /// Json 문자열로 InfoArenaGrade  생성
        /// </summary>
        public static InfoArenaGrade Parse(string jsonText)
        {
            // Null, empty or "null" text gives no record. Otherwise a record is returned even when
            // Load fails, and it then holds the Clear defaults.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            InfoArenaGrade __instance = new InfoArenaGrade();
            __instance.Load(jsonText);
            return __instance;
        }

        /// <summary>
        /// Json JObject으로 InfoArenaGrade 생성
        /// </summary>
        public static InfoArenaGrade Parse(JObject json)
        {
            // A null JObject gives null. Otherwise properties missing from the JSON leave their
            // fields at the Clear defaults.
            if (json == null)
            {
                return null;
            }

            InfoArenaGrade __instance = new InfoArenaGrade();
            __instance.Load(json);
            return __instance;
        }

        /// <summary>
        /// Json 형식 정의 : 기본값으로 지정
        /// </summary>
        public void Clear()
        {
            // Load never calls this, so a reused instance keeps any field the next JSON lacks
            // unless Clear runs first.
            this.iagsn = 0;
            this.title = null;
            this.rank = 0;
            this.rank_ratio = 0;
            this.filename = null;
            this.star_filename = null;
            this.star_cnt = 0;
            this.frame_filename = null;
            this.next_season_score = 0;
        }

        public int GetPK1()
        {
            return this.iagsn;
        }

        /// <summary>
        /// Json 문자열로 부터 불러오기
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }

            JObject __json = null;
            try
            {
                // Malformed text or a non-object root throws here. The warning is logged, and the
                // null result makes the following Load call log again and return false.
                __json = JObject.Parse(jsonText);
            }
            catch (Exception __e)
            {
                Debug.LogWarning(__e.ToString());
            }

            return this.Load(__json);
        }

        /// <summary>
        /// Json JObject 로 부터 불러오기
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoArenaGrade.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks the top-level properties in document order. Matching is case-sensitive,
            // unknown names are ignored, and absent properties leave their fields as they were.
            for (JToken __in = json.First; __in != null; __in = __in.Next)
            {
                if (__in is JProperty)
                {
                    JProperty __jp = __in as JProperty;
                    string __pn = __jp.Name;
                    JToken __pv = __jp.Value;

                    switch (__pn)
                    {
                        case "iagsn":
                            this.iagsn = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "title":
                            this.title = JsonClassUtil.ToString(__pv);
                            break;
                        case "rank":
                            this.rank = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "rank_ratio":
                            this.rank_ratio = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "filename":
                            this.filename = JsonClassUtil.ToString(__pv);
                            break;
                        case "star_filename":
                            this.star_filename = JsonClassUtil.ToString(__pv);
                            break;
                        case "star_cnt":
                            this.star_cnt = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "frame_filename":
                            this.frame_filename = JsonClassUtil.ToString(__pv);
                            break;
                        case "next_season_score":
                            this.next_season_score = JsonClassUtil.ToInteger(__pv);
                            break;
                    }
                }
            }

            // True for any non-null object, even one with none of the known properties.
            return true;
        }

        /// <summary>
        /// Json 문자열로 변환
        /// </summary>
        public string Store()
        {
            return this.Store(Formatting.None);
        }

        /// <summary>
        /// Json 문자열로 변환
        /// </summary>
        public string Store(Formatting formatting)
        {
            string __json = null;
            JObject __jo = this.ToJObject();
            if (__jo != null)
            {
                __json = __jo.ToString(formatting);
            }

            return __json;
        }

        /// <summary>
        /// Json JObject 로 변환
        /// </summary>
        public JObject ToJObject()
        {
            JObject __json = null;
            try
            {
                // All nine fields are written, null strings included. An exception while building
                // returns null, which Store turns into a null string.
                __json = new JObject();
                __json.Add("iagsn", this.iagsn);
                __json.Add("title", this.title);
                __json.Add("rank", this.rank);
                __json.Add("rank_ratio", this.rank_ratio);
                __json.Add("filename", this.filename);
                __json.Add("star_filename", this.star_filename);
                __json.Add("star_cnt", this.star_cnt);
                __json.Add("frame_filename", this.frame_filename);
                __json.Add("next_season_score", this.next_season_score);
            }
            catch
            {
                return null;
            }

            return __json;
        }


        /// <summary>
        /// 값 복사
        /// </summary>
        public bool CopyFrom(object value)
        {
            // Null or any other type returns false without changing this record.
            if (value is InfoArenaGrade)
            {
                return this.CopyFrom((InfoArenaGrade)value);
            }

            return false;
        }

        /// <summary>
        /// 값 복사
        /// </summary>
        public bool CopyFrom(InfoArenaGrade value)
        {
            if (value == null)
            {
                return false;
            }

            // Overwrites every field, so afterwards this record matches the source whatever values
            // it held before.
            this.iagsn = value.iagsn;
            this.title = value.title;
            this.rank = value.rank;
            this.rank_ratio = value.rank_ratio;
            this.filename = value.filename;
            this.star_filename = value.star_filename;
            this.star_cnt = value.star_cnt;
            this.frame_filename = value.frame_filename;
            this.next_season_score = value.next_season_score;

            return true;
        }

        #endregion // JSON METHODS
    }
}
