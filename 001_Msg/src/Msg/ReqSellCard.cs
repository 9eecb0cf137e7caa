/*
 * Carries twelve integer fields, ucsn1 to ucsn12, for a card-sale request and converts them to and
 * from a JSON object with one key per field. Parse and Load read the keys through
 * JsonClassUtil.ToInteger, while ToJObject and Store write all twelve back. CopyFrom copies every
 * field from another instance, and the static getters return 0 for a null instance. Because the
 * slots are separate fields and not a collection, each of them is named again in every method, and
 * the lists must be kept in step.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg
{
    [System.Serializable]
    public class ReqSellCard : NullCheck, IJsonClass

    {
        public const string ClassName = "ReqSellCard";

        /// <summary>
        /// Twelve separate int slots, each with its own JSON key; adding or removing one means
        /// changing the constructor, getters, Clear, Load, ToJObject and CopyFrom together.
        /// </summary>
        public int ucsn1;
        public int ucsn2;
        public int ucsn3;
        public int ucsn4;
        public int ucsn5;
        public int ucsn6;
        public int ucsn7;
        public int ucsn8;
        public int ucsn9;
        public int ucsn10;
        public int ucsn11;
        public int ucsn12;

        #region Constructor
        /// <summary>
        /// Clear sets all twelve slots to 0, which int fields already hold after construction.
        /// </summary>
        public ReqSellCard()
        {
            Clear();
        }
        /// <summary>
        /// Takes all twelve values positionally; a caller selling fewer items still has to supply a
        /// value for each remaining slot.
        /// </summary>
        public ReqSellCard(int ucsn1, int ucsn2, int ucsn3, int ucsn4, int ucsn5, int ucsn6, int ucsn7, int ucsn8, int ucsn9, int ucsn10, int ucsn11, int ucsn12)
        {
            this.ucsn1 = ucsn1;
            this.ucsn2 = ucsn2;
            this.ucsn3 = ucsn3;
            this.ucsn4 = ucsn4;
            this.ucsn5 = ucsn5;
            this.ucsn6 = ucsn6;
            this.ucsn7 = ucsn7;
            this.ucsn8 = ucsn8;
            this.ucsn9 = ucsn9;
            this.ucsn10 = ucsn10;
            this.ucsn11 = ucsn11;
            this.ucsn12 = ucsn12;
        }
        #endregion

        public string GetClassName()
        {
            return ClassName;
        }

        #region Getter
        /// <summary>
        /// Each getter returns 0 when given a null instance, so a null request reads the same as
        /// one whose slot is 0.
        /// </summary>
        public static int Get_ucsn1(ReqSellCard value)
        {
            return value != null ? value.ucsn1 : 0;
        }
        public static int Get_ucsn2(ReqSellCard value)
        {
            return value != null ? value.ucsn2 : 0;
        }
        public static int Get_ucsn3(ReqSellCard value)
        {
            return value != null ? value.ucsn3 : 0;
        }
        public static int Get_ucsn4(ReqSellCard value)
        {
            return value != null ? value.ucsn4 : 0;
        }
        public static int Get_ucsn5(ReqSellCard value)
        {
            return value != null ? value.ucsn5 : 0;
        }
        public static int Get_ucsn6(ReqSellCard value)
        {
            return value != null ? value.ucsn6 : 0;
        }
        public static int Get_ucsn7(ReqSellCard value)
        {
            return value != null ? value.ucsn7 : 0;
        }
        public static int Get_ucsn8(ReqSellCard value)
        {
            return value != null ? value.ucsn8 : 0;
        }
        public static int Get_ucsn9(ReqSellCard value)
        {
            return value != null ? value.ucsn9 : 0;
        }
        public static int Get_ucsn10(ReqSellCard value)
        {
            return value != null ? value.ucsn10 : 0;
        }
        public static int Get_ucsn11(ReqSellCard value)
        {
            return value != null ? value.ucsn11 : 0;
        }
        public static int Get_ucsn12(ReqSellCard value)
        {
            return value != null ? value.ucsn12 : 0;
        }
        #endregion Getter

        #region Load - Store

        /// <summary>
        /// Returns null only for null, empty or "null" text; otherwise the instance is returned
        /// even when Load fails, with every slot left at 0.
        /// </summary>
        public static ReqSellCard Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            ReqSellCard json = new ReqSellCard();
            json.Load(jsonText);
            return json;
        }

        public static ReqSellCard Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            ReqSellCard newJson = new ReqSellCard();
            newJson.Load(json);
            return newJson;
        }

        /// <summary>
        /// Puts every slot back to 0; Load relies on this when reusing an instance, because it sets
        /// only the keys that are present.
        /// </summary>
        public void Clear()
        {
            ucsn1 = 0;
            ucsn2 = 0;
            ucsn3 = 0;
            ucsn4 = 0;
            ucsn5 = 0;
            ucsn6 = 0;
            ucsn7 = 0;
            ucsn8 = 0;
            ucsn9 = 0;
            ucsn10 = 0;
            ucsn11 = 0;
            ucsn12 = 0;
        }

        /// <summary>
        /// A parse exception is logged as a warning and json stays null, so the Load(JObject) call
        /// below logs again and returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                // 유효하지 않은 값.
                return false;
            }

            JObject json = null;

            try
            {
                // Non-object JSON, such as "[1,2]", also throws here and is handled the same way
                // as malformed text.
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        /// <summary>
        /// A partial object is accepted: {"ucsn1":5,"ucsn3":9} read into a fresh instance gives
        /// ucsn1 5, ucsn3 9 and 0 in the other ten slots, and the method returns true.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("ReqSellCard.Load : Cannot load JObject(null)!");
                return false;
            }
            // Visits each top-level property in document order; unmatched keys are ignored and
            // nested objects are not searched.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jProp = token as JProperty;
                    string tKey = jProp.Name;
                    JToken tVal = jProp.Value;
                    switch (tKey)
                    {
                        // Each case converts the value with JsonClassUtil.ToInteger, so the value
                        // stored for a given JSON token depends on that helper.
                        case "ucsn1":
                            ucsn1 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn2":
                            ucsn2 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn3":
                            ucsn3 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn4":
                            ucsn4 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn5":
                            ucsn5 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn6":
                            ucsn6 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn7":
                            ucsn7 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn8":
                            ucsn8 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn9":
                            ucsn9 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn10":
                            ucsn10 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn11":
                            ucsn11 = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "ucsn12":
                            ucsn12 = JsonClassUtil.ToInteger(tVal);
                            break;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Compact output; the overload takes Formatting.Indented for multi-line text.
        /// </summary>
        public string Store()
        {
            return Store(Formatting.None);
        }
        public string Store(Formatting formatting)
        {
            string json = null;
            JObject jsonObj = ToJObject();
            if (jsonObj != null)
            {
                json = jsonObj.ToString(formatting);
            }
            return json;
        }

        /// <summary>
        /// All twelve keys are always written, zeros included, so a fresh instance serialises as
        /// twelve properties with value 0. Any exception while building makes this return null,
        /// which Store passes on.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jsonObj = null;
            try
            {
                jsonObj = new JObject();
                jsonObj.Add("ucsn1", ucsn1);
                jsonObj.Add("ucsn2", ucsn2);
                jsonObj.Add("ucsn3", ucsn3);
                jsonObj.Add("ucsn4", ucsn4);
                jsonObj.Add("ucsn5", ucsn5);
                jsonObj.Add("ucsn6", ucsn6);
                jsonObj.Add("ucsn7", ucsn7);
                jsonObj.Add("ucsn8", ucsn8);
                jsonObj.Add("ucsn9", ucsn9);
                jsonObj.Add("ucsn10", ucsn10);
                jsonObj.Add("ucsn11", ucsn11);
                jsonObj.Add("ucsn12", ucsn12);
            }
            catch
            {
                return null;
            }
            return jsonObj;
        }

        #endregion

        #region Copy

        /// <summary>
        /// Null and values of other types fail the type test and return false without changes.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is ReqSellCard)
            {
                return CopyFrom((ReqSellCard)value);
            }
            return false;
        }

        /// <summary>
        /// Copies all twelve slots, so the target ends up equal to the source field by field.
        /// </summary>
        public bool CopyFrom(ReqSellCard value)
        {
            if (value == null)
            {
                return false;
            }
            ucsn1 = value.ucsn1;
            ucsn2 = value.ucsn2;
            ucsn3 = value.ucsn3;
            ucsn4 = value.ucsn4;
            ucsn5 = value.ucsn5;
            ucsn6 = value.ucsn6;
            ucsn7 = value.ucsn7;
            ucsn8 = value.ucsn8;
            ucsn9 = value.ucsn9;
            ucsn10 = value.ucsn10;
            ucsn11 = value.ucsn11;
            ucsn12 = value.ucsn12;

            return true;
        }
        #endregion
    }
}
