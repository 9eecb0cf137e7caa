/*
 * Holds one achievement record and converts it to and from JSON text or Newtonsoft JObject trees.
 * Parse creates an instance and passes the input to Load. Load assigns only the properties it
 * recognises and leaves every other field at its current value. Store goes the other way through
 * ToJObject and writes all thirteen fields. The pair iacsn and sort, returned by GetPK1 and
 * GetPK2, is the key that InfoAchievementMap files each record under, and the GetSource_ methods
 * put that pair into a text label. The static Get_ accessors and CopyFrom let callers read or
 * overwrite records without null checks of their own.
 */
namespace Info {
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Serializable]
    public class InfoAchievement : NullCheck, IJsonClass, IJsonClassMapValue {
        public const string ClassName = "InfoAchievement";
        private static Dictionary<string, int> em;
        /// <summary>
        /// iasn is loaded, stored and copied like the other fields but is not part of the key, so
        /// two records with equal iacsn and sort but different iasn land in the same map slot.
        /// </summary>
        public int iasn;
        public int iacsn;
        public int sort;
        public string title;
        public string description;
        public int ccode_val;
        public int ccode_val2;
        public int reward_point;
        public int reward_gold;
        public int reward_cash;
        /// <summary>
        /// Load reads start_time and end_time through JsonClassUtil.ToTimestamp, while the other
        /// int fields go through ToInteger.
        /// </summary>
        public int start_time;
        public int end_time;
        public string ccode;

        /// <summary>
        /// Starts from the cleared state, with zero in every int and null in every string.
        /// </summary>
        public InfoAchievement() {
            this.Clear();
        }

        /// <summary>
        /// Assigns all thirteen fields directly, so no Clear call is needed here.
        /// </summary>
        public InfoAchievement(int iasn, int iacsn, int sort, string title, string description, int ccode_val, int ccode_val2, int reward_point, int reward_gold, int reward_cash, int start_time, int end_time, string ccode) {
            this.iasn = iasn;
            this.iacsn = iacsn;
            this.sort = sort;
            this.title = title;
            this.description = description;
            this.ccode_val = ccode_val;
            this.ccode_val2 = ccode_val2;
            this.reward_point = reward_point;
            this.reward_gold = reward_gold;
            this.reward_cash = reward_cash;
            this.start_time = start_time;
            this.end_time = end_time;
            this.ccode = ccode;
        }
        public string GetClassName() {
            return InfoAchievement.ClassName;
        }
        /// <summary>
        /// Each static Get_ accessor returns the field of a non-null instance, and 0 for ints or
        /// null for strings when the instance is null, so callers can pass the result of a lookup
        /// that may have missed.
        /// </summary>
        public static int Get_iasn(InfoAchievement value) {
            return value != null ? value.iasn : 0;
        }
        public static int Get_iacsn(InfoAchievement value) {
            return value != null ? value.iacsn : 0;
        }
        public static int Get_sort(InfoAchievement value) {
            return value != null ? value.sort : 0;
        }
        public static string Get_title(InfoAchievement value) {
            return value != null ? value.title : null;
        }
        /// <summary>
        /// Builds a label from the key pair: with iacsn 3 and sort 7 the result is
        /// "InfoAchievement.title.iacsn=3,sort=7". GetSource_description and GetSource_ccode follow
        /// the same pattern with their own field name.
        /// </summary>
        public string GetSource_title() {
            string str = this.GetClassName() + ".title";
            str = str + ".iacsn=" + this.GetPK1().ToString();
            str = str + ",sort=" + this.GetPK2().ToString();
            return str;
        }
        public static string Get_description(InfoAchievement value) {
            return value != null ? value.description : null;
        }
        public string GetSource_description() {
            string str = this.GetClassName() + ".description";
            str = str + ".iacsn=" + this.GetPK1().ToString();
            str = str + ",sort=" + this.GetPK2().ToString();
            return str;
        }
        public static int Get_ccode_val(InfoAchievement value) {
            return value != null ? value.ccode_val : 0;
        }
        public static int Get_ccode_val2(InfoAchievement value) {
            return value != null ? value.ccode_val2 : 0;
        }
        public static int Get_reward_point(InfoAchievement value) {
            return value != null ? value.reward_point : 0;
        }
        public static int Get_reward_gold(InfoAchievement value) {
            return value != null ? value.reward_gold : 0;
        }
        public static int Get_reward_cash(InfoAchievement value) {
            return value != null ? value.reward_cash : 0;
        }
        public static int Get_start_time(InfoAchievement value) {
            return value != null ? value.start_time : 0;
        }
        public static int Get_end_time(InfoAchievement value) {
            return value != null ? value.end_time : 0;
        }
        public static string Get_ccode(InfoAchievement value) {
            return value != null ? value.ccode : null;
        }
        public string GetSource_ccode() {
            string str = this.GetClassName() + ".ccode";
            str = str + ".iacsn=" + this.GetPK1().ToString();
            str = str + ",sort=" + this.GetPK2().ToString();
            return str;
        }
        /// <summary>
        /// Only null, empty or the literal text "null" yield null. Malformed JSON still returns a
        /// new, cleared instance, because the bool from Load is ignored.
        /// </summary>
        public static InfoAchievement Parse(string jsonText) {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") {
                return null;
            }
            InfoAchievement achievement = new InfoAchievement();
            achievement.Load(jsonText);
            return achievement;
        }

        /// <summary>
        /// A null tree yields null; otherwise the instance holds whatever Load could assign.
        /// </summary>
        public static InfoAchievement Parse(JObject json) {
            if (json == null) {
                return null;
            }
            InfoAchievement achievement = new InfoAchievement();
            achievement.Load(json);
            return achievement;
        }
        /// <summary>
        /// Load does not call this, so a reused instance needs an explicit Clear first if it must
        /// not keep values from an earlier load.
        /// </summary>
        public void Clear() {
            this.iasn = 0;
            this.iacsn = 0;
            this.sort = 0;
            this.title = null;
            this.description = null;
            this.ccode_val = 0;
            this.ccode_val2 = 0;
            this.reward_point = 0;
            this.reward_gold = 0;
            this.reward_cash = 0;
            this.start_time = 0;
            this.end_time = 0;
            this.ccode = null;
        }

        /// <summary>
        /// GetPK1 and GetPK2 together form the composite key, iacsn first and then sort, used by
        /// InfoAchievementMap and by the GetSource_ labels.
        /// </summary>
        public int GetPK1() {
            return this.iacsn;
        }

        public int GetPK2() {
            return this.sort;
        }
        /// <summary>
        /// When JObject.Parse throws, the exception is logged and json stays null, so the call
        /// below logs a second warning and returns false.
        /// </summary>
        public bool Load(string jsonText) {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) {
                return false;
            }
            JObject json = null;
            try {
                json = JObject.Parse(jsonText);
            }
            catch (Exception exception) {
                Debug.LogWarning(exception.ToString());
            }
            return this.Load(json);
        }

        /// <summary>
        /// Returns false only for a null tree; any non-null object returns true, even one with no
        /// recognised properties.
        /// </summary>
        public bool Load(JObject json) {
            if (json == null) {
                Debug.LogWarning("InfoAchievement.Load : Cannot load JObject(null)!");
                return false;
            }
            // Walks the properties in document order and skips any name not listed below. Fields
            // whose names are absent keep their current values, so loading into an existing
            // instance merges rather than replaces.
            for (JToken token = json.First; token != null; token = token.Next) {
                if (token is JProperty) {
                    JProperty property = token as JProperty;
                    string name = property.Name;
                    JToken valueToken = property.Value;
                    string item = name;
                    if (item != null) {
                        if (!(item == "iasn"))
                        {
                            if (item == "iacsn")
                            {
                                this.iacsn = JsonClassUtil.ToInteger(valueToken);
                            }
                            else if (item == "sort")
                            {
                                this.sort = JsonClassUtil.ToInteger(valueToken);
                            }
                            else if (item == "title")
                            {
                                this.title = JsonClassUtil.ToString(valueToken);
                            }
                            else if (item == "description")
                            {
                                this.description = JsonClassUtil.ToString(valueToken);
                            }
                            else if (item == "ccode_val")
                            {
                                this.ccode_val = JsonClassUtil.ToInteger(valueToken);
                            }
                            else if (item == "ccode_val2")
                            {
                                this.ccode_val2 = JsonClassUtil.ToInteger(valueToken);
                            }
                            else if (item == "reward_point")
                            {
                                this.reward_point = JsonClassUtil.ToInteger(valueToken);
                            }
                            else if (item == "reward_gold")
                            {
                                this.reward_gold = JsonClassUtil.ToInteger(valueToken);
                            }
                            else if (item == "reward_cash")
                            {
                                this.reward_cash = JsonClassUtil.ToInteger(valueToken);
                            }
                            else if (item == "start_time")
                            {
                                this.start_time = JsonClassUtil.ToTimestamp(valueToken);
                            }
                            else if (item == "end_time")
                            {
                                this.end_time = JsonClassUtil.ToTimestamp(valueToken);
                            }
                            else if (item == "ccode")
                            {
                                this.ccode = JsonClassUtil.ToString(valueToken);
                            }
                        }
                        else
                        {
                            this.iasn = JsonClassUtil.ToInteger(valueToken);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Formatting.None gives compact single-line JSON. The result is null when ToJObject fails.
        /// </summary>
        public string Store() {
            return this.Store(Newtonsoft.Json.Formatting.None);
        }
        public string Store(Newtonsoft.Json.Formatting formatting) {
            string str = null;
            JObject obj2 = this.ToJObject();
            if (obj2 != null) {
                str = obj2.ToString(formatting, new JsonConverter[0]);
            }
            return str;
        }
        /// <summary>
        /// Writes every field, including zeros, and a null string is written as a JSON null. Any
        /// exception discards the partly built object and returns null.
        /// </summary>
        public JObject ToJObject() {
            JObject json = null;
            try {
                json = new JObject();
                json.Add("iasn", this.iasn);
                json.Add("iacsn", this.iacsn);
                json.Add("sort", this.sort);
                json.Add("title", this.title);
                json.Add("description", this.description);
                json.Add("ccode_val", this.ccode_val);
                json.Add("ccode_val2", this.ccode_val2);
                json.Add("reward_point", this.reward_point);
                json.Add("reward_gold", this.reward_gold);
                json.Add("reward_cash", this.reward_cash);
                json.Add("start_time", this.start_time);
                json.Add("end_time", this.end_time);
                json.Add("ccode", this.ccode);
            }
            catch {
                return null;
            }
            return json;
        }

        /// <summary>
        /// Returns false for null or for any other type, since the is test fails for both, and
        /// leaves this instance unchanged.
        /// </summary>
        public bool CopyFrom(object value) {
            if (value is InfoAchievement) {
                return this.CopyFrom((InfoAchievement) value);
            }
            return false;
        }

        /// <summary>
        /// Shallow copy of every field, including iacsn and sort, so this instance then reports the
        /// source's key through GetPK1 and GetPK2 even when that differs from the key it was filed
        /// under.
        /// </summary>
        public bool CopyFrom(InfoAchievement value) {
            if (value == null) {
                return false;
            }
            this.iasn = value.iasn;
            this.iacsn = value.iacsn;
            this.sort = value.sort;
            this.title = value.title;
            this.description = value.description;
            this.ccode_val = value.ccode_val;
            this.ccode_val2 = value.ccode_val2;
            this.reward_point = value.reward_point;
            this.reward_gold = value.reward_gold;
            this.reward_cash = value.reward_cash;
            this.start_time = value.start_time;
            this.end_time = value.end_time;
            this.ccode = value.ccode;
            return true;
        }
    }
}
