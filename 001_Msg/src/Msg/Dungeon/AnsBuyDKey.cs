/*
 * Holds one reply to a dungeon-key purchase and converts it between JSON and fields. Parse builds
 * an instance and hands the text to Load(string), which parses it into a JObject and passes that
 * to Load(JObject). Load(JObject) walks the top-level properties, fills the matching fields and
 * loads the two map fields in place. Store and ToJObject go the other way, writing every field
 * under the same key it is read from. CopyFrom brings another reply's values into this instance,
 * and the static Get_ helpers read single fields even when the reply itself is null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Msg.Dungeon
{
    [System.Serializable]
    public class AnsBuyDKey : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsBuyDKey";
        private static Dictionary<string, int> MemberWidths = null;

        public int msgCode;
        public string msgStr;
        public int d_gold;
        public int c_gold;
        public int d_cash;
        public int c_cash;
        public int c_cnt;
        public int dkey_buycnt;
        public Data.AchieveDataMap aDataMap;
        public Data.Mail2Map mDataMap;

        /// <summary>
        /// Calls Clear so a reply built for loading starts from zeros and null maps. Load never
        /// resets fields, so keys absent from the JSON keep these values.
        /// </summary>
        public AnsBuyDKey() 
        {
            Clear();
        }

        /// <summary>
        /// Stores the arguments as given without calling Clear. The two map references are kept,
        /// not copied, so the caller's maps and this reply share state.
        /// </summary>
        public AnsBuyDKey(int msgCode, string msgStr, int d_gold, int c_gold, int d_cash, int c_cash, int c_cnt, int dkey_buycnt, Data.AchieveDataMap aDataMap, Data.Mail2Map mDataMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.d_gold = d_gold;
            this.c_gold = c_gold;
            this.d_cash = d_cash;
            this.c_cash = c_cash;
            this.c_cnt = c_cnt;
            this.dkey_buycnt = dkey_buycnt;
            this.aDataMap = aDataMap;
            this.mDataMap = mDataMap;
        }

        public string GetClassName()
        {
            return (ClassName);
        }

        /// <summary>
        /// Each Get_ helper returns the field of a non-null reply and the type's default (0 or
        /// null) when the reply itself is null, so callers can read a possibly missing reply
        /// without their own null check.
        /// </summary>
        public static int Get_msgCode(AnsBuyDKey value) { return (value != null ? value.msgCode : 0); }
        public static string Get_msgStr(AnsBuyDKey value) { return (value != null ? value.msgStr : null); }
        public static int Get_d_gold(AnsBuyDKey value) { return (value != null ? value.d_gold : 0); }
        public static int Get_c_gold(AnsBuyDKey value) { return (value != null ? value.c_gold : 0); }
        public static int Get_d_cash(AnsBuyDKey value) { return (value != null ? value.d_cash : 0); }
        public static int Get_c_cash(AnsBuyDKey value) { return (value != null ? value.c_cash : 0); }
        public static int Get_c_cnt(AnsBuyDKey value) { return (value != null ? value.c_cnt : 0); }
        public static int Get_dkey_buycnt(AnsBuyDKey value) { return (value != null ? value.dkey_buycnt : 0); }
        public static Data.AchieveDataMap Get_aDataMap(AnsBuyDKey value) { return (value != null ? value.aDataMap : null); }
        public static Data.Mail2Map Get_mDataMap(AnsBuyDKey value) { return (value != null ? value.mDataMap : null); }

        /// <summary>
        /// Empty text and the literal "null" give a null reply. Any other text yields an instance
        /// even when it is not valid JSON. In that case Load leaves msgCode at -7296 and a
        /// formatted COMMON_ERROR_MSG text in msgStr, so callers must test msgCode rather than
        /// checking the result for null.
        /// </summary>
        public static AnsBuyDKey Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (null);

            AnsBuyDKey newObject = new AnsBuyDKey();
            newObject.Load(jsonText);

            return (newObject);
        }

        /// <summary>
        /// A null JObject gives null; otherwise Load(JObject) fills the fields over the cleared
        /// defaults.
        /// </summary>
        public static AnsBuyDKey Parse(JObject json)
        {
            if (json == null)
                return (null);

            AnsBuyDKey newObject = new AnsBuyDKey();
            newObject.Load(json);

            return (newObject);
        }

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;
            d_gold = 0;
            c_gold = 0;
            d_cash = 0;
            c_cash = 0;
            c_cnt = 0;
            dkey_buycnt = 0;
            aDataMap = null;
            mDataMap = null;
        }

        /// <summary>
        /// Returns false for empty or "null" text without touching any field. When JObject.Parse
        /// throws, the error code and message are written first and json stays null. The final
        /// Load(json) then logs a warning and returns false while the error fields remain set.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return (false);

            JObject json = null;

            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { msgCode });

                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return (Load(json));
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("AnsBuyDKey.Load : Cannot load JObject(null)!");
                return (false);
            }

            // Walks only the direct children of the object. Tokens that are not properties are
            // skipped, and names that match no case fall to default and are ignored, so extra keys
            // from the server change nothing.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if ((jToken is JProperty) == false)
                    continue;

                JProperty jProperty = jToken as JProperty;
                string sName = jProperty.Name;
                JToken jValue = jProperty.Value;

                switch (sName)
                {
                    case "msgCode":
                        msgCode = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "msgStr":
                        msgStr = JsonClassUtil.ToString(jValue);
                        break;
                    case "d_gold":
                        d_gold = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "c_gold":
                        c_gold = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "d_cash":
                        d_cash = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "c_cash":
                        c_cash = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "c_cnt":
                        c_cnt = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "dkey_buycnt":
                        dkey_buycnt = JsonClassUtil.ToInteger(jValue);
                        break;
                    case "aDataMap":
                        // An existing map is reused and loaded into, rather than replaced. The
                        // instance is created before the type check, so a value that is neither an
                        // object nor an array (such as JSON null) still leaves a fresh, unloaded
                        // map instead of null.
                        if (aDataMap == null)
                        {
                            aDataMap = new Data.AchieveDataMap();
                        }

                        if ((jValue is JObject) == true)
                        {
                            aDataMap.Load(jValue as JObject);
                        }
                        else if ((jValue is JArray) == true)
                        {
                            aDataMap.Load(jValue as JArray);
                        }
                        break;
                    case "mDataMap":
                        // Same reuse-or-create rule as aDataMap, applied to the mail map.
                        if (mDataMap == null)
                        {
                            mDataMap = new Data.Mail2Map();
                        }

                        if ((jValue is JObject) == true)
                        {
                            mDataMap.Load(jValue as JObject);
                        }
                        else if ((jValue is JArray) == true)
                        {
                            mDataMap.Load(jValue as JArray);
                        }
                        break;
                    default:
                        break;
                }
            }

            // Returns true as soon as a non-null object has been walked; missing or unreadable
            // keys do not change the result.
            return (true);
        }

        public string Store()
        {
            return (Store(Newtonsoft.Json.Formatting.None));
        }

        /// <summary>
        /// Returns null, not an empty string, when ToJObject fails, so callers must check for null
        /// before sending or logging the text.
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string sResult = null;
            JObject json = ToJObject();
            if (json != null)
            {
                sResult = json.ToString(formatting);
            }

            return (sResult);
        }

        public JObject ToJObject()
        {
            JObject json = null;

            // Any exception inside this block, such as calling Store on a null aDataMap or
            // mDataMap, makes the whole method return null instead of a partial object. A freshly
            // cleared reply therefore cannot be stored until both maps are set.
            try
            {
                json = new JObject();

                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);
                json.Add("d_gold", d_gold);
                json.Add("c_gold", c_gold);
                json.Add("d_cash", d_cash);
                json.Add("c_cash", c_cash);
                json.Add("c_cnt", c_cnt);
                json.Add("dkey_buycnt", dkey_buycnt);
                json.Add("aDataMap", aDataMap.Store());
                json.Add("mDataMap", mDataMap.Store());
            }
            catch
            {
                return (null);
            }

            return (json);
        }

        public bool CopyFrom(System.Object value)
        {
            if (value is AnsBuyDKey)
            {
                return (CopyFrom((AnsBuyDKey)value));
            }

            return (false);
        }

        /// <summary>
        /// Returns false for a null source and leaves this reply unchanged. The scalar fields and
        /// msgStr are plain assignments.
        /// </summary>
        public bool CopyFrom(AnsBuyDKey value)
        {
            if (value == null)
                return false;

            msgCode = value.msgCode;
            msgStr = value.msgStr;
            d_gold = value.d_gold;
            c_gold = value.c_gold;
            d_cash = value.d_cash;
            c_cash = value.c_cash;
            c_cnt = value.c_cnt;
            dkey_buycnt = value.dkey_buycnt;

            // The is test is false for a null field. A reply whose map is still null therefore
            // takes the source's map reference and shares it. Only an existing map that implements
            // IJsonClass has the source's contents copied into it.
            if (aDataMap is IJsonClass)
            {
                if (aDataMap == null)
                {
                    aDataMap = new Data.AchieveDataMap();
                }
                (aDataMap as IJsonClass).CopyFrom(value.aDataMap);
            }
            else
            {
                aDataMap = value.aDataMap;
            }

            // Same rule as aDataMap: share the reference when this map is null, copy in place
            // otherwise.
            if (mDataMap is IJsonClass)
            {
                if (mDataMap == null)
                {
                    mDataMap = new Data.Mail2Map();
                }
                (mDataMap as IJsonClass).CopyFrom(value.mDataMap);
            }
            else
            {
                mDataMap = value.mDataMap;
            }

            return (true);
        }
    };
}
