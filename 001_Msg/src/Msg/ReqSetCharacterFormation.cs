/*
 * Carries four integers, userSN, characterSN, x and y, for a character-formation request and maps
 * them to and from a flat JSON object whose keys are the field names. Load and Parse fill the
 * fields by key through JsonClassUtil.ToInteger, and ToJObject and Store write all four back.
 * CopyFrom copies the four values from another instance, and the static getters return 0 when the
 * instance is null.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Msg
{
    [System.Serializable]
    public class ReqSetCharacterFormation : NullCheck, IJsonClass

    {
        public const string ClassName = "ReqSetCharacterFormation";

        public int userSN;
        public int characterSN;
        public int x;
        public int y;

        #region Constructor
        /// <summary>
        /// Clear zeroes all four fields, the starting point that Parse loads into.
        /// </summary>
        public ReqSetCharacterFormation()
        {
            Clear();
        }
        /// <summary>
        /// Assigns the four values directly; nothing in the constructor checks their range.
        /// </summary>
        public ReqSetCharacterFormation(int userSN, int characterSN, int x, int y)
        {
            this.userSN = userSN;
            this.characterSN = characterSN;
            this.x = x;
            this.y = y;
        }
        #endregion

        public string GetClassName()
        {
            return ClassName;
        }

        #region Getter
        /// <summary>
        /// Returns 0 for a null instance, so a caller cannot tell a missing request from one
        /// holding 0; the three getters below behave the same way.
        /// </summary>
        public static int Get_userSN(ReqSetCharacterFormation value)
        {
            return value != null ? value.userSN : 0;
        }
        public static int Get_characterSN(ReqSetCharacterFormation value)
        {
            return value != null ? value.characterSN : 0;
        }
        public static int Get_x(ReqSetCharacterFormation value)
        {
            return value != null ? value.x : 0;
        }
        public static int Get_y(ReqSetCharacterFormation value)
        {
            return value != null ? value.y : 0;
        }
        #endregion Getter

        #region Load - Store

        /// <summary>
        /// Null, empty and "null" give null, and every other text gives an instance; text that
        /// fails to parse leaves all four fields at 0.
        /// </summary>
        public static ReqSetCharacterFormation Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
            {
                return null;
            }

            ReqSetCharacterFormation json = new ReqSetCharacterFormation();
            json.Load(jsonText);
            return json;
        }

        public static ReqSetCharacterFormation Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }

            ReqSetCharacterFormation newJson = new ReqSetCharacterFormation();
            newJson.Load(json);
            return newJson;
        }

        /// <summary>
        /// Load changes only the keys it finds, so this reset is what stops earlier values from
        /// surviving when an instance is reused.
        /// </summary>
        public void Clear()
        {
            userSN = 0;
            characterSN = 0;
            x = 0;
            y = 0;
        }

        /// <summary>
        /// When JObject.Parse throws, the warning is logged and json stays null; Load(JObject) then
        /// logs a second warning and returns false.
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
                json = JObject.Parse(jsonText);
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogWarning(e.ToString());
            }

            return Load(json);
        }

        /// <summary>
        /// Keys not present keep their current values; {"x":3,"y":4} loaded into a fresh instance
        /// gives x 3, y 4, userSN 0 and characterSN 0, and the method returns true.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("ReqSetCharacterFormation.Load : Cannot load JObject(null)!");
                return false;
            }
            // Iterates only the root's own properties in document order; unknown keys are skipped
            // silently.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty jProp = token as JProperty;
                    string tKey = jProp.Name;
                    JToken tVal = jProp.Value;
                    switch (tKey)
                    {
                        case "userSN":
                            userSN = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "characterSN":
                            characterSN = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "x":
                            x = JsonClassUtil.ToInteger(tVal);
                            break;
                        case "y":
                            y = JsonClassUtil.ToInteger(tVal);
                            break;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Writes compact JSON with no whitespace between tokens.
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
        /// All four keys are always present, so userSN 1, characterSN 2, x 3, y 4 serialises as
        /// {"userSN":1,"characterSN":2,"x":3,"y":4}. A failure while building returns null, which
        /// Store passes on.
        /// </summary>
        public JObject ToJObject()
        {
            JObject jsonObj = null;
            try
            {
                jsonObj = new JObject();
                jsonObj.Add("userSN", userSN);
                jsonObj.Add("characterSN", characterSN);
                jsonObj.Add("x", x);
                jsonObj.Add("y", y);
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
        /// Returns false without copying when the value is null or is not a
        /// ReqSetCharacterFormation.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is ReqSetCharacterFormation)
            {
                return CopyFrom((ReqSetCharacterFormation)value);
            }
            return false;
        }

        /// <summary>
        /// Overwrites all four fields from the source and returns true; only a null source returns
        /// false.
        /// </summary>
        public bool CopyFrom(ReqSetCharacterFormation value)
        {
            if (value == null)
            {
                return false;
            }
            userSN = value.userSN;
            characterSN = value.characterSN;
            x = value.x;
            y = value.y;

            return true;
        }
        #endregion
    }
}
