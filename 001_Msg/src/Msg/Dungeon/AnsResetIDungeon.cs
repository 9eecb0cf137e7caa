/*
 * Holds the server's answer to a reset request, made of a result code, a message and two cash
 * values, and converts it to and from JSON. Text goes through Parse or Load(String), which parse
 * it into a JObject and pass it to Load(JObject); there each known property name sets one field.
 * ToJObject and Store write the same four keys back out, so a stored object loads again into equal
 * fields. The static Get_ accessors and CopyFrom read one instance and accept a null one.
 */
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
    [Serializable]
    public class AnsResetIDungeon : NullCheck, IJsonClass
    {
        public const string ClassName = "AnsResetIDungeon";

        //던전 초기화를 했을 시 돌아오는 값
        //
        //⑦	Ans
        //{
        //  msgCode : 0 //Int 처리 코드
        //  msgStr : “NoError"
        //  d_cash : //스톡된 사용가능 캐쉬 (int)
        //  c_cash : //소모 캐쉬 
        //}
        public Int32 msgCode;
        public String msgStr;

        public Int32 d_cash;
        public Int32 c_cash;


        // object
        static private Dictionary<String, Int32> nameIndexMap = null;


        // -------------------------------------------------

        public AnsResetIDungeon()
        {
            // Clear sets the defaults that a key missing from a later Load leaves in place: 0 for
            // the numbers and null for msgStr.
            Clear();
        }

        public AnsResetIDungeon(
                Int32 msgCode, String msgStr,
                Int32 d_cash, Int32 c_cash)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;

            this.d_cash = d_cash;
            this.c_cash = c_cash;
        }

        public String GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Each Get_ accessor returns the field of value, or 0 (null for msgStr) when value itself
        /// is null, so a null Parse result can be read without a check first.
        /// </summary>
        public static Int32 Get_msgCode(AnsResetIDungeon value)
        {
            return (value != null) ? value.msgCode : 0;
        }

        public static String Get_msgStr(AnsResetIDungeon value)
        {
            return (value != null) ? value.msgStr : null;
        }

        public static Int32 Get_d_cash(AnsResetIDungeon value)
        {
            return (value != null) ? value.d_cash : 0;
        }

        public static Int32 Get_c_cash(AnsResetIDungeon value)
        {
            return (value != null) ? value.c_cash : 0;
        }

        /// <summary>
        /// Empty text or the literal "null" gives no object. Any other text gives an object even
        /// when Load fails, so a caller finds bad JSON through msgCode, not through a null result.
        /// </summary>
        public static AnsResetIDungeon Parse(String jsonText)
        {
            if (String.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }

            AnsResetIDungeon obj = new AnsResetIDungeon();
            obj.Load(jsonText);

            return obj;
        }

        public static AnsResetIDungeon Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            AnsResetIDungeon obj = new AnsResetIDungeon();
            obj.Load(json);

            return obj;
        }


        // -------------------------------------------------

        public void Clear()
        {
            msgCode = 0;
            msgStr = null;

            d_cash = 0;
            c_cash = 0;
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
                // On a parse failure the code and a formatted message go into the object and json
                // stays null, so the Load(json) call below logs a warning and returns false.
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
                Debug.LogWarning("AnsResetIDungeon.Load : Cannot load JObject(null)!");
                return false;
            }

            // Properties are read in document order and unknown names are skipped. A field whose
            // key is missing keeps the value it had, because nothing is cleared before loading, so
            // loading twice into one object merges the two inputs with later keys winning.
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

                        case "d_cash": this.d_cash = JsonClassUtil.ToInteger(value); break;
                        case "c_cash": this.c_cash = JsonClassUtil.ToInteger(value); break;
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

            // When ToJObject returns null, Store returns null instead of text.
            var json = ToJObject();
            if (json != null)
            {
                text = json.ToString(formatting);
            }

            return text;
        }

        public JObject ToJObject()
        {
            JObject json = null;

            try
            {
                json = new JObject();

                json.Add("msgCode", this.msgCode);
                json.Add("msgStr", this.msgStr);

                json.Add("d_cash", this.d_cash);
                json.Add("c_cash", this.c_cash);
            }
            catch
            {
                // Any exception while building drops the partial object and returns null.
                return null;
            }

            return json;
        }

        public Boolean CopyFrom(System.Object value)
        {
            if (value is AnsResetIDungeon)
            {
                return CopyFrom((AnsResetIDungeon)value);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A null value leaves this object unchanged and returns false; otherwise all four fields
        /// are overwritten and true is returned.
        /// </summary>
        public Boolean CopyFrom(AnsResetIDungeon value)
        {
            if (value == null)
            {
                return false;
            }

            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;

            this.d_cash = value.d_cash;
            this.c_cash = value.c_cash;

            return true;
        }
    }
}
