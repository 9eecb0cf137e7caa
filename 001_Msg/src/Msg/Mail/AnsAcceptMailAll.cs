/*
 * Holds a result code, message text, paired integer counters, twenty numbered integers and four
 * nested map objects, and converts them to and from JSON with Newtonsoft.Json. Input flows through
 * Parse or Load(string), which parses the text into a JObject and passes it to Load(JObject).
 * There each known property name is matched and converted by JsonClassUtil, and maps are created
 * on demand. Output runs the other way: Store formats the JObject that ToJObject builds. Clear,
 * the field constructor, Load, ToJObject and CopyFrom all list the same fields in the same order,
 * so a new field must be added to every one of them.
 */
using Data;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.Mail
{
    [Serializable]
    public class AnsAcceptMailAll : NullCheck, IJsonClass
    {
        #region CLASS_NAME

        /// <summary>
        /// Literal type name returned by GetClassName; it matches the prefix used in the warning
        /// that Load(JObject) logs.
        /// </summary>
        public const string ClassName = "AnsAcceptMailAll";

        public string GetClassName() { return ClassName; }

        #endregion

        /// <summary>
        /// Result code from the payload; Load(string) overwrites it with -7296 when the text is not
        /// valid JSON, and msgStr then holds the formatted COMMON_ERROR_MSG script text.
        /// </summary>
        public int msgCode;
        public string msgStr;
        /// <summary>
        /// The d_ and c_ fields pair up by suffix (gold, cash, fp, dkey); each is read and written
        /// as a plain integer under its own name.
        /// </summary>
        public int d_gold;
        public int c_gold;
        public int d_cash;
        public int c_cash;
        public int d_fp;
        public int c_fp;
        /// <summary>
        /// Nested maps stay null until Load meets their property or a constructor or CopyFrom
        /// supplies one; ToJObject needs all four to be non-null.
        /// </summary>
        public CardMap cDataMap;
        public ItemMap iDataMap;
        /// <summary>
        /// msn1 to msn20 are twenty independent integers, each mapped one to one to a JSON property
        /// of the same name.
        /// </summary>
        public int msn1;
        public int msn2;
        public int msn3;
        public int msn4;
        public int msn5;
        public int msn6;
        public int msn7;
        public int msn8;
        public int msn9;
        public int msn10;
        public int msn11;
        public int msn12;
        public int msn13;
        public int msn14;
        public int msn15;
        public int msn16;
        public int msn17;
        public int msn18;
        public int msn19;
        public int msn20;
        public int d_dkey;
        public int c_dkey;
        public AchieveDataMap aDataMap;
        public Mail2Map mDataMap;

        #region FAST_ACCESS

        /// <summary>
        /// Each Get_ helper reads one field from a possibly null instance, giving 0 for ints and
        /// null for references, so callers can read straight from a Parse result that may be null.
        /// </summary>
        public static int Get_msgCode(AnsAcceptMailAll value) { return (value != null) ? value.msgCode : 0; }
        public static string Get_msgStr(AnsAcceptMailAll value) { return (value != null) ? value.msgStr : null; }
        public static int Get_d_gold(AnsAcceptMailAll value) { return (value != null) ? value.d_gold : 0; }
        public static int Get_c_gold(AnsAcceptMailAll value) { return (value != null) ? value.c_gold : 0; }
        public static int Get_d_cash(AnsAcceptMailAll value) { return (value != null) ? value.d_cash : 0; }
        public static int Get_c_cash(AnsAcceptMailAll value) { return (value != null) ? value.c_cash : 0; }
        public static int Get_d_fp(AnsAcceptMailAll value) { return (value != null) ? value.d_fp : 0; }
        public static int Get_c_fp(AnsAcceptMailAll value) { return (value != null) ? value.c_fp : 0; }
        public static CardMap Get_cDataMap(AnsAcceptMailAll value) { return (value != null) ? value.cDataMap : null; }
        public static ItemMap Get_iDataMap(AnsAcceptMailAll value) { return (value != null) ? value.iDataMap : null; }
        public static int Get_msn1(AnsAcceptMailAll value) { return (value != null) ? value.msn1 : 0; }
        public static int Get_msn2(AnsAcceptMailAll value) { return (value != null) ? value.msn2 : 0; }
        public static int Get_msn3(AnsAcceptMailAll value) { return (value != null) ? value.msn3 : 0; }
        public static int Get_msn4(AnsAcceptMailAll value) { return (value != null) ? value.msn4 : 0; }
        public static int Get_msn5(AnsAcceptMailAll value) { return (value != null) ? value.msn5 : 0; }
        public static int Get_msn6(AnsAcceptMailAll value) { return (value != null) ? value.msn6 : 0; }
        public static int Get_msn7(AnsAcceptMailAll value) { return (value != null) ? value.msn7 : 0; }
        public static int Get_msn8(AnsAcceptMailAll value) { return (value != null) ? value.msn8 : 0; }
        public static int Get_msn9(AnsAcceptMailAll value) { return (value != null) ? value.msn9 : 0; }
        public static int Get_msn10(AnsAcceptMailAll value) { return (value != null) ? value.msn10 : 0; }
        public static int Get_msn11(AnsAcceptMailAll value) { return (value != null) ? value.msn11 : 0; }
        public static int Get_msn12(AnsAcceptMailAll value) { return (value != null) ? value.msn12 : 0; }
        public static int Get_msn13(AnsAcceptMailAll value) { return (value != null) ? value.msn13 : 0; }
        public static int Get_msn14(AnsAcceptMailAll value) { return (value != null) ? value.msn14 : 0; }
        public static int Get_msn15(AnsAcceptMailAll value) { return (value != null) ? value.msn15 : 0; }
        public static int Get_msn16(AnsAcceptMailAll value) { return (value != null) ? value.msn16 : 0; }
        public static int Get_msn17(AnsAcceptMailAll value) { return (value != null) ? value.msn17 : 0; }
        public static int Get_msn18(AnsAcceptMailAll value) { return (value != null) ? value.msn18 : 0; }
        public static int Get_msn19(AnsAcceptMailAll value) { return (value != null) ? value.msn19 : 0; }
        public static int Get_msn20(AnsAcceptMailAll value) { return (value != null) ? value.msn20 : 0; }
        public static int Get_d_dkey(AnsAcceptMailAll value) { return (value != null) ? value.d_dkey : 0; }
        public static int Get_c_dkey(AnsAcceptMailAll value) { return (value != null) ? value.c_dkey : 0; }
        public static AchieveDataMap Get_aDataMap(AnsAcceptMailAll value) { return (value != null) ? value.aDataMap : null; }
        public static Mail2Map Get_mDataMap(AnsAcceptMailAll value) { return (value != null) ? value.mDataMap : null; }

        #endregion
        #region STATIC_METHOD

        public static AnsAcceptMailAll Parse(string jsonText)
        {
            // Empty text and the literal JSON null give no instance at all, while malformed text
            // still gives one.
            if (string.IsNullOrEmpty(jsonText) == true) return null;
            if (jsonText == "null") return null;
            var instance = new AnsAcceptMailAll();
            // Load's result is ignored, so malformed text still returns an instance whose msgCode
            // is -7296; callers must check msgCode, not just null.
            instance.Load(jsonText);
            return instance;
        }

        public static AnsAcceptMailAll Parse(JObject json)
        {
            // A null JObject yields null; otherwise a fresh, cleared instance is filled from it.
            if (json == null) return null;
            var instance = new AnsAcceptMailAll();
            instance.Load(json);
            return instance;
        }

        #endregion

        #region CONSTRUCTOR
        public AnsAcceptMailAll()
        {
            // Starts from zeros and null maps, so after Parse every property absent from the JSON
            // reads as 0 or null.
            Clear();
        }

        /// <summary>
        /// Assigns every field directly without calling Clear; map arguments are stored by
        /// reference, so the caller and this instance share them.
        /// </summary>
        public AnsAcceptMailAll(int msgCode, string msgStr, int d_gold, int c_gold, int d_cash, int c_cash, int d_fp, int c_fp, CardMap cDataMap, ItemMap iDataMap, int msn1, int msn2, int msn3, int msn4, int msn5, int msn6, int msn7, int msn8, int msn9, int msn10, int msn11, int msn12, int msn13, int msn14, int msn15, int msn16, int msn17, int msn18, int msn19, int msn20, int d_dkey, int c_dkey, AchieveDataMap aDataMap, Mail2Map mDataMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.d_gold = d_gold;
            this.c_gold = c_gold;
            this.d_cash = d_cash;
            this.c_cash = c_cash;
            this.d_fp = d_fp;
            this.c_fp = c_fp;
            this.cDataMap = cDataMap;
            this.iDataMap = iDataMap;
            this.msn1 = msn1;
            this.msn2 = msn2;
            this.msn3 = msn3;
            this.msn4 = msn4;
            this.msn5 = msn5;
            this.msn6 = msn6;
            this.msn7 = msn7;
            this.msn8 = msn8;
            this.msn9 = msn9;
            this.msn10 = msn10;
            this.msn11 = msn11;
            this.msn12 = msn12;
            this.msn13 = msn13;
            this.msn14 = msn14;
            this.msn15 = msn15;
            this.msn16 = msn16;
            this.msn17 = msn17;
            this.msn18 = msn18;
            this.msn19 = msn19;
            this.msn20 = msn20;
            this.d_dkey = d_dkey;
            this.c_dkey = c_dkey;
            this.aDataMap = aDataMap;
            this.mDataMap = mDataMap;
        }
        #endregion

        /// <summary>
        /// Maps are set to null rather than emptied, so Store right after Clear returns null until
        /// the maps are loaded or assigned again.
        /// </summary>
        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            d_gold = 0;
            c_gold = 0;
            d_cash = 0;
            c_cash = 0;
            d_fp = 0;
            c_fp = 0;
            cDataMap = null;
            iDataMap = null;
            msn1 = 0;
            msn2 = 0;
            msn3 = 0;
            msn4 = 0;
            msn5 = 0;
            msn6 = 0;
            msn7 = 0;
            msn8 = 0;
            msn9 = 0;
            msn10 = 0;
            msn11 = 0;
            msn12 = 0;
            msn13 = 0;
            msn14 = 0;
            msn15 = 0;
            msn16 = 0;
            msn17 = 0;
            msn18 = 0;
            msn19 = 0;
            msn20 = 0;
            d_dkey = 0;
            c_dkey = 0;
            aDataMap = null;
            mDataMap = null;
        }
        #region LOAD_N_STORE

        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) == true) return false;
            if (jsonText == "null") return false;

            JObject json = null;
            try
            {
                // When parsing throws, json stays null, so the Load(json) call below logs a
                // warning and returns false while keeping the error code and message set in the
                // catch.
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception ex)
            {
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                Debug.LogWarning(ex.ToString());
            }
            return Load(json);
        }

        /// <summary>
        /// Fields are only overwritten, never reset, so loading into a used instance merges: a
        /// property missing from json keeps its previous value unless Clear was called first.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsAcceptMailAll.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks the object's children in document order, matching each by exact,
            // case-sensitive name; unknown names fall through the switch and are skipped.
            for (var propertyJson = json.First; propertyJson != null; propertyJson = propertyJson.Next)
            {
                // The type test guards the cast below, so a child that is not a JProperty is
                // passed over.
                if (propertyJson is JProperty)
                {
                    var jproperty = (propertyJson as JProperty);
                    var name = jproperty.Name;
                    var value = jproperty.Value;

                    switch (name)
                    {
                        case "msgCode": msgCode = JsonClassUtil.ToInteger(value); break;
                        case "msgStr": msgStr = JsonClassUtil.ToString(value); break;
                        case "d_gold": d_gold = JsonClassUtil.ToInteger(value); break;
                        case "c_gold": c_gold = JsonClassUtil.ToInteger(value); break;
                        case "d_cash": d_cash = JsonClassUtil.ToInteger(value); break;
                        case "c_cash": c_cash = JsonClassUtil.ToInteger(value); break;
                        case "d_fp": d_fp = JsonClassUtil.ToInteger(value); break;
                        case "c_fp": c_fp = JsonClassUtil.ToInteger(value); break;
                        // A missing map is created first, then filled from an object or an array;
                        // any other token kind, such as JSON null, leaves a newly created empty
                        // map instead of null. An existing map is reused and handed to its own
                        // Load.
                        case "cDataMap":
                            if (cDataMap == null) cDataMap = new CardMap();
                            if (value is JObject) cDataMap.Load(value as JObject);
                            else if (value is JArray) cDataMap.Load(value as JArray);
                            break;
                        case "iDataMap":
                            if (iDataMap == null) iDataMap = new ItemMap();
                            if (value is JObject) iDataMap.Load(value as JObject);
                            else if (value is JArray) iDataMap.Load(value as JArray);
                            break;
                        case "msn1": msn1 = JsonClassUtil.ToInteger(value); break;
                        case "msn2": msn2 = JsonClassUtil.ToInteger(value); break;
                        case "msn3": msn3 = JsonClassUtil.ToInteger(value); break;
                        case "msn4": msn4 = JsonClassUtil.ToInteger(value); break;
                        case "msn5": msn5 = JsonClassUtil.ToInteger(value); break;
                        case "msn6": msn6 = JsonClassUtil.ToInteger(value); break;
                        case "msn7": msn7 = JsonClassUtil.ToInteger(value); break;
                        case "msn8": msn8 = JsonClassUtil.ToInteger(value); break;
                        case "msn9": msn9 = JsonClassUtil.ToInteger(value); break;
                        case "msn10": msn10 = JsonClassUtil.ToInteger(value); break;
                        case "msn11": msn11 = JsonClassUtil.ToInteger(value); break;
                        case "msn12": msn12 = JsonClassUtil.ToInteger(value); break;
                        case "msn13": msn13 = JsonClassUtil.ToInteger(value); break;
                        case "msn14": msn14 = JsonClassUtil.ToInteger(value); break;
                        case "msn15": msn15 = JsonClassUtil.ToInteger(value); break;
                        case "msn16": msn16 = JsonClassUtil.ToInteger(value); break;
                        case "msn17": msn17 = JsonClassUtil.ToInteger(value); break;
                        case "msn18": msn18 = JsonClassUtil.ToInteger(value); break;
                        case "msn19": msn19 = JsonClassUtil.ToInteger(value); break;
                        case "msn20": msn20 = JsonClassUtil.ToInteger(value); break;
                        case "d_dkey": d_dkey = JsonClassUtil.ToInteger(value); break;
                        case "c_dkey": c_dkey = JsonClassUtil.ToInteger(value); break;
                        case "aDataMap":
                            if (aDataMap == null) aDataMap = new AchieveDataMap();
                            if (value is JObject) aDataMap.Load(value as JObject);
                            else if (value is JArray) aDataMap.Load(value as JArray);
                            break;
                        case "mDataMap":
                            if (mDataMap == null) mDataMap = new Mail2Map();
                            if (value is JObject) mDataMap.Load(value as JObject);
                            else if (value is JArray) mDataMap.Load(value as JArray);
                            break;
                    }
                }
            }
            // Returns true whenever json is non-null, even if no property matched.
            return true;
        }

        public string Store()
        {
            // Formatting.None gives compact single-line JSON.
            return Store(Formatting.None);
        }

        /// <summary>
        /// Returns null when ToJObject fails, otherwise the JObject text in the requested
        /// formatting, for example Formatting.Indented for readable output.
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

        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                // Adds each field under its own name in declaration order; each map is added as
                // the value returned by its own Store call.
                json = new JObject();
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("d_gold", d_gold);
                json.Add("c_gold", c_gold);
                json.Add("d_cash", d_cash);
                json.Add("c_cash", c_cash);
                json.Add("d_fp", d_fp);
                json.Add("c_fp", c_fp);
                // If this map or any later one is null, calling Store on it throws, and the catch
                // below drops the partly built object.
                json.Add("cDataMap", cDataMap.Store());
                json.Add("iDataMap", iDataMap.Store());
                json.Add("msn1", msn1);
                json.Add("msn2", msn2);
                json.Add("msn3", msn3);
                json.Add("msn4", msn4);
                json.Add("msn5", msn5);
                json.Add("msn6", msn6);
                json.Add("msn7", msn7);
                json.Add("msn8", msn8);
                json.Add("msn9", msn9);
                json.Add("msn10", msn10);
                json.Add("msn11", msn11);
                json.Add("msn12", msn12);
                json.Add("msn13", msn13);
                json.Add("msn14", msn14);
                json.Add("msn15", msn15);
                json.Add("msn16", msn16);
                json.Add("msn17", msn17);
                json.Add("msn18", msn18);
                json.Add("msn19", msn19);
                json.Add("msn20", msn20);
                json.Add("d_dkey", d_dkey);
                json.Add("c_dkey", c_dkey);
                json.Add("aDataMap", aDataMap.Store());
                json.Add("mDataMap", mDataMap.Store());
            }
            catch
            {
                // Any failure while building gives null, which Store turns into a null string.
                return null;
            }

            return json;
        }
        #endregion

        #region COPY_N_CLONE

        public bool CopyFrom(object value)
        {
            // A non-matching type or null fails the is-test and returns false, leaving this
            // instance unchanged.
            if (value is AnsAcceptMailAll)
            {
                return CopyFrom((AnsAcceptMailAll)value);
            }
            return false;
        }

        public bool CopyFrom(AnsAcceptMailAll value)
        {
            // Scalars are copied by value and msgStr by reference; only a null source returns
            // false.
            if (value == null) return false;
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            d_gold = value.d_gold;
            c_gold = value.c_gold;
            d_cash = value.d_cash;
            c_cash = value.c_cash;
            d_fp = value.d_fp;
            c_fp = value.c_fp;
            // The is-test is false whenever this map is null, so in that case the source's map
            // reference is assigned and both instances share one map. A content copy happens only
            // when this instance already holds a map that implements IJsonClass.
            if (cDataMap is IJsonClass)
            {
                if (cDataMap == null) cDataMap = new CardMap();
                (cDataMap as IJsonClass).CopyFrom(value.cDataMap);
            }
            else cDataMap = value.cDataMap;
            // Same rule as cDataMap: null here means the source's ItemMap is shared by reference.
            if (iDataMap is IJsonClass)
            {
                if (iDataMap == null) iDataMap = new ItemMap();
                (iDataMap as IJsonClass).CopyFrom(value.iDataMap);
            }
            else iDataMap = value.iDataMap;
            msn1 = value.msn1;
            msn2 = value.msn2;
            msn3 = value.msn3;
            msn4 = value.msn4;
            msn5 = value.msn5;
            msn6 = value.msn6;
            msn7 = value.msn7;
            msn8 = value.msn8;
            msn9 = value.msn9;
            msn10 = value.msn10;
            msn11 = value.msn11;
            msn12 = value.msn12;
            msn13 = value.msn13;
            msn14 = value.msn14;
            msn15 = value.msn15;
            msn16 = value.msn16;
            msn17 = value.msn17;
            msn18 = value.msn18;
            msn19 = value.msn19;
            msn20 = value.msn20;
            d_dkey = value.d_dkey;
            c_dkey = value.c_dkey;
            // Same rule again for the achievement map: a null map takes the source reference, and
            // an existing IJsonClass map receives a content copy.
            if (aDataMap is IJsonClass)
            {
                if (aDataMap == null) aDataMap = new AchieveDataMap();
                (aDataMap as IJsonClass).CopyFrom(value.aDataMap);
            }
            else aDataMap = value.aDataMap;
            // Same rule for the mail map; after this step every field has been taken from value,
            // so true is returned.
            if (mDataMap is IJsonClass)
            {
                if (mDataMap == null) mDataMap = new Mail2Map();
                (mDataMap as IJsonClass).CopyFrom(value.mDataMap);
            }
            else mDataMap = value.mDataMap;
            return true;
        }
        #endregion
    }
}
