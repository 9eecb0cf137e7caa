using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

using Data;

// 던전 초기화를 했을 시 돌아오는 값
// ⑦	Ans

namespace Msg.Dungeon
{
    /// <summary>
    /// Reply to a dungeon reset. The same fields serve every mode in the comment below, though the
    /// skin-plus-deck mode sends no is_chest_open or iDataMap.
    /// </summary>
    [Serializable]
    public class AnsResetDungeon : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsResetDungeon";

        /*
         * 기본 스킨 모드일때 
         * msgCode : 0 
         * msgStr : “NoError"
         * d_gold : 던전 변경후 보유금 (int)
         * d_boost_gold : 던전 변경 후 증폭보유금 (int)
         * c_gold : 던전 변경에 사용한 금
         * d_cash : 던전 변경후 보유캐쉬
         * c_cash : 던전 변경에 사용한 캐쉬
         * is_chest_open : 던전에 던전의보가 있는지 체크
         * cDataMap : { 변경으로 획득한 카드 정보 (열수있는 보물상자 타입) (JSon 형식 cDataMap 참조) }
         * iDataMap : { 변경으로 획득한 아이템 정보 (열수있는 보물상자 타입 ) (JSon 형식 iDataMap 참조) }
         * aDataMap : { 변경으로 완료한 업적 정보  (JSon 형식 aDataMap 참조) }
         * mDataMap : { 발생 우편 정보 } 
         * */
        /*
         * 스킨모드 일때 
         * msgCode : 0 
         * msgStr : “NoError"
         * d_gold : 던전 변경후 보유금 (int)
         * d_boost_gold : 던전 변경 후 증폭보유금 (int)
         * c_gold : 던전 변경에 사용한 금
         * d_cash : 던전 변경후 보유캐쉬
         * c_cash : 던전 변경에 사용한 캐쉬
         * is_chest_open : 던전에 던전의보가 있는지 체크
         * cDataMap : { 변경으로 획득한 카드 정보 (열수있는 보물상자 타입) (JSon 형식 cDataMap 참조) }
         * iDataMap : { 변경으로 획득한 아이템 정보 (열수있는 보물상자 타입 ) (JSon 형식 iDataMap 참조) }
         * aDataMap : { 변경으로 완료한 업적 정보  (JSon 형식 aDataMap 참조) }
         * mDataMap : { 발생 우편 정보 } 
         * */
        /*
         * 스킨 + 대표덱 모드일때 
         * msgCode : 0 
         * msgStr : “NoError"
         * d_gold : 던전 변경후 보유금 (int)
         * d_boost_gold : 던전 변경 후 증폭보유금 (int)
         * c_gold : 던전 변경에 사용한 금
         * d_cash : 던전 변경후 보유캐쉬
         * c_cash : 던전 변경에 사용한 캐쉬
         * cDataMap : { 변경으로 획득한 카드 정보 (열수있는 보물상자 타입) (JSon 형식 cDataMap 참조) }
         * aDataMap : { 변경으로 완료한 업적 정보  (JSon 형식 aDataMap 참조) }
         * mDataMap : { 발생 우편 정보 }
         * */

        public Int32 msgCode;
        public String msgStr;

        /// <summary>
        /// Gold held after the reset. c_gold is the gold spent, and d_cash and c_cash are the same
        /// pair for cash.
        /// </summary>
        public Int32 d_gold;
        public Int32 d_boost_gold;
        public Int32 c_gold;
        public Int32 d_cash;
        public Int32 c_cash;

        /// <summary>
        /// Holds "Y" or "N" as sent, or null when absent. Callers compare against the string; it is
        /// never turned into a bool here.
        /// </summary>
        public String is_chest_open;    // Y/N

        public CardMap cDataMap;
        public ItemMap iDataMap;

        public AchieveDataMap aDataMap;

        public Mail2Map mDataMap;


        // object
        static private Dictionary<String, Int32> nameIndexMap = null;


        // -------------------------------------------------

        public AnsResetDungeon()
        {
            // Starts every field at zero or null, so a reply missing a key keeps these defaults
            // after Load.
            Clear();
        }

        /// <summary>
        /// Stores the map references as given, with no copy, so the caller and this object share
        /// them.
        /// </summary>
        public AnsResetDungeon(
                Int32 msgCode, String msgStr,
                Int32 d_gold, Int32 d_boost_gold, Int32 c_gold,
                Int32 d_cash, Int32 c_cash,
                String is_chest_open,
                CardMap cDataMap, ItemMap iDataMap,
                AchieveDataMap aDataMap, Mail2Map mDataMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;

            this.d_gold = d_gold;
            this.d_boost_gold = d_boost_gold;
            this.c_gold = c_gold;
            this.d_cash = d_cash;
            this.c_cash = c_cash;

            this.is_chest_open = is_chest_open;

            this.cDataMap = cDataMap;
            this.iDataMap = iDataMap;
            this.aDataMap = aDataMap;
            this.mDataMap = mDataMap;
        }

        public String GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// These static getters accept a null reply and return 0 or null instead of throwing. A
        /// missing reply therefore reads the same as msgCode 0.
        /// </summary>
        public static Int32 Get_msgCode(AnsResetDungeon value)
        {
            return (value != null) ? value.msgCode : 0;
        }

        public static String Get_msgStr(AnsResetDungeon value)
        {
            return (value != null) ? value.msgStr : null;
        }

        public static Int32 Get_d_gold(AnsResetDungeon value)
        {
            return (value != null) ? value.d_gold : 0;
        }

        public static Int32 Get_d_boost_gold(AnsResetDungeon value)
        {
            return (value != null) ? value.d_boost_gold : 0;
        }

        public static Int32 Get_c_gold(AnsResetDungeon value)
        {
            return (value != null) ? value.c_gold : 0;
        }

        public static Int32 Get_d_cash(AnsResetDungeon value)
        {
            return (value != null) ? value.d_cash : 0;
        }

        public static Int32 Get_c_cash(AnsResetDungeon value)
        {
            return (value != null) ? value.c_cash : 0;
        }

        public static String Get_is_chest_open(AnsResetDungeon value)
        {
            return (value != null) ? value.is_chest_open : null;
        }

        public static CardMap Get_cDataMap(AnsResetDungeon value)
        {
            return (value != null) ? value.cDataMap : null;
        }

        public static ItemMap Get_iDataMap(AnsResetDungeon value)
        {
            return (value != null) ? value.iDataMap : null;
        }

        public static AchieveDataMap Get_aDataMap(AnsResetDungeon value)
        {
            return (value != null) ? value.aDataMap : null;
        }

        public static Mail2Map Get_mDataMap(AnsResetDungeon value)
        {
            return (value != null) ? value.mDataMap : null;
        }

        /// <summary>
        /// Returns null only for null, empty or the literal "null". Otherwise it always returns an
        /// object, even when the text fails to parse; check msgCode for -7296 in that case.
        /// </summary>
        public static AnsResetDungeon Parse(String jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            AnsResetDungeon obj = new AnsResetDungeon();
            obj.Load(jsonText);

            return obj;
        }

        public static AnsResetDungeon Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            AnsResetDungeon obj = new AnsResetDungeon();
            obj.Load(json);

            return obj;
        }


        // -------------------------------------------------

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;

            d_gold = 0;
            d_boost_gold = 0;
            c_gold = 0;
            d_cash = 0;
            c_cash = 0;

            is_chest_open = null;

            cDataMap = null;
            iDataMap = null;

            aDataMap = null;

            mDataMap = null;
        }

        /// <summary>
        /// On a parse failure, msgCode and msgStr are set to the local error first. Load(null) then
        /// returns false, so the caller gets false while the error sits in the fields.
        /// </summary>
        public Boolean Load(String jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }

            JObject json = null;

            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // Local error code for unparsable text, distinct from server codes. It is also
                // formatted into msgStr through the COMMON_ERROR_MSG script.
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new System.Object[] { msgCode });
                Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        /// <summary>
        /// Walks the properties in document order and matches each name exactly, including case.
        /// Unknown keys are ignored, and fields whose keys are absent keep their current values. A
        /// repeated key lets the later scalar win.
        /// </summary>
        public Boolean Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsResetDungeon.Load : Cannot load JObject(null)!");
                return false;
            }

            JToken ist = json.First;
            while (ist != null)
            {
                if (ist is JProperty)
                {
                    JProperty jp = ist as JProperty;
                    String name = jp.Name;
                    JToken value = jp.Value;

                    switch (name)
                    {
                        case "msgCode": this.msgCode = JsonClassUtil.ToInteger(value); break;
                        case "msgStr": this.msgStr = JsonClassUtil.ToString(value); break;

                        case "d_gold": this.d_gold = JsonClassUtil.ToInteger(value); break;
                        case "d_boost_gold": this.d_boost_gold = JsonClassUtil.ToInteger(value); break;
                        case "c_gold": this.c_gold = JsonClassUtil.ToInteger(value); break;

                        case "d_cash": this.d_cash = JsonClassUtil.ToInteger(value); break;
                        case "c_cash": this.c_cash = JsonClassUtil.ToInteger(value); break;

                        case "is_chest_open": this.is_chest_open = JsonClassUtil.ToString(value); break;

                        // The existing map is reused and loaded in place, not replaced, so entries
                        // from an earlier Load may remain. A value that is neither object nor
                        // array, such as JSON null, still leaves an empty map behind instead of
                        // null.
                        case "cDataMap":
                            {
                                if (this.cDataMap == null) this.cDataMap = new CardMap();
                                if (value is JObject) this.cDataMap.Load(value as JObject);
                                else if (value is JArray) this.cDataMap.Load(value as JArray);
                            }
                            break;
                        case "iDataMap":
                            {
                                if (this.iDataMap == null) this.iDataMap = new ItemMap();
                                if (value is JObject) this.iDataMap.Load(value as JObject);
                                else if (value is JArray) this.iDataMap.Load(value as JArray);
                            }
                            break;

                        case "aDataMap":
                            {
                                if (this.aDataMap == null) this.aDataMap = new AchieveDataMap();
                                if (value is JObject) this.aDataMap.Load(value as JObject);
                                else if (value is JArray) this.aDataMap.Load(value as JArray);
                            }
                            break;

                        case "mDataMap":
                            {
                                if (this.mDataMap == null) this.mDataMap = new Mail2Map();
                                if (value is JObject) this.mDataMap.Load(value as JObject);
                                else if (value is JArray) this.mDataMap.Load(value as JArray);
                            }
                            break;
                    }
                }

                ist = ist.Next;
            }

            return true;
        }

        public String Store()
        {
            return Store(Formatting.None);
        }

        public String Store(Formatting formatting)
        {
            String text = null;

            var json = ToJObject();
            if (json != null)
            {
                text = json.ToString(formatting);
            }

            return text;
        }

        /// <summary>
        /// A null map field is left out of the output, so Load keeps its default. If anything else
        /// throws, the catch returns null for the whole object, and Store passes that on as a null
        /// string.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();

                json.Add("msgCode", this.msgCode);
                json.Add("msgStr", this.msgStr);

                json.Add("d_gold", this.d_gold);
                json.Add("d_boost_gold", this.d_boost_gold);
                json.Add("c_gold", this.c_gold);

                json.Add("d_cash", this.d_cash);
                json.Add("c_cash", this.c_cash);

                json.Add("is_chest_open", this.is_chest_open);

                // Each map is added as its ToJArray(), so the output nests the map as an
                // array, which Load reads for these keys.
                if (this.cDataMap != null) json.Add("cDataMap", this.cDataMap.ToJArray());
                if (this.iDataMap != null) json.Add("iDataMap", this.iDataMap.ToJArray());

                if (this.aDataMap != null) json.Add("aDataMap", this.aDataMap.ToJArray());

                if (this.mDataMap != null) json.Add("mDataMap", this.mDataMap.ToJArray());
            }
            catch
            {
                return null;
            }

            return json;
        }

        public Boolean CopyFrom(System.Object value)
        {
            if (value is AnsResetDungeon)
            {
                return CopyFrom((AnsResetDungeon)value);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Scalars and strings are copied by value or reference. Each map is copied in place only
        /// when this object already holds one.
        /// </summary>
        public Boolean CopyFrom(AnsResetDungeon value)
        {
            if (value == null)
            {
                return false;
            }

            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;

            this.d_gold = value.d_gold;
            this.d_boost_gold = value.d_boost_gold;
            this.c_gold = value.c_gold;

            this.d_cash = value.d_cash;
            this.c_cash = value.c_cash;

            this.is_chest_open = value.is_chest_open;

            // The is-check is false when this field is null, so the else branch runs and takes
            // value's reference. The null check inside therefore never creates a new map.
            if (this.cDataMap is IJsonClass)
            {
                if (this.cDataMap == null) this.cDataMap = new CardMap();
                (this.cDataMap as IJsonClass).CopyFrom(value.cDataMap);
            }
            else
            {
                this.cDataMap = value.cDataMap;
            }

            if (this.iDataMap is IJsonClass)
            {
                if (this.iDataMap == null) this.iDataMap = new ItemMap();
                (this.iDataMap as IJsonClass).CopyFrom(value.iDataMap);
            }
            else
            {
                this.iDataMap = value.iDataMap;
            }

            if (this.aDataMap is IJsonClass)
            {
                if (this.aDataMap == null) this.aDataMap = new AchieveDataMap();
                (this.aDataMap as IJsonClass).CopyFrom(value.aDataMap);
            }
            else
            {
                this.aDataMap = value.aDataMap;
            }

            if (this.mDataMap is IJsonClass)
            {
                if (this.mDataMap == null) this.mDataMap = new Mail2Map();
                (this.mDataMap as IJsonClass).CopyFrom(value.mDataMap);
            }
            else
            {
                this.mDataMap = value.mDataMap;
            }

            return true;
        }
    }
}
