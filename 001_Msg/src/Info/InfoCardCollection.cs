/*
 * Holds one card-collection record of sixteen public fields (a title string and fifteen integers)
 * and a map that keys such records by iccsn. JSON text is parsed into a JObject and read property
 * by property into the fields, while ToJObject and Store write every field back under the same key
 * names, so stored text can be fed back into Load. The map accepts either a JSON array of record
 * objects or an object whose property values are record objects. It parses each one through
 * InfoCardCollection.Parse and stores it under its iccsn. Map output is always a JSON array,
 * whichever shape was loaded.
 */
namespace Info
{
    /// <summary>
    /// InfoCardCollection.
    /// InfoCardCollectionMap
    /// </summary>
    [System.Serializable]
    public class InfoCardCollection : NullCheck, IJsonClass, IJsonClassMapValue
    {
        #region Static
        /// <summary>class name</summary>
        public const string ClassName = "InfoCardCollection";
        /// <summary>iccsn</summary>
        public int iccsn;
        /// <summary>attrtype</summary>
        public int attrtype;
        /// <summary>title</summary>
        public string title;
        /// <summary>icsn1</summary>
        public int icsn1;
        /// <summary>icsn2</summary>
        public int icsn2;
        /// <summary>icsn3</summary>
        public int icsn3;
        /// <summary>icsn4</summary>
        public int icsn4;
        /// <summary>icsn5</summary>
        public int icsn5;
        /// <summary>reward_icsn</summary>
        public int reward_icsn;
        /// <summary>reward_icsn_lv</summary>
        public int reward_icsn_lv;
        /// <summary>reward_icsn_rank</summary>
        public int reward_icsn_rank;
        /// <summary>reward_icsn_skill_lv</summary>
        public int reward_icsn_skill_lv;
        /// <summary>reward_iisn</summary>
        public int reward_iisn;
        /// <summary>reward_iisn_cnt</summary>
        public int reward_iisn_cnt;
        /// <summary>reward_gold</summary>
        public int reward_gold;
        /// <summary>reward_cash</summary>
        public int reward_cash;


        // ----------------------------------------
        // Dictionary[string] => int index
        static System.Collections.Generic.Dictionary<string, int> typeDic = null;

        #endregion
        #region Default
        /// <summary>
        /// Starts from the cleared state, so every integer is 0 and title is null before any Load
        /// runs.
        /// </summary>
        public InfoCardCollection()
        {
            Clear();
        }

        /// <summary>
        /// Assigns every field straight from the arguments without going through Clear; no value is
        /// checked or range-limited.
        /// </summary>
        public InfoCardCollection(int iccsn, int attrtype, string title, int icsn1, int icsn2, int icsn3, int icsn4, int icsn5, int reward_icsn, int reward_icsn_lv, int reward_icsn_rank, int reward_icsn_skill_lv, int reward_iisn, int reward_iisn_cnt, int reward_gold, int reward_cash)
        {
            this.iccsn = iccsn;
            this.attrtype = attrtype;
            this.title = title;
            this.icsn1 = icsn1;
            this.icsn2 = icsn2;
            this.icsn3 = icsn3;
            this.icsn4 = icsn4;
            this.icsn5 = icsn5;
            this.reward_icsn = reward_icsn;
            this.reward_icsn_lv = reward_icsn_lv;
            this.reward_icsn_rank = reward_icsn_rank;
            this.reward_icsn_skill_lv = reward_icsn_skill_lv;
            this.reward_iisn = reward_iisn;
            this.reward_iisn_cnt = reward_iisn_cnt;
            this.reward_gold = reward_gold;
            this.reward_cash = reward_cash;
        }

        public string GetClassName()
        {
            return ClassName;
        }

        /// <summary>
        /// These static getters tolerate a null record: each returns the field, or 0 for a null
        /// record (null for title), so a lookup that may miss can be read without checking first.
        /// </summary>
        public static int Get_iccsn(InfoCardCollection value)
        {
            return null != value ? value.iccsn : 0;
        }

        public static int Get_attrtype(InfoCardCollection value)
        {
            return null != value ? value.attrtype : 0;
        }

        public static string Get_title(InfoCardCollection value)
        {
            return null != value ? value.title : null;
        }

        /// <summary>
        /// Builds a tag naming where the title came from. For iccsn 12 it yields
        /// "InfoCardCollection.title.iccsn=12". The number comes from GetPK1, so it follows
        /// whatever that method returns.
        /// </summary>
        public string GetSource_title()
        {
            string source = GetClassName()+".title";
            source += ".iccsn="+GetPK1();
            return source;
        }

        public static int Get_icsn1(InfoCardCollection value)
        {
            return null != value ? value.icsn1 : 0;
        }

        public static int Get_icsn2(InfoCardCollection value)
        {
            return null != value ? value.icsn2 : 0;
        }

        public static int Get_icsn3(InfoCardCollection value)
        {
            return null != value ? value.icsn3 : 0;
        }

        public static int Get_icsn4(InfoCardCollection value)
        {
            return null != value ? value.icsn4 : 0;
        }

        public static int Get_icsn5(InfoCardCollection value)
        {
            return null != value ? value.icsn5 : 0;
        }

        public static int Get_reward_icsn(InfoCardCollection value)
        {
            return null != value ? value.reward_icsn : 0;
        }

        public static int Get_reward_icsn_lv(InfoCardCollection value)
        {
            return null != value ? value.reward_icsn_lv : 0;
        }

        public static int Get_reward_icsn_rank(InfoCardCollection value)
        {
            return null != value ? value.reward_icsn_rank : 0;
        }

        public static int Get_reward_icsn_skill_lv(InfoCardCollection value)
        {
            return null != value ? value.reward_icsn_skill_lv : 0;
        }

        public static int Get_reward_iisn(InfoCardCollection value)
        {
            return null != value ? value.reward_iisn : 0;
        }

        public static int Get_reward_iisn_cnt(InfoCardCollection value)
        {
            return null != value ? value.reward_iisn_cnt : 0;
        }

        public static int Get_reward_gold(InfoCardCollection value)
        {
            return null != value ? value.reward_gold : 0;
        }

        public static int Get_reward_cash(InfoCardCollection value)
        {
            return null != value ? value.reward_cash : 0;
        }

        /// <summary>
        /// Parse JSON string
        /// </summary>
        /// <param name="jsonText">{"iccsn":"value.iccsn","attrtype":"value.attrtype","title":"value.title","icsn1":"value.icsn1","icsn2":"value.icsn2","icsn3":"value.icsn3","icsn4":"value.icsn4","icsn5":"value.icsn5","reward_icsn":"value.reward_icsn","reward_icsn_lv":"value.reward_icsn_lv","reward_icsn_rank":"value.reward_icsn_rank","reward_icsn_skill_lv":"value.reward_icsn_skill_lv","reward_iisn":"value.reward_iisn","reward_iisn_cnt":"value.reward_iisn_cnt","reward_gold":"value.reward_gold","reward_cash":"value.reward_cash"}</param>
        /// <returns>if fail return null</returns>
        public static InfoCardCollection Parse(string jsonText)
        {
            // Only empty text or the literal "null" gives null here. Any other text yields a new
            // record whatever Load reports, so text that fails to parse comes back as a record
            // holding the cleared defaults.
            if (string.IsNullOrEmpty(jsonText))
                return null;
            if (jsonText == "null")
                return null;
            InfoCardCollection jsonClass = new InfoCardCollection();
            jsonClass.Load(jsonText);
            return jsonClass;
        }

        /// <summary>
        /// Parse JSON Object
        /// </summary>
        /// <param name="json">Newtonsoft.Json.Linq.JObject</param>
        /// <returns>if fail return null</returns>
        public static InfoCardCollection Parse(Newtonsoft.Json.Linq.JObject json)
        {
            // Only a null JObject yields null; Load's result is not checked, so an object with
            // none of the known keys still returns an all-default record.
            if (null == json)
                return null;
            InfoCardCollection jsonClass = new InfoCardCollection();
            jsonClass.Load(json);
            return jsonClass;
        }
        #endregion
        #region IJsonClassValue implement
        /// <summary>
        /// Resets to the same defaults the parameterless constructor sets. Load never calls this,
        /// so call Clear first when values from an earlier load must not survive.
        /// </summary>
        public void Clear()
        {
            iccsn = 0;
            attrtype = 0;
            title = null;
            icsn1 = 0;
            icsn2 = 0;
            icsn3 = 0;
            icsn4 = 0;
            icsn5 = 0;
            reward_icsn = 0;
            reward_icsn_lv = 0;
            reward_icsn_rank = 0;
            reward_icsn_skill_lv = 0;
            reward_iisn = 0;
            reward_iisn_cnt = 0;
            reward_gold = 0;
            reward_cash = 0;
        }

        /// <summary>
        /// The first key is iccsn, the same value the map uses as the dictionary key for this
        /// record.
        /// </summary>
        public int GetPK1()
        {
            return iccsn;
        }

        /// <summary>
        /// A parse failure is only logged as a warning and json stays null. The JObject overload
        /// then logs a second warning and returns false.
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
        /// Fields change only for keys that appear. Absent keys keep their current values and
        /// unknown keys are ignored, so loading into a populated record merges rather than
        /// replaces. Any non-null object returns true, even one with no recognised key.
        /// </summary>
        public bool Load(Newtonsoft.Json.Linq.JObject json)
        {
            if (null == json)
            {
                UnityEngine.Debug.LogWarning("InfoCardCollection.Load : Cannot load JObject(null)!");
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
                // A string switch matches keys exactly and case-sensitively, so "Iccsn" falls
                // through and changes nothing.
                switch (name)
                {
                case "iccsn":
                    iccsn = JsonClassUtil.ToInteger(value);
                    break;
                case "attrtype":
                    attrtype = JsonClassUtil.ToInteger(value);
                    break;
                // title is the only string field; every other key is read as an integer through
                // JsonClassUtil.ToInteger.
                case "title":
                    title = JsonClassUtil.ToString(value);
                    break;
                case "icsn1":
                    icsn1 = JsonClassUtil.ToInteger(value);
                    break;
                case "icsn2":
                    icsn2 = JsonClassUtil.ToInteger(value);
                    break;
                case "icsn3":
                    icsn3 = JsonClassUtil.ToInteger(value);
                    break;
                case "icsn4":
                    icsn4 = JsonClassUtil.ToInteger(value);
                    break;
                case "icsn5":
                    icsn5 = JsonClassUtil.ToInteger(value);
                    break;
                case "reward_icsn":
                    reward_icsn = JsonClassUtil.ToInteger(value);
                    break;
                case "reward_icsn_lv":
                    reward_icsn_lv = JsonClassUtil.ToInteger(value);
                    break;
                case "reward_icsn_rank":
                    reward_icsn_rank = JsonClassUtil.ToInteger(value);
                    break;
                case "reward_icsn_skill_lv":
                    reward_icsn_skill_lv = JsonClassUtil.ToInteger(value);
                    break;
                case "reward_iisn":
                    reward_iisn = JsonClassUtil.ToInteger(value);
                    break;
                case "reward_iisn_cnt":
                    reward_iisn_cnt = JsonClassUtil.ToInteger(value);
                    break;
                case "reward_gold":
                    reward_gold = JsonClassUtil.ToInteger(value);
                    break;
                case "reward_cash":
                    reward_cash = JsonClassUtil.ToInteger(value);
                    break;
                }
            }
            return true;
        }

        public string Store()
        {
            // Formatting.None gives compact single-line JSON.
            return Store(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// Returns null only when ToJObject returns null. Otherwise the text lists the sixteen keys
        /// in the order ToJObject adds them.
        /// </summary>
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            Newtonsoft.Json.Linq.JObject json = ToJObject();
            if (null != json)
                jsonText = json.ToString(formatting);
            return jsonText;
        }

        /// <summary>
        /// Writes every field, zeros included. For iccsn 7 and title "A" the output begins
        /// {"iccsn":7,"attrtype":0,"title":"A", with integers as JSON numbers. Any exception while
        /// building discards the partial object and returns null.
        /// </summary>
        public Newtonsoft.Json.Linq.JObject ToJObject()
        {
            Newtonsoft.Json.Linq.JObject json = null;
            try
            {
                json = new Newtonsoft.Json.Linq.JObject();
                json.Add("iccsn", iccsn);
                json.Add("attrtype", attrtype);
                json.Add("title", title);
                json.Add("icsn1", icsn1);
                json.Add("icsn2", icsn2);
                json.Add("icsn3", icsn3);
                json.Add("icsn4", icsn4);
                json.Add("icsn5", icsn5);
                json.Add("reward_icsn", reward_icsn);
                json.Add("reward_icsn_lv", reward_icsn_lv);
                json.Add("reward_icsn_rank", reward_icsn_rank);
                json.Add("reward_icsn_skill_lv", reward_icsn_skill_lv);
                json.Add("reward_iisn", reward_iisn);
                json.Add("reward_iisn_cnt", reward_iisn_cnt);
                json.Add("reward_gold", reward_gold);
                json.Add("reward_cash", reward_cash);
            }
            catch
            {
                return null;
            }
            return json;
        }

        /// <summary>
        /// A null or differently typed argument fails the is test and returns false without
        /// touching any field.
        /// </summary>
        public bool CopyFrom(System.Object value)
        {
            if (value is InfoCardCollection)
                return CopyFrom((InfoCardCollection)value);
            return false;
        }

        /// <summary>
        /// Copies field by field into this existing instance; title ends up referring to the same
        /// string as the source.
        /// </summary>
        public bool CopyFrom(InfoCardCollection value)
        {
            if (null == value)
                return false;
            iccsn = value.iccsn;
            attrtype = value.attrtype;
            title = value.title;
            icsn1 = value.icsn1;
            icsn2 = value.icsn2;
            icsn3 = value.icsn3;
            icsn4 = value.icsn4;
            icsn5 = value.icsn5;
            reward_icsn = value.reward_icsn;
            reward_icsn_lv = value.reward_icsn_lv;
            reward_icsn_rank = value.reward_icsn_rank;
            reward_icsn_skill_lv = value.reward_icsn_skill_lv;
            reward_iisn = value.reward_iisn;
            reward_iisn_cnt = value.reward_iisn_cnt;
            reward_gold = value.reward_gold;
            reward_cash = value.reward_cash;
            return true;
        }
        #endregion
    }

    /// <summary>
    /// Records are keyed by iccsn. Load adds to whatever the map already holds instead of emptying
    /// it first.
    /// </summary>
    public class InfoCardCollectionMap : SafeDictionary<int, InfoCardCollection>, IJsonClassMap, IJsonClassMap<InfoCardCollection>
    {
        #region Default

        #endregion

        #region IJsonClassMap Interface

        /// <summary>
        /// A top-level array goes to the JArray overload and an object to the JObject overload. Any
        /// other root, such as a bare number, and any parse exception end in false with nothing
        /// logged.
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
        /// Elements that are not JSON objects make Parse return null. Each record is assigned under
        /// its iccsn, so a later element with the same iccsn is written to the same key. An
        /// exception partway through leaves the records already assigned in place and returns
        /// false.
        /// </summary>
        public bool Load(Newtonsoft.Json.Linq.JArray jArray)
        {
            try
            {
                foreach (Newtonsoft.Json.Linq.JToken jToken in jArray)
                {
                    InfoCardCollection jsonClass = InfoCardCollection.Parse(jToken as Newtonsoft.Json.Linq.JObject);
                    if (jsonClass)
                        this[jsonClass.iccsn] = jsonClass;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Load(Newtonsoft.Json.Linq.JObject jObject)
        {
            try
            {
                // Property names play no part: only the values are parsed, and the key comes from
                // each record's own iccsn. So {"a":{"iccsn":3}} is stored under 3.
                foreach (Newtonsoft.Json.Linq.JProperty jProperty in jObject.Values<Newtonsoft.Json.Linq.JProperty>())
                {
                    Newtonsoft.Json.Linq.JToken jToken = jProperty.Value;
                    InfoCardCollection jsonClass = InfoCardCollection.Parse(jToken as Newtonsoft.Json.Linq.JObject);
                    if (jsonClass)
                        this[jsonClass.iccsn] = jsonClass;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Merges rather than replaces. Null entries are skipped. An iccsn whose slot here reads
        /// null receives the incoming object itself, so both maps then share that instance. An
        /// existing record has its fields overwritten in place. Entries found only in this map
        /// stay, and any non-null map returns true.
        /// </summary>
        public bool CopyFrom(InfoCardCollectionMap map)
        {
            if (null == map)
                return false;
            foreach (var item in map.Values)
            {
                if (null == item)
                    continue;
                InfoCardCollection element = this[item.iccsn];
                if (null == element)
                {
                    this[item.iccsn] = item;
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
        /// Always emits an array, even if the map was loaded from the keyed-object form. An empty
        /// map gives "[]".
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
            // Array order is the order ToValueArray returns.
            foreach (InfoCardCollection value in ToValueArray())
            {
                // Each element is the record's JSON added as a nested object, so the output is an
                // array of objects.
                json.Add(value.ToJObject());
            }
            return json;
        }

        public override string ToString()
        {
            // Shows only the entry count, for example "InfoCardCollection[3]" for three records,
            // not their contents.
            return string.Format("InfoCardCollection[{0}]", this.Count);
        }
        #endregion

        #region IJsonClassMap Generic Interface

        /// <summary>
        /// Explicit generic-interface member that forwards to the inherited ToValueArray.
        /// </summary>
        InfoCardCollection[] IJsonClassMap<InfoCardCollection>.ToValueArray()
        {
            return ToValueArray();
        }
        #endregion
    }
}
