/*
 * Links a rarity value to a d_gold amount in a two-integer record and stores such records in a map
 * keyed by rarity. A JSON object is read key by key into the fields, and ToJObject writes both
 * back under the same names, so Store output round-trips through Load. The map loads from an array
 * of record objects or from an object whose property values are records, through
 * InfoCardGrowthGold.Parse. It always stores to an array.
 */
namespace Info
{
    /// <summary>
    /// InfoCardGrowthGold.
    /// InfoCardGrowthGoldMap
    /// </summary>
    [System.Serializable]
    public class InfoCardGrowthGold : NullCheck, IJsonClass, IJsonClassMapValue
    {
        #region Static
        /// <summary>class name</summary>
        public const string ClassName = "InfoCardGrowthGold";
        /// <summary>rarity</summary>
        public int rarity;
        /// <summary>d_gold</summary>
        public int d_gold;


        // ----------------------------------------
        // Dictionary[string] => int index
        static System.Collections.Generic.Dictionary<string, int> typeDic = null;

        #endregion
        #region Default
        /// <summary>
        /// Both fields begin at 0 through Clear.
        /// </summary>
        public InfoCardGrowthGold()
        {
            Clear();
        }

        /// <summary>
        /// Takes both values as given, with no range check.
        /// </summary>
        public InfoCardGrowthGold(int rarity, int d_gold)
        {
            this.rarity = rarity;
            this.d_gold = d_gold;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Static getters yield 0 for a null record rather than throwing.
        /// </summary>
        public static int Get_rarity(InfoCardGrowthGold value)
        {
            return null != value ? value.rarity : 0;
        }

        public static int Get_d_gold(InfoCardGrowthGold value)
        {
            return null != value ? value.d_gold : 0;
        }

        /// <summary>
        /// Parse JSON string
        /// </summary>
        /// <param name="jsonText">{"rarity":"value.rarity","d_gold":"value.d_gold"}</param>
        /// <returns>if fail return null</returns>
        public static InfoCardGrowthGold Parse(string jsonText)
        {
            // Null only for empty text or "null". Other text, even text that fails to parse, still
            // returns a record, then holding zeros.
            if (string.IsNullOrEmpty(jsonText))
                return null;
            if (jsonText == "null")
                return null;
            InfoCardGrowthGold jsonClass = new InfoCardGrowthGold();
            jsonClass.Load(jsonText);
            return jsonClass;
        }

        /// <summary>
        /// Parse JSON Object
        /// </summary>
        /// <param name="json">Newtonsoft.Json.Linq.JObject</param>
        /// <returns>if fail return null</returns>
        public static InfoCardGrowthGold Parse(Newtonsoft.Json.Linq.JObject json)
        {
            // A null JObject gives null. Otherwise a record comes back even if neither key was
            // present.
            if (null == json)
                return null;
            InfoCardGrowthGold jsonClass = new InfoCardGrowthGold();
            jsonClass.Load(json);
            return jsonClass;
        }
        #endregion
        #region IJsonClassValue implement
        /// <summary>
        /// Not called by Load, so reloading into an existing record keeps values for keys the new
        /// JSON lacks.
        /// </summary>
        public void Clear()
        {
            rarity = 0;
            d_gold = 0;
        }

        /// <summary>
        /// rarity serves as the first key and as the map key for this record.
        /// </summary>
        public int GetPK1()
        {
            return rarity;
        }

        /// <summary>
        /// A parse exception is logged, json stays null, and the JObject overload logs a second
        /// warning and returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText))
                return false;
            if (jsonText == "null")
                return false;
            Newtonsoft.Json.Linq.JObject json = null;
            try
            {
                json = Newtonsoft.Json.Linq.JObject.Parse(jsonText);
            }
            catch (System.Exception error)
            {
                UnityEngine.Debug.LogWarning(error.ToString());
            }
            return Load(json);
        }

        /// <summary>
        /// Only keys that appear overwrite fields. For example, {"rarity":4} sets rarity to 4 and
        /// leaves d_gold unchanged. The result is true for any non-null object.
        /// </summary>
        public bool Load(Newtonsoft.Json.Linq.JObject json)
        {
            if (null == json)
            {
                UnityEngine.Debug.LogWarning("InfoCardGrowthGold.Load : Cannot load JObject(null)!");
                return false;
            }
            for (Newtonsoft.Json.Linq.JToken node = json.First; null != node; node = node.Next)
            {
                // Node type is Property?
                if (!(node is Newtonsoft.Json.Linq.JProperty))
                    continue;

                Newtonsoft.Json.Linq.JProperty property = (node as Newtonsoft.Json.Linq.JProperty);

                // Param
                string name = property.Name;        // Key
                Newtonsoft.Json.Linq.JToken value = property.Value; // Value
                // Case-sensitive exact match: "Rarity" or "D_gold" would be ignored.
                switch (name)
                {
                case "rarity":
                    rarity = JsonClassUtil.ToInteger(value);
                    break;
                case "d_gold":
                    d_gold = JsonClassUtil.ToInteger(value);
                    break;
                }
            }
            return true;
        }

        public string Store()
        {
            // Formatting.None yields single-line text such as {"rarity":4,"d_gold":1200}.
            return Store(Newtonsoft.Json.Formatting.None);
        }

        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            Newtonsoft.Json.Linq.JObject json = ToJObject();
            if (null != json)
                jsonText = json.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// Writes both fields every time, zeros included. If building throws, null is returned
        /// instead of a partial object.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject ToJObject()
        {
            Newtonsoft.Json.Linq.JObject json = null;
            try
            {
                json = new Newtonsoft.Json.Linq.JObject();
                json.Add("rarity", rarity);
                json.Add("d_gold", d_gold);
            }
            catch
            {
                return null;
            }
            return json;
        }

        /// <summary>
        /// Anything that is not an InfoCardGrowthGold, null included, returns false with no change.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is InfoCardGrowthGold)
                return CopyFrom((InfoCardGrowthGold)value);
            return false;
        }

        public bool CopyFrom(InfoCardGrowthGold value)
        {
            if (null == value)
                return false;
            rarity = value.rarity;
            d_gold = value.d_gold;
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Records are keyed by rarity. Loading adds to or updates existing entries rather than
    /// starting empty.
    /// </summary>
    public class InfoCardGrowthGoldMap : SafeDictionary<int, InfoCardGrowthGold>, IJsonClassMap, IJsonClassMap<InfoCardGrowthGold>
    {
        #region Default

        #endregion

        #region IJsonClassMap Interface

        /// <summary>
        /// Only an array or object root is loaded. Other roots and text that fails to parse return
        /// false with no log.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText))
                return false;
            if (jsonText == "null")
                return false;
            try
            {
                Newtonsoft.Json.Linq.JToken json = Newtonsoft.Json.Linq.JToken.Parse(jsonText);

                if (json is Newtonsoft.Json.Linq.JArray)
                    return Load(json as Newtonsoft.Json.Linq.JArray);

                if (json is Newtonsoft.Json.Linq.JObject)
                    return Load(json as Newtonsoft.Json.Linq.JObject);
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Elements that are not objects yield null from Parse. Every record is assigned under its
        /// rarity, so two elements with rarity 2 both go to key 2, the later one last. An exception
        /// midway returns false but keeps earlier assignments.
        /// </summary>
        public bool Load(Newtonsoft.Json.Linq.JArray jArray)
        {
            try
            {
                foreach (Newtonsoft.Json.Linq.JToken jToken in jArray)
                {
                    InfoCardGrowthGold jsonClass = InfoCardGrowthGold.Parse(jToken as Newtonsoft.Json.Linq.JObject);
                    if (jsonClass)
                        this[jsonClass.rarity] = jsonClass;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Outer property names are discarded, and each record is keyed by its own rarity field.
        /// </summary>
        public bool Load(Newtonsoft.Json.Linq.JObject jObject)
        {
            try
            {
                foreach (Newtonsoft.Json.Linq.JProperty jProperty in jObject.Values<Newtonsoft.Json.Linq.JProperty>())
                {
                    Newtonsoft.Json.Linq.JToken jToken = jProperty.Value;
                    InfoCardGrowthGold jsonClass = InfoCardGrowthGold.Parse(jToken as Newtonsoft.Json.Linq.JObject);
                    if (jsonClass)
                        this[jsonClass.rarity] = jsonClass;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// For each non-null source record, an empty slot takes that same object and a filled slot
        /// copies its fields in place. Keys present only here are kept.
        /// </summary>
        public bool CopyFrom(InfoCardGrowthGoldMap map)
        {
            if (null == map)
                return false;
            foreach (var item in map.Values)
            {
                if (null == item)
                    continue;
                InfoCardGrowthGold element = this[item.rarity];
                if (null == element)
                {
                    this[item.rarity] = item;
                    continue;
                }
                element.CopyFrom(item);
            }
            return true;
        }

        public string Store()
        {
            return Store(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// Output is an array regardless of the loaded shape; an empty map gives "[]".
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            Newtonsoft.Json.Linq.JArray json = ToJArray();
            if (null != json)
                jsonText = json.ToString(formatting);
            return jsonText;
        }

        public Newtonsoft.Json.Linq.JArray ToJArray()
        {
            Newtonsoft.Json.Linq.JArray json = new Newtonsoft.Json.Linq.JArray();
            foreach (InfoCardGrowthGold value in ToValueArray())
            {
                // Each record is added as a JSON object.
                json.Add(value.ToJObject());
            }
            return json;
        }

        public override string ToString()
        {
            // Gives the count only, for example "InfoCardGrowthGold[5]".
            return string.Format("InfoCardGrowthGold[{0}]", this.Count);
        }
        #endregion

        #region IJsonClassMap Generic Interface

        /// <summary>
        /// Forwards to the inherited ToValueArray for the generic interface.
        /// </summary>
        InfoCardGrowthGold[] IJsonClassMap<InfoCardGrowthGold>.ToValueArray()
        {
            return ToValueArray();
        }
        #endregion
    }
}
