/*
 * Holds one arena season record as plain public fields and moves it to and from Newtonsoft.Json
 * trees, while InfoArenaMap gathers many such records keyed by sn. Data comes in through Parse or
 * Load, which walk the JSON properties by name and convert each value through JsonClassUtil. It
 * goes out through ToJObject and Store, which write every field back under the same name. Static
 * Get_ accessors read one field from a record that may be null, and GetSource_ methods build text
 * keys from the class name, field name and sn. The map loads from an array or an object of
 * records, merges another map in place, and stores itself as an array.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
    /// <summary>
    /// 아레나 Season 정보
    /// </summary>
    [Serializable]
    public class InfoArena : NullCheck, IJsonClass, IJsonClassMapValue
    {
        #region JSON FIELDS

        /// <summary>
        /// Shared by GetClassName and every GetSource_ key, so changing this value changes every
        /// key this class produces.
        /// </summary>
        public const string ClassName = "InfoArena";

        /// <summary>
        /// Primary key: GetPK1 returns it, InfoArenaMap stores each record under it, and every
        /// GetSource_ key ends with it.
        /// </summary>
        public int sn;

        public string name;

        /// <summary>
        /// Load reads both season times through JsonClassUtil.ToTimestamp, unlike the other int
        /// fields, but ToJObject writes them back as the stored int.
        /// </summary>
        public int seasonStartTime;

        public int seasonEndTime;

        public string map;

        public int preStage;

        /// <summary>
        /// The score fields are only stored, loaded and copied here; nothing in this class checks
        /// winScore against minWinScore and maxWinScore, or loseScore against its bounds.
        /// </summary>
        public int baseScore;

        public int winScore;

        public int minWinScore;

        public int maxWinScore;

        public int loseScore;

        public int minLoseScore;

        public int maxLoseScore;

        public int defenseWinRewardGold;

        public int winningStreakBonusSN;

        public int winningStreakBonusAmount;

        public int winningStreakBonusInterval;

        /// <summary>
        /// The three attackWinBonus groups share one layout of value, Type, SN and Amount; only the
        /// Type strings have GetSource_ methods.
        /// </summary>
        public int attackWinBonus1;

        public string attackWinBonus1Type;

        public int attackWinBonus1SN;

        public int attackWinBonus1Amount;

        public int attackWinBonus2;

        public string attackWinBonus2Type;

        public int attackWinBonus2SN;

        public int attackWinBonus2Amount;

        public int attackWinBonus3;

        public string attackWinBonus3Type;

        public int attackWinBonus3SN;

        public int attackWinBonus3Amount;

        public int win_iisn;

        public int lose_iisn;

        #endregion // JSON FIELDS

        // ----------------------------------------------------------------

        #region JSON METHODS

        public InfoArena()
        {
            // Resets every field through Clear, so a new record and a cleared one start from the
            // same 0 and null values that Load then overwrites field by field.
            this.Clear();
        }

        /// <summary>
        /// Sets all 31 fields directly without calling Clear. The parameter order matches the field
        /// order used by Load, ToJObject and CopyFrom.
        /// </summary>
        public InfoArena(
            int sn,
            string name,
            int seasonStartTime,
            int seasonEndTime,
            string map,
            int preStage,
            int baseScore,
            int winScore,
            int minWinScore,
            int maxWinScore,
            int loseScore,
            int minLoseScore,
            int maxLoseScore,
            int defenseWinRewardGold,
            int winningStreakBonusSN,
            int winningStreakBonusAmount,
            int winningStreakBonusInterval,
            int attackWinBonus1,
            string attackWinBonus1Type,
            int attackWinBonus1SN,
            int attackWinBonus1Amount,
            int attackWinBonus2,
            string attackWinBonus2Type,
            int attackWinBonus2SN,
            int attackWinBonus2Amount,
            int attackWinBonus3,
            string attackWinBonus3Type,
            int attackWinBonus3SN,
            int attackWinBonus3Amount,
            int win_iisn,
            int lose_iisn)
        {
            this.sn = sn;
            this.name = name;
            this.seasonStartTime = seasonStartTime;
            this.seasonEndTime = seasonEndTime;
            this.map = map;
            this.preStage = preStage;
            this.baseScore = baseScore;
            this.winScore = winScore;
            this.minWinScore = minWinScore;
            this.maxWinScore = maxWinScore;
            this.loseScore = loseScore;
            this.minLoseScore = minLoseScore;
            this.maxLoseScore = maxLoseScore;
            this.defenseWinRewardGold = defenseWinRewardGold;
            this.winningStreakBonusSN = winningStreakBonusSN;
            this.winningStreakBonusAmount = winningStreakBonusAmount;
            this.winningStreakBonusInterval = winningStreakBonusInterval;
            this.attackWinBonus1 = attackWinBonus1;
            this.attackWinBonus1Type = attackWinBonus1Type;
            this.attackWinBonus1SN = attackWinBonus1SN;
            this.attackWinBonus1Amount = attackWinBonus1Amount;
            this.attackWinBonus2 = attackWinBonus2;
            this.attackWinBonus2Type = attackWinBonus2Type;
            this.attackWinBonus2SN = attackWinBonus2SN;
            this.attackWinBonus2Amount = attackWinBonus2Amount;
            this.attackWinBonus3 = attackWinBonus3;
            this.attackWinBonus3Type = attackWinBonus3Type;
            this.attackWinBonus3SN = attackWinBonus3SN;
            this.attackWinBonus3Amount = attackWinBonus3Amount;
            this.win_iisn = win_iisn;
            this.lose_iisn = lose_iisn;
        }

        /// <summary>
        /// Instance form of ClassName, used as the prefix of each GetSource_ key.
        /// </summary>
        public string GetClassName() { return ClassName; }

        /// <summary>
        /// get value of [ sn ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_sn(InfoArena value) { return (value != null) ? value.sn : 0; }

        /// <summary>
        /// get value of [ name ] (for SafeDictionary.Get)
        /// </summary>
        public static string Get_name(InfoArena value) { return (value != null) ? value.name : null; }

        /// <summary>
        /// get source string of [ name ] for multilanguage
        /// </summary>
        public string GetSource_name()
        {
            // Builds the key from class, field and primary key; with sn 7 the result is
            // "InfoArena.name.sn=7". Only sn is read, so a null name still gets a key.
            string __source = GetClassName() + ".name";
            __source = __source + ".sn=" + GetPK1();

            return __source;
        }

        /// <summary>
        /// get value of [ seasonStartTime ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_seasonStartTime(InfoArena value) { return (value != null) ? value.seasonStartTime : 0; }

        /// <summary>
        /// get value of [ seasonEndTime ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_seasonEndTime(InfoArena value) { return (value != null) ? value.seasonEndTime : 0; }

        /// <summary>
        /// get value of [ map ] (for SafeDictionary.Get)
        /// </summary>
        public static string Get_map(InfoArena value) { return (value != null) ? value.map : null; }

        /// <summary>
        /// get source string of [ map ] for multilanguage
        /// </summary>
        public string GetSource_map()
        {
            // Same pattern as GetSource_name; with sn 12 this gives "InfoArena.map.sn=12".
            string __source = GetClassName() + ".map";
            __source = __source + ".sn=" + GetPK1();

            return __source;
        }

        /// <summary>
        /// get value of [ preStage ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_preStage(InfoArena value) { return (value != null) ? value.preStage : 0; }

        /// <summary>
        /// get value of [ baseScore ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_baseScore(InfoArena value) { return (value != null) ? value.baseScore : 0; }

        /// <summary>
        /// get value of [ winScore ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_winScore(InfoArena value) { return (value != null) ? value.winScore : 0; }

        /// <summary>
        /// get value of [ minWinScore ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_minWinScore(InfoArena value) { return (value != null) ? value.minWinScore : 0; }

        /// <summary>
        /// get value of [ maxWinScore ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_maxWinScore(InfoArena value) { return (value != null) ? value.maxWinScore : 0; }

        /// <summary>
        /// get value of [ loseScore ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_loseScore(InfoArena value) { return (value != null) ? value.loseScore : 0; }

        /// <summary>
        /// get value of [ minLoseScore ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_minLoseScore(InfoArena value) { return (value != null) ? value.minLoseScore : 0; }

        /// <summary>
        /// get value of [ maxLoseScore ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_maxLoseScore(InfoArena value) { return (value != null) ? value.maxLoseScore : 0; }

        /// <summary>
        /// get value of [ defenseWinRewardGold ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_defenseWinRewardGold(InfoArena value) { return (value != null) ? value.defenseWinRewardGold : 0; }

        /// <summary>
        /// get value of [ winningStreakBonusSN ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_winningStreakBonusSN(InfoArena value) { return (value != null) ? value.winningStreakBonusSN : 0; }

        /// <summary>
        /// get value of [ winningStreakBonusAmount ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_winningStreakBonusAmount(InfoArena value) { return (value != null) ? value.winningStreakBonusAmount : 0; }

        /// <summary>
        /// get value of [ winningStreakBonusInterval ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_winningStreakBonusInterval(InfoArena value) { return (value != null) ? value.winningStreakBonusInterval : 0; }

        /// <summary>
        /// get value of [ attackWinBonus1 ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_attackWinBonus1(InfoArena value) { return (value != null) ? value.attackWinBonus1 : 0; }

        /// <summary>
        /// get value of [ attackWinBonus1Type ] (for SafeDictionary.Get)
        /// </summary>
        public static string Get_attackWinBonus1Type(InfoArena value) { return (value != null) ? value.attackWinBonus1Type : null; }

        /// <summary>
        /// get source string of [ attackWinBonus1Type ] for multilanguage
        /// </summary>
        public string GetSource_attackWinBonus1Type()
        {
            // Each bonus Type key has the same shape, for example
            // "InfoArena.attackWinBonus1Type.sn=3" when sn is 3.
            string __source = GetClassName() + ".attackWinBonus1Type";
            __source = __source + ".sn=" + GetPK1();

            return __source;
        }

        /// <summary>
        /// get value of [ attackWinBonus1SN ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_attackWinBonus1SN(InfoArena value) { return (value != null) ? value.attackWinBonus1SN : 0; }

        /// <summary>
        /// get value of [ attackWinBonus1Amount ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_attackWinBonus1Amount(InfoArena value) { return (value != null) ? value.attackWinBonus1Amount : 0; }

        /// <summary>
        /// get value of [ attackWinBonus2 ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_attackWinBonus2(InfoArena value) { return (value != null) ? value.attackWinBonus2 : 0; }

        /// <summary>
        /// get value of [ attackWinBonus2Type ] (for SafeDictionary.Get)
        /// </summary>
        public static string Get_attackWinBonus2Type(InfoArena value) { return (value != null) ? value.attackWinBonus2Type : null; }

        /// <summary>
        /// get source string of [ attackWinBonus2Type ] for multilanguage
        /// </summary>
        public string GetSource_attackWinBonus2Type()
        {
            // Differs from the other bonus Type keys only in the field segment.
            string __source = GetClassName() + ".attackWinBonus2Type";
            __source = __source + ".sn=" + GetPK1();

            return __source;
        }

        /// <summary>
        /// get value of [ attackWinBonus2SN ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_attackWinBonus2SN(InfoArena value) { return (value != null) ? value.attackWinBonus2SN : 0; }

        /// <summary>
        /// get value of [ attackWinBonus2Amount ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_attackWinBonus2Amount(InfoArena value) { return (value != null) ? value.attackWinBonus2Amount : 0; }

        /// <summary>
        /// get value of [ attackWinBonus3 ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_attackWinBonus3(InfoArena value) { return (value != null) ? value.attackWinBonus3 : 0; }

        /// <summary>
        /// get value of [ attackWinBonus3Type ] (for SafeDictionary.Get)
        /// </summary>
        public static string Get_attackWinBonus3Type(InfoArena value) { return (value != null) ? value.attackWinBonus3Type : null; }

        /// <summary>
        /// get source string of [ attackWinBonus3Type ] for multilanguage
        /// </summary>
        public string GetSource_attackWinBonus3Type()
        {
            // Same shape again; with sn 5 the key is "InfoArena.attackWinBonus3Type.sn=5".
            string __source = GetClassName() + ".attackWinBonus3Type";
            __source = __source + ".sn=" + GetPK1();

            return __source;
        }

        /// <summary>
        /// get value of [ attackWinBonus3SN ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_attackWinBonus3SN(InfoArena value) { return (value != null) ? value.attackWinBonus3SN : 0; }

        /// <summary>
        /// get value of [ attackWinBonus3Amount ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_attackWinBonus3Amount(InfoArena value) { return (value != null) ? value.attackWinBonus3Amount : 0; }

        /// <summary>
        /// get value of [ win_iisn ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_win_iisn(InfoArena value) { return (value != null) ? value.win_iisn : 0; }

        /// <summary>
        /// get value of [ lose_iisn ] (for SafeDictionary.Get)
        /// </summary>
        public static int Get_lose_iisn(InfoArena value) { return (value != null) ? value.lose_iisn : 0; }

        /// <summary>
        /// Json 문자열로 InfoArena  생성
        /// </summary>
        public static InfoArena Parse(string jsonText)
        {
            // Null, empty and the literal text "null" give no record. Any other text yields a new
            // instance, and because Load's result is ignored, text that fails to parse still
            // returns a record left at the Clear defaults.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            InfoArena __instance = new InfoArena();
            __instance.Load(jsonText);
            return __instance;
        }

        /// <summary>
        /// Json JObject으로 InfoArena 생성
        /// </summary>
        public static InfoArena Parse(JObject json)
        {
            // A null JObject gives null. Otherwise the returned record holds whatever Load read,
            // and properties absent from the JSON stay at the Clear defaults.
            if (json == null)
            {
                return null;
            }

            InfoArena __instance = new InfoArena();
            __instance.Load(json);
            return __instance;
        }

        /// <summary>
        /// Json 형식 정의 : 기본값으로 지정
        /// </summary>
        public void Clear()
        {
            // Sets ints to 0 and strings to null. Load does not call this, so before reusing an
            // instance for a new load, call Clear if fields missing from the new JSON must not
            // keep their old values.
            this.sn = 0;
            this.name = null;
            this.seasonStartTime = 0;
            this.seasonEndTime = 0;
            this.map = null;
            this.preStage = 0;
            this.baseScore = 0;
            this.winScore = 0;
            this.minWinScore = 0;
            this.maxWinScore = 0;
            this.loseScore = 0;
            this.minLoseScore = 0;
            this.maxLoseScore = 0;
            this.defenseWinRewardGold = 0;
            this.winningStreakBonusSN = 0;
            this.winningStreakBonusAmount = 0;
            this.winningStreakBonusInterval = 0;
            this.attackWinBonus1 = 0;
            this.attackWinBonus1Type = null;
            this.attackWinBonus1SN = 0;
            this.attackWinBonus1Amount = 0;
            this.attackWinBonus2 = 0;
            this.attackWinBonus2Type = null;
            this.attackWinBonus2SN = 0;
            this.attackWinBonus2Amount = 0;
            this.attackWinBonus3 = 0;
            this.attackWinBonus3Type = null;
            this.attackWinBonus3SN = 0;
            this.attackWinBonus3Amount = 0;
            this.win_iisn = 0;
            this.lose_iisn = 0;
        }

        public int GetPK1()
        {
            // Returns sn, the same field InfoArenaMap reads directly when it picks keys.
            return this.sn;
        }

        /// <summary>
        /// Json 문자열로 부터 불러오기
        /// </summary>
        public bool Load(string jsonText)
        {
            // Mirrors Parse: null, empty or "null" text returns false without logging.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }

            JObject __json = null;
            try
            {
                // Malformed text, or text whose root is not an object, throws here; the warning is
                // logged and __json stays null.
                __json = JObject.Parse(jsonText);
            }
            catch (Exception __e)
            {
                Debug.LogWarning(__e.ToString());
            }

            // When __json is null, this call logs a second warning and returns false, so a parse
            // failure comes back as false rather than as an exception.
            return this.Load(__json);
        }

        /// <summary>
        /// Json JObject 로 부터 불러오기
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoArena.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks the top-level tokens in document order. Each matching property overwrites its
            // field, unknown names are ignored, and fields with no property keep their current
            // values.
            for (JToken __in = json.First; __in != null; __in = __in.Next)
            {
                if (__in is JProperty)
                {
                    JProperty __jp = __in as JProperty;
                    string __pn = __jp.Name;
                    JToken __pv = __jp.Value;

                    // Names are matched case-sensitively as written, so a renamed JSON key leaves
                    // its field unchanged with no warning.
                    switch (__pn)
                    {
                        case "sn":
                            this.sn = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "name":
                            this.name = JsonClassUtil.ToString(__pv);
                            break;
                        case "seasonStartTime":
                            // Season times go through ToTimestamp; every other int goes through
                            // ToInteger and every string through ToString.
                            this.seasonStartTime = JsonClassUtil.ToTimestamp(__pv);
                            break;
                        case "seasonEndTime":
                            this.seasonEndTime = JsonClassUtil.ToTimestamp(__pv);
                            break;
                        case "map":
                            this.map = JsonClassUtil.ToString(__pv);
                            break;
                        case "preStage":
                            this.preStage = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "baseScore":
                            this.baseScore = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "winScore":
                            this.winScore = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "minWinScore":
                            this.minWinScore = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "maxWinScore":
                            this.maxWinScore = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "loseScore":
                            this.loseScore = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "minLoseScore":
                            this.minLoseScore = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "maxLoseScore":
                            this.maxLoseScore = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "defenseWinRewardGold":
                            this.defenseWinRewardGold = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "winningStreakBonusSN":
                            this.winningStreakBonusSN = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "winningStreakBonusAmount":
                            this.winningStreakBonusAmount = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "winningStreakBonusInterval":
                            this.winningStreakBonusInterval = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "attackWinBonus1":
                            this.attackWinBonus1 = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "attackWinBonus1Type":
                            this.attackWinBonus1Type = JsonClassUtil.ToString(__pv);
                            break;
                        case "attackWinBonus1SN":
                            this.attackWinBonus1SN = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "attackWinBonus1Amount":
                            this.attackWinBonus1Amount = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "attackWinBonus2":
                            this.attackWinBonus2 = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "attackWinBonus2Type":
                            this.attackWinBonus2Type = JsonClassUtil.ToString(__pv);
                            break;
                        case "attackWinBonus2SN":
                            this.attackWinBonus2SN = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "attackWinBonus2Amount":
                            this.attackWinBonus2Amount = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "attackWinBonus3":
                            this.attackWinBonus3 = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "attackWinBonus3Type":
                            this.attackWinBonus3Type = JsonClassUtil.ToString(__pv);
                            break;
                        case "attackWinBonus3SN":
                            this.attackWinBonus3SN = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "attackWinBonus3Amount":
                            this.attackWinBonus3Amount = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "win_iisn":
                            this.win_iisn = JsonClassUtil.ToInteger(__pv);
                            break;
                        case "lose_iisn":
                            this.lose_iisn = JsonClassUtil.ToInteger(__pv);
                            break;
                    }
                }
            }

            // True means a non-null object was walked, not that any field was found; an empty
            // object also returns true.
            return true;
        }

        /// <summary>
        /// Json 문자열로 변환
        /// </summary>
        public string Store()
        {
            // Compact output; pass Formatting.Indented to the overload for readable text.
            return this.Store(Formatting.None);
        }

        /// <summary>
        /// Json 문자열로 변환
        /// </summary>
        public string Store(Formatting formatting)
        {
            string __json = null;
            JObject __jo = this.ToJObject();
            // ToJObject returns null only if building the object threw, and in that case Store
            // returns null too.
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
                // Writes every field under the names Load expects, zero ints and null strings
                // included, so absent and default values look the same in the output.
                __json = new JObject();
                __json.Add("sn", this.sn);
                __json.Add("name", this.name);
                __json.Add("seasonStartTime", this.seasonStartTime);
                __json.Add("seasonEndTime", this.seasonEndTime);
                __json.Add("map", this.map);
                __json.Add("preStage", this.preStage);
                __json.Add("baseScore", this.baseScore);
                __json.Add("winScore", this.winScore);
                __json.Add("minWinScore", this.minWinScore);
                __json.Add("maxWinScore", this.maxWinScore);
                __json.Add("loseScore", this.loseScore);
                __json.Add("minLoseScore", this.minLoseScore);
                __json.Add("maxLoseScore", this.maxLoseScore);
                __json.Add("defenseWinRewardGold", this.defenseWinRewardGold);
                __json.Add("winningStreakBonusSN", this.winningStreakBonusSN);
                __json.Add("winningStreakBonusAmount", this.winningStreakBonusAmount);
                __json.Add("winningStreakBonusInterval", this.winningStreakBonusInterval);
                __json.Add("attackWinBonus1", this.attackWinBonus1);
                __json.Add("attackWinBonus1Type", this.attackWinBonus1Type);
                __json.Add("attackWinBonus1SN", this.attackWinBonus1SN);
                __json.Add("attackWinBonus1Amount", this.attackWinBonus1Amount);
                __json.Add("attackWinBonus2", this.attackWinBonus2);
                __json.Add("attackWinBonus2Type", this.attackWinBonus2Type);
                __json.Add("attackWinBonus2SN", this.attackWinBonus2SN);
                __json.Add("attackWinBonus2Amount", this.attackWinBonus2Amount);
                __json.Add("attackWinBonus3", this.attackWinBonus3);
                __json.Add("attackWinBonus3Type", this.attackWinBonus3Type);
                __json.Add("attackWinBonus3SN", this.attackWinBonus3SN);
                __json.Add("attackWinBonus3Amount", this.attackWinBonus3Amount);
                __json.Add("win_iisn", this.win_iisn);
                __json.Add("lose_iisn", this.lose_iisn);
            }
            catch
            {
                // Any exception while adding discards the partial object and yields null.
                return null;
            }

            return __json;
        }


        /// <summary>
        /// 값 복사
        /// </summary>
        public bool CopyFrom(object value)
        {
            // Anything that is not an InfoArena, null included, returns false and leaves this
            // record unchanged.
            if (value is InfoArena)
            {
                return this.CopyFrom((InfoArena)value);
            }

            return false;
        }

        /// <summary>
        /// 값 복사
        /// </summary>
        public bool CopyFrom(InfoArena value)
        {
            // A null source returns false. Otherwise every field is overwritten, so this is a full
            // replace, not a merge of non-default values.
            if (value == null)
            {
                return false;
            }

            this.sn = value.sn;
            // Strings are copied by reference; since strings are immutable, the two records stay
            // independent.
            this.name = value.name;
            this.seasonStartTime = value.seasonStartTime;
            this.seasonEndTime = value.seasonEndTime;
            this.map = value.map;
            this.preStage = value.preStage;
            this.baseScore = value.baseScore;
            this.winScore = value.winScore;
            this.minWinScore = value.minWinScore;
            this.maxWinScore = value.maxWinScore;
            this.loseScore = value.loseScore;
            this.minLoseScore = value.minLoseScore;
            this.maxLoseScore = value.maxLoseScore;
            this.defenseWinRewardGold = value.defenseWinRewardGold;
            this.winningStreakBonusSN = value.winningStreakBonusSN;
            this.winningStreakBonusAmount = value.winningStreakBonusAmount;
            this.winningStreakBonusInterval = value.winningStreakBonusInterval;
            this.attackWinBonus1 = value.attackWinBonus1;
            this.attackWinBonus1Type = value.attackWinBonus1Type;
            this.attackWinBonus1SN = value.attackWinBonus1SN;
            this.attackWinBonus1Amount = value.attackWinBonus1Amount;
            this.attackWinBonus2 = value.attackWinBonus2;
            this.attackWinBonus2Type = value.attackWinBonus2Type;
            this.attackWinBonus2SN = value.attackWinBonus2SN;
            this.attackWinBonus2Amount = value.attackWinBonus2Amount;
            this.attackWinBonus3 = value.attackWinBonus3;
            this.attackWinBonus3Type = value.attackWinBonus3Type;
            this.attackWinBonus3SN = value.attackWinBonus3SN;
            this.attackWinBonus3Amount = value.attackWinBonus3Amount;
            this.win_iisn = value.win_iisn;
            this.lose_iisn = value.lose_iisn;

            return true;
        }

        #endregion // JSON METHODS
    }

    /// <summary>
    /// Collection of InfoArena records keyed by sn, built on SafeDictionary, which adds JSON
    /// loading, merging and storing.
    /// </summary>
    public class InfoArenaMap : SafeDictionary<int, InfoArena>, IJsonClassMap, IJsonClassMap<InfoArena>
    {
        public InfoArenaMap() : base()
        {
            // NOTHING
        }


        /// <summary>
        /// Json 문자열로 부터 불러오기
        /// </summary>
        public bool Load(string jsonText)
        {
            // Null, empty or "null" text returns false before any parsing.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                // NOT LOADED!!
                return false;
            }

            try
            {
                // The root may be an array of records or an object whose property values are
                // records. Any other root, or text that fails to parse, falls through to false
                // without logging.
                JToken jToken = JToken.Parse(jsonText);

                if (jToken is JArray)
                {
                    return this.Load(jToken as JArray);
                }

                if (jToken is JObject)
                {
                    return this.Load(jToken as JObject);
                }
            }
            catch
            {
                // Cannot Load Error!!
            }

            return false;
        }

        /// <summary>
        /// Json JArray 로 부터 불러오기
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jToken in jArray)
                {
                    // Elements that are not objects become null through the as cast, so Parse
                    // returns null for them, and entries that fail the NullCheck truth test are
                    // not stored.
                    InfoArena __value = InfoArena.Parse(jToken as JObject);
                    if (__value)
                    {
                        // Each record goes under its own sn and the array index plays no part; two
                        // elements with the same sn both write to that one key, the later one
                        // last.
                        this[__value.sn] = __value;
                    }
                }
            }
            catch
            {
                // An exception ends the load with false, for example a null array failing in
                // foreach, but records stored before it stay in the map.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Json JObject 로 부터 불러오기
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                // The root object's property names are not used as keys; each value is parsed as a
                // record and keyed by its own sn field.
                foreach (JProperty jProperty in jObject.Values<JProperty>())
                {
                    JToken jToken = jProperty.Value;
                    InfoArena __value = InfoArena.Parse(jToken as JObject);
                    if (__value)
                    {
                        this[__value.sn] = __value;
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
        /// Merges another map into this one. Records with a new sn are inserted by reference, so
        /// they are shared with the source map. Existing records are updated in place through
        /// InfoArena.CopyFrom, so other holders of those objects see the new values. Entries found
        /// only in this map are kept.
        /// </summary>
        public bool CopyFrom(InfoArenaMap map)
        {
            if (map == null)
            {
                return false;
            }

            foreach (InfoArena __value in map.Values)
            {
                if (__value == null)
                {
                    // SKIP!!
                    continue;
                }

                // A null result here is taken to mean this map has no entry for that sn yet.
                InfoArena curValue = this[__value.sn];
                if (curValue == null)
                {
                    this[__value.sn] = __value;
                    continue;
                }

                curValue.CopyFrom(__value);
            }

            return true;
        }

        /// <summary>
        /// Json 문자열로 변환
        /// </summary>
        public string Store()
        {
            // Compact output of the array form, which Load(JArray) reads back.
            return this.Store(Formatting.None);
        }

        /// <summary>
        /// Json 문자열로 변환
        /// </summary>
        public string Store(Formatting formatting)
        {
            string __json = null;
            JArray __jo = this.ToJArray();
            if (__jo != null)
            {
                __json = __jo.ToString(formatting);
            }

            return __json;
        }

        /// <summary>
        /// Json JArray 로 변환
        /// </summary>
        public JArray ToJArray()
        {
            JArray __json = new JArray();

            // Output order follows ToValueArray, and each record is written by its own ToJObject.
            foreach (InfoArena __value in this.ToValueArray())
            {
                __json.Add(__value.ToJObject());
            }

            return __json;
        }

        public override string ToString()
        {
            // Shows only the entry count, for example "InfoArena[3]" for three records.
            return string.Format("InfoArena[{0}]", this.Count);
        }

        /// <summary>
        /// Explicit interface member that forwards to the inherited ToValueArray, so the map
        /// satisfies IJsonClassMap&lt;InfoArena&gt;.
        /// </summary>
        InfoArena[] IJsonClassMap<InfoArena>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
