/*
 * Defines a timetable record with a weekday, a title, a filename, a start and end hour and a sort
 * value, plus a map of such records keyed by idttsn. Parse creates a cleared record and fills it
 * through Load, which converts each known property with JsonClassUtil and ignores the rest.
 * ToJObject writes the same seven fields back out. The map's Load overloads pass every element of
 * an array or object through Parse. Its CopyFrom merges another map by key, and its Store
 * serializes every record as a JSON array.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Info
{
	/// <summary>
	/// Property of a single instance of {@link InfoDungeonTimeTableMap}.
	/// </summary>
	[Serializable]
	public class InfoDungeonTimeTable : NullCheck, IJsonClass, IJsonClassMapValue
    {
        /// <summary>
        /// Returned by GetClassName and used as the first part of every GetSource_ label.
        /// </summary>
        public const string ClassName = "InfoDungeonTimeTable";

        public int idttsn;
        public int weekday;
        public string title;
        public string filename;
        public int start_hour;
        public int end_hour;
        public int sort;

		// instance : InfoDungeonTimeTable

		// constructors
		public InfoDungeonTimeTable ()
		{
			// Starts from the zero and null state that Clear restores, so a record loaded from
			// JSON keeps these defaults for any key the JSON lacks.
			this.Clear ();
		}

		public InfoDungeonTimeTable (int idttsn, int weekday, string title, string filename, int start_hour, int end_hour, int sort)
		{
			this.idttsn = idttsn;
			this.weekday = weekday;
			this.title = title;
			this.filename = filename;
			this.start_hour = start_hour;
			this.end_hour = end_hour;
			this.sort = sort;
		}

		// IJSonClass
		public string GetClassName ()
		{
			return ClassName;
		}

		// shared : InfoDungeonTimeTable
		public static int Get_idttsn (InfoDungeonTimeTable value)
		{
			// The static getters accept a null record and return 0 for int fields or null for
			// string fields instead of throwing.
			return value != null ? value.idttsn : 0;
		}

		public static int Get_weekday (InfoDungeonTimeTable value)
		{
			return value != null ? value.weekday : 0;
		}

		public static string Get_title (InfoDungeonTimeTable value)
		{
			return value != null ? value.title : null;
		}
		
		public string GetSource_title ()
		{
			// Builds a label from the class name, the field name and the primary key. With idttsn
			// 7 the result is InfoDungeonTimeTable.title.idttsn=7.
			string source = this.GetClassName () + ".title";
			source += ".idttsn=" + this.GetPK1 ().ToString ();
			return source;
		}

		public static string Get_filename (InfoDungeonTimeTable value)
		{
			return value != null ? value.filename : null;
		}
		
		public string GetSource_filename ()
		{
			string source = this.GetClassName () + ".filename";
			source += ".idttsn=" + this.GetPK1 ().ToString ();
			return source;
		}

		public static int Get_start_hour (InfoDungeonTimeTable value)
		{
			return value != null ? value.start_hour : 0;
		}

		public static int Get_end_hour (InfoDungeonTimeTable value)
		{
			return value != null ? value.end_hour : 0;
		}

		public static int Get_sort (InfoDungeonTimeTable value)
		{
			return value != null ? value.sort : 0;
		}



		// create
		public static InfoDungeonTimeTable Parse (string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            InfoDungeonTimeTable data = new InfoDungeonTimeTable();
            // The result of Load is ignored, so text that is not a JSON object still yields a
            // non-null record with every field cleared.
            data.Load(jsonText);
            return data;
        }

        public static InfoDungeonTimeTable Parse (JObject json)
        {
            if (json == null)
                return null;

            InfoDungeonTimeTable data = new InfoDungeonTimeTable();
            data.Load(json);
            return data;
        }

        // IJsonClass
        public void Clear()
        {
            idttsn = 0;
            weekday = 0;
            title = null;
            filename = null;
            start_hour = 0;
            end_hour = 0;
            sort = 0;
        }

        // IJsonClass
        public int GetPK1()
        {
            return this.idttsn;
        }

        // IJsonClass
        public bool Load (string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            JObject json = null;
            try
            {
                json = JObject.Parse(jsonText);
            }
            catch (Exception e)
            {
                // A parse failure is only logged. json stays null, so the call below logs a second
                // warning and returns false.
                Debug.LogWarning(e.ToString());
            }
            return this.Load(json);
        }

        // IJsonClass
        public bool Load (JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoDungeonTimeTable.Load : Cannot load JObject(null)!");
                return false;
            }
            
            // Fields are assigned only for keys that are present. Loading into a used record
            // therefore overwrites those fields and keeps the rest, and keys outside the switch
            // are skipped.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if (jToken is JProperty)
                {
                    JProperty jProperty = jToken as JProperty;
                    string jsonKey = jProperty.Name;
                    JToken jValue = jProperty.Value;

                    switch (jsonKey)
                    {
                        case "idttsn":
                            this.idttsn = JsonClassUtil.ToInteger(jValue);
                            break;
                        case "weekday":
                            this.weekday = JsonClassUtil.ToInteger(jValue);
                            break;
                        case "title":
                            this.title = JsonClassUtil.ToString(jValue);
                            break;
                        case "filename":
                            this.filename = JsonClassUtil.ToString(jValue);
                            break;
                        case "start_hour":
                            this.start_hour = JsonClassUtil.ToInteger(jValue);
                            break;
                        case "end_hour":
                            this.end_hour = JsonClassUtil.ToInteger(jValue);
                            break;
                        case "sort":
                            this.sort = JsonClassUtil.ToInteger(jValue);
                            break;
                    }
                }
            }
            return true;
        }

        // IJsonClass
        public string Store()
        {
            return this.Store(Formatting.None);
        }

        // IJsonClass
        public string Store(Formatting formatting)
        {
            string jsonText = null;
            JObject jsonRoot = this.ToJObject();
            if (jsonRoot != null)
                jsonText = jsonRoot.ToString(formatting);
            return jsonText;
        }

        // IJsonClass
        public JObject ToJObject()
        {
            // Any exception while building the object returns null, and Store passes that on as a
            // null string.
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("idttsn", this.idttsn);
                json.Add("weekday", this.weekday);
                json.Add("title", this.title);
                json.Add("filename", this.filename);
                json.Add("start_hour", this.start_hour);
                json.Add("end_hour", this.end_hour);
                json.Add("sort", this.sort);
            }
            catch
            {
                return null;
            }
            return json;
        }

        // IJsonClass
        public bool CopyFrom (object value)
        {
            // A null argument or an object of another type fails the is test and returns false
            // without touching any field.
            if (value is InfoDungeonTimeTable)
                return this.CopyFrom((InfoDungeonTimeTable)value);
            return false;
        }

        // IJsonClass
        public bool CopyFrom (InfoDungeonTimeTable value)
        {
            if (value == null)
                return false;

            // Field-by-field copy in which the string fields come to refer to the same string
            // objects as the source.
            this.idttsn = value.idttsn;
            this.weekday = value.weekday;
            this.title = value.title;
            this.filename = value.filename;
            this.start_hour = value.start_hour;
            this.end_hour = value.end_hour;
            this.sort = value.sort;
            return true;
        }
    }

    /// <summary>
    /// Map class of collection of {@InfoDungeonTimeTable} instances.
    /// </summary>
    public class InfoDungeonTimeTableMap : SafeDictionary<int, InfoDungeonTimeTable>, IJsonClassMap, IJsonClassMap<InfoDungeonTimeTable>
    {
        public InfoDungeonTimeTableMap () : base() { }

        // IJsonClassMap
        public bool Load (string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;

            try {
                JToken jToken = JToken.Parse(jsonText);
                // Only array or object roots are loaded. Other roots and parse errors both return
                // false.
                if (jToken is JArray)
                    return Load(jToken as JArray);
                else if (jToken is JObject)
                    return Load(jToken as JObject);
            }
            catch {}

            return false;
        }

        // IJsonClassMap
        public bool Load (JArray jArray)
        {
            try {
                foreach (JToken jToken in jArray) {
                    InfoDungeonTimeTable value = InfoDungeonTimeTable.Parse(jToken as JObject);
                    // A record parsed without an idttsn key keeps idttsn 0. Several such records
                    // therefore all land on key 0, and the last one assigned stays.
                    if (value)
                        this[value.idttsn] = value;
                }
            }
            catch {
                // Records stored before the exception remain in the map even though false is
                // returned.
                return false;
            }

            return true;
        }

        // IJsonClassMap
        public bool Load (JObject jObject)
        {
            try {
                // Outer property names are not read, and each record is keyed by its own idttsn
                // field.
                foreach (JProperty jProperty in jObject.Values<JProperty>()) {
                    JToken jToken = jProperty.Value;

                    InfoDungeonTimeTable value = InfoDungeonTimeTable.Parse(jToken as JObject);
                    if (value)
                        this[value.idttsn] = value;
                }
            }
            catch {
                return false;
            }

            return true;
        }

        // IJsonClassMap
        public bool CopyFrom (InfoDungeonTimeTableMap map)
        {
            if (map == null)
                return false;

            foreach (InfoDungeonTimeTable value in map.Values) {
                if (value == null)
                    continue;
                // A null lookup counts as missing, and the source's instance itself is then stored
                // and shared by both maps. Otherwise the existing record is overwritten in place,
                // so anything holding that record sees the new values.
                InfoDungeonTimeTable origin = this[value.idttsn];
                if (origin == null)
                    this[value.idttsn] = value;
                else
                    origin.CopyFrom(value);
            }

            return true;
        }

        // IJsonClassMap
        public string Store ()
        {
            return this.Store(Formatting.None);
        }

        // IJsonClassMap
        public string Store (Formatting formatting)
        {
            string jsonText = null;
            JArray jArray = this.ToJArray();
            if (jArray != null)
                jsonText = jArray.ToString(formatting);
            return jsonText;
        }

        // IJsonClassMap
        public JArray ToJArray ()
        {
            // Gets one ToJObject per record, in the order ToValueArray returns them.
            JArray jArray = new JArray();
            // Using extension method instead of base index operator.
            foreach (InfoDungeonTimeTable item in this.ToValueArray())
                jArray.Add(item.ToJObject());
            return jArray;
        }

        public override string ToString()
        {
            // With three entries the result is InfoDungeonTimeTable[3].
            return string.Format("InfoDungeonTimeTable[{0}]", Count);
        }

        // IJsonClassMap<InfoDungeonTimeTable>
        InfoDungeonTimeTable[] IJsonClassMap<InfoDungeonTimeTable>.ToValueArray()
        {
            // Binds to the ToValueArray extension method, because the explicit member itself is
            // not reachable through this.
            return this.ToValueArray();
        }
    }
}
