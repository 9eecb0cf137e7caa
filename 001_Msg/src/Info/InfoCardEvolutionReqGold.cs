/*
 * Pairs a base_rare value with a d_gold amount in a two-integer record and keeps such records in a
 * map keyed by base_rare. Load reads the matching keys of a JSON object into the fields, and
 * ToJObject writes both back under the same names, so Store output can be loaded again. The map
 * parses either an array of record objects or an object whose values are record objects, through
 * InfoCardEvolutionReqGold.Parse. It always writes an array.
 */
namespace Info
{
    /// <summary>
    /// InfoCardEvolutionReqGold.
    /// InfoCardEvolutionReqGoldMap
    /// </summary>
    [System.Serializable]
    public class InfoCardEvolutionReqGold : NullCheck, IJsonClass, IJsonClassMapValue
    {
        #region Static
        /// <summary>class name</summary>
        public const string ClassName = "InfoCardEvolutionReqGold";
        /// <summary>base_rare</summary>
        public int base_rare;
        /// <summary>d_gold</summary>
        public int d_gold;


        // ----------------------------------------
        // Dictionary[string] => int index
        static System.Collections.Generic.Dictionary<string, int> typeDic = null;

        #endregion
        #region Default
        /// <summary>
        /// After Clear both fields are 0 until something loads or assigns them.
        /// </summary>
        public InfoCardEvolutionReqGold()
        {
            Clear();
        }

        /// <summary>
        /// Sets both fields directly; nothing is validated.
        /// </summary>
        public InfoCardEvolutionReqGold(int base_rare, int d_gold)
        {
            this.base_rare = base_rare;
            this.d_gold = d_gold;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// Each static getter returns 0 when handed a null record, instead of throwing.
        /// </summary>
        public static int Get_base_rare(InfoCardEvolutionReqGold value)
        {
            return null != value ? value.base_rare : 0;
        }

        public static int Get_d_gold(InfoCardEvolutionReqGold value)
        {
            return null != value ? value.d_gold : 0;
        }

        /// <summary>
        /// Parse JSON string
        /// </summary>
        /// <param name="jsonText">{"base_rare":"value.base_rare","d_gold":"value.d_gold"}</param>
        /// <returns>if fail return null</returns>
        public static InfoCardEvolutionReqGold Parse(string jsonText)
        {
            // Only empty text or "null" gives null. Any other text yields a record, holding zeros
            // for whatever Load could not read.
            if (string.IsNullOrEmpty(jsonText))
                return null;
            if (jsonText == "null")
                return null;
            InfoCardEvolutionReqGold jsonClass = new InfoCardEvolutionReqGold();
            jsonClass.Load(jsonText);
            return jsonClass;
        }

        /// <summary>
        /// Parse JSON Object
        /// </summary>
        /// <param name="json">Newtonsoft.Json.Linq.JObject</param>
        /// <returns>if fail return null</returns>
        public static InfoCardEvolutionReqGold Parse(Newtonsoft.Json.Linq.JObject json)
        {
            // Null JObject gives null. Otherwise a record is returned even when the object had
            // neither key.
            if (null == json)
                return null;
            InfoCardEvolutionReqGold jsonClass = new InfoCardEvolutionReqGold();
            jsonClass.Load(json);
            return jsonClass;
        }
        #endregion
        #region IJsonClassValue implement
        /// <summary>
        /// Load never calls this, so keys missing from a later load keep their old values unless
        /// Clear runs first.
        /// </summary>
        public void Clear()
        {
            base_rare = 0;
            d_gold = 0;
        }

        /// <summary>
        /// base_rare is both this record's first key and the key the map stores it under.
        /// </summary>
        public int GetPK1()
        {
            return base_rare;
        }

        /// <summary>
        /// On text that fails to parse, the exception is logged and json stays null. The JObject
        /// overload then logs again and returns false.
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
        /// Returns true for any non-null object. For example, {"d_gold":500} sets d_gold to 500 and
        /// leaves base_rare as it was.
        /// </summary>
        public bool Load(Newtonsoft.Json.Linq.JObject json)
        {
            if (null == json)
            {
                UnityEngine.Debug.LogWarning("InfoCardEvolutionReqGold.Load : Cannot load JObject(null)!");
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
                // Keys must match exactly, case included; any other key is skipped.
                switch (name)
                {
                case "base_rare":
                    base_rare = JsonClassUtil.ToInteger(value);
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
            // Compact output, for example {"base_rare":3,"d_gold":500} for those values.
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
        /// Both keys are always written, zeros included. A failure while building returns null,
        /// which makes Store return null too.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject ToJObject()
        {
            Newtonsoft.Json.Linq.JObject json = null;
            try
            {
                json = new Newtonsoft.Json.Linq.JObject();
                json.Add("base_rare", base_rare);
                json.Add("d_gold", d_gold);
            }
            catch
            {
                return null;
            }
            return json;
        }

        /// <summary>
        /// Null or an object of another type returns false and changes nothing.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is InfoCardEvolutionReqGold)
                return CopyFrom((InfoCardEvolutionReqGold)value);
            return false;
        }

        public bool CopyFrom(InfoCardEvolutionReqGold value)
        {
            if (null == value)
                return false;
            base_rare = value.base_rare;
            d_gold = value.d_gold;
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Records are keyed by base_rare. Load and CopyFrom add or update entries but never remove
    /// any.
    /// </summary>
    public class InfoCardEvolutionReqGoldMap : SafeDictionary<int, InfoCardEvolutionReqGold>, IJsonClassMap, IJsonClassMap<InfoCardEvolutionReqGold>
    {
        #region Default

        #endregion

        #region IJsonClassMap Interface

        /// <summary>
        /// Array and object roots are dispatched to their overloads. Any other root, or text that
        /// fails to parse, gives false silently.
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
        /// Non-object elements give null from Parse. With
        /// [{"base_rare":1,"d_gold":10},{"base_rare":1,"d_gold":20}] both records are assigned to
        /// key 1, the second after the first. An exception midway returns false but keeps what was
        /// already assigned.
        /// </summary>
        public bool Load(Newtonsoft.Json.Linq.JArray jArray)
        {
            try
            {
                foreach (Newtonsoft.Json.Linq.JToken jToken in jArray)
                {
                    InfoCardEvolutionReqGold jsonClass = InfoCardEvolutionReqGold.Parse(jToken as Newtonsoft.Json.Linq.JObject);
                    if (jsonClass)
                        this[jsonClass.base_rare] = jsonClass;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Property names are ignored; each record's key comes from the base_rare inside its value.
        /// </summary>
        public bool Load(Newtonsoft.Json.Linq.JObject jObject)
        {
            try
            {
                foreach (Newtonsoft.Json.Linq.JProperty jProperty in jObject.Values<Newtonsoft.Json.Linq.JProperty>())
                {
                    Newtonsoft.Json.Linq.JToken jToken = jProperty.Value;
                    InfoCardEvolutionReqGold jsonClass = InfoCardEvolutionReqGold.Parse(jToken as Newtonsoft.Json.Linq.JObject);
                    if (jsonClass)
                        this[jsonClass.base_rare] = jsonClass;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Incoming records fill empty slots by reference and overwrite existing ones field by
        /// field. Entries absent from the source stay untouched, and a null map returns false.
        /// </summary>
        public bool CopyFrom(InfoCardEvolutionReqGoldMap map)
        {
            if (null == map)
                return false;
            foreach (var item in map.Values)
            {
                if (null == item)
                    continue;
                InfoCardEvolutionReqGold element = this[item.base_rare];
                if (null == element)
                {
                    this[item.base_rare] = item;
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
        /// Always an array, regardless of which shape was loaded; an empty map gives "[]".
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
            foreach (InfoCardEvolutionReqGold value in ToValueArray())
            {
                // Each record is added as a nested object.
                json.Add(value.ToJObject());
            }
            return json;
        }

        public override string ToString()
        {
            // Reports the entry count only, for example "InfoCardEvolutionReqGold[2]".
            return string.Format("InfoCardEvolutionReqGold[{0}]", this.Count);
        }
        #endregion

        #region IJsonClassMap Generic Interface

        /// <summary>
        /// Forwards to the inherited ToValueArray to meet the generic interface.
        /// </summary>
        InfoCardEvolutionReqGold[] IJsonClassMap<InfoCardEvolutionReqGold>.ToValueArray()
        {
            return ToValueArray();
        }
        #endregion
    }
}
