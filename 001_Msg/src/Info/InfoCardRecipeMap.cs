/*
 * Holds InfoCardRecipe records indexed by each record's icrsn, and moves the whole collection to
 * and from JSON text. Load(string) picks the array or object overload from the parsed token type.
 * Both overloads parse each element with InfoCardRecipe.Parse and store it under its icrsn.
 * CopyFrom merges another map in, and Store writes a JSON array built from each record's
 * ToJObject.
 */
namespace Info
{
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using UnityEngine;

    public class InfoCardRecipeMap : SafeDictionary<int, InfoCardRecipe>, IJsonClassMap, IJsonClassMap<InfoCardRecipe>
    {
        public InfoCardRecipeMap()
        {
        }

        public bool Load(string jsonText)
        {
            // Null, empty or "null" text returns false and leaves the map as it was.
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null"))
            {
                return false;
            }
            // Parse errors are swallowed. A token that is neither an array nor an object, such as
            // a bare string, also yields false.
            try
            {
                JToken token = JToken.Parse(jsonText);
                if (token is JArray)
                {
                    return this.Load(token as JArray);
                }
                if (token is JObject)
                {
                    return this.Load(token as JObject);
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Entries are added to what the map already holds. Non-object elements are skipped, and of
        /// two recipes with the same icrsn the later one wins. An exception mid-loop returns false
        /// but keeps the earlier additions.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken token in jArray)
                {
                    InfoCardRecipe recipe = InfoCardRecipe.Parse(token as JObject);
                    if (recipe)
                    {
                        base[recipe.icrsn] = recipe;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Load(JObject jObject)
        {
            try
            {
                foreach (JProperty property in jObject.Values<JProperty>())
                {
                    JToken token = property.Value;
                    // The map key is the recipe's icrsn, not the JSON property name.
                    InfoCardRecipe recipe = InfoCardRecipe.Parse(token as JObject);
                    if (recipe)
                    {
                        base[recipe.icrsn] = recipe;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool CopyFrom(InfoCardRecipeMap map)
        {
            if (map == null)
            {
                return false;
            }
            foreach (InfoCardRecipe recipe in map.Values)
            {
                if (recipe != null)
                {
                    // A null lookup stores the source's recipe object itself, which is then shared
                    // between both maps. An existing recipe is instead overwritten field by field
                    // in place.
                    InfoCardRecipe recipe2 = base[recipe.icrsn];
                    if (recipe2 == null)
                    {
                        base[recipe.icrsn] = recipe;
                    }
                    else
                    {
                        recipe2.CopyFrom(recipe);
                    }
                }
            }
            return true;
        }

        public string Store()
        {
            return this.Store(Formatting.None);
        }

        public string Store(Formatting formatting)
        {
            string str = null;
            JArray o = this.ToJArray();
            if (o != null)
            {
                str = o.ToString(formatting, new JsonConverter[0]);
            }
            return str;
        }

        /// <summary>
        /// Elements are nested JObjects from each recipe's ToJObject().
        /// </summary>
        public JArray ToJArray()
        {
            JArray array = new JArray();
            foreach (InfoCardRecipe recipe in this.ToValueArray())
            {
                array.Add(recipe.ToJObject());
            }
            return array;
        }

        /// <summary>
        /// Shows the base Count; for example, InfoCardRecipe[3] when Count is 3.
        /// </summary>
        public override string ToString()
        {
            return string.Format("InfoCardRecipe[{0}]", base.Count);
        }

        InfoCardRecipe[] IJsonClassMap<InfoCardRecipe>.ToValueArray()
        {
            return this.ToValueArray();
        }
    }
}
