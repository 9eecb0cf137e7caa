/*
 * Holds the answer to a saved battle, made of a result code, a message, a score and a phase map,
 * and converts it to and from JSON. Parse and Load(String) turn text into a JObject that
 * Load(JObject) reads property by property; the map is built through its own Load from either an
 * object or an array value. ToJObject writes the map back as an array under the same key, so Load
 * can read it again. The Get_ accessors and CopyFrom work across instances and accept null.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

using Data;

// Test : IDungeonSaveBattle - 아이던전 전투임시 저장
//
// ◎ IDB01	Ans
// {
//   msgCode : 0
//   msgStr : “NoError"
//   score : //전투점수
//   idpmDataMap : { json 형식 idpmDataMap 참조 }
// }
//
// ※ 주의필요 - 아이던전 관리의 점수는 재화점수로 개별 - 해당 점수는 최고점수임

namespace Msg.Dungeon
{
    [Serializable]
    public class AnsSaveIDungeonBattle : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsSaveIDungeonBattle";

        public Int32 msgCode;
        public String msgStr;

        public Int32 score;

        public IDungeonPhaseMonMap idpmDataMap;


        // object
        static private Dictionary<String, Int32> nameIndexMap = null;


        // -------------------------------------------------

        public AnsSaveIDungeonBattle()
        {
            // Clear leaves idpmDataMap null, so a map exists only after a Load meets its key or a
            // caller supplies one.
            Clear();
        }

        /// <summary>
        /// Fields are set directly without Clear, and the map argument is kept as the same
        /// reference.
        /// </summary>
        public AnsSaveIDungeonBattle(
                Int32 msgCode, String msgStr,
                Int32 score, IDungeonPhaseMonMap idpmDataMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;

            this.score = score;

            this.idpmDataMap = idpmDataMap;
        }

        public String GetClassName()
        {
            return ClassName;
        }

        public static Int32 Get_msgCode(AnsSaveIDungeonBattle value)
        {
            return (value != null) ? value.msgCode : 0;
        }

        public static String Get_msgStr(AnsSaveIDungeonBattle value)
        {
            return (value != null) ? value.msgStr : null;
        }

        public static Int32 Get_score(AnsSaveIDungeonBattle value)
        {
            return (value != null) ? value.score : 0;
        }

        public static IDungeonPhaseMonMap Get_idpmDataMap(AnsSaveIDungeonBattle value)
        {
            return (value != null) ? value.idpmDataMap : null;
        }

        /// <summary>
        /// An object is returned whenever the text is neither empty nor the literal "null", even if
        /// Load fails, so msgCode carries the failure.
        /// </summary>
        public static AnsSaveIDungeonBattle Parse(String jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            AnsSaveIDungeonBattle obj = new AnsSaveIDungeonBattle();
            obj.Load(jsonText);

            return obj;
        }

        public static AnsSaveIDungeonBattle Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            AnsSaveIDungeonBattle obj = new AnsSaveIDungeonBattle();
            obj.Load(json);

            return obj;
        }


        // -------------------------------------------------

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;

            score = 0;

            idpmDataMap = null;
        }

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
                // After this, json stays null, so Load(json) below logs a warning and returns
                // false with the error code already set.
                msgCode = -7296;
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", new System.Object[] { msgCode });
                Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        public Boolean Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("AnsSaveIDungeonBattle.Load : Cannot load JObject(null)!");
                return false;
            }

            // Unknown names are skipped, and a missing key leaves its field as it was, since
            // nothing is cleared first; loading again merges with later keys winning.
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

                        case "score": this.score = JsonClassUtil.ToInteger(value); break;

                        case "idpmDataMap":
                            {
                                // A map that already exists is reused and its Load is called on
                                // it. A value that is neither object nor array, such as JSON null,
                                // still leaves a freshly constructed map in the field.
                                if (this.idpmDataMap == null) this.idpmDataMap = new IDungeonPhaseMonMap();
                                if (value is JObject) this.idpmDataMap.Load(value as JObject);
                                else if (value is JArray) this.idpmDataMap.Load(value as JArray);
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
            // A null from ToJObject makes Store return null instead of text.
            if (json != null)
            {
                text = json.ToString(formatting);
            }

            return text;
        }

        /// <summary>
        /// A null idpmDataMap makes ToJArray() throw, and the catch returns null for the whole
        /// object.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();

                json.Add("msgCode", this.msgCode);
                json.Add("msgStr", this.msgStr);

                json.Add("score", this.score);

                // Added as nested JSON (its ToJArray()), so Load can read it back.
                json.Add("idpmDataMap", this.idpmDataMap.ToJArray());
            }
            catch
            {
                return null;
            }

            return json;
        }

        public Boolean CopyFrom(System.Object value)
        {
            if (value is AnsSaveIDungeonBattle)
            {
                return CopyFrom((AnsSaveIDungeonBattle)value);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A null value returns false and changes nothing; otherwise every field is taken from
        /// value and true is returned.
        /// </summary>
        public Boolean CopyFrom(AnsSaveIDungeonBattle value)
        {
            if (value == null)
            {
                return false;
            }

            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;

            this.score = value.score;

            // If the current map passes the IJsonClass test, value's map is copied into it in
            // place. Otherwise, including when the current map is null, the field takes the same
            // reference as value's map.
            if (this.idpmDataMap is IJsonClass)
            {
                if (this.idpmDataMap == null) this.idpmDataMap = new IDungeonPhaseMonMap();
                (this.idpmDataMap as IJsonClass).CopyFrom(value.idpmDataMap);
            }
            else
            {
                this.idpmDataMap = value.idpmDataMap;
            }

            return true;
        }
    }
}
