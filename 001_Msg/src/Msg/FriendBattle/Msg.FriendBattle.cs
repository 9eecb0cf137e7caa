/*
 * Models the server's answer to the end of a friend battle and converts it to and from JSON with
 * Newtonsoft. Parse creates an instance and hands the text or JObject to Load. Load walks the
 * top-level properties and fills the field with the same name: scalars go through JsonClassUtil
 * converters, and the four nested maps load themselves from either an object or an array.
 * ToJObject and Store write the fields back out. CopyFrom copies one answer into another field by
 * field, and the static Get_ helpers read fields from an answer that may be null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg.FriendBattle
{
    // ░░░ SERVER _ANSWER ░░░

    // ┌───────────────────────────────────────────────────────┐
    // │ #3 배틀 결과전송
    // └───────────────────────────────────────────────────────┘
    // ░░ {"msgCode":1,"msgStr":"","chDataMap":[{"1":{"Info":{"fp":"353","stamina":"10","lv":"1"}},"2":{"Info":{"fp":"106","stamina":"3","lv":"1"}},"3":{"Info":{"fp":"21","stamina":"0","lv":"1"}}}],"is_win":"y","d_gold":"0","c_gold":"186","d_fp":"72","c_fp":"0","chExpDataMap":[{"1":{"Info":{"id":"1","stat":"1","lv":"1","exp":"34","death":"0","killnum":"0","armor":"0","weapon":"0","skill":1},"weapon_info":[{"weapon_type1":5,"weapon_type2":4,"weapon_init":1,"weapon_normal":6,"weapon_elite":3,"weapon_boss":0,"weapon_extension":1,"weapon_hardcore":0,"weapon_news":0,"set_item":null,"type":3000,"leavel":1,"unlocklevel":1,"ATK":50,"DEF":0,"HP":0,"HP_R":0,"ATK_R":0,"DEF_R":0,"CRT":10,"spd":0.2}],"armor_info":{},"cost_info":""},"2":{"Info":{"id":"2","stat":"1","lv":"1","exp":"13","death":"0","killnum":"0","armor":"0","weapon":"0","skill":0},"weapon_info":[{"weapon_type1":5,"weapon_type2":4,"weapon_init":0,"weapon_normal":1,"weapon_elite":1,"weapon_boss":0,"weapon_extension":0,"weapon_hardcore":0,"weapon_news":0,"set_item":null,"type":3001,"leavel":1,"unlocklevel":1,"ATK":45,"DEF":0,"HP":0,"HP_R":0,"ATK_R":0,"DEF_R":0,"CRT":5,"spd":0.2}],"armor_info":{},"cost_info":""},"3":{"Info":{"id":"3","stat":"1","lv":"1","exp":"13","death":"0","killnum":"0","armor":"0","weapon":"0","skill":0},"weapon_info":[{"weapon_type1":5,"weapon_type2":4,"weapon_init":0,"weapon_normal":1,"weapon_elite":1,"weapon_boss":0,"weapon_extension":0,"weapon_hardcore":0,"weapon_news":0,"set_item":null,"type":3001,"leavel":1,"unlocklevel":1,"ATK":45,"DEF":0,"HP":0,"HP_R":0,"ATK_R":0,"DEF_R":0,"CRT":5,"spd":0.2}],"armor_info":{},"cost_info":""}}],"aDataMap":[],"mDataMap":[{"room_uidx":"212270","sen_nick":"시스템","sdate":"2018-06-22 17:47:27","memo":"SYSTEM MAIL TEST -3648","attach":[{"f_usn":"212270","f_postmarked":"2018-06-22 17:39:00","f_product":"SYSTEM","f_category":"test","f_code":"GO_GOLD","f_count":"1000","f_valid_date":"2018-07-06 17:39:00"}],"v":"3"}],"d_stamina":null,"c_stamina":"0","d_boost_gold":null}
    // {"msgCode":"-10330","msgStr":"friend battle 가 아닙니다."}

    [Serializable]
    public class AnsEndFriendBattle : NullCheck, IJsonClass
    {
        /// <summary>
        /// GetClassName returns this name, so code holding only an IJsonClass can tell which answer
        /// type it has.
        /// </summary>
        public const string ClassName = "AnsEndFriendBattle";

        // ░░░ Members ░░░
        public int msgCode;
        /// <summary>
        /// Load(string) fills this from the COMMON_ERROR_MSG script together with msgCode when the
        /// text is not valid JSON.
        /// </summary>
        public string msgStr;

        /// <summary>
        /// The sample answer sends this as an array holding one keyed object, so Load takes the
        /// JArray overload; a plain JSON object is also accepted.
        /// </summary>
        public Data.CharacterMap chDataMap; // 오브젝트 리스트 ***
        /// <summary>
        /// Kept as the raw string; the sample sends "y", so callers compare text rather than a
        /// bool.
        /// </summary>
        public string is_win;

        /// <summary>
        /// The sample sends these as quoted strings ("0" and "186"), so Load reads them through
        /// JsonClassUtil.ToInteger rather than a direct cast.
        /// </summary>
        public int d_gold;
        public int c_gold;

        public int d_fp;
        public int c_fp;

        public Data.CharGainExpMap chExpDataMap; // 캐릭 증가치 리스팅 ***
        /// <summary>
        /// The sample sends an empty array here; Load still creates the map and passes it the empty
        /// JArray.
        /// </summary>
        public Data.AchieveDataMap aDataMap; // 보상수락리스트 (증가가 있는 항목 리스트) ***
        public Data.Mail2Map mDataMap; // 보상항목리스트 ***

        /// <summary>
        /// The sample sends d_stamina and d_boost_gold as JSON null and c_stamina as "0"; whatever
        /// ToInteger yields for null is what gets stored.
        /// </summary>
        public int d_stamina;
        public int c_stamina;

        public int d_boost_gold;

        /// <summary>
        /// None of the sample answers carry these three keys, so they keep their Clear values
        /// (null, 0, 0) unless the server sends them.
        /// </summary>
        public string AchievementID;
        public int AchievementType;
        public int AchievementVal;

        private static Dictionary<string, int> M_K_V;

        //--------------------------------------------------

        public AnsEndFriendBattle()
        {
            // Starts from the Clear state, so a new instance and a cleared one hold the same
            // values.
            Clear();
        }

        /// <summary>
        /// Stores each argument as given; the four map objects are kept by reference, so later
        /// changes to them show through this instance.
        /// </summary>
        public AnsEndFriendBattle(int msgCode, string msgStr, Data.CharacterMap chDataMap, string is_win, int d_gold, int c_gold, int d_fp, int c_fp, Data.CharGainExpMap chExpDataMap, Data.AchieveDataMap aDataMap, Data.Mail2Map mDataMap, int d_stamina, int c_stamina, int d_boost_gold, string AchievementID, int AchievementType, int AchievementVal)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;
            this.chDataMap = chDataMap;
            this.is_win = is_win;
            this.d_gold = d_gold;
            this.c_gold = c_gold;
            this.d_fp = d_fp;
            this.c_fp = c_fp;
            this.chExpDataMap = chExpDataMap;
            this.aDataMap = aDataMap;
            this.mDataMap = mDataMap;
            this.d_stamina = d_stamina;
            this.c_stamina = c_stamina;
            this.d_boost_gold = d_boost_gold;
            this.AchievementID = AchievementID;
            this.AchievementType = AchievementType;
            this.AchievementVal = AchievementVal;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        // GET only.
        public static int Get_msgCode(AnsEndFriendBattle value)
        {
            // Each Get_ helper returns 0 or null for a null answer instead of throwing, so a
            // missing answer reads the same as one whose fields are zero or empty.
            return value != null ? value.msgCode : 0;
        }

        // GET only.
        public static string Get_msgStr(AnsEndFriendBattle value)
        {
            return value != null ? value.msgStr : null;
        }

        // GET only.
        public static Data.CharacterMap Get_chDataMap(AnsEndFriendBattle value)
        {
            return value != null ? value.chDataMap : null;
        }

        // GET only.
        public static string Get_is_win(AnsEndFriendBattle value)
        {
            return value != null ? value.is_win : null;
        }

        // GET only.
        public static int Get_d_gold(AnsEndFriendBattle value)
        {
            return value != null ? value.d_gold : 0;
        }

        // GET only.
        public static int Get_c_gold(AnsEndFriendBattle value)
        {
            return value != null ? value.c_gold : 0;
        }

        // GET only.
        public static int Get_d_fp(AnsEndFriendBattle value)
        {
            return value != null ? value.d_fp : 0;
        }

        // GET only.
        public static int Get_c_fp(AnsEndFriendBattle value)
        {
            return value != null ? value.c_fp : 0;
        }

        // GET only.
        public static Data.CharGainExpMap Get_chExpDataMap(AnsEndFriendBattle value)
        {
            return value != null ? value.chExpDataMap : null;
        }

        // GET only.
        public static Data.AchieveDataMap Get_aDataMap(AnsEndFriendBattle value)
        {
            return value != null ? value.aDataMap : null;
        }

        // GET only.
        public static Data.Mail2Map Get_mDataMap(AnsEndFriendBattle value)
        {
            return value != null ? value.mDataMap : null;
        }

        // GET only.
        public static int Get_d_stamina(AnsEndFriendBattle value)
        {
            return value != null ? value.d_stamina : 0;
        }

        // GET only.
        public static int Get_c_stamina(AnsEndFriendBattle value)
        {
            return value != null ? value.c_stamina : 0;
        }

        // GET only.
        public static int Get_d_boost_gold(AnsEndFriendBattle value)
        {
            return value != null ? value.d_boost_gold : 0;
        }

        // GET only.
        public static string Get_AchievementID(AnsEndFriendBattle value)
        {
            return value != null ? value.AchievementID : null;
        }

        // GET only.
        public static int Get_AchievementType(AnsEndFriendBattle value)
        {
            return value != null ? value.AchievementType : 0;
        }

        // GET only.
        public static int Get_AchievementVal(AnsEndFriendBattle value)
        {
            return value != null ? value.AchievementVal : 0;
        }

        public static AnsEndFriendBattle Parse(string jsonText)
        {
            // Null comes back only for null, empty or literal "null" text; malformed JSON still
            // returns an instance, which Load has marked with msgCode -7296.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsEndFriendBattle v = new AnsEndFriendBattle();
            // The bool from Load is ignored, so callers check msgCode on the returned instance
            // instead.
            v.Load(jsonText);
            return v;
        }

        public static AnsEndFriendBattle Parse(JObject json)
        {
            // Unlike the string overload, no error code is set here; a null JObject gives a null
            // result.
            if (json == null)
                return null;

            AnsEndFriendBattle v = new AnsEndFriendBattle();
            v.Load(json);
            return v;
        }

        public void Clear()
        {
            // Scalars go back to 0 or null, and the nested maps are dropped rather than emptied,
            // so the next Load builds fresh map objects.
            msgCode = 0;
            msgStr = null;

            chDataMap = null;
            is_win = null;

            d_gold = 0;
            c_gold = 0;

            d_fp = 0;
            c_fp = 0;

            chExpDataMap = null;
            aDataMap = null;
            mDataMap = null;

            d_stamina = 0;
            c_stamina = 0;

            d_boost_gold = 0;

            AchievementID = null;
            AchievementType = 0;
            AchievementVal = 0;
        }

        public bool Load(string jsonText)
        {
            // Returns false without touching any field, so an earlier state survives empty input.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // After a parse failure json is still null, so the Load(json) call below logs a
                // warning and returns false, leaving these two error fields as the only change.
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);
                Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsEndFriendBattle.Load : Cannot load JObject(null)!");
                return false;
            }

            // Only the top-level properties are visited, in document order. Unlisted keys are
            // ignored, and fields whose keys are missing keep their current values because nothing
            // is cleared first. For a repeated scalar key the later value wins.
            for (JToken jLeaf = json.First; jLeaf != null; jLeaf = jLeaf.Next)
            {
                if (jLeaf is JProperty)
                {
                    JProperty jProp = jLeaf as JProperty;
                    string name = jProp.Name;
                    JToken value = jProp.Value;

                    switch (name)
                    {
                        // Integer fields go through ToInteger because the samples send msgCode
                        // both as a number (1) and as a quoted string ("-10330").
                        case "msgCode": msgCode = JsonClassUtil.ToInteger(value); break;
                        case "msgStr": msgStr = JsonClassUtil.ToString(value); break;

                        case "chDataMap":
                            // An existing map is reused and loaded into rather than replaced. When
                            // the value is neither object nor array, for example JSON null, the
                            // map is still created but nothing is loaded into it.
                            if (chDataMap == null)
                                chDataMap = new Data.CharacterMap();

                            if (value is JObject)
                                chDataMap.Load(value as JObject);
                            else if (value is JArray)
                                chDataMap.Load(value as JArray);
                            break;
                        case "is_win": is_win = JsonClassUtil.ToString(value); break;

                        case "d_gold": d_gold = JsonClassUtil.ToInteger(value); break;
                        case "c_gold": c_gold = JsonClassUtil.ToInteger(value); break;

                        case "d_fp": d_fp = JsonClassUtil.ToInteger(value); break;
                        case "c_fp": c_fp = JsonClassUtil.ToInteger(value); break;

                        case "chExpDataMap":
                            // Same rule as chDataMap: the existing map is reused, and only an
                            // object or an array is loaded.
                            if (chExpDataMap == null)
                                chExpDataMap = new Data.CharGainExpMap();

                            if (value is JObject)
                                chExpDataMap.Load(value as JObject);
                            else if (value is JArray)
                                chExpDataMap.Load(value as JArray);
                            break;
                        case "aDataMap":
                            if (aDataMap == null)
                                aDataMap = new Data.AchieveDataMap();

                            if (value is JObject)
                                aDataMap.Load(value as JObject);
                            else if (value is JArray)
                                aDataMap.Load(value as JArray);
                            break;
                        case "mDataMap":
                            if (mDataMap == null)
                                mDataMap = new Data.Mail2Map();

                            if (value is JObject)
                                mDataMap.Load(value as JObject);
                            else if (value is JArray)
                                mDataMap.Load(value as JArray);
                            break;

                        case "d_stamina": d_stamina = JsonClassUtil.ToInteger(value); break;
                        case "c_stamina": c_stamina = JsonClassUtil.ToInteger(value); break;

                        case "d_boost_gold": d_boost_gold = JsonClassUtil.ToInteger(value); break;

                        case "AchievementID": AchievementID = JsonClassUtil.ToString(value); break;
                        case "AchievementType": AchievementType = JsonClassUtil.ToInteger(value); break;
                        case "AchievementVal": AchievementVal = JsonClassUtil.ToInteger(value); break;
                    }
                }
            }

            // True means only that a JObject was walked; bad values inside it do not change the
            // result.
            return true;
        }

        public string Store()
        {
            // Writes compact text with no indentation.
            return Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            // Stays null when ToJObject fails, so the caller gets null rather than partial text.
            if (json != null)
                jsonText = json.ToString(formatting);

            return jsonText;
        }

        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                // The order of these Add calls fixes the key order in the written text.
                json.Add("msgCode", msgCode);
                json.Add("msgStr", msgStr);

                // Each nested map is written through its own Store, and the result is added under
                // the same key that Load reads.
                json.Add("chDataMap", chDataMap.Store());
                json.Add("is_win", is_win);

                json.Add("d_gold", d_gold);
                json.Add("c_gold", c_gold);

                json.Add("d_fp", d_fp);
                json.Add("c_fp", c_fp);

                json.Add("chExpDataMap", chExpDataMap.Store());
                json.Add("aDataMap", aDataMap.Store());
                json.Add("mDataMap", mDataMap.Store());

                json.Add("d_stamina", d_stamina);
                json.Add("c_stamina", c_stamina);

                json.Add("d_boost_gold", d_boost_gold);

                json.Add("AchievementID", AchievementID);
                json.Add("AchievementType", AchievementType);
                json.Add("AchievementVal", AchievementVal);
            }
            catch
            {
                // Any exception while building, for example from a nested map's Store, yields null
                // instead of a half-filled object.
                return null;
            }

            return json;
        }

        public bool CopyFrom(object value)
        {
            // Values of any other type, including null, return false and change nothing.
            if (value is AnsEndFriendBattle)
                return CopyFrom((AnsEndFriendBattle)value);
            else
                return false;
        }

        public bool CopyFrom(AnsEndFriendBattle value)
        {
            // A null source returns false and leaves every field as it was.
            if (value == null)
                return false;

            msgCode = value.msgCode;
            msgStr = value.msgStr;

            // A current map that is non-null and an IJsonClass has its contents overwritten
            // through CopyFrom, so the source's map stays a separate object. A null current map
            // fails the is test, so the else branch shares the source's map reference instead.
            if (chDataMap is IJsonClass)
            {
                if (chDataMap == null)
                    chDataMap = new Data.CharacterMap();

                (chDataMap as IJsonClass).CopyFrom(value.chDataMap);
            }
            else
            {
                chDataMap = value.chDataMap;
            }
            is_win = value.is_win;

            d_gold = value.d_gold;
            c_gold = value.c_gold;

            d_fp = value.d_fp;
            c_fp = value.c_fp;

            // Same rule as chDataMap: copy into an existing map, otherwise share the source's
            // reference.
            if (chExpDataMap is IJsonClass)
            {
                if (chExpDataMap == null)
                    chExpDataMap = new Data.CharGainExpMap();

                (chExpDataMap as IJsonClass).CopyFrom(value.chExpDataMap);
            }
            else
            {
                chExpDataMap = value.chExpDataMap;
            }

            // Same rule as chDataMap: copy into an existing map, otherwise share the source's
            // reference.
            if (aDataMap is IJsonClass)
            {
                if (aDataMap == null)
                    aDataMap = new Data.AchieveDataMap();

                (aDataMap as IJsonClass).CopyFrom(value.aDataMap);
            }
            else
            {
                aDataMap = value.aDataMap;
            }

            // Same rule as chDataMap: copy into an existing map, otherwise share the source's
            // reference.
            if (mDataMap is IJsonClass)
            {
                if (mDataMap == null)
                    mDataMap = new Data.Mail2Map();

                (mDataMap as IJsonClass).CopyFrom(value.mDataMap);
            }
            else
            {
                mDataMap = value.mDataMap;
            }

            d_stamina = value.d_stamina;
            c_stamina = value.c_stamina;

            d_boost_gold = value.d_boost_gold;

            // Strings are shared and ints are copied by value, so after this call the two answers
            // differ only in map identity where the copy went through CopyFrom.
            AchievementID = value.AchievementID;
            AchievementType = value.AchievementType;
            AchievementVal = value.AchievementVal;

            return true;
        }
    }
}
