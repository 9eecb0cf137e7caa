/*
 * Holds an eight-integer record and groups such records in a map keyed by imsn and difficulty,
 * converting both to and from JSON with Newtonsoft's LINQ types. Parse and Load copy known
 * properties from a JObject into fields, and ToJObject and Store write them back under the same
 * names. InfoMissionDetailMap files each parsed record at map[imsn][difficulty], matching GetPK1
 * and GetPK2. The map accepts a JSON array or object of records and stores itself as an array that
 * its Load can read again. CopyFrom merges into existing instances instead of swapping them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Info;

namespace Info
{
    [System.Serializable]
	public class InfoMissionDetail : NullCheck, IJsonClass, IJsonClassMapValue
	{
        public const string ClassName = "InfoMissionDetail";

        // Fields
        public int imdsn;
        public int imsn;
        public int difficulty;
        public int d_stamina;
        public int imqgsn;
        public int play_maxcnt;
        public int reward_gold;
        public int reward_exp;
        private static Dictionary<string, int> orderNumbers;
        
        // Constructors
        public InfoMissionDetail() { this.Clear(); }
        /// <summary>
        /// Sets each field from its argument without calling Clear; the parameterless constructor
        /// zeroes everything through Clear.
        /// </summary>
        public InfoMissionDetail(int imdsn, int imsn, int difficulty, int d_stamina, int imqgsn, int play_maxcnt, int reward_gold, int reward_exp)
        {
            this.imdsn = imdsn;
            this.imsn = imsn;
            this.difficulty = difficulty;
            this.d_stamina = d_stamina;
            this.imqgsn = imqgsn;
            this.play_maxcnt = play_maxcnt;
            this.reward_gold = reward_gold;
            this.reward_exp = reward_exp;
        }

        #region Methods

        // Methods
        public string GetClassName() { return ClassName; }
        /// <summary>
        /// These static readers return 0 when given a null record, so the result of a failed map
        /// lookup can be passed straight in.
        /// </summary>
        public static int Get_imdsn(InfoMissionDetail value) { return (value != null) ? value.imdsn : 0; }
        public static int Get_imsn(InfoMissionDetail value) { return (value != null) ? value.imsn : 0; }
        public static int Get_difficulty(InfoMissionDetail value) { return (value != null) ? value.difficulty : 0; }
        public static int Get_d_stamina(InfoMissionDetail value) { return (value != null) ? value.d_stamina : 0; }
        public static int Get_imqgsn(InfoMissionDetail value) { return (value != null) ? value.imqgsn : 0; }
        public static int Get_play_maxcnt(InfoMissionDetail value) { return (value != null) ? value.play_maxcnt : 0; }
        public static int Get_reward_gold(InfoMissionDetail value) { return (value != null) ? value.reward_gold : 0; }
        public static int Get_reward_exp(InfoMissionDetail value) { return (value != null) ? value.reward_exp : 0; }

        #endregion

        #region Load & Store

        /// <summary>
        /// Null, empty and "null" text give null. All other text gives a record, zeroed by Clear
        /// and left that way wherever Load fails or properties are missing.
        /// </summary>
        public static InfoMissionDetail Parse(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) { return null; }
            InfoMissionDetail obj = new InfoMissionDetail();
            obj.Load(jsonText);
            return obj;
        }
        public static InfoMissionDetail Parse(JObject json)
        {
            if (json == null) { return null; }
            InfoMissionDetail obj = new InfoMissionDetail();
            obj.Load(json);
            return obj;
        }

        /// <summary>
        /// Every field is an int, so Clear leaves the record all zeros.
        /// </summary>
        public void Clear()
        {
            imdsn = 0;
            imsn = 0;
            difficulty = 0;
            d_stamina = 0;
            imqgsn = 0;
            play_maxcnt = 0;
            reward_gold = 0;
            reward_exp = 0;
        }

        /// <summary>
        /// imsn and difficulty form the composite key used by InfoMissionDetailMap; imdsn is stored
        /// but takes no part in it.
        /// </summary>
        public int GetPK1() { return imsn; }
        public int GetPK2() { return difficulty; }

        /// <summary>
        /// Invalid JSON is logged as a warning and then passed on as null, so Load(JObject) logs a
        /// second warning and returns false.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) { return false; }
            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                Debug.LogWarning(e.ToString());
            }
            return Load(json);
        }
        /// <summary>
        /// Properties absent from the JSON leave their fields untouched, which matters when an
        /// instance is reloaded without Clear. The result is true for every non-null object.
        /// </summary>
        public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoMissionDetail.Load : Cannot load JObject(null)!");
                return false;
            }
            
            for (JToken token = json.First; token != null; token = token.Next)
            {
                if ((token is JProperty) == false) { continue; }
                JProperty property = token as JProperty;
                string name = property.Name;
                JToken val = property.Value;
                // Each property is matched by its exact name; unknown names fall through and are
                // ignored.
                switch (name)
                {
                case "imdsn"      : this.imdsn = JsonClassUtil.ToInteger(val); break;
                case "imsn"       : this.imsn = JsonClassUtil.ToInteger(val); break;
                case "difficulty" : this.difficulty = JsonClassUtil.ToInteger(val); break;
                case "d_stamina"  : this.d_stamina = JsonClassUtil.ToInteger(val); break;
                case "imqgsn"     : this.imqgsn = JsonClassUtil.ToInteger(val); break;
                case "play_maxcnt": this.play_maxcnt = JsonClassUtil.ToInteger(val); break;
                case "reward_gold": this.reward_gold = JsonClassUtil.ToInteger(val); break;
                case "reward_exp" : this.reward_exp = JsonClassUtil.ToInteger(val); break;
                }
            }
            return true;
        }

        public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            JObject json = ToJObject();
            if (json != null)
            {
                jsonText = json.ToString(formatting);
            }
            return jsonText;
        }
        /// <summary>
        /// Produces one property per field under the names Load reads, so Store followed by Load
        /// gives back the same values. Any exception yields null, and Store then returns null.
        /// </summary>
        public JObject ToJObject()
        {
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("imdsn", imdsn);
                json.Add("imsn", imsn);
                json.Add("difficulty", difficulty);
                json.Add("d_stamina", d_stamina);
                json.Add("imqgsn", imqgsn);
                json.Add("play_maxcnt", play_maxcnt);
                json.Add("reward_gold", reward_gold);
                json.Add("reward_exp", reward_exp);
            }
            catch
            {
                return null;
            }
            return json;
        }

        // 이 클래스를 대입
        public bool CopyFrom(object value)
        {
            // Arguments that are not InfoMissionDetail, including null, return false and change
            // nothing.
            if (value is InfoMissionDetail) { return CopyFrom((InfoMissionDetail)value); }
            return false;
        }
        // 이 클래스를 대입
        public bool CopyFrom(InfoMissionDetail value)
        {
            // Copies all eight values into this same object rather than replacing it.
            if (value == null) { return false; }
            this.imdsn = value.imdsn;
            this.imsn = value.imsn;
            this.difficulty = value.difficulty;
            this.d_stamina = value.d_stamina;
            this.imqgsn = value.imqgsn;
            this.play_maxcnt = value.play_maxcnt;
            this.reward_gold = value.reward_gold;
            this.reward_exp = value.reward_exp;
            return true;
        }
        #endregion
    }

    #region Map
    /// <summary>
    /// A two-key map read as map[imsn][difficulty]. For example, records (imsn 10, difficulty 1)
    /// and (imsn 10, difficulty 2) are kept apart, while a second (10, 1) replaces the first.
    /// </summary>
    public class InfoMissionDetailMap : MultiKeyDictionary<int, int, InfoMissionDetail>, IJsonClassMap, IJsonClassMap<InfoMissionDetail>
    {
        // Constructors
        public InfoMissionDetailMap() : base() {}

        #region Methods

        /// <summary>
        /// Routes an array to Load(JArray) and an object to Load(JObject). Any other token, or text
        /// that does not parse, gives false and the exception is dropped.
        /// </summary>
        public bool Load(string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || (jsonText == "null")) { return false; }
            try
            {
                JToken json = JToken.Parse(jsonText);
                if (json is JArray) { return this.Load(json as JArray); }
                else if (json is JObject) { return this.Load(json as JObject); }
            }
            catch
            {
            }
            return false;
        }
        /// <summary>
        /// Records are added on top of what the map already holds. Non-object items become null via
        /// the as-cast and are skipped. An exception stops the loop, keeps earlier entries and
        /// returns false.
        /// </summary>
        public bool Load(JArray jArray)
        {
            try
            {
                foreach (JToken item in jArray)
                {
                    InfoMissionDetail child = InfoMissionDetail.Parse(item as JObject);
                    // Uses the bool conversion inherited from NullCheck instead of comparing with
                    // null.
                    if (child)
                    {
                        this[child.imsn][child.difficulty] = child;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Ignores the outer property names; each value is parsed as a record and keyed by the imsn
        /// and difficulty inside it.
        /// </summary>
        public bool Load(JObject jObject)
        {
            try
            {
                IEnumerable<JProperty> values = jObject.Values<JProperty>();
                foreach (JProperty property in values)
                {
                    JToken item = property.Value;
                    InfoMissionDetail child = InfoMissionDetail.Parse(item as JObject);
                    if (child)
                    {
                        this[child.imsn][child.difficulty] = child;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        // 이 맵을 대입
        public bool CopyFrom(InfoMissionDetailMap map)
        {
            // Merges: entries only in this map stay, matching entries are updated, and false comes
            // back only for a null argument.
            if (map == null) { return false; }
            IEnumerable<InfoMissionDetail> values = map.CastValues();
            foreach(InfoMissionDetail src in values)
            {
                if (src == null) { continue; }
                // A null lookup result means the source record is inserted by reference and shared
                // between both maps. Otherwise its values are copied into the record already here,
                // which keeps that record's identity.
                InfoMissionDetail dest = this[src.imsn][src.difficulty];
                if (dest == null) { this[src.imsn][src.difficulty] = src;
                } else { dest.CopyFrom(src); }
            }
            return true;
        }

        public string Store() { return Store(Newtonsoft.Json.Formatting.None); }
        public string Store(Newtonsoft.Json.Formatting formatting)
        {
            string jsonText = null;
            JArray jArray = ToJArray();
            if (jArray != null)
            {
                jsonText = jArray.ToString(formatting);
            }
            return jsonText;
        }
        /// <summary>
        /// Each stored record becomes one object in a single JSON array, the shape Load(string)
        /// sends to Load(JArray).
        /// </summary>
        public JArray ToJArray()
        {
            JArray jArray = new JArray();
            InfoMissionDetail[] values = ToValueArray();
            foreach (InfoMissionDetail curr in values) { jArray.Add(curr.ToJObject()); }
            return jArray;
        }
        public override string ToString()
        {
            // Formats the base map's Count; for example, a Count of 12 gives
            // "InfoMissionDetail[12]".
            return string.Format("InfoMissionDetail[{0}]", Count);
        }

        /// <summary>
        /// Exposes the inherited ToValueArray through IJsonClassMap&lt;InfoMissionDetail&gt;.
        /// </summary>
        InfoMissionDetail[] IJsonClassMap<InfoMissionDetail>.ToValueArray() { return ToValueArray(); }
        #endregion
    }
    #endregion
}
