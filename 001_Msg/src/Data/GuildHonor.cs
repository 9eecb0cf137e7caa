/*
 * Holds one flat record keyed by igbsn, with three numbered groups of fields, plus a map of such
 * records, and converts both to and from JSON through Newtonsoft's JObject and JArray types. Text
 * enters through Parse or Load, which walk the object's properties, assign each known name to the
 * field of the same name and leave unknown names alone. ToJObject and Store write every field back
 * under the same names, so Load can read Store's output field by field. GuildHonorMap applies this
 * to each element: it keys every parsed record by igbsn, merges other maps through the record's
 * CopyFrom and serializes as a JSON array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;
namespace Data
{
    /// <summary>
    /// Marked [Serializable] so that serializers which honour the attribute can handle its public
    /// fields. The 25 fields are one key (igbsn), three gsn/title pairs and three groups of six
    /// ints, each group told apart by the suffix 1, 2 or 3. In all there are 22 ints and 3 strings.
    /// </summary>
    [Serializable]
    public class GuildHonor : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Fixed name returned by GetClassName; it is the same for every instance.
        /// </summary>
        public const string ClassName = "GuildHonor";
        /// <summary>
        /// Primary key. GetPK1 returns it and GuildHonorMap files each record under it, so one map
        /// holds at most one record per igbsn.
        /// </summary>
        public int igbsn;
        public int gsn1;
        public string title1;
        public int gsn2;
        public string title2;
        public int gsn3;
        public string title3;
        /// <summary>
        /// Load, ToJObject, Clear and CopyFrom each handle every field by its own name, so a field
        /// added here has to be added to all four, and to the full constructor.
        /// </summary>
        public int igefsn1;
        public int igefcsn1;
        public int igebsn1;
        public int igebcsn1;
        public int igessn1;
        public int igescsn1;
        public int igefsn2;
        public int igefcsn2;
        public int igebsn2;
        public int igebcsn2;
        public int igessn2;
        public int igescsn2;
        public int igefsn3;
        public int igefcsn3;
        public int igebsn3;
        public int igebcsn3;
        public int igessn3;
        public int igescsn3;

        /// <summary>
        /// Calls Clear so a new record holds the same 0 and null values that Clear produces. Parse
        /// relies on this, because fields missing from the JSON keep those values.
        /// </summary>
        public GuildHonor()
        {
            Clear();
        }

        /// <summary>
        /// Assigns every argument to the field of the same name, with no checks, and stores strings
        /// as given, null included. Parameters follow the field declarations and most are ints, so
        /// callers must keep that order exactly.
        /// </summary>
        public GuildHonor(int igbsn, int gsn1, string title1, int gsn2, string title2, int gsn3, string title3, int igefsn1, int igefcsn1, int igebsn1, int igebcsn1, int igessn1, int igescsn1, int igefsn2, int igefcsn2, int igebsn2, int igebcsn2, int igessn2, int igescsn2, int igefsn3, int igefcsn3, int igebsn3, int igebcsn3, int igessn3, int igescsn3)
        {
            this.igbsn = igbsn;
            this.gsn1 = gsn1;
            this.title1 = title1;
            this.gsn2 = gsn2;
            this.title2 = title2;
            this.gsn3 = gsn3;
            this.title3 = title3;
            this.igefsn1 = igefsn1;
            this.igefcsn1 = igefcsn1;
            this.igebsn1 = igebsn1;
            this.igebcsn1 = igebcsn1;
            this.igessn1 = igessn1;
            this.igescsn1 = igescsn1;
            this.igefsn2 = igefsn2;
            this.igefcsn2 = igefcsn2;
            this.igebsn2 = igebsn2;
            this.igebcsn2 = igebcsn2;
            this.igessn2 = igessn2;
            this.igescsn2 = igescsn2;
            this.igefsn3 = igefsn3;
            this.igefcsn3 = igefcsn3;
            this.igebsn3 = igebsn3;
            this.igebcsn3 = igebcsn3;
            this.igessn3 = igessn3;
            this.igescsn3 = igescsn3;
        }

        /// <summary>
        /// Returns the ClassName constant.
        /// </summary>
        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Null-tolerant reader. A null record yields 0, so a missing record reads the same as a
        /// cleared one and callers need no separate null check.
        /// </summary>
        public static int Get_igbsn(GuildHonor value)
        {
            return value != null ? value.igbsn : 0;
        }

        public static int Get_gsn1(GuildHonor value)
        {
            return value != null ? value.gsn1 : 0;
        }

        /// <summary>
        /// The string readers return null for a null record, which matches the null that Clear
        /// leaves in the title fields.
        /// </summary>
        public static string Get_title1(GuildHonor value)
        {
            return value != null ? value.title1 : null;
        }

        public static int Get_gsn2(GuildHonor value)
        {
            return value != null ? value.gsn2 : 0;
        }

        public static string Get_title2(GuildHonor value)
        {
            return value != null ? value.title2 : null;
        }

        public static int Get_gsn3(GuildHonor value)
        {
            return value != null ? value.gsn3 : 0;
        }

        public static string Get_title3(GuildHonor value)
        {
            return value != null ? value.title3 : null;
        }

        /// <summary>
        /// The remaining readers follow the same pattern for each numbered group: they return the
        /// field's value, or 0 when the record is null.
        /// </summary>
        public static int Get_igefsn1(GuildHonor value)
        {
            return value != null ? value.igefsn1 : 0;
        }

        public static int Get_igefcsn1(GuildHonor value)
        {
            return value != null ? value.igefcsn1 : 0;
        }

        public static int Get_igebsn1(GuildHonor value)
        {
            return value != null ? value.igebsn1 : 0;
        }

        public static int Get_igebcsn1(GuildHonor value)
        {
            return value != null ? value.igebcsn1 : 0;
        }

        public static int Get_igessn1(GuildHonor value)
        {
            return value != null ? value.igessn1 : 0;
        }

        public static int Get_igescsn1(GuildHonor value)
        {
            return value != null ? value.igescsn1 : 0;
        }

        public static int Get_igefsn2(GuildHonor value)
        {
            return value != null ? value.igefsn2 : 0;
        }

        public static int Get_igefcsn2(GuildHonor value)
        {
            return value != null ? value.igefcsn2 : 0;
        }

        public static int Get_igebsn2(GuildHonor value)
        {
            return value != null ? value.igebsn2 : 0;
        }

        public static int Get_igebcsn2(GuildHonor value)
        {
            return value != null ? value.igebcsn2 : 0;
        }

        public static int Get_igessn2(GuildHonor value)
        {
            return value != null ? value.igessn2 : 0;
        }

        public static int Get_igescsn2(GuildHonor value)
        {
            return value != null ? value.igescsn2 : 0;
        }

        public static int Get_igefsn3(GuildHonor value)
        {
            return value != null ? value.igefsn3 : 0;
        }

        public static int Get_igefcsn3(GuildHonor value)
        {
            return value != null ? value.igefcsn3 : 0;
        }

        public static int Get_igebsn3(GuildHonor value)
        {
            return value != null ? value.igebsn3 : 0;
        }

        public static int Get_igebcsn3(GuildHonor value)
        {
            return value != null ? value.igebcsn3 : 0;
        }

        public static int Get_igessn3(GuildHonor value)
        {
            return value != null ? value.igessn3 : 0;
        }

        public static int Get_igescsn3(GuildHonor value)
        {
            return value != null ? value.igescsn3 : 0;
        }

        /// <summary>
        /// Returns null only for an empty string or the literal text "null". Any other input yields
        /// a new record even when Load fails. For malformed text such as "{bad", Load logs two
        /// warnings and returns false, which is ignored here, so the caller gets a record with
        /// igbsn 0 and every other field cleared.
        /// </summary>
        public static GuildHonor Parse(string jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;
            GuildHonor guildhonor = new GuildHonor();
            guildhonor.Load(jsonText);
            return guildhonor;
        }

        /// <summary>
        /// Null gives null. Otherwise a fresh, cleared record is filled from json, so keys absent
        /// from json stay 0 or null. Load's return value is not checked.
        /// </summary>
        public static GuildHonor Parse(JObject json)
        {
            if (json == null)
                return null;
            GuildHonor guildhonor = new GuildHonor();
            guildhonor.Load(json);
            return guildhonor;
        }

        /// <summary>
        /// Resets every field to 0 or null. Load does not call it, so to reuse a record for new
        /// JSON, call Clear first; otherwise fields the new JSON lacks keep their old values.
        /// </summary>
        public void Clear()
        {
            this.igbsn = 0;
            this.gsn1 = 0;
            this.title1 = null;
            this.gsn2 = 0;
            this.title2 = null;
            this.gsn3 = 0;
            this.title3 = null;
            this.igefsn1 = 0;
            this.igefcsn1 = 0;
            this.igebsn1 = 0;
            this.igebcsn1 = 0;
            this.igessn1 = 0;
            this.igescsn1 = 0;
            this.igefsn2 = 0;
            this.igefcsn2 = 0;
            this.igebsn2 = 0;
            this.igebcsn2 = 0;
            this.igessn2 = 0;
            this.igescsn2 = 0;
            this.igefsn3 = 0;
            this.igefcsn3 = 0;
            this.igebsn3 = 0;
            this.igebcsn3 = 0;
            this.igessn3 = 0;
            this.igescsn3 = 0;
        }

        /// <summary>
        /// Supplies the key for keyed collections; it is the same igbsn that GuildHonorMap uses.
        /// </summary>
        public int GetPK1()
        {
            return this.igbsn;
        }

        /// <summary>
        /// On a parse error the exception text is logged and jObject stays null. Load(JObject) then
        /// logs its own warning and returns false, leaving the record unchanged.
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
        /// Walks the object's children from First through Next and assigns each recognised property
        /// to its field. Matching is by exact, case-sensitive name, unknown names are skipped, and
        /// fields with no property keep their current values. Ints go through
        /// JsonClassUtil.ToInteger and strings through JsonClassUtil.ToString. Returns false only
        /// for null json and true otherwise, whatever the property values were.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("GuildHonor.Load : Cannot load JObject(null)!");
                return false;
            }
            JToken jToken = json.First;
            while (jToken != null)
            {
                // Only JProperty children carry a name and a value, so anything else is passed
                // over.
                if (jToken is JProperty)
                {
                    JProperty jProperty = jToken as JProperty;
                    string name = jProperty.Name;
                    JToken jToken2 = jProperty.Value;
                    // Case labels must spell the same names that ToJObject writes, or a Store
                    // followed by a Load drops that field.
                    switch (name)
                    {
                        case "igbsn":
                        {
                            this.igbsn = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "gsn1":
                        {
                            this.gsn1 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "title1":
                        {
                            this.title1 = JsonClassUtil.ToString(jToken2);
                            break;
                        }
                        case "gsn2":
                        {
                            this.gsn2 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "title2":
                        {
                            this.title2 = JsonClassUtil.ToString(jToken2);
                            break;
                        }
                        case "gsn3":
                        {
                            this.gsn3 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "title3":
                        {
                            this.title3 = JsonClassUtil.ToString(jToken2);
                            break;
                        }
                        case "igefsn1":
                        {
                            this.igefsn1 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igefcsn1":
                        {
                            this.igefcsn1 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igebsn1":
                        {
                            this.igebsn1 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igebcsn1":
                        {
                            this.igebcsn1 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igessn1":
                        {
                            this.igessn1 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igescsn1":
                        {
                            this.igescsn1 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igefsn2":
                        {
                            this.igefsn2 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igefcsn2":
                        {
                            this.igefcsn2 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igebsn2":
                        {
                            this.igebsn2 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igebcsn2":
                        {
                            this.igebcsn2 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igessn2":
                        {
                            this.igessn2 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igescsn2":
                        {
                            this.igescsn2 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igefsn3":
                        {
                            this.igefsn3 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igefcsn3":
                        {
                            this.igefcsn3 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igebsn3":
                        {
                            this.igebsn3 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igebcsn3":
                        {
                            this.igebcsn3 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igessn3":
                        {
                            this.igessn3 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                        case "igescsn3":
                        {
                            this.igescsn3 = JsonClassUtil.ToInteger(jToken2);
                            break;
                        }
                    }
                }
                // Moves to the next sibling. The loop ends when Next returns null after the last
                // property.
                jToken = jToken.Next;
            }
            return true;
        }

        /// <summary>
        /// Compact output, with no indentation or line breaks.
        /// </summary>
        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null only when ToJObject returned null. The formatting argument picks the
        /// layout, for example Formatting.Indented for readable output.
        /// </summary>
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject jObject = ToJObject();
            if (jObject != null)
                jsonText = jObject.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// Writes all 25 fields under the names that Load reads. Any exception while building
        /// discards the partly filled object and returns null rather than an incomplete one.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jObject = null;
            try
            {
                jObject = new JObject();
                jObject.Add("igbsn", igbsn);
                jObject.Add("gsn1", gsn1);
                jObject.Add("title1", title1);
                jObject.Add("gsn2", gsn2);
                jObject.Add("title2", title2);
                jObject.Add("gsn3", gsn3);
                jObject.Add("title3", title3);
                jObject.Add("igefsn1", igefsn1);
                jObject.Add("igefcsn1", igefcsn1);
                jObject.Add("igebsn1", igebsn1);
                jObject.Add("igebcsn1", igebcsn1);
                jObject.Add("igessn1", igessn1);
                jObject.Add("igescsn1", igescsn1);
                jObject.Add("igefsn2", igefsn2);
                jObject.Add("igefcsn2", igefcsn2);
                jObject.Add("igebsn2", igebsn2);
                jObject.Add("igebcsn2", igebcsn2);
                jObject.Add("igessn2", igessn2);
                jObject.Add("igescsn2", igescsn2);
                jObject.Add("igefsn3", igefsn3);
                jObject.Add("igefcsn3", igefcsn3);
                jObject.Add("igebsn3", igebsn3);
                jObject.Add("igebcsn3", igebcsn3);
                jObject.Add("igessn3", igessn3);
                jObject.Add("igescsn3", igescsn3);
            }
            catch
            {
                return null;
            }
            return jObject;
        }

        /// <summary>
        /// Accepts any object. Null, or anything that is not a GuildHonor, returns false and leaves
        /// this record untouched.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is GuildHonor)
                return CopyFrom((GuildHonor)value);
            return false;
        }

        /// <summary>
        /// Overwrites every field, the key igbsn included. A record that sits in a map and copies a
        /// record with another igbsn stays filed under its old key. Strings are copied by
        /// reference. Returns false only for null.
        /// </summary>
        public bool CopyFrom(GuildHonor value)
        {
            if (value == null)
                return false;
            this.igbsn = value.igbsn;
            this.gsn1 = value.gsn1;
            this.title1 = value.title1;
            this.gsn2 = value.gsn2;
            this.title2 = value.title2;
            this.gsn3 = value.gsn3;
            this.title3 = value.title3;
            this.igefsn1 = value.igefsn1;
            this.igefcsn1 = value.igefcsn1;
            this.igebsn1 = value.igebsn1;
            this.igebcsn1 = value.igebcsn1;
            this.igessn1 = value.igessn1;
            this.igescsn1 = value.igescsn1;
            this.igefsn2 = value.igefsn2;
            this.igefcsn2 = value.igefcsn2;
            this.igebsn2 = value.igebsn2;
            this.igebcsn2 = value.igebcsn2;
            this.igessn2 = value.igessn2;
            this.igescsn2 = value.igescsn2;
            this.igefsn3 = value.igefsn3;
            this.igefcsn3 = value.igefcsn3;
            this.igebsn3 = value.igebsn3;
            this.igebcsn3 = value.igebcsn3;
            this.igessn3 = value.igessn3;
            this.igescsn3 = value.igescsn3;
            return true;
        }
    }

    /// <summary>
    /// Dictionary of GuildHonor records keyed by igbsn. Every loading path takes the key from the
    /// record itself, never from the JSON structure.
    /// </summary>
    public class GuildHonorMap : SafeDictionary<int, GuildHonor>, IJsonClassMap, IJsonClassMap<GuildHonor>
    {
        public GuildHonorMap()
        {
        }

        /// <summary>
        /// Accepts either a JSON array of records or an object whose property values are records.
        /// Malformed text, or a scalar such as 42, ends in false with nothing logged.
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
        /// Each element goes through GuildHonor.Parse, and elements that are not objects become
        /// null through the as-cast and are skipped. A later record with the same igbsn overwrites
        /// an earlier one. For example, [{"igbsn":5,"gsn1":1},{"igbsn":5,"gsn1":2}] leaves one
        /// entry at key 5 with gsn1 equal to 2. An element with no igbsn is filed under 0. If an
        /// element throws, the records stored so far remain and the result is false.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken jToken in jArray)
                {
                    GuildHonor guildhonor = GuildHonor.Parse(jToken as JObject);
                    // Uses the bool conversion that GuildHonor gets from its NullCheck base to
                    // decide whether to keep the parsed record.
                    if (guildhonor)
                        this[guildhonor.igbsn] = guildhonor;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The outer object's property names are ignored. For example, {"a":{"igbsn":7}} stores a
        /// record under key 7, not under "a". If an exception stops the loop, the records already
        /// stored stay and the method returns false.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty jProperty in jObject.Values<JProperty>())
                {
                    JToken jToken = jProperty.Value;
                    GuildHonor guildhonor = GuildHonor.Parse(jToken as JObject);
                    if (guildhonor)
                        this[guildhonor.igbsn] = guildhonor;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Merges rather than replaces. Keys found only in this map stay, keys found in both are
        /// updated in place through GuildHonor.CopyFrom, and keys found only in map receive map's
        /// own instance, which both maps then share. Null values in the source are skipped, and a
        /// null map returns false.
        /// </summary>
        public bool CopyFrom(GuildHonorMap map)
        {
            if (map == null)
                return false;
            foreach (GuildHonor value in map.Values)
            {
                if (value == null)
                    continue;
                // A null result is read as no record under that key yet.
                GuildHonor guildhonor = this[value.igbsn];
                if (guildhonor == null)
                    this[value.igbsn] = value;
                else
                    guildhonor.CopyFrom(value);
            }
            return true;
        }

        /// <summary>
        /// Compact JSON array of all records.
        /// </summary>
        public string Store()
        {
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null only if ToJArray returned null. The parameter chooses compact or indented
        /// text.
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
        /// Builds a fresh array on each call from the values the base class returns, so editing the
        /// array does not change the map or its records.
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            // Each element is added as a nested object from ToJObject.
            foreach (GuildHonor guildhonor in ToValueArray())
                jArray.Add(guildhonor.ToJObject());
            return jArray;
        }

        /// <summary>
        /// Reports only the count, for example "GuildHonor[2]" for a map holding two records.
        /// </summary>
        public override string ToString()
        {
            return String.Format("GuildHonor[{0}]", Count);
        }

        /// <summary>
        /// Explicit interface member that forwards to the inherited ToValueArray, so the map can be
        /// used through IJsonClassMap&lt;GuildHonor&gt;.
        /// </summary>
        GuildHonor[] IJsonClassMap<GuildHonor>.ToValueArray()
        {
            return ToValueArray();
        }
    }
}
