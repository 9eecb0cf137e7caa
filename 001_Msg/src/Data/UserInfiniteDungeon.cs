/*
 * Holds one record of twelve integer fields and converts it to and from JSON. Text or a JObject
 * comes in through Parse or Load, which walk the object's properties and fill only the fields
 * whose names match. ToJObject and Store write all twelve fields back out under the same names,
 * and CopyFrom copies the values from another instance. The static Get_ helpers read a field from
 * an instance that may be null. Load never resets fields first, so call Clear beforehand when a
 * result must not carry over earlier values.
 */
using System;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Data
{
    // ------------------------------------------------------------------
    // Classes
    // ------------------------------------------------------------------
    [System.Serializable]
    public class UserInfiniteDungeon : NullCheck, IJsonClass
    {
        /// <summary>
        /// Name returned by GetClassName for this type.
        /// </summary>
        public const string ClassName = "UserInfiniteDungeon";

        /// <summary>
        /// Every field starts at 0 through Clear, and the Get_ helpers also return 0 for a null
        /// instance, so a zero can mean either unset or absent.
        /// </summary>
        public int score;
        public int phase; // 현재 층
        public int iidsn;
        public int iidsn_score;
        public int iidsn2;
        public int iidsn2_phase;
        /// <summary>
        /// Load reads this field through JsonClassUtil.ToTimestamp rather than ToInteger, while
        /// ToJObject writes back the plain stored int.
        /// </summary>
        public int last_play_time;
        public int d_gold; // 떨어트린 재화
        public int last_iidsn;
        public int last_iidsn_score;
        public int last_phase;
        public int last_uidsn;
        
        #region Class

        /// <summary>
        /// Zeroes all fields through Clear, which is the state Parse starts from before it loads.
        /// </summary>
        public UserInfiniteDungeon()
        {
            this.Clear();
        }
        /// <summary>
        /// Assigns all twelve fields directly, so no field is left at a default.
        /// </summary>
        public UserInfiniteDungeon(int score , int phase , int iidsn , int iidsn_score , int iidsn2 , int iidsn2_phase , int last_play_time , int d_gold , int last_iidsn , int last_iidsn_score , int last_phase , int last_uidsn)
        {
            this.score = score;
            this.phase = phase;
            this.iidsn = iidsn;
            this.iidsn_score = iidsn_score;
            this.iidsn2 = iidsn2;
            this.iidsn2_phase = iidsn2_phase;
            this.last_play_time = last_play_time;
            this.d_gold = d_gold;
            this.last_iidsn = last_iidsn;
            this.last_iidsn_score = last_iidsn_score;
            this.last_phase = last_phase;
            this.last_uidsn = last_uidsn;
        }

        public string GetClassName() { return UserInfiniteDungeon.ClassName; }
        
        #endregion
                
        #region Static
        /// <summary>
        /// Each Get_ helper returns the field, or 0 when the instance is null; for example,
        /// Get_score(null) is 0 and does not throw.
        /// </summary>
        public static int Get_score(UserInfiniteDungeon value) { return (value != null) ? value.score : 0; }
        public static int Get_phase(UserInfiniteDungeon value) { return (value != null) ? value.phase : 0; }
        public static int Get_iidsn(UserInfiniteDungeon value) { return (value != null) ? value.iidsn : 0; }
        public static int Get_iidsn_score(UserInfiniteDungeon value) { return (value != null) ? value.iidsn_score : 0; }
        public static int Get_iidsn2(UserInfiniteDungeon value) { return (value != null) ? value.iidsn2 : 0; }
        public static int Get_iidsn2_phase(UserInfiniteDungeon value) { return (value != null) ? value.iidsn2_phase : 0; }
        public static int Get_last_play_time(UserInfiniteDungeon value) { return (value != null) ? value.last_play_time : 0; }
        public static int Get_d_gold(UserInfiniteDungeon value) { return (value != null) ? value.d_gold : 0; }
        public static int Get_last_iidsn(UserInfiniteDungeon value) { return (value != null) ? value.last_iidsn : 0; }
        public static int Get_last_iidsn_score(UserInfiniteDungeon value) { return (value != null) ? value.last_iidsn_score : 0; }
        public static int Get_last_phase(UserInfiniteDungeon value) { return (value != null) ? value.last_phase : 0; }
        public static int Get_last_uidsn(UserInfiniteDungeon value) { return (value != null) ? value.last_uidsn : 0; }
        #endregion
        
        #region Static Func
        /// <summary>
        /// Returns null only for null, empty or the literal text "null". Any other text always
        /// yields a new object, even when Load fails. For example, malformed text makes Load log a
        /// warning and return false, that result is ignored here, and the caller gets an instance
        /// with every field still 0.
        /// </summary>
        public static UserInfiniteDungeon Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            var newObj = new UserInfiniteDungeon();
            newObj.Load(jsonText);
            return newObj;
        }

        /// <summary>
        /// A null JObject gives null. Any other object yields an instance filled from whichever
        /// matching properties it has.
        /// </summary>
        public static UserInfiniteDungeon Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            var newObj = new UserInfiniteDungeon();
            newObj.Load(json);
            return newObj;
        }
        #endregion

        /// <summary>
        /// Resets every field to 0. Load does not call this, so callers reusing an instance must
        /// call it themselves.
        /// </summary>
        public void Clear()
        {
            score = 0;
            phase = 0;
            iidsn = 0;
            iidsn_score = 0;
            iidsn2 = 0;
            iidsn2_phase = 0;
            last_play_time = 0;
            d_gold = 0;
            last_iidsn = 0;
            last_iidsn_score = 0;
            last_phase = 0;
            last_uidsn = 0;
        }

        /// <summary>
        /// Returns false for null, empty or "null" text. A parse error is logged and leaves json
        /// null, so the call below logs a second warning and returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception e)
            {
                Debug.LogWarning(e.ToString());
            }

            return this.Load(json);
        }

        /// <summary>
        /// Fields whose names are absent keep their current values, and unrecognised names are
        /// ignored. Loading {"phase":7} into a fresh instance therefore gives phase 7 and 0
        /// everywhere else. Returns true for any non-null object, whether or not any field matched.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("UserInfiniteDungeon.Load : Cannot load JObject(null)!");
                return false;
            }

            //score
            //phase
            //iidsn
            //iidsn_score
            //iidsn2
            //iidsn2_phase
            //last_play_time
            //d_gold
            //last_iidsn
            //last_iidsn_score
            //last_phase
            //last_uidsn
            foreach (var p in json.Children())
            {
                // Only JProperty children carry a name and a value, so any other child is skipped.
                if (p is JProperty)
                {
                    var jp = p as JProperty;
                    var key = jp.Name;
                    var val = jp.Value;
                    switch (key)
                    {
                        case "score": this.score = JsonClassUtil.ToInteger(val); break;
                        case "phase": this.phase = JsonClassUtil.ToInteger(val); break;
                        case "iidsn": this.iidsn = JsonClassUtil.ToInteger(val); break;
                        case "iidsn_score": this.iidsn_score = JsonClassUtil.ToInteger(val); break;
                        case "iidsn2": this.iidsn2 = JsonClassUtil.ToInteger(val); break;
                        case "iidsn2_phase": this.iidsn2_phase = JsonClassUtil.ToInteger(val); break;
                        case "last_play_time": this.last_play_time = JsonClassUtil.ToTimestamp(val); break;
                        case "d_gold": this.d_gold = JsonClassUtil.ToInteger(val); break;
                        case "last_iidsn": this.last_iidsn = JsonClassUtil.ToInteger(val); break;
                        case "last_iidsn_score": this.last_iidsn_score = JsonClassUtil.ToInteger(val); break;
                        case "last_phase": this.last_phase = JsonClassUtil.ToInteger(val); break;
                        case "last_uidsn": this.last_uidsn = JsonClassUtil.ToInteger(val); break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Produces compact text; pass Formatting.Indented to the overload for readable output.
        /// </summary>
        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null when ToJObject fails, otherwise the serialized text.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;

            var json = ToJObject();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }

            return jsonText;
        }

        /// <summary>
        /// Writes all twelve fields under the same names Load reads, so Store output can be fed
        /// back into Load. An exception while building returns null instead of a partly filled
        /// object.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("score", score);
                json.Add("phase", phase);
                json.Add("iidsn", iidsn);
                json.Add("iidsn_score", iidsn_score);
                json.Add("iidsn2", iidsn2);
                json.Add("iidsn2_phase", iidsn2_phase);
                json.Add("last_play_time", last_play_time);
                json.Add("d_gold", d_gold);
                json.Add("last_iidsn", last_iidsn);
                json.Add("last_iidsn_score", last_iidsn_score);
                json.Add("last_phase", last_phase);
                json.Add("last_uidsn", last_uidsn);
            }
            catch
            {
                return null;
            }
            return json;
        }

        /// <summary>
        /// Returns false for null or for any other type, because the is test fails in both cases.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is UserInfiniteDungeon)
            {
                return this.CopyFrom((UserInfiniteDungeon)value);
            }

            return false;
        }

        /// <summary>
        /// Copies all twelve field values and returns true. A null source returns false and leaves
        /// this instance unchanged.
        /// </summary>
        public bool CopyFrom(UserInfiniteDungeon value)
        {
            if (value == null)
            {
                return false;
            }

            this.score = value.score;
            this.phase = value.phase;
            this.iidsn = value.iidsn;
            this.iidsn_score = value.iidsn_score;
            this.iidsn2 = value.iidsn2;
            this.iidsn2_phase = value.iidsn2_phase;
            this.last_play_time = value.last_play_time;
            this.d_gold = value.d_gold;
            this.last_iidsn = value.last_iidsn;
            this.last_iidsn_score = value.last_iidsn_score;
            this.last_phase = value.last_phase;
            this.last_uidsn = value.last_uidsn;
            return true;
        }
    }
}
