/*
 * Holds one achievement category record (iacsn, sort, title) and moves it between JSON text,
 * JObject trees and fields. Parse and Load fill only the properties they recognise, while Store
 * and ToJObject write all three fields. CopyFrom overwrites one instance from another. Unlike
 * InfoAchievement, the single key returned by GetPK1 is sort rather than iacsn, and
 * InfoAchievementCategoryMap files categories under that value.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Serializable]
    public class InfoAchievementCategory : NullCheck, IJsonClass, IJsonClassMapValue
    {
        public const string ClassName = "InfoAchievementCategory";
        private static Dictionary<string, int> en;
        /// <summary>
        /// iacsn is plain data here, not the key, so two categories with the same sort but
        /// different iacsn collide in the map.
        /// </summary>
        public int iacsn;
        public int sort;
        public string title;

        public InfoAchievementCategory()
        {
            this.Clear();
        }

        /// <summary>
        /// Sets every field itself, so it skips Clear.
        /// </summary>
        public InfoAchievementCategory(int iacsn, int sort, string title)
        {
            this.iacsn = iacsn;
            this.sort = sort;
            this.title = title;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Null-safe accessors: a null category gives 0 or null instead of throwing.
        /// </summary>
        public static int Get_iacsn(InfoAchievementCategory value)
        {
            return ((value != null) ? value.iacsn : 0);
        }

        public static int Get_sort(InfoAchievementCategory value)
        {
            return ((value != null) ? value.sort : 0);
        }

        public static string Get_title(InfoAchievementCategory value)
        {
            return ((value != null) ? value.title : null);
        }

        /// <summary>
        /// With sort 5 this returns "InfoAchievementCategory.title.sort=5"; the label names sort
        /// because GetPK1 returns that field.
        /// </summary>
        public string GetSource_title()
        {
            string str = this.GetClassName() + ".title";
            str = str + ".sort=" + this.GetPK1().ToString();
            return str;
        }

        /// <summary>
        /// Malformed text still returns a cleared instance, since the result of Load is ignored;
        /// only null, empty or "null" give null.
        /// </summary>
        public static InfoAchievementCategory Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return null;
            }
            InfoAchievementCategory category = new InfoAchievementCategory();
            category.Load(jsonText);
            return category;
        }

        public static InfoAchievementCategory Parse(JObject json)
        {
            if (json == null)
            {
                return null;
            }
            InfoAchievementCategory category = new InfoAchievementCategory();
            category.Load(json);
            return category;
        }

        /// <summary>
        /// Load does not call this, so reuse needs an explicit Clear to drop old values.
        /// </summary>
        public void Clear()
        {
            this.iacsn = 0;
            this.sort = 0;
            this.title = null;
        }

        public int GetPK1()
        {
            return this.sort;
        }

        /// <summary>
        /// A parse exception is logged and leaves json null, which makes Load(JObject) log again
        /// and return false.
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

        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoAchievementCategory.Load : Cannot load JObject(null)!");
                return false;
            }
            // Unrecognised property names are ignored and absent ones leave fields untouched, so
            // Load merges into the current values. True is returned for any non-null object.
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if (token is JProperty)
                {
                    JProperty property = token as JProperty;
                    string name = property.Name;
                    JToken valueToken = property.Value;
                    string item = name;
                    if (item != null)
                    {
                        if (!(item == "iacsn"))
                        {
                            if (item == "sort")
                            {
                                this.sort = JsonClassUtil.ToInteger(valueToken);
                            }
                            else if (item == "title")
                            {
                                this.title = JsonClassUtil.ToString(valueToken);
                            }
                        }
                        else
                        {
                            this.iacsn = JsonClassUtil.ToInteger(valueToken);
                        }
                    }
                }
            }
            return true;
        }

        public string Store()
        {
            return this.Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting)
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
        /// A null title is written as a JSON null. An exception returns null instead of a partial
        /// object.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("iacsn", this.iacsn);
                json.Add("sort", this.sort);
                json.Add("title", this.title);
            }
            catch
            {
                return null;
            }
            return json;
        }

        public bool CopyFrom(object value)
        {
            if (value is InfoAchievementCategory)
            {
                return this.CopyFrom((InfoAchievementCategory) value);
            }
            return false;
        }

        /// <summary>
        /// Copies all three fields, including the key field sort, and returns false without changes
        /// when value is null.
        /// </summary>
        public bool CopyFrom(InfoAchievementCategory value)
        {
            if (value == null)
            {
                return false;
            }
            this.iacsn = value.iacsn;
            this.sort = value.sort;
            this.title = value.title;
            return true;
        }
    }
}
