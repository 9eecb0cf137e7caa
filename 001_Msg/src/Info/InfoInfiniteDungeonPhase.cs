/*
 * Holds one InfoInfiniteDungeonPhase record of four integer fields and converts it to and from a
 * flat JSON object whose property names equal the field names. The record is identified by the
 * pair iidpsn and phase, which GetPK1 and GetPK2 return and InfoInfiniteDungeonPhaseMap uses to
 * file it. Parse and Load fill the fields from JSON, ToJObject and Store write them out again, and
 * CopyFrom overwrites all four fields from another instance. The static Get_ helpers return 0 for
 * a null instance.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
    [Serializable]
    public class InfoInfiniteDungeonPhase : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// All fields start at 0 through Clear, which is also the value an omitted JSON property
        /// leaves behind.
        /// </summary>
        public InfoInfiniteDungeonPhase()
        {
            this.Clear();
        }
        /// <summary>
        /// Assigns all four fields, so no Clear call is needed.
        /// </summary>
        public InfoInfiniteDungeonPhase(int iidpsn, int phase, int rank_icsn, int rank_grade)
        {
            this.iidpsn = iidpsn;
            this.phase = phase;
            this.rank_icsn = rank_icsn;
            this.rank_grade = rank_grade;
        }
        public string GetClassName()
        {
            return "InfoInfiniteDungeonPhase";
        }
        /// <summary>
        /// The static accessors read a field from a possibly null instance and return 0 when it is
        /// null.
        /// </summary>
        public static int Get_iidpsn(InfoInfiniteDungeonPhase value)
        {
            if (value != null)
            {
                return value.iidpsn;
            }
            return 0;
        }
        public static int Get_phase(InfoInfiniteDungeonPhase value)
        {
            if (value != null)
            {
                return value.phase;
            }
            return 0;
        }
        public static int Get_rank_icsn(InfoInfiniteDungeonPhase value)
        {
            if (value != null)
            {
                return value.rank_icsn;
            }
            return 0;
        }
        public static int Get_rank_grade(InfoInfiniteDungeonPhase value)
        {
            if (value != null)
            {
                return value.rank_grade;
            }
            return 0;
        }
        /// <summary>
        /// Only empty text or "null" returns null. Malformed JSON still returns a new record with
        /// every field at 0, because Load's false result is ignored.
        /// </summary>
        public static InfoInfiniteDungeonPhase Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }
            InfoInfiniteDungeonPhase result = new InfoInfiniteDungeonPhase();
            result.Load(jsonText);
            return result;
        }
        /// <summary>
        /// Returns a record for any non-null object; missing properties stay at 0.
        /// </summary>
        public static InfoInfiniteDungeonPhase Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoInfiniteDungeonPhase result = new InfoInfiniteDungeonPhase();
            result.Load(json);
            return result;
        }
        public void Clear()
        {
            this.iidpsn = 0;
            this.phase = 0;
            this.rank_icsn = 0;
            this.rank_grade = 0;
        }
        /// <summary>
        /// GetPK1 and GetPK2 form a two-part key. A record with iidpsn 7 and phase 3 is stored in
        /// the phase map at [7][3], so two phases under the same iidpsn do not collide.
        /// </summary>
        public int GetPK1()
        {
            return this.iidpsn;
        }
        public int GetPK2()
        {
            return this.phase;
        }
        /// <summary>
        /// On a parse error the exception is logged, and Load(JObject) then receives null, logs
        /// again and returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return false;
            }
            JObject jobject = null;
            try
            {
                jobject = JObject.Parse(jsonText);
            }
            catch (Exception ex)
            {
                Debug.LogWarning(ex.ToString());
            }
            return this.Load(jobject);
        }
        /// <summary>
        /// Each property is matched by exact name and converted with ToInteger. Unknown names are
        /// skipped, and missing ones leave the field unchanged. Returns true for any non-null
        /// object.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoInfiniteDungeonPhase.Load : Cannot load JObject(null)!");
                return false;
            }
            for (JToken jtoken = json.First; jtoken != null; jtoken = jtoken.Next)
            {
                if (jtoken is JProperty)
                {
                    JProperty jproperty = jtoken as JProperty;
                    string name = jproperty.Name;
                    JToken value = jproperty.Value;
                    if (name != null)
                    {
                        switch (name)
                        {
                            case "iidpsn":
                                this.iidpsn = JsonClassUtil.ToInteger(value);
                                break;
                            case "phase":
                                this.phase = JsonClassUtil.ToInteger(value);
                                break;
                            case "rank_icsn":
                                this.rank_icsn = JsonClassUtil.ToInteger(value);
                                break;
                            case "rank_grade":
                                this.rank_grade = JsonClassUtil.ToInteger(value);
                                break;
                        }
                    }
                }
            }
            return true;
        }
        public string Store()
        {
            return this.Store(Formatting.None);
        }
        public string Store(Formatting formatting)
        {
            string result = null;
            JObject jobject = this.ToJObject();
            if (jobject != null)
            {
                result = jobject.ToString(formatting, new JsonConverter[0]);
            }
            return result;
        }
        /// <summary>
        /// Emits the four names Load reads, so Store output can be loaded back; an exception yields
        /// null instead of an object.
        /// </summary>
        public JObject ToJObject()
        {
            JObject result;
            try
            {
                JObject jobject = new JObject();
                jobject.Add("iidpsn", (JToken)this.iidpsn);
                jobject.Add("phase", (JToken)this.phase);
                jobject.Add("rank_icsn", (JToken)this.rank_icsn);
                jobject.Add("rank_grade", (JToken)this.rank_grade);
                result = jobject;
            }
            catch
            {
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Returns false, with no change, for null or any other type.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is InfoInfiniteDungeonPhase)
            {
                return this.CopyFrom((InfoInfiniteDungeonPhase)value);
            }
            return false;
        }
        /// <summary>
        /// Copies both key fields too, so the target takes on the source's GetPK1 and GetPK2.
        /// </summary>
        public bool CopyFrom(InfoInfiniteDungeonPhase value)
        {
            if (value == null)
            {
                return false;
            }
            this.iidpsn = value.iidpsn;
            this.phase = value.phase;
            this.rank_icsn = value.rank_icsn;
            this.rank_grade = value.rank_grade;
            return true;
        }
        public const string ClassName = "InfoInfiniteDungeonPhase";
        public int iidpsn;
        public int phase;
        public int rank_icsn;
        public int rank_grade;
    }
}
