/*
 * Carries a message made of a result code and text, two string flags, many integer counters and
 * several nested data maps, and converts it to and from JSON with Newtonsoft.Json's JObject. Parse
 * builds a cleared instance and hands text or a JObject to Load, which walks the object's
 * properties and fills each field whose name matches exactly. Nested map fields are created on
 * demand and load themselves. ToJObject and Store write every field back under the same names, and
 * CopyFrom copies another instance field by field. The static Get_ accessors read one field and
 * fall back to 0 or null when the instance itself is null.
 */
namespace Msg.Dungeon
{
    [System.Serializable]
    public class AnsEndDungeonBattle : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// GetClassName returns this literal, so it must be edited by hand if the class is renamed;
        /// nothing ties it to the real type name.
        /// </summary>
        public const string ClassName = "AnsEndDungeonBattle";

        /// <summary>
        /// Filled from the "msgCode" property, or set by Load(string) to a fixed negative code when
        /// the text is not valid JSON; 0 after Clear.
        /// </summary>
        public int msgCode;                                            // int
        public string msgStr;                                          // string

        /// <summary>
        /// Kept as the raw string from JSON. No conversion to bool is done in this class, and a
        /// missing property leaves it null on a fresh instance.
        /// </summary>
        public string is_win;                                          // string

        /// <summary>
        /// Integer fields read with JsonClassUtil.ToInteger; each stays 0 on a fresh instance when
        /// its property is absent.
        /// </summary>
        public int next_idsn;
        public int next_room_no;
        /// <summary>
        /// Map fields start null and are created by Load only when the JSON names them; ToJObject
        /// writes a null map as a JSON null.
        /// </summary>
        public Data.CharacterMap chDataMap;                            // ::Data.CharacterMap
        public Data.CardMap cDataMap;                                  // ::Data.CardMap
        public Data.ItemMap iDataMap;                                  // ::Data.ItemMap
        public int d_cash;                                             // int
        public int c_cash;                                             // int
        public int d_gold;                                             // int
        public int d_boost_gold;                                       // int
        public int c_gold;                                             // int
        public int c_fp;                                               // int

        /// <summary>
        /// Five separately named integers rather than an array; each is read from and written to a
        /// property of exactly the same name.
        /// </summary>
        public int uhsn1;                                              // int
        public int uhsn2;                                              // int
        public int uhsn3;                                              // int
        public int uhsn4;                                              // int
        public int uhsn5;                                              // int

        /// <summary>
        /// Same pattern as the five fields above: one JSON property per field, 0 when absent.
        /// </summary>
        public int f_usn1;                                             // int
        public int f_usn2;                                             // int
        public int f_usn3;                                             // int
        public int f_usn4;                                             // int
        public int f_usn5;                                             // int

        /// <summary>
        /// Same pattern again; the numbered suffix is part of the JSON property name.
        /// </summary>
        public int d_fp1;                                              // int
        public int d_fp2;                                              // int
        public int d_fp3;                                              // int
        public int d_fp4;                                              // int
        public int d_fp5;                                              // int
        public Data.CharGainExpMap chExpDataMap;                       // ::Data.CharGainExpMap

        /// <summary>
        /// Raw string like is_win; null after Clear or when not present.
        /// </summary>
        public string is_chest_open;                                   // string

        public Data.Mail2Map mDataMap;                                 // ::Data.Mail2Map
        public Data.AchieveDataMap aDataMap;                           // ::Data.AchieveDataMap
        public int d_stamina;                                          // int
        public int c_stamina;                                          // int
        public Data.DMissionDataMap dmDataMap;                         // ::Data.DMissionDataMap

        /// <summary>
        /// Runs Clear, so ints hold 0 and strings and maps hold null; both Parse overloads start
        /// from this state before calling Load.
        /// </summary>
        public AnsEndDungeonBattle()
        {
            Clear();
        }

        /// <summary>
        /// Assigns every field from its argument in order. Map arguments are stored by reference,
        /// not copied, so later changes to a passed map are visible through this instance.
        /// </summary>
        public AnsEndDungeonBattle(int msgCode, string msgStr, string is_win, int next_idsn, int next_room_no, Data.CharacterMap chDataMap, Data.CardMap cDataMap, Data.ItemMap iDataMap, int d_cash, int c_cash, int d_gold, int d_boost_gold, int c_gold, int c_fp, int uhsn1, int uhsn2, int uhsn3, int uhsn4, int uhsn5, int f_usn1, int f_usn2, int f_usn3, int f_usn4, int f_usn5, int d_fp1, int d_fp2, int d_fp3, int d_fp4, int d_fp5, Data.CharGainExpMap chExpDataMap, string is_chest_open, Data.Mail2Map mDataMap, Data.AchieveDataMap aDataMap, int d_stamina, int c_stamina, Data.DMissionDataMap dmDataMap)
        {
            this.msgCode = msgCode;
            this.msgStr = msgStr;

            this.is_win = is_win;

            this.next_idsn = next_idsn;
            this.next_room_no = next_room_no;
            this.chDataMap = chDataMap;
            this.cDataMap = cDataMap;
            this.iDataMap = iDataMap;
            this.d_cash = d_cash;
            this.c_cash = c_cash;
            this.d_gold = d_gold;
            this.d_boost_gold = d_boost_gold;
            this.c_gold = c_gold;
            this.c_fp = c_fp;

            this.uhsn1 = uhsn1;
            this.uhsn2 = uhsn2;
            this.uhsn3 = uhsn3;
            this.uhsn4 = uhsn4;
            this.uhsn5 = uhsn5;

            this.f_usn1 = f_usn1;
            this.f_usn2 = f_usn2;
            this.f_usn3 = f_usn3;
            this.f_usn4 = f_usn4;
            this.f_usn5 = f_usn5;

            this.d_fp1 = d_fp1;
            this.d_fp2 = d_fp2;
            this.d_fp3 = d_fp3;
            this.d_fp4 = d_fp4;
            this.d_fp5 = d_fp5;
            this.chExpDataMap = chExpDataMap;

            this.is_chest_open = is_chest_open;

            this.mDataMap = mDataMap;
            this.aDataMap = aDataMap;
            this.d_stamina = d_stamina;
            this.c_stamina = c_stamina;
            this.dmDataMap = dmDataMap;
        }

        /// <summary>
        /// Returns the ClassName constant, not a name computed from the runtime type.
        /// </summary>
        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Returns 0 for a null instance, so a missing message reads the same as a message whose
        /// code is 0; callers cannot tell them apart through this accessor.
        /// </summary>
        public static int Get_msgCode(AnsEndDungeonBattle value)
        {
            return null != value ? value.msgCode : 0;
        }

        /// <summary>
        /// String accessors return null both for a null instance and for a field that was never
        /// set.
        /// </summary>
        public static string Get_msgStr(AnsEndDungeonBattle value)
        {
            return null != value ? value.msgStr : null;
        }

        public static string Get_is_win(AnsEndDungeonBattle value)
        {
            return null != value ? value.is_win : null;
        }

        /// <summary>
        /// Integer accessors follow the same rule: 0 for a null instance.
        /// </summary>
        public static int Get_next_idsn(AnsEndDungeonBattle value)
        {
            return null != value ? value.next_idsn : 0;
        }

        public static int Get_next_room_no(AnsEndDungeonBattle value)
        {
            return null != value ? value.next_room_no : 0;
        }

        /// <summary>
        /// Map accessors return null either when the instance is null or when the JSON never named
        /// the map.
        /// </summary>
        public static Data.CharacterMap Get_chDataMap(AnsEndDungeonBattle value)
        {
            return null != value ? value.chDataMap : null;
        }

        public static Data.CardMap Get_cDataMap(AnsEndDungeonBattle value)
        {
            return null != value ? value.cDataMap : null;
        }

        public static Data.ItemMap Get_iDataMap(AnsEndDungeonBattle value)
        {
            return null != value ? value.iDataMap : null;
        }

        public static int Get_d_cash(AnsEndDungeonBattle value)
        {
            return null != value ? value.d_cash : 0;
        }

        public static int Get_c_cash(AnsEndDungeonBattle value)
        {
            return null != value ? value.c_cash : 0;
        }

        public static int Get_d_gold(AnsEndDungeonBattle value)
        {
            return null != value ? value.d_gold : 0;
        }

        public static int Get_d_boost_gold(AnsEndDungeonBattle value)
        {
            return null != value ? value.d_boost_gold : 0;
        }

        public static int Get_c_gold(AnsEndDungeonBattle value)
        {
            return null != value ? value.c_gold : 0;
        }

        public static int Get_c_fp(AnsEndDungeonBattle value)
        {
            return null != value ? value.c_fp : 0;
        }

        /// <summary>
        /// The numbered integer accessors each read one field; there is no indexed form.
        /// </summary>
        public static int Get_uhsn1(AnsEndDungeonBattle value)
        {
            return null != value ? value.uhsn1 : 0;
        }

        public static int Get_uhsn2(AnsEndDungeonBattle value)
        {
            return null != value ? value.uhsn2 : 0;
        }

        public static int Get_uhsn3(AnsEndDungeonBattle value)
        {
            return null != value ? value.uhsn3 : 0;
        }

        public static int Get_uhsn4(AnsEndDungeonBattle value)
        {
            return null != value ? value.uhsn4 : 0;
        }

        public static int Get_uhsn5(AnsEndDungeonBattle value)
        {
            return null != value ? value.uhsn5 : 0;
        }

        public static int Get_f_usn1(AnsEndDungeonBattle value)
        {
            return null != value ? value.f_usn1 : 0;
        }

        public static int Get_f_usn2(AnsEndDungeonBattle value)
        {
            return null != value ? value.f_usn2 : 0;
        }

        public static int Get_f_usn3(AnsEndDungeonBattle value)
        {
            return null != value ? value.f_usn3 : 0;
        }

        public static int Get_f_usn4(AnsEndDungeonBattle value)
        {
            return null != value ? value.f_usn4 : 0;
        }

        public static int Get_f_usn5(AnsEndDungeonBattle value)
        {
            return null != value ? value.f_usn5 : 0;
        }

        public static int Get_d_fp1(AnsEndDungeonBattle value)
        {
            return null != value ? value.d_fp1 : 0;
        }

        public static int Get_d_fp2(AnsEndDungeonBattle value)
        {
            return null != value ? value.d_fp2 : 0;
        }

        public static int Get_d_fp3(AnsEndDungeonBattle value)
        {
            return null != value ? value.d_fp3 : 0;
        }

        public static int Get_d_fp4(AnsEndDungeonBattle value)
        {
            return null != value ? value.d_fp4 : 0;
        }

        public static int Get_d_fp5(AnsEndDungeonBattle value)
        {
            return null != value ? value.d_fp5 : 0;
        }

        /// <summary>
        /// Returns the map as stored, not a copy, so changes through the result affect this
        /// instance.
        /// </summary>
        public static Data.CharGainExpMap Get_chExpDataMap(AnsEndDungeonBattle value)
        {
            return null != value ? value.chExpDataMap : null;
        }

        public static string Get_is_chest_open(AnsEndDungeonBattle value)
        {
            return null != value ? value.is_chest_open : null;
        }

        public static Data.Mail2Map Get_mDataMap(AnsEndDungeonBattle value)
        {
            return null != value ? value.mDataMap : null;
        }

        public static Data.AchieveDataMap Get_aDataMap(AnsEndDungeonBattle value)
        {
            return null != value ? value.aDataMap : null;
        }

        public static int Get_d_stamina(AnsEndDungeonBattle value)
        {
            return null != value ? value.d_stamina : 0;
        }

        public static int Get_c_stamina(AnsEndDungeonBattle value)
        {
            return null != value ? value.c_stamina : 0;
        }

        public static Data.DMissionDataMap Get_dmDataMap(AnsEndDungeonBattle value)
        {
            return null != value ? value.dmDataMap : null;
        }

        /// <summary>
        /// Returns null for null, empty or the literal text "null". Any other text yields a new
        /// instance even when Load fails: for "{bad" the result has msgCode set to the parse-error
        /// code, msgStr set from the formatted script, and every other field at its Clear default.
        /// </summary>
        public static AnsEndDungeonBattle Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            AnsEndDungeonBattle value = new AnsEndDungeonBattle();
            value.Load(jsonText);

            return value;
        }

        /// <summary>
        /// Returns null for a null object; otherwise returns a new instance loaded from it,
        /// ignoring Load's result.
        /// </summary>
        public static AnsEndDungeonBattle Parse(Newtonsoft.Json.Linq.JObject json)
        {
            if (null == json)
                return null;

            AnsEndDungeonBattle value = new AnsEndDungeonBattle();
            value.Load(json);

            return value;
        }

        /// <summary>
        /// Resets every field to 0 or null. Load never calls this, so an instance reused for a
        /// second Load keeps any field the second JSON omits; call Clear first to get only the new
        /// values.
        /// </summary>
        public void Clear()
        {
            msgCode = 0;
            msgStr = null;

            is_win = null;

            next_idsn = 0;
            next_room_no = 0;
            chDataMap = null;
            cDataMap = null;
            iDataMap = null;
            d_cash = 0;
            c_cash = 0;
            d_gold = 0;
            d_boost_gold = 0;
            c_gold = 0;
            c_fp = 0;

            uhsn1 = 0;
            uhsn2 = 0;
            uhsn3 = 0;
            uhsn4 = 0;
            uhsn5 = 0;

            f_usn1 = 0;
            f_usn2 = 0;
            f_usn3 = 0;
            f_usn4 = 0;
            f_usn5 = 0;

            d_fp1 = 0;
            d_fp2 = 0;
            d_fp3 = 0;
            d_fp4 = 0;
            d_fp5 = 0;
            chExpDataMap = null;

            is_chest_open = null;

            mDataMap = null;
            aDataMap = null;
            d_stamina = 0;
            c_stamina = 0;
            dmDataMap = null;
        }

        /// <summary>
        /// Null, empty or literal "null" text returns false without touching any field.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            Newtonsoft.Json.Linq.JObject jsonObject = null;

            // A parse failure is recorded in msgCode and msgStr instead of being thrown.
            // jsonObject stays null, so the final Load(jsonObject) logs a warning and returns
            // false; the error fields remain set.
            try
            {
                jsonObject = Newtonsoft.Json.Linq.JObject.Parse(jsonText);
            }
            catch (System.Exception ex)
            {
                msgCode = -7296;
                // The text comes from JsonClassUtil.FormatScript with the script key and the code
                // just stored.
                msgStr = JsonClassUtil.FormatScript("COMMON_ERROR_MSG", msgCode);

                // Logs the full exception, including its stack trace, as a Unity warning.
                UnityEngine.Debug.LogWarning(ex.ToString());
            }

            // On success this returns the JObject overload's result, which is true for any parsed
            // object.
            return Load(jsonObject);
        }

        /// <summary>
        /// Returns false and logs only for a null object. Any non-null object returns true, even
        /// one with no matching properties, and fields it does not name keep their current values.
        /// </summary>
        public bool Load(Newtonsoft.Json.Linq.JObject json)
        {
            if (null == json)
            {
                UnityEngine.Debug.LogWarning("AnsEndDungeonBattle.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks the direct children in document order through First and Next, so a later
            // property overwrites any earlier assignment to the same field.
            for (Newtonsoft.Json.Linq.JToken child = json.First; null != child; child = child.Next)
            {
                // Children that are not properties are skipped without effect.
                if (child is Newtonsoft.Json.Linq.JProperty)
                {
                    Newtonsoft.Json.Linq.JProperty property = child as Newtonsoft.Json.Linq.JProperty;
                    string propertyName = property.Name;
                    Newtonsoft.Json.Linq.JToken propertyValue = property.Value;
                    // Names must match exactly, including case, so "MsgCode" or "is_Win" sets
                    // nothing. Unknown properties are ignored without error.
                    switch (propertyName)
                    {
                        case "msgCode":
                            // The JSON token is converted by JsonClassUtil.ToInteger rather than
                            // read directly, so non-integer tokens depend on that helper.
                            msgCode = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "msgStr":
                            // Converted by JsonClassUtil.ToString rather than by the token's own
                            // ToString.
                            msgStr = JsonClassUtil.ToString(propertyValue);
                            break;
                        case "is_win":
                            is_win = JsonClassUtil.ToString(propertyValue);
                            break;
                        case "next_idsn":
                            next_idsn = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "next_room_no":
                            next_room_no = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        // Creates the map when it is null, then loads it from an object or an
                        // array. Any other token, such as JSON null or a string, leaves a newly
                        // created empty map, so after "chDataMap": null the field is non-null. An
                        // existing map is loaded into, not replaced, so whether old entries
                        // survive depends on that map's Load.
                        case "chDataMap":
                            {
                                if (null == chDataMap)
                                    chDataMap = new Data.CharacterMap();
                                if (propertyValue is Newtonsoft.Json.Linq.JObject)
                                    chDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JObject);
                                else if (propertyValue is Newtonsoft.Json.Linq.JArray)
                                    chDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JArray);
                            }
                            break;
                        // Same create-then-load rule as chDataMap, with CardMap.
                        case "cDataMap":
                            {
                                if (null == cDataMap)
                                    cDataMap = new Data.CardMap();
                                if (propertyValue is Newtonsoft.Json.Linq.JObject)
                                    cDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JObject);
                                else if (propertyValue is Newtonsoft.Json.Linq.JArray)
                                    cDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JArray);
                            }
                            break;
                        // Same create-then-load rule, with ItemMap.
                        case "iDataMap":
                            {
                                if (null == iDataMap)
                                    iDataMap = new Data.ItemMap();
                                if (propertyValue is Newtonsoft.Json.Linq.JObject)
                                    iDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JObject);
                                else if (propertyValue is Newtonsoft.Json.Linq.JArray)
                                    iDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JArray);
                            }
                            break;
                        case "d_cash":
                            d_cash = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "c_cash":
                            c_cash = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "d_gold":
                            d_gold = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "d_boost_gold":
                            d_boost_gold = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "c_gold":
                            c_gold = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "c_fp":
                            c_fp = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "uhsn1":
                            uhsn1 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "uhsn2":
                            uhsn2 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "uhsn3":
                            uhsn3 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "uhsn4":
                            uhsn4 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "uhsn5":
                            uhsn5 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "f_usn1":
                            f_usn1 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "f_usn2":
                            f_usn2 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "f_usn3":
                            f_usn3 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "f_usn4":
                            f_usn4 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "f_usn5":
                            f_usn5 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "d_fp1":
                            d_fp1 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "d_fp2":
                            d_fp2 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "d_fp3":
                            d_fp3 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "d_fp4":
                            d_fp4 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "d_fp5":
                            d_fp5 = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        // Same create-then-load rule, with CharGainExpMap; a non-object, non-array
                        // value leaves an empty map.
                        case "chExpDataMap":
                            {
                                if (null == chExpDataMap)
                                    chExpDataMap = new Data.CharGainExpMap();
                                if (propertyValue is Newtonsoft.Json.Linq.JObject)
                                    chExpDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JObject);
                                else if (propertyValue is Newtonsoft.Json.Linq.JArray)
                                    chExpDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JArray);
                            }
                            break;
                        case "is_chest_open":
                            is_chest_open = JsonClassUtil.ToString(propertyValue);
                            break;
                        // Same create-then-load rule, with Mail2Map.
                        case "mDataMap":
                            {
                                if (null == mDataMap)
                                    mDataMap = new Data.Mail2Map();
                                if (propertyValue is Newtonsoft.Json.Linq.JObject)
                                    mDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JObject);
                                else if (propertyValue is Newtonsoft.Json.Linq.JArray)
                                    mDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JArray);
                            }
                            break;
                        // Same create-then-load rule, with AchieveDataMap.
                        case "aDataMap":
                            {
                                if (null == aDataMap)
                                    aDataMap = new Data.AchieveDataMap();
                                if (propertyValue is Newtonsoft.Json.Linq.JObject)
                                    aDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JObject);
                                else if (propertyValue is Newtonsoft.Json.Linq.JArray)
                                    aDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JArray);
                            }
                            break;
                        case "d_stamina":
                            d_stamina = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        case "c_stamina":
                            c_stamina = JsonClassUtil.ToInteger(propertyValue);
                            break;
                        // Same create-then-load rule, with DMissionDataMap; this is the last
                        // recognised property.
                        case "dmDataMap":
                            {
                                if (null == dmDataMap)
                                    dmDataMap = new Data.DMissionDataMap();
                                if (propertyValue is Newtonsoft.Json.Linq.JObject)
                                    dmDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JObject);
                                else if (propertyValue is Newtonsoft.Json.Linq.JArray)
                                    dmDataMap.Load(propertyValue as Newtonsoft.Json.Linq.JArray);
                            }
                            break;
                    }
                }
            }

            // Reached for every non-null object, whatever properties it held.
            return true;
        }

        /// <summary>
        /// Uses Formatting.None, so the text has no indentation or line breaks.
        /// </summary>
        public string Store()
        {
            return Store(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// Returns null, not an empty string, when ToJObject fails.
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            // Stays null when ToJObject fails, so callers must check for null and not for an empty
            // string.
            string jsonText = null;

            Newtonsoft.Json.Linq.JObject jsonObject = ToJObject();
            if (null != jsonObject)
                jsonText = jsonObject.ToString(formatting);

            return jsonText;
        }

        public Newtonsoft.Json.Linq.JObject ToJObject()
        {
            Newtonsoft.Json.Linq.JObject jsonObject = null;
            // Any exception while building is swallowed and the whole result becomes null. A map
            // field that is null is written as a JSON null.
            try
            {
                // Properties are added in field order, and every field is written even when it
                // holds its default, so a never-loaded instance still produces all keys with 0 or
                // null.
                jsonObject = new Newtonsoft.Json.Linq.JObject();

                // Ints are written as JSON numbers, and strings as JSON strings, or as JSON null
                // when the field is null.
                jsonObject.Add("msgCode", msgCode);
                jsonObject.Add("msgStr", msgStr);

                jsonObject.Add("is_win", is_win);

                jsonObject.Add("next_idsn", next_idsn);
                jsonObject.Add("next_room_no", next_room_no);
                // A reply loaded from JSON without this property has a null map here, which is
                // written as a JSON null.
                jsonObject.Add("chDataMap", null != chDataMap ? chDataMap.Store() : null);
                // Same null-to-JSON-null pattern for the other map fields.
                jsonObject.Add("cDataMap", null != cDataMap ? cDataMap.Store() : null);
                jsonObject.Add("iDataMap", null != iDataMap ? iDataMap.Store() : null);
                jsonObject.Add("d_cash", d_cash);
                jsonObject.Add("c_cash", c_cash);
                jsonObject.Add("d_gold", d_gold);
                jsonObject.Add("d_boost_gold", d_boost_gold);
                jsonObject.Add("c_gold", c_gold);
                jsonObject.Add("c_fp", c_fp);

                jsonObject.Add("uhsn1", uhsn1);
                jsonObject.Add("uhsn2", uhsn2);
                jsonObject.Add("uhsn3", uhsn3);
                jsonObject.Add("uhsn4", uhsn4);
                jsonObject.Add("uhsn5", uhsn5);

                jsonObject.Add("f_usn1", f_usn1);
                jsonObject.Add("f_usn2", f_usn2);
                jsonObject.Add("f_usn3", f_usn3);
                jsonObject.Add("f_usn4", f_usn4);
                jsonObject.Add("f_usn5", f_usn5);

                jsonObject.Add("d_fp1", d_fp1);
                jsonObject.Add("d_fp2", d_fp2);
                jsonObject.Add("d_fp3", d_fp3);
                jsonObject.Add("d_fp4", d_fp4);
                jsonObject.Add("d_fp5", d_fp5);
                // The experience map follows the same pattern, written under "chExpDataMap".
                jsonObject.Add("chExpDataMap", null != chExpDataMap ? chExpDataMap.Store() : null);

                jsonObject.Add("is_chest_open", is_chest_open);

                jsonObject.Add("mDataMap", null != mDataMap ? mDataMap.Store() : null);
                jsonObject.Add("aDataMap", null != aDataMap ? aDataMap.Store() : null);
                jsonObject.Add("d_stamina", d_stamina);
                jsonObject.Add("c_stamina", c_stamina);
                // Last property written; the key order here matches the order Load recognises.
                jsonObject.Add("dmDataMap", null != dmDataMap ? dmDataMap.Store() : null);
            }
            catch
            {
                // Any partially built object is discarded, so a failure in one field loses the
                // whole result.
                jsonObject = null;
            }

            return jsonObject;
        }

        private static System.Collections.Generic.Dictionary<string, int> na = null;
        /// <summary>
        /// Anything that is not an AnsEndDungeonBattle, including null, returns false and changes
        /// nothing.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is AnsEndDungeonBattle)
                return CopyFrom((AnsEndDungeonBattle)value);

            return false;
        }
        /// <summary>
        /// A null source returns false and changes nothing. Otherwise every field is overwritten,
        /// including with 0 or null, so the result matches the source rather than merging with it.
        /// </summary>
        public bool CopyFrom(AnsEndDungeonBattle value)
        {
            if (null == value)
                return false;

            // Integers are copied by value; strings are shared references.
            this.msgCode = value.msgCode;
            this.msgStr = value.msgStr;

            this.is_win = value.is_win;

            this.next_idsn = value.next_idsn;
            this.next_room_no = value.next_room_no;
            // When this map is currently null, the "is" test is false and the source's map
            // reference is assigned, so both instances then share one map object. For example,
            // with this.chDataMap null and value.chDataMap M, afterwards this.chDataMap is M. When
            // this map is non-null and implements IJsonClass, the source map is copied into the
            // existing object through its own CopyFrom instead.
            if (this.chDataMap is IJsonClass)
            {
                if (null == this.chDataMap) this.chDataMap = new Data.CharacterMap();
                (this.chDataMap as IJsonClass).CopyFrom(value.chDataMap);
            }
            else
            {
                this.chDataMap = value.chDataMap;
            }
            // Same share-or-copy-into rule as chDataMap.
            if (this.cDataMap is IJsonClass)
            {
                if (null == this.cDataMap) this.cDataMap = new Data.CardMap();
                (this.cDataMap as IJsonClass).CopyFrom(value.cDataMap);
            }
            else
            {
                this.cDataMap = value.cDataMap;
            }
            // Same share-or-copy-into rule as chDataMap.
            if (this.iDataMap is IJsonClass)
            {
                if (null == this.iDataMap) this.iDataMap = new Data.ItemMap();
                (this.iDataMap as IJsonClass).CopyFrom(value.iDataMap);
            }
            else
            {
                this.iDataMap = value.iDataMap;
            }
            this.d_cash = value.d_cash;
            this.c_cash = value.c_cash;
            this.d_gold = value.d_gold;
            this.d_boost_gold = value.d_boost_gold;
            this.c_gold = value.c_gold;
            this.c_fp = value.c_fp;

            this.uhsn1 = value.uhsn1;
            this.uhsn2 = value.uhsn2;
            this.uhsn3 = value.uhsn3;
            this.uhsn4 = value.uhsn4;
            this.uhsn5 = value.uhsn5;

            this.f_usn1 = value.f_usn1;
            this.f_usn2 = value.f_usn2;
            this.f_usn3 = value.f_usn3;
            this.f_usn4 = value.f_usn4;
            this.f_usn5 = value.f_usn5;

            this.d_fp1 = value.d_fp1;
            this.d_fp2 = value.d_fp2;
            this.d_fp3 = value.d_fp3;
            this.d_fp4 = value.d_fp4;
            this.d_fp5 = value.d_fp5;
            // Same share-or-copy-into rule; a null local map ends up sharing the source's map.
            if (this.chExpDataMap is IJsonClass)
            {
                if (null == this.chExpDataMap) this.chExpDataMap = new Data.CharGainExpMap();
                (this.chExpDataMap as IJsonClass).CopyFrom(value.chExpDataMap);
            }
            else
            {
                this.chExpDataMap = value.chExpDataMap;
            }

            // Copied as a shared string reference, like is_win.
            this.is_chest_open = value.is_chest_open;

            // Same share-or-copy-into rule as the maps above.
            if (this.mDataMap is IJsonClass)
            {
                if (null == this.mDataMap) this.mDataMap = new Data.Mail2Map();
                (this.mDataMap as IJsonClass).CopyFrom(value.mDataMap);
            }
            else
            {
                this.mDataMap = value.mDataMap;
            }
            // Same share-or-copy-into rule as the maps above.
            if (this.aDataMap is IJsonClass)
            {
                if (null == this.aDataMap) this.aDataMap = new Data.AchieveDataMap();
                (this.aDataMap as IJsonClass).CopyFrom(value.aDataMap);
            }
            else
            {
                this.aDataMap = value.aDataMap;
            }
            this.d_stamina = value.d_stamina;
            this.c_stamina = value.c_stamina;
            // Same share-or-copy-into rule as the maps above.
            if (this.dmDataMap is IJsonClass)
            {
                if (null == this.dmDataMap) this.dmDataMap = new Data.DMissionDataMap();
                (this.dmDataMap as IJsonClass).CopyFrom(value.dmDataMap);
            }
            else
            {
                this.dmDataMap = value.dmDataMap;
            }

            // Returns true once every field has been processed; the map CopyFrom results are not
            // checked.
            return true;
        }
    }
}
