/*
 * Holds one record with an int key isbsn, a map file name and four player and four enemy icsn
 * values, and converts it to and from Newtonsoft JSON. Text enters through Parse or Load(string),
 * which parse it into a JObject and hand that to Load(JObject); Load(JObject) walks the properties
 * and assigns the fields it recognises. ToJObject and Store run the reverse path under the same
 * property names. The static Get_ accessors and GetPK1 let callers read fields or the key without
 * their own null check, and CopyFrom overwrites an existing instance in place, which
 * InfoStoryBattleMap relies on when merging.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using UnityEngine;

    [Serializable]
    public class InfoStoryBattle : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Holds the same literal that GetClassName returns. The Load warning spells the name out
        /// separately, so a rename has to change all three strings.
        /// </summary>
        public const string ClassName = "InfoStoryBattle";
        /// <summary>
        /// This is the key of the record: GetPK1 returns it, and InfoStoryBattleMap stores each
        /// record under it. When two records share a value, the later one is assigned over the
        /// earlier.
        /// </summary>
        public int isbsn;
        public string map_filename;
        public int player_icsn1;
        public int player_icsn2;
        public int player_icsn3;
        public int player_icsn4;
        public int enemy_icsn1;
        public int enemy_icsn2;
        public int enemy_icsn3;
        public int enemy_icsn4;

        /// <summary>
        /// Starts from the cleared state (zero ints and a null file name). Parse builds on this, so
        /// fields missing from the JSON keep these defaults.
        /// </summary>
        public InfoStoryBattle()
        {
            this.Clear();
        }

        public InfoStoryBattle(int isbsn, string map_filename, int player_icsn1, int player_icsn2, int player_icsn3, int player_icsn4, int enemy_icsn1, int enemy_icsn2, int enemy_icsn3, int enemy_icsn4)
        {
            this.isbsn = isbsn;
            this.map_filename = map_filename;
            this.player_icsn1 = player_icsn1;
            this.player_icsn2 = player_icsn2;
            this.player_icsn3 = player_icsn3;
            this.player_icsn4 = player_icsn4;
            this.enemy_icsn1 = enemy_icsn1;
            this.enemy_icsn2 = enemy_icsn2;
            this.enemy_icsn3 = enemy_icsn3;
            this.enemy_icsn4 = enemy_icsn4;
        }

        public string GetClassName()
        {
            return "InfoStoryBattle";
        }

        /// <summary>
        /// Null-tolerant static read: a null record yields 0, the same value Clear gives, so a
        /// missing record and a cleared one read alike.
        /// </summary>
        public static int Get_isbsn(InfoStoryBattle value)
        {
            return ((value == null) ? 0 : value.isbsn);
        }

        /// <summary>
        /// Returns null both for a null record and for a record whose file name was never set.
        /// </summary>
        public static string Get_map_filename(InfoStoryBattle value)
        {
            return ((value == null) ? null : value.map_filename);
        }

        /// <summary>
        /// Builds a label naming this field and the record's key. For example, isbsn 7 gives
        /// "InfoStoryBattle.map_filename.isbsn=7"; the appended empty strings add nothing.
        /// </summary>
        public string GetSource_map_filename()
        {
            string str = this.GetClassName() + ".map_filename";
            return (((str + ".isbsn=" + this.GetPK1()) + "") + "");
        }

        /// <summary>
        /// This accessor and the seven after it follow the same pattern as Get_isbsn and return 0
        /// for a null record.
        /// </summary>
        public static int Get_player_icsn1(InfoStoryBattle value)
        {
            return ((value == null) ? 0 : value.player_icsn1);
        }

        public static int Get_player_icsn2(InfoStoryBattle value)
        {
            return ((value == null) ? 0 : value.player_icsn2);
        }

        public static int Get_player_icsn3(InfoStoryBattle value)
        {
            return ((value == null) ? 0 : value.player_icsn3);
        }

        public static int Get_player_icsn4(InfoStoryBattle value)
        {
            return ((value == null) ? 0 : value.player_icsn4);
        }

        public static int Get_enemy_icsn1(InfoStoryBattle value)
        {
            return ((value == null) ? 0 : value.enemy_icsn1);
        }

        public static int Get_enemy_icsn2(InfoStoryBattle value)
        {
            return ((value == null) ? 0 : value.enemy_icsn2);
        }

        public static int Get_enemy_icsn3(InfoStoryBattle value)
        {
            return ((value == null) ? 0 : value.enemy_icsn3);
        }

        public static int Get_enemy_icsn4(InfoStoryBattle value)
        {
            return ((value == null) ? 0 : value.enemy_icsn4);
        }

        /// <summary>
        /// Returns null only for null, empty or the literal text "null". In every other case it
        /// returns an instance, even when Load fails on malformed JSON or a JSON array; that
        /// instance then stays in its cleared state.
        /// </summary>
        public static InfoStoryBattle Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }
            InfoStoryBattle battle = new InfoStoryBattle();
            battle.Load(jsonText);
            return battle;
        }

        /// <summary>
        /// A null JObject gives null. Any other object gives an instance whose unmatched fields
        /// keep their cleared values.
        /// </summary>
        public static InfoStoryBattle Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoStoryBattle battle = new InfoStoryBattle();
            battle.Load(json);
            return battle;
        }

        public void Clear()
        {
            this.isbsn = 0;
            this.map_filename = null;
            this.player_icsn1 = 0;
            this.player_icsn2 = 0;
            this.player_icsn3 = 0;
            this.player_icsn4 = 0;
            this.enemy_icsn1 = 0;
            this.enemy_icsn2 = 0;
            this.enemy_icsn3 = 0;
            this.enemy_icsn4 = 0;
        }

        public int GetPK1()
        {
            return this.isbsn;
        }

        /// <summary>
        /// Null, empty or "null" text returns false without logging. A parse failure is logged as a
        /// warning and then passed on as a null JObject, so Load(JObject) logs a second warning and
        /// returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception exception)
            {
                Debug.LogWarning(exception.ToString());
            }
            return this.Load(json);
        }

        /// <summary>
        /// Returns true for any non-null object, even one with no recognised property.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoStoryBattle.Load : Cannot load JObject(null)!");
                return false;
            }
            // Walks the object's children in order and ignores any property named outside the
            // cases below. A field with no matching property keeps the value it had, so loading
            // into a used instance merges rather than resets.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty property = token as JProperty;
                if (property != null)
                {
                    string name = property.Name;
                    JToken token2 = property.Value;
                    switch (name)
                    {
                        case "isbsn":
                            this.isbsn = JsonClassUtil.ToInteger(token2);
                            break;
                        case "map_filename":
                            this.map_filename = JsonClassUtil.ToString(token2);
                            break;
                        case "player_icsn1":
                            this.player_icsn1 = JsonClassUtil.ToInteger(token2);
                            break;
                        case "player_icsn2":
                            this.player_icsn2 = JsonClassUtil.ToInteger(token2);
                            break;
                        case "player_icsn3":
                            this.player_icsn3 = JsonClassUtil.ToInteger(token2);
                            break;
                        case "player_icsn4":
                            this.player_icsn4 = JsonClassUtil.ToInteger(token2);
                            break;
                        case "enemy_icsn1":
                            this.enemy_icsn1 = JsonClassUtil.ToInteger(token2);
                            break;
                        case "enemy_icsn2":
                            this.enemy_icsn2 = JsonClassUtil.ToInteger(token2);
                            break;
                        case "enemy_icsn3":
                            this.enemy_icsn3 = JsonClassUtil.ToInteger(token2);
                            break;
                        case "enemy_icsn4":
                            this.enemy_icsn4 = JsonClassUtil.ToInteger(token2);
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Passing 0 selects Formatting.None, so the text is compact, on one line.
        /// </summary>
        public string Store()
        {
            return this.Store(0);
        }

        public string Store(Formatting formatting)
        {
            string str = null;
            JObject obj2 = this.ToJObject();
            if (obj2 != null)
            {
                str = obj2.ToString(formatting, new JsonConverter[0]);
            }
            return str;
        }

        /// <summary>
        /// Writes the ten fields under the names Load matches, so Store's output can be fed back to
        /// Load or Parse. Any exception while building yields null, which Store turns into a null
        /// string.
        /// </summary>
        public JObject ToJObject()
        {
            JObject obj = null;
            try
            {
                obj = new JObject();
                obj.Add("isbsn", this.isbsn);
                obj.Add("map_filename", this.map_filename);
                obj.Add("player_icsn1", this.player_icsn1);
                obj.Add("player_icsn2", this.player_icsn2);
                obj.Add("player_icsn3", this.player_icsn3);
                obj.Add("player_icsn4", this.player_icsn4);
                obj.Add("enemy_icsn1", this.enemy_icsn1);
                obj.Add("enemy_icsn2", this.enemy_icsn2);
                obj.Add("enemy_icsn3", this.enemy_icsn3);
                obj.Add("enemy_icsn4", this.enemy_icsn4);
            }
            catch
            {
                return null;
            }
            return obj;
        }

        /// <summary>
        /// Null or an object of any other type returns false and leaves this instance unchanged.
        /// </summary>
        public bool CopyFrom(object value)
        {
            return ((value is InfoStoryBattle) && this.CopyFrom((InfoStoryBattle) value));
        }

        /// <summary>
        /// Copies every field, including the key; the file name is copied by reference. A null
        /// source returns false and changes nothing.
        /// </summary>
        public bool CopyFrom(InfoStoryBattle value)
        {
            if (value == null)
            {
                return false;
            }
            this.isbsn = value.isbsn;
            this.map_filename = value.map_filename;
            this.player_icsn1 = value.player_icsn1;
            this.player_icsn2 = value.player_icsn2;
            this.player_icsn3 = value.player_icsn3;
            this.player_icsn4 = value.player_icsn4;
            this.enemy_icsn1 = value.enemy_icsn1;
            this.enemy_icsn2 = value.enemy_icsn2;
            this.enemy_icsn3 = value.enemy_icsn3;
            this.enemy_icsn4 = value.enemy_icsn4;
            return true;
        }
    }
}
