/*
 * Holds one flat log record of int and string values, a "my" side with four party slots and an
 * "enemy" side, and moves it between its fields and Newtonsoft JSON. Parse and the parameterless
 * constructor start from Clear's zero and null values. Load(string) parses text and hands the
 * JObject to Load(JObject), which copies matching properties into fields. ToJObject and Store
 * write every field back under the same names, and CopyFrom copies one record into another field
 * by field. sn is the key: GetPK1 returns it and the companion map stores records under it, while
 * the static Get_ helpers read single fields from a record that may be null.
 */
using System;
using System.Collections.Generic;

namespace Log
{
    [System.Serializable]
    public class LogFriendBattle : NullCheck, IJsonClass, IJsonClassMapValue
    {
        private static Dictionary<string, int> jz;

        /// <summary>
        /// GetClassName returns this constant as the record's type name, independent of the runtime
        /// type of the instance.
        /// </summary>
        public const string ClassName = "LogFriendBattle";

        /// <summary>
        /// Key of the record: GetPK1 returns it and the map class stores each record under it, so
        /// two records with the same sn cannot both sit in one map.
        /// </summary>
        public int sn;
        public string result;
        public int myUserSN;
        public string myNickname;
        public int myGold;
        public int myDGold;
        /// <summary>
        /// Each of the four my-side party slots has the same five fields, numbered 1 to 4 in every
        /// name; nothing here checks that a slot is filled, so an unused slot simply reads as
        /// zeros.
        /// </summary>
        public int myPartyChar1SN;
        public int myPartyChar1InfoSN;
        public int myPartyChar1Level;
        public int myPartyChar1Exp;
        public int myPartyChar1dExp;
        public int myPartyChar2SN;
        public int myPartyChar2InfoSN;
        public int myPartyChar2Level;
        public int myPartyChar2Exp;
        public int myPartyChar2dExp;
        public int myPartyChar3SN;
        public int myPartyChar3InfoSN;
        public int myPartyChar3Level;
        public int myPartyChar3Exp;
        public int myPartyChar3dExp;
        public int myPartyChar4SN;
        public int myPartyChar4InfoSN;
        public int myPartyChar4Level;
        public int myPartyChar4Exp;
        public int myPartyChar4dExp;
        public int enemyUserSN;
        public string enemyNickname;
        public int enemyGold;
        public int enemyDGold;
        public int enemyFp;
        public int enemyDFp;
        /// <summary>
        /// Enemy slot 1 has only a Level field, while slots 2 to 4 also carry an InfoSN; Clear,
        /// Load, ToJObject and CopyFrom all use this same set.
        /// </summary>
        public int enemyPartyChar1Level;
        public int enemyPartyChar2InfoSN;
        public int enemyPartyChar2Level;
        public int enemyPartyChar3InfoSN;
        public int enemyPartyChar3Level;
        public int enemyPartyChar4InfoSN;
        public int enemyPartyChar4Level;
        /// <summary>
        /// The only field read through JsonClassUtil.ToTimestamp instead of ToInteger; ToJObject
        /// writes it out as the plain int held here.
        /// </summary>
        public int regtime;

        /// <summary>
        /// Clear sets every field to 0 or null, so properties absent from JSON handed to Parse end
        /// up as 0 or null.
        /// </summary>
        public LogFriendBattle()
        {
            this.Clear();
        }
        /// <summary>
        /// Assigns all 40 fields from arguments in declaration order; since most are ints, swapping
        /// two arguments still compiles, so callers need to match parameter names carefully.
        /// </summary>
        public LogFriendBattle(int sn, string result, int myUserSN, string myNickname, int myGold, int myDGold, int myPartyChar1SN, int myPartyChar1InfoSN, int myPartyChar1Level, int myPartyChar1Exp, int myPartyChar1dExp, int myPartyChar2SN, int myPartyChar2InfoSN, int myPartyChar2Level, int myPartyChar2Exp, int myPartyChar2dExp, int myPartyChar3SN, int myPartyChar3InfoSN, int myPartyChar3Level, int myPartyChar3Exp, int myPartyChar3dExp, int myPartyChar4SN, int myPartyChar4InfoSN, int myPartyChar4Level, int myPartyChar4Exp, int myPartyChar4dExp, int enemyUserSN, string enemyNickname, int enemyGold, int enemyDGold, int enemyFp, int enemyDFp, int enemyPartyChar1Level, int enemyPartyChar2InfoSN, int enemyPartyChar2Level, int enemyPartyChar3InfoSN, int enemyPartyChar3Level, int enemyPartyChar4InfoSN, int enemyPartyChar4Level, int regtime)
        {
            this.sn = sn;
            this.result = result;
            this.myUserSN = myUserSN;
            this.myNickname = myNickname;
            this.myGold = myGold;
            this.myDGold = myDGold;
            this.myPartyChar1SN = myPartyChar1SN;
            this.myPartyChar1InfoSN = myPartyChar1InfoSN;
            this.myPartyChar1Level = myPartyChar1Level;
            this.myPartyChar1Exp = myPartyChar1Exp;
            this.myPartyChar1dExp = myPartyChar1dExp;
            this.myPartyChar2SN = myPartyChar2SN;
            this.myPartyChar2InfoSN = myPartyChar2InfoSN;
            this.myPartyChar2Level = myPartyChar2Level;
            this.myPartyChar2Exp = myPartyChar2Exp;
            this.myPartyChar2dExp = myPartyChar2dExp;
            this.myPartyChar3SN = myPartyChar3SN;
            this.myPartyChar3InfoSN = myPartyChar3InfoSN;
            this.myPartyChar3Level = myPartyChar3Level;
            this.myPartyChar3Exp = myPartyChar3Exp;
            this.myPartyChar3dExp = myPartyChar3dExp;
            this.myPartyChar4SN = myPartyChar4SN;
            this.myPartyChar4InfoSN = myPartyChar4InfoSN;
            this.myPartyChar4Level = myPartyChar4Level;
            this.myPartyChar4Exp = myPartyChar4Exp;
            this.myPartyChar4dExp = myPartyChar4dExp;
            this.enemyUserSN = enemyUserSN;
            this.enemyNickname = enemyNickname;
            this.enemyGold = enemyGold;
            this.enemyDGold = enemyDGold;
            this.enemyFp = enemyFp;
            this.enemyDFp = enemyDFp;
            this.enemyPartyChar1Level = enemyPartyChar1Level;
            this.enemyPartyChar2InfoSN = enemyPartyChar2InfoSN;
            this.enemyPartyChar2Level = enemyPartyChar2Level;
            this.enemyPartyChar3InfoSN = enemyPartyChar3InfoSN;
            this.enemyPartyChar3Level = enemyPartyChar3Level;
            this.enemyPartyChar4InfoSN = enemyPartyChar4InfoSN;
            this.enemyPartyChar4Level = enemyPartyChar4Level;
            this.regtime = regtime;
        }
        /// <summary>
        /// Reports ClassName rather than the runtime type, so a subclass instance would still
        /// return the same name.
        /// </summary>
        public string GetClassName()
        {
            return ClassName;
        }


        /// <summary>
        /// Each static Get_ helper reads one field from a record that may be null, giving 0 for int
        /// fields and null for string fields when it is null. For example, Get_sn(null) returns 0,
        /// the same value as a record whose sn was never set.
        /// </summary>
        public static int Get_sn(LogFriendBattle value)
        {
            return (value != null) ? value.sn : 0;
        }
        public static string Get_result(LogFriendBattle value)
        {
            return (value != null) ? value.result : null;
        }
        public static int Get_myUserSN(LogFriendBattle value)
        {
            return (value != null) ? value.myUserSN : 0;
        }
        public static string Get_myNickname(LogFriendBattle value)
        {
            return (value != null) ? value.myNickname : null;
        }
        public static int Get_myGold(LogFriendBattle value)
        {
            return (value != null) ? value.myGold : 0;
        }
        public static int Get_myDGold(LogFriendBattle value)
        {
            return (value != null) ? value.myDGold : 0;
        }
        public static int Get_myPartyChar1SN(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar1SN : 0;
        }
        public static int Get_myPartyChar1InfoSN(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar1InfoSN : 0;
        }
        public static int Get_myPartyChar1Level(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar1Level : 0;
        }
        public static int Get_myPartyChar1Exp(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar1Exp : 0;
        }
        public static int Get_myPartyChar1dExp(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar1dExp : 0;
        }
        public static int Get_myPartyChar2SN(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar2SN : 0;
        }
        public static int Get_myPartyChar2InfoSN(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar2InfoSN : 0;
        }
        public static int Get_myPartyChar2Level(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar2Level : 0;
        }
        public static int Get_myPartyChar2Exp(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar2Exp : 0;
        }
        public static int Get_myPartyChar2dExp(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar2dExp : 0;
        }
        public static int Get_myPartyChar3SN(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar3SN : 0;
        }
        public static int Get_myPartyChar3InfoSN(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar3InfoSN : 0;
        }
        public static int Get_myPartyChar3Level(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar3Level : 0;
        }
        public static int Get_myPartyChar3Exp(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar3Exp : 0;
        }
        public static int Get_myPartyChar3dExp(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar3dExp : 0;
        }
        public static int Get_myPartyChar4SN(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar4SN : 0;
        }
        public static int Get_myPartyChar4InfoSN(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar4InfoSN : 0;
        }
        public static int Get_myPartyChar4Level(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar4Level : 0;
        }
        public static int Get_myPartyChar4Exp(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar4Exp : 0;
        }
        public static int Get_myPartyChar4dExp(LogFriendBattle value)
        {
            return (value != null) ? value.myPartyChar4dExp : 0;
        }
        public static int Get_enemyUserSN(LogFriendBattle value)
        {
            return (value != null) ? value.enemyUserSN : 0;
        }
        public static string Get_enemyNickname(LogFriendBattle value)
        {
            return (value != null) ? value.enemyNickname : null;
        }
        public static int Get_enemyGold(LogFriendBattle value)
        {
            return (value != null) ? value.enemyGold : 0;
        }
        public static int Get_enemyDGold(LogFriendBattle value)
        {
            return (value != null) ? value.enemyDGold : 0;
        }
        public static int Get_enemyFp(LogFriendBattle value)
        {
            return (value != null) ? value.enemyFp : 0;
        }
        public static int Get_enemyDFp(LogFriendBattle value)
        {
            return (value != null) ? value.enemyDFp : 0;
        }
        public static int Get_enemyPartyChar1Level(LogFriendBattle value)
        {
            return (value != null) ? value.enemyPartyChar1Level : 0;
        }
        public static int Get_enemyPartyChar2InfoSN(LogFriendBattle value)
        {
            return (value != null) ? value.enemyPartyChar2InfoSN : 0;
        }
        public static int Get_enemyPartyChar2Level(LogFriendBattle value)
        {
            return (value != null) ? value.enemyPartyChar2Level : 0;
        }
        public static int Get_enemyPartyChar3InfoSN(LogFriendBattle value)
        {
            return (value != null) ? value.enemyPartyChar3InfoSN : 0;
        }
        public static int Get_enemyPartyChar3Level(LogFriendBattle value)
        {
            return (value != null) ? value.enemyPartyChar3Level : 0;
        }
        public static int Get_enemyPartyChar4InfoSN(LogFriendBattle value)
        {
            return (value != null) ? value.enemyPartyChar4InfoSN : 0;
        }
        public static int Get_enemyPartyChar4Level(LogFriendBattle value)
        {
            return (value != null) ? value.enemyPartyChar4Level : 0;
        }
        public static int Get_regtime(LogFriendBattle value)
        {
            return (value != null) ? value.regtime : 0;
        }



        /// <summary>
        /// Null, empty or the literal text null give null. Any other text always gives a new
        /// record, because Parse ignores Load's bool; text that fails to parse therefore yields a
        /// record with every field at its cleared value.
        /// </summary>
        public static LogFriendBattle Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

            LogFriendBattle jsonClass = new LogFriendBattle();
            jsonClass.Load(jsonText);
            return jsonClass;
        }
        /// <summary>
        /// Same as the string overload but without text parsing: a null JObject gives null, and any
        /// other gives a cleared record filled from whichever properties match.
        /// </summary>
        public static LogFriendBattle Parse(Newtonsoft.Json.Linq.JObject json)
        {
            if (json == null) return null;

            LogFriendBattle jsonClass = new LogFriendBattle();
            jsonClass.Load(json);
            return jsonClass;
        }

        /// <summary>
        /// Ints go to 0 and strings to null. Load does not call this, so call Clear first when
        /// reusing an instance for a different record, or fields absent from the new JSON keep old
        /// values.
        /// </summary>
        public void Clear()
        {
            this.sn = 0;
            this.result = null;
            this.myUserSN = 0;
            this.myNickname = null;
            this.myGold = 0;
            this.myDGold = 0;
            this.myPartyChar1SN = 0;
            this.myPartyChar1InfoSN = 0;
            this.myPartyChar1Level = 0;
            this.myPartyChar1Exp = 0;
            this.myPartyChar1dExp = 0;
            this.myPartyChar2SN = 0;
            this.myPartyChar2InfoSN = 0;
            this.myPartyChar2Level = 0;
            this.myPartyChar2Exp = 0;
            this.myPartyChar2dExp = 0;
            this.myPartyChar3SN = 0;
            this.myPartyChar3InfoSN = 0;
            this.myPartyChar3Level = 0;
            this.myPartyChar3Exp = 0;
            this.myPartyChar3dExp = 0;
            this.myPartyChar4SN = 0;
            this.myPartyChar4InfoSN = 0;
            this.myPartyChar4Level = 0;
            this.myPartyChar4Exp = 0;
            this.myPartyChar4dExp = 0;
            this.enemyUserSN = 0;
            this.enemyNickname = null;
            this.enemyGold = 0;
            this.enemyDGold = 0;
            this.enemyFp = 0;
            this.enemyDFp = 0;
            this.enemyPartyChar1Level = 0;
            this.enemyPartyChar2InfoSN = 0;
            this.enemyPartyChar2Level = 0;
            this.enemyPartyChar3InfoSN = 0;
            this.enemyPartyChar3Level = 0;
            this.enemyPartyChar4InfoSN = 0;
            this.enemyPartyChar4Level = 0;
            this.regtime = 0;
        }

        /// <summary>
        /// Returns sn, the same field the map class uses as the dictionary key when inserting.
        /// </summary>
        public int GetPK1()
        {
            return sn;
        }

        /// <summary>
        /// Text entry into Load(JObject). A parse failure is logged and leaves the JObject null,
        /// which the other overload then rejects with its own warning. Bad text therefore returns
        /// false with two log lines and no field changed.
        /// </summary>
        public bool Load(string jsonText)
        {
            // Checked before parsing, so empty input and the literal null return false without any
            // warning.
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

            Newtonsoft.Json.Linq.JObject json = null;
            try
            {
                // JObject.Parse throws on malformed text and on a top-level array; the catch turns
                // that into a warning instead of an exception for the caller.
                json = Newtonsoft.Json.Linq.JObject.Parse(jsonText);
            }
            catch (System.Exception e)
            {
                UnityEngine.Debug.LogWarning(e.ToString());
            }
            // Reached on both success and failure; after a failure json is still null here.
            return Load(json);
        }



        /// <summary>
        /// Copies each top-level property whose name matches a field into that field. Fields not
        /// named in the JSON keep their current values and unknown names are ignored. It returns
        /// true even when nothing matched, so {} returns true and changes nothing.
        /// </summary>
        public bool Load(Newtonsoft.Json.Linq.JObject json)
        {
            if (json == null)
            {
                UnityEngine.Debug.LogWarning("LogFriendBattle.Load : Cannot load JObject(null)!");
                return false;
            }

            // Walks the direct children through First and Next until Next is null; an empty object
            // never enters the loop.
            for (Newtonsoft.Json.Linq.JToken jToken = json.First; null != jToken; jToken = jToken.Next)
            {
                if (!(jToken is Newtonsoft.Json.Linq.JProperty)) continue;

                Newtonsoft.Json.Linq.JProperty node = jToken as Newtonsoft.Json.Linq.JProperty;
                string key = node.Name;
                Newtonsoft.Json.Linq.JToken value = node.Value;
                // The string switch compares case-sensitively, so a property named MyGold does not
                // match myGold and is dropped.
                switch (key)
                {
                    // Int fields go through JsonClassUtil.ToInteger and string fields through
                    // JsonClassUtil.ToString, so how wrong-typed or null JSON values end up
                    // depends on those helpers.
                    case "sn":
                        this.sn = JsonClassUtil.ToInteger(value);
                        break;
                    case "result":
                        this.result = JsonClassUtil.ToString(value);
                        break;
                    case "myUserSN":
                        this.myUserSN = JsonClassUtil.ToInteger(value);
                        break;
                    case "myNickname":
                        this.myNickname = JsonClassUtil.ToString(value);
                        break;
                    case "myGold":
                        this.myGold = JsonClassUtil.ToInteger(value);
                        break;
                    case "myDGold":
                        this.myDGold = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar1SN":
                        this.myPartyChar1SN = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar1InfoSN":
                        this.myPartyChar1InfoSN = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar1Level":
                        this.myPartyChar1Level = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar1Exp":
                        this.myPartyChar1Exp = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar1dExp":
                        this.myPartyChar1dExp = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar2SN":
                        this.myPartyChar2SN = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar2InfoSN":
                        this.myPartyChar2InfoSN = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar2Level":
                        this.myPartyChar2Level = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar2Exp":
                        this.myPartyChar2Exp = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar2dExp":
                        this.myPartyChar2dExp = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar3SN":
                        this.myPartyChar3SN = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar3InfoSN":
                        this.myPartyChar3InfoSN = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar3Level":
                        this.myPartyChar3Level = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar3Exp":
                        this.myPartyChar3Exp = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar3dExp":
                        this.myPartyChar3dExp = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar4SN":
                        this.myPartyChar4SN = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar4InfoSN":
                        this.myPartyChar4InfoSN = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar4Level":
                        this.myPartyChar4Level = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar4Exp":
                        this.myPartyChar4Exp = JsonClassUtil.ToInteger(value);
                        break;
                    case "myPartyChar4dExp":
                        this.myPartyChar4dExp = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyUserSN":
                        this.enemyUserSN = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyNickname":
                        this.enemyNickname = JsonClassUtil.ToString(value);
                        break;
                    case "enemyGold":
                        this.enemyGold = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyDGold":
                        this.enemyDGold = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyFp":
                        this.enemyFp = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyDFp":
                        this.enemyDFp = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyPartyChar1Level":
                        this.enemyPartyChar1Level = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyPartyChar2InfoSN":
                        this.enemyPartyChar2InfoSN = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyPartyChar2Level":
                        this.enemyPartyChar2Level = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyPartyChar3InfoSN":
                        this.enemyPartyChar3InfoSN = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyPartyChar3Level":
                        this.enemyPartyChar3Level = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyPartyChar4InfoSN":
                        this.enemyPartyChar4InfoSN = JsonClassUtil.ToInteger(value);
                        break;
                    case "enemyPartyChar4Level":
                        this.enemyPartyChar4Level = JsonClassUtil.ToInteger(value);
                        break;
                    case "regtime":
                        this.regtime = JsonClassUtil.ToTimestamp(value);
                        break;
                }
            }
            // True means the object was read, not that any field was set.
            return true;
        }


        /// <summary>
        /// Formatting.None writes the JSON on a single line without indentation.
        /// </summary>
        public string Store()
        {
            return Store(Newtonsoft.Json.Formatting.None);
        }
        /// <summary>
        /// Returns null when ToJObject fails; otherwise the object's text in the given formatting,
        /// so Formatting.Indented puts each property on its own line.
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;

            Newtonsoft.Json.Linq.JObject json = ToJObject();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }

            return jsonText;

        }

        /// <summary>
        /// Builds an object holding all 40 fields in declaration order, under the same names Load's
        /// switch reads, so stored text can be fed back to Load or Parse.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject ToJObject()
        {
            Newtonsoft.Json.Linq.JObject json = null;

            try
            {
                json = new Newtonsoft.Json.Linq.JObject();
                json.Add("sn", sn);
                json.Add("result", result);
                json.Add("myUserSN", myUserSN);
                json.Add("myNickname", myNickname);
                json.Add("myGold", myGold);
                json.Add("myDGold", myDGold);
                json.Add("myPartyChar1SN", myPartyChar1SN);
                json.Add("myPartyChar1InfoSN", myPartyChar1InfoSN);
                json.Add("myPartyChar1Level", myPartyChar1Level);
                json.Add("myPartyChar1Exp", myPartyChar1Exp);
                json.Add("myPartyChar1dExp", myPartyChar1dExp);
                json.Add("myPartyChar2SN", myPartyChar2SN);
                json.Add("myPartyChar2InfoSN", myPartyChar2InfoSN);
                json.Add("myPartyChar2Level", myPartyChar2Level);
                json.Add("myPartyChar2Exp", myPartyChar2Exp);
                json.Add("myPartyChar2dExp", myPartyChar2dExp);
                json.Add("myPartyChar3SN", myPartyChar3SN);
                json.Add("myPartyChar3InfoSN", myPartyChar3InfoSN);
                json.Add("myPartyChar3Level", myPartyChar3Level);
                json.Add("myPartyChar3Exp", myPartyChar3Exp);
                json.Add("myPartyChar3dExp", myPartyChar3dExp);
                json.Add("myPartyChar4SN", myPartyChar4SN);
                json.Add("myPartyChar4InfoSN", myPartyChar4InfoSN);
                json.Add("myPartyChar4Level", myPartyChar4Level);
                json.Add("myPartyChar4Exp", myPartyChar4Exp);
                json.Add("myPartyChar4dExp", myPartyChar4dExp);
                json.Add("enemyUserSN", enemyUserSN);
                json.Add("enemyNickname", enemyNickname);
                json.Add("enemyGold", enemyGold);
                json.Add("enemyDGold", enemyDGold);
                json.Add("enemyFp", enemyFp);
                json.Add("enemyDFp", enemyDFp);
                json.Add("enemyPartyChar1Level", enemyPartyChar1Level);
                json.Add("enemyPartyChar2InfoSN", enemyPartyChar2InfoSN);
                json.Add("enemyPartyChar2Level", enemyPartyChar2Level);
                json.Add("enemyPartyChar3InfoSN", enemyPartyChar3InfoSN);
                json.Add("enemyPartyChar3Level", enemyPartyChar3Level);
                json.Add("enemyPartyChar4InfoSN", enemyPartyChar4InfoSN);
                json.Add("enemyPartyChar4Level", enemyPartyChar4Level);
                json.Add("regtime", regtime);

            }
            catch
            {
                // Any exception while building throws away the partly filled object and returns
                // null, which Store passes on as null text.
                return null;
            }

            return json;
        }

        /// <summary>
        /// Entry for callers holding an untyped object: anything other than a LogFriendBattle, null
        /// included, returns false and changes nothing.
        /// </summary>
        public bool CopyFrom(object value)
        {
            if (value is LogFriendBattle)
            {
                return this.CopyFrom((LogFriendBattle)value);
            }
            return false;
        }
        /// <summary>
        /// Copies every field value from value into this record. Strings are immutable, so
        /// afterwards neither record can change the other through a shared reference. Returns false
        /// only for a null source.
        /// </summary>
        public bool CopyFrom(LogFriendBattle value)
        {
            if (value == null) return false;
            this.sn = value.sn;
            this.result = value.result;
            this.myUserSN = value.myUserSN;
            this.myNickname = value.myNickname;
            this.myGold = value.myGold;
            this.myDGold = value.myDGold;
            this.myPartyChar1SN = value.myPartyChar1SN;
            this.myPartyChar1InfoSN = value.myPartyChar1InfoSN;
            this.myPartyChar1Level = value.myPartyChar1Level;
            this.myPartyChar1Exp = value.myPartyChar1Exp;
            this.myPartyChar1dExp = value.myPartyChar1dExp;
            this.myPartyChar2SN = value.myPartyChar2SN;
            this.myPartyChar2InfoSN = value.myPartyChar2InfoSN;
            this.myPartyChar2Level = value.myPartyChar2Level;
            this.myPartyChar2Exp = value.myPartyChar2Exp;
            this.myPartyChar2dExp = value.myPartyChar2dExp;
            this.myPartyChar3SN = value.myPartyChar3SN;
            this.myPartyChar3InfoSN = value.myPartyChar3InfoSN;
            this.myPartyChar3Level = value.myPartyChar3Level;
            this.myPartyChar3Exp = value.myPartyChar3Exp;
            this.myPartyChar3dExp = value.myPartyChar3dExp;
            this.myPartyChar4SN = value.myPartyChar4SN;
            this.myPartyChar4InfoSN = value.myPartyChar4InfoSN;
            this.myPartyChar4Level = value.myPartyChar4Level;
            this.myPartyChar4Exp = value.myPartyChar4Exp;
            this.myPartyChar4dExp = value.myPartyChar4dExp;
            this.enemyUserSN = value.enemyUserSN;
            this.enemyNickname = value.enemyNickname;
            this.enemyGold = value.enemyGold;
            this.enemyDGold = value.enemyDGold;
            this.enemyFp = value.enemyFp;
            this.enemyDFp = value.enemyDFp;
            this.enemyPartyChar1Level = value.enemyPartyChar1Level;
            this.enemyPartyChar2InfoSN = value.enemyPartyChar2InfoSN;
            this.enemyPartyChar2Level = value.enemyPartyChar2Level;
            this.enemyPartyChar3InfoSN = value.enemyPartyChar3InfoSN;
            this.enemyPartyChar3Level = value.enemyPartyChar3Level;
            this.enemyPartyChar4InfoSN = value.enemyPartyChar4InfoSN;
            this.enemyPartyChar4Level = value.enemyPartyChar4Level;
            this.regtime = value.regtime;
            return true;
        }

    }
}
