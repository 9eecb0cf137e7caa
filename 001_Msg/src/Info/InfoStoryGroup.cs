/*
 * Holds one record of twelve int fields and converts it to and from Newtonsoft JSON. Parse and
 * Load(string) turn text into a JObject, Load(JObject) assigns each recognised property to its
 * field, and ToJObject and Store produce the reverse under the same names. GetPK1 to GetPK3 report
 * issn, phase and viewtype as a three-part key, so isgsn, although first in every list, is not
 * part of it. Static Get_ accessors read fields with a zero fallback for a null record, and
 * CopyFrom overwrites an instance in place.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using UnityEngine;

    [Serializable]
    public class InfoStoryGroup : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Same literal as GetClassName returns and as the prefix of the Load warning; all three
        /// are separate strings that must be changed together.
        /// </summary>
        public const string ClassName = "InfoStoryGroup";
        /// <summary>
        /// Serialised like the other fields but left out of GetPK1 to GetPK3. InfoStoryBattleDetail
        /// carries a field of the same name.
        /// </summary>
        public int isgsn;
        /// <summary>
        /// First key part; phase and viewtype follow, in the order GetPK1, GetPK2 and GetPK3 return
        /// them.
        /// </summary>
        public int issn;
        public int phase;
        public int viewtype;
        /// <summary>
        /// icsn1 to icsn4 sit alongside enemy_icsn1 to enemy_icsn4. Each is a plain int that is 0
        /// after Clear and stays 0 when absent from loaded JSON on a fresh instance.
        /// </summary>
        public int icsn1;
        public int icsn2;
        public int icsn3;
        public int icsn4;
        public int enemy_icsn1;
        public int enemy_icsn2;
        public int enemy_icsn3;
        public int enemy_icsn4;

        /// <summary>
        /// Clears first, so every field not present in JSON loaded later reads 0.
        /// </summary>
        public InfoStoryGroup()
        {
            this.Clear();
        }

        /// <summary>
        /// Takes all twelve values in declaration order without checking them.
        /// </summary>
        public InfoStoryGroup(int isgsn, int issn, int phase, int viewtype, int icsn1, int icsn2, int icsn3, int icsn4, int enemy_icsn1, int enemy_icsn2, int enemy_icsn3, int enemy_icsn4)
        {
            this.isgsn = isgsn;
            this.issn = issn;
            this.phase = phase;
            this.viewtype = viewtype;
            this.icsn1 = icsn1;
            this.icsn2 = icsn2;
            this.icsn3 = icsn3;
            this.icsn4 = icsn4;
            this.enemy_icsn1 = enemy_icsn1;
            this.enemy_icsn2 = enemy_icsn2;
            this.enemy_icsn3 = enemy_icsn3;
            this.enemy_icsn4 = enemy_icsn4;
        }

        public string GetClassName()
        {
            return "InfoStoryGroup";
        }

        /// <summary>
        /// For a null record this accessor and every Get_ accessor below return 0, the same as a
        /// cleared record, so the two read alike.
        /// </summary>
        public static int Get_isgsn(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.isgsn);
        }

        public static int Get_issn(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.issn);
        }

        public static int Get_phase(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.phase);
        }

        public static int Get_viewtype(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.viewtype);
        }

        public static int Get_icsn1(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.icsn1);
        }

        public static int Get_icsn2(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.icsn2);
        }

        public static int Get_icsn3(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.icsn3);
        }

        public static int Get_icsn4(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.icsn4);
        }

        public static int Get_enemy_icsn1(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.enemy_icsn1);
        }

        public static int Get_enemy_icsn2(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.enemy_icsn2);
        }

        public static int Get_enemy_icsn3(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.enemy_icsn3);
        }

        public static int Get_enemy_icsn4(InfoStoryGroup value)
        {
            return ((value == null) ? 0 : value.enemy_icsn4);
        }

        /// <summary>
        /// Null, empty or "null" text returns null. Malformed text returns a cleared instance,
        /// because Load's false result is ignored.
        /// </summary>
        public static InfoStoryGroup Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }
            InfoStoryGroup group = new InfoStoryGroup();
            group.Load(jsonText);
            return group;
        }

        /// <summary>
        /// Gives null only for a null object; any other object yields an instance.
        /// </summary>
        public static InfoStoryGroup Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoStoryGroup group = new InfoStoryGroup();
            group.Load(json);
            return group;
        }

        /// <summary>
        /// Resets all twelve fields to 0. This class has no string field, so no field can be left
        /// null.
        /// </summary>
        public void Clear()
        {
            this.isgsn = 0;
            this.issn = 0;
            this.phase = 0;
            this.viewtype = 0;
            this.icsn1 = 0;
            this.icsn2 = 0;
            this.icsn3 = 0;
            this.icsn4 = 0;
            this.enemy_icsn1 = 0;
            this.enemy_icsn2 = 0;
            this.enemy_icsn3 = 0;
            this.enemy_icsn4 = 0;
        }

        /// <summary>
        /// issn, phase and viewtype together form the key. For example, issn 5, phase 2 and
        /// viewtype 1 give the key (5, 2, 1), whatever isgsn holds.
        /// </summary>
        public int GetPK1()
        {
            return this.issn;
        }

        public int GetPK2()
        {
            return this.phase;
        }

        public int GetPK3()
        {
            return this.viewtype;
        }

        /// <summary>
        /// A parse error is logged as a warning and then becomes a null JObject, so Load(JObject)
        /// logs again and returns false, leaving the fields as they were.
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
        /// A null object logs a warning and returns false. Any other object returns true, even if
        /// none of its properties match.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoStoryGroup.Load : Cannot load JObject(null)!");
                return false;
            }
            // Properties are visited in document order. Unlisted names are ignored, and fields
            // with no matching property keep their current value rather than being reset.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                JProperty property = token as JProperty;
                if (property != null)
                {
                    string name = property.Name;
                    JToken token2 = property.Value;
                    switch (name)
                    {
                        case "isgsn":
                            this.isgsn = JsonClassUtil.ToInteger(token2);
                            break;
                        case "issn":
                            this.issn = JsonClassUtil.ToInteger(token2);
                            break;
                        case "phase":
                            this.phase = JsonClassUtil.ToInteger(token2);
                            break;
                        case "viewtype":
                            this.viewtype = JsonClassUtil.ToInteger(token2);
                            break;
                        case "icsn1":
                            this.icsn1 = JsonClassUtil.ToInteger(token2);
                            break;
                        case "icsn2":
                            this.icsn2 = JsonClassUtil.ToInteger(token2);
                            break;
                        case "icsn3":
                            this.icsn3 = JsonClassUtil.ToInteger(token2);
                            break;
                        case "icsn4":
                            this.icsn4 = JsonClassUtil.ToInteger(token2);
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
        /// 0 is Formatting.None, so the output has no indentation or line breaks.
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
        /// Writes the fields under the names Load matches. Exceptions while building are caught and
        /// turn into null, which Store passes on as a null string.
        /// </summary>
        public JObject ToJObject()
        {
            JObject obj = null;
            try
            {
                obj = new JObject();
                obj.Add("isgsn", this.isgsn);
                obj.Add("issn", this.issn);
                obj.Add("phase", this.phase);
                obj.Add("viewtype", this.viewtype);
                obj.Add("icsn1", this.icsn1);
                obj.Add("icsn2", this.icsn2);
                obj.Add("icsn3", this.icsn3);
                obj.Add("icsn4", this.icsn4);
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
        /// Null or a value of any other type returns false without touching this instance.
        /// </summary>
        public bool CopyFrom(object value)
        {
            return ((value is InfoStoryGroup) && this.CopyFrom((InfoStoryGroup) value));
        }

        /// <summary>
        /// Copies all twelve fields, key parts included. A null source returns false and changes
        /// nothing.
        /// </summary>
        public bool CopyFrom(InfoStoryGroup value)
        {
            if (value == null)
            {
                return false;
            }
            this.isgsn = value.isgsn;
            this.issn = value.issn;
            this.phase = value.phase;
            this.viewtype = value.viewtype;
            this.icsn1 = value.icsn1;
            this.icsn2 = value.icsn2;
            this.icsn3 = value.icsn3;
            this.icsn4 = value.icsn4;
            this.enemy_icsn1 = value.enemy_icsn1;
            this.enemy_icsn2 = value.enemy_icsn2;
            this.enemy_icsn3 = value.enemy_icsn3;
            this.enemy_icsn4 = value.enemy_icsn4;
            return true;
        }
    }
}
