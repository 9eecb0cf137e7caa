/*
 * Holds a reply message made of a code and text, paired changed and current counts for gold, cash,
 * fp and dkey, and six nested data objects for cards, an item, achievements, mail, a guild and a
 * guild member. Load(string) parses text and passes the JObject to Load(JObject). That method
 * reads scalars directly, loads the three map fields in place from an object or an array, and
 * builds the item, guild and guild-member objects through their own Parse. ToJObject writes every
 * field back, Store turns that into text, and CopyFrom either copies into existing nested objects
 * or takes the other message's references. A parse failure in Load(string) also leaves an error
 * code and message on the instance.
 */
using System;
using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Security.Cryptography;


namespace Msg.Mail
{
    [System.Serializable]
    public class AnsAcceptMail : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsAcceptMail";
        public int       msgCode;
        public string    msgStr;
        public int       d_gold;              // 진행 후 사용자 전체의 증감 골드
        public int       c_gold;              // 진행 후 잔여 골드
        public int       d_cash;              // 진행 후 사용자 전체의 증감 캐시
        public int       c_cash;              // 진행 후 잔여 캐시
        public int       d_fp;                // 진행 후 사용자 전체의 증감 우정포인트
        public int       c_fp;                // 진행 후 잔여 우정포인트        
        public Data.CardMap cDataMap;                  // 카드정보
        public Data.Item iData;                 // 아이템 정보
        public int       d_dkey;              // 진행 후 사용자 전체의 증감 열쇠
        public int       c_dkey;              // 진행 후 잔여 열쇠
        public Data.AchieveDataMap aDataMap;        // 업적정보 정보
        public Data.Mail2Map mDataMap;            // 메일정보        
        public Data.Guild gData;            // 길드정보 정보
        public Data.GuildUser guData;           // 길드원정보 정보

        /// <summary>
        /// Clear sets every number to 0 and every reference, including the nested objects, to null.
        /// </summary>
        public AnsAcceptMail()
        {
            Clear();
        }

        /// <summary>
        /// Stores the given nested objects as references, so the message shares them with the
        /// caller.
        /// </summary>
        public AnsAcceptMail(int msgCode, string msgStr, int d_gold, int c_gold, int d_cash, int c_cash, int d_fp, int c_fp, Data.CardMap cDataMap, Data.Item iData, int d_dkey, int c_dkey, Data.AchieveDataMap aDataMap, Data.Mail2Map mDataMap, Data.Guild gData, Data.GuildUser guData)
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
            this.iData = iData;
            this.d_dkey = d_dkey;
            this.c_dkey = c_dkey;
            this.aDataMap = aDataMap;
            this.mDataMap = mDataMap;
            this.gData = gData;
            this.guData = guData;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Like the other static getters, this returns 0 or null for a null message, which lets
        /// callers read a field without checking the message first.
        /// </summary>
        public static int Get_msgCode( AnsAcceptMail value )
        {
            return (value!=null) ? value.msgCode : 0;
        }

        public static string Get_msgStr( AnsAcceptMail value )
        {
            return (value!=null) ? value.msgStr : null;
        }

        public static int Get_d_gold( AnsAcceptMail value )
        {
            return (value!=null) ? value.d_gold : 0;
        }

        public static int Get_c_gold( AnsAcceptMail value )
        {
            return (value!=null) ? value.c_gold : 0;
        }

        public static int Get_d_cash( AnsAcceptMail value )
        {
            return (value!=null) ? value.d_cash : 0;
        }

        public static int Get_c_cash( AnsAcceptMail value )
        {
            return (value!=null) ? value.c_cash : 0;
        }

        public static int Get_d_fp( AnsAcceptMail value )
        {
            return (value!=null) ? value.d_fp : 0;
        }

        public static int Get_c_fp( AnsAcceptMail value )
        {
            return (value!=null) ? value.c_fp : 0;
        }

        public static Data.CardMap Get_cDataMap( AnsAcceptMail value )
        {
            return (value!=null) ? value.cDataMap : null;
        }

        public static Data.Item Get_iData( AnsAcceptMail value )
        {
            return (value!=null) ? value.iData : null;
        }

        public static int Get_d_dkey( AnsAcceptMail value )
        {
            return (value!=null) ? value.d_dkey : 0;
        }

        public static int Get_c_dkey( AnsAcceptMail value )
        {
            return (value!=null) ? value.c_dkey : 0;
        }

        public static Data.AchieveDataMap Get_aDataMap( AnsAcceptMail value )
        {
            return (value!=null) ? value.aDataMap : null;
        }

        public static Data.Mail2Map Get_mDataMap( AnsAcceptMail value )
        {
            return (value!=null) ? value.mDataMap : null;
        }

        public static Data.Guild Get_gData( AnsAcceptMail value )
        {
            return (value!=null) ? value.gData : null;
        }

        public static Data.GuildUser Get_guData( AnsAcceptMail value )
        {
            return (value!=null) ? value.guData : null;
        }

        public static AnsAcceptMail Parse(string jsonText)
        {
            // Only empty text or "null" returns null. Otherwise the instance is returned whatever
            // Load reports, so a parse failure shows up through the msgCode and msgStr that
            // Load(string) sets.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
            AnsAcceptMail p = new AnsAcceptMail();
            p.Load( jsonText );
            return p;
        }

        public static AnsAcceptMail Parse(JObject json)
        {
            if( json == null ) return null;
            AnsAcceptMail p = new AnsAcceptMail();
            p.Load( json );
            return p;
        }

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
            iData = null;
            d_dkey = 0;
            c_dkey = 0;
            aDataMap = null;
            mDataMap = null;
            gData = null;
            guData = null;
        }

        public bool Load(string jsonText)
        {
            // This early exit sets no error code, unlike the parse failure below, so msgCode stays
            // as it was.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            JObject json = null;
            // On a parse exception, msgCode is set to a fixed negative code and msgStr to the
            // COMMON_ERROR_MSG script text formatted with that code, and then the warning is
            // logged. Load(JObject) then gets null and returns false, but the error fields remain
            // on the instance.
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e) { msgCode = -7296; msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new object[] { msgCode }); Debug.LogWarning(e.ToString()); }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            // A null JObject logs a warning and returns false without setting any error code.
            if( json == null ) { Debug.LogWarning("AnsAcceptMail.Load : Cannot load JObject(null)!"); return false; } 
            // Each known key overwrites its field in document order. Keys not present leave their
            // fields as they were, so loading into a used instance mixes old and new values.
            // Unknown keys are skipped.
            foreach (JToken token in json.Children())
            {
                if (token is JProperty)
                {
                    JProperty param = token as JProperty;
                    string key = param.Name;
                    JToken value = param.Value;

                    switch (key)
                    {
                        case "msgCode":
                            msgCode = JsonClassUtil.ToInteger(value);
                            break;
                        case "msgStr":
                            msgStr = JsonClassUtil.ToString(value);
                            break;
                        case "d_gold":
                            d_gold = JsonClassUtil.ToInteger(value);
                            break;
                        case "c_gold":
                            c_gold = JsonClassUtil.ToInteger(value);
                            break;
                        case "d_cash":
                            d_cash = JsonClassUtil.ToInteger(value);
                            break;
                        case "c_cash":
                            c_cash = JsonClassUtil.ToInteger(value);
                            break;
                        case "d_fp":
                            d_fp = JsonClassUtil.ToInteger(value);
                            break;
                        case "c_fp":
                            c_fp = JsonClassUtil.ToInteger(value);
                            break;
                        case "cDataMap":
                            // The map is reused if one already exists and created otherwise, then
                            // filled from either a JSON object or a JSON array. For any other
                            // token, such as a JSON null, the field ends up holding an existing or
                            // new map that this call did not load.
                            if (cDataMap == null) cDataMap = new Data.CardMap();
                            if( value is JObject ) cDataMap.Load(value as JObject);
                            else if( value is JArray ) cDataMap.Load(value as JArray);
                            break;
                        case "iData":
                            // The "value as JObject" cast passes null to Item.Parse when the value
                            // is an array, a string or a JSON null. The previous iData is replaced
                            // by whatever Parse returns.
                            iData = Data.Item.Parse(value as JObject);
                            break;
                        case "d_dkey":
                            d_dkey = JsonClassUtil.ToInteger(value);
                            break;
                        case "c_dkey":
                            c_dkey = JsonClassUtil.ToInteger(value);
                            break;
                        case "aDataMap":
                            // Uses the same in-place pattern as cDataMap, so an existing
                            // AchieveDataMap is loaded again rather than replaced.
                            if (aDataMap == null) aDataMap = new Data.AchieveDataMap();
                            if( value is JObject ) aDataMap.Load(value as JObject);
                            else if( value is JArray ) aDataMap.Load(value as JArray);
                            break;
                        case "mDataMap":
                            // Mail2Map follows the same reuse-or-create rule.
                            if (mDataMap == null) mDataMap = new Data.Mail2Map();
                            if( value is JObject ) mDataMap.Load(value as JObject);
                            else if( value is JArray ) mDataMap.Load(value as JArray);
                            break;
                        case "gData":
                            // Guild and GuildUser are rebuilt through their own Parse each time,
                            // unlike the maps, which are loaded in place.
                            gData = Data.Guild.Parse(value as JObject);
                            break;
                        case "guData":
                            guData = Data.GuildUser.Parse(value as JObject);
                            break;
                    }
                }
            }
            // Returns true once the object has been walked, even if no key matched.
            return true;
        }

        public string Store()
        {
            return Store(Formatting.None);
        }

        public string Store( Formatting formatting )
        {
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }
            return jsonText;
        }

        /// <summary>
        /// Nested objects are written as their Store() strings, not as nested JSON. Any of the
        /// six nested fields that is null is written as a JSON null.
        /// </summary>
        public JObject ToJObject()
        {
            // Any exception while adding fields makes the method return null, and Store then
            // returns null text instead of a partial object.
            JObject json = null;
            try
            {            
                json = new JObject();
                // Scalars are written under the same keys that Load reads, so for msgCode 0 and
                // c_gold 150 the output contains "msgCode":0 and "c_gold":150.
                json.Add("msgCode", msgCode );
                json.Add("msgStr", msgStr );
                json.Add("d_gold", d_gold );
                json.Add("c_gold", c_gold );
                json.Add("d_cash", d_cash );
                json.Add("c_cash", c_cash );
                json.Add("d_fp", d_fp );
                json.Add("c_fp", c_fp );
                json.Add("cDataMap", cDataMap != null ? cDataMap.Store() : null );
                json.Add("iData", iData != null ? iData.Store() : null );
                json.Add("d_dkey", d_dkey );
                json.Add("c_dkey", c_dkey );
                json.Add("aDataMap", aDataMap != null ? aDataMap.Store() : null );
                json.Add("mDataMap", mDataMap != null ? mDataMap.Store() : null );
                json.Add("gData", gData != null ? gData.Store() : null );
                json.Add("guData", guData != null ? guData.Store() : null );
            }
            catch (Exception) { return null; }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is AnsAcceptMail) return this.CopyFrom((AnsAcceptMail)value);
            return false;
        }

        public bool CopyFrom(AnsAcceptMail value)
        {
            // A null source returns false before any field changes. Scalars and msgStr are then
            // copied directly.
            if( value == null ) return false;
            msgCode = value.msgCode;
            msgStr = value.msgStr;
            d_gold = value.d_gold;
            c_gold = value.c_gold;
            d_cash = value.d_cash;
            c_cash = value.c_cash;
            d_fp = value.d_fp;
            c_fp = value.c_fp;
            // The "is" test is false when cDataMap is null, so a null field simply takes the
            // source's reference. A non-null field copies into the existing object only if its
            // type implements IJsonClass; otherwise it too takes the reference.
            if (cDataMap is IJsonClass)
            {
                if (cDataMap == null) cDataMap = new Data.CardMap();
                (cDataMap as IJsonClass).CopyFrom(value.cDataMap);
            }
            else cDataMap = value.cDataMap;
            // The same rule applies to iData: it copies into an existing IJsonClass object, and
            // otherwise shares value.iData.
            if (iData is IJsonClass)
            {
                if (iData == null) iData = new Data.Item();
                (iData as IJsonClass).CopyFrom(value.iData);
            }
            else iData = value.iData;
            d_dkey = value.d_dkey;
            c_dkey = value.c_dkey;
            // The achievement and mail maps follow the same rule, so after the copy they may be
            // the very objects held by value.
            if (aDataMap is IJsonClass)
            {
                if (aDataMap == null) aDataMap = new Data.AchieveDataMap();
                (aDataMap as IJsonClass).CopyFrom(value.aDataMap);
            }
            else aDataMap = value.aDataMap;
            if (mDataMap is IJsonClass)
            {
                if (mDataMap == null) mDataMap = new Data.Mail2Map();
                (mDataMap as IJsonClass).CopyFrom(value.mDataMap);
            }
            else mDataMap = value.mDataMap;
            // Guild and guild-member data follow it too. When references are shared, later changes
            // made through either message are visible in both.
            if (gData is IJsonClass)
            {
                if (gData == null) gData = new Data.Guild();
                (gData as IJsonClass).CopyFrom(value.gData);
            }
            else gData = value.gData;
            if (guData is IJsonClass)
            {
                if (guData == null) guData = new Data.GuildUser();
                (guData as IJsonClass).CopyFrom(value.guData);
            }
            else guData = value.guData;
            // Always true at this point, since a non-null source is the only requirement.
            return true;
        }
    }
}
