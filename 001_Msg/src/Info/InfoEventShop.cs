/*
 * Defines one event shop entry, holding an iessn, an iisn, display texts, a start and end time, a
 * prefab name, the is_android and is_ios strings and button texts. Parse builds a cleared record
 * and fills it through Load, which converts each known JSON property with JsonClassUtil and skips
 * the rest. ToJObject and Store write the same twelve fields back as a JSON object. CopyFrom
 * copies every field from another record of the same type, and GetPK1 exposes iessn as the key
 * that appears in the GetSource_ labels.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace Info
{
	/// <summary>
	/// Property of a single event shop entry.
	/// </summary>
	[Serializable]
	public class InfoEventShop : NullCheck, IJsonClass, IJsonClassMapValue
    {
		/// <summary>
		/// Returned by GetClassName and used as the first part of every GetSource_ label.
		/// </summary>
		public const string ClassName = "InfoEventShop";
		
        public int iessn;
        public string title;
        public int iisn;
        public string description;
        public string time_text;
        /// <summary>
        /// Held as plain ints. Load fills start_time and end_time through a different conversion
        /// than the other int fields, and ToJObject writes them back as numbers.
        /// </summary>
        public int start_time;
        public int end_time;
        public string prefabname;
        /// <summary>
        /// Kept as strings, and this class never tests their contents.
        /// </summary>
        public string is_android;
        public string is_ios;
        public string btn_title;
        public string item_cnt_text;
		
		// instance : InfoEventShop
		
		// constructors
		public InfoEventShop ()
		{
			// Leaves every int at 0 and every string null, which is the state Load starts from
			// when it is called through Parse.
			this.Clear ();
		}
		
		/// <summary>
		/// Assigns all twelve fields in declaration order. Several neighbouring parameters share a
		/// type, so a swapped argument would not be caught by the compiler.
		/// </summary>
		public InfoEventShop (int iessn, string title, int iisn, string description, string time_text, int start_time, int end_time, string prefabname, string is_android, string is_ios, string btn_title, string item_cnt_text)
		{
			this.iessn = iessn;
			this.title = title;
			this.iisn = iisn;
			this.description = description;
			this.time_text = time_text;
			this.start_time = start_time;
			this.end_time = end_time;
			this.prefabname = prefabname;
			this.is_android = is_android;
			this.is_ios = is_ios;
			this.btn_title = btn_title;
			this.item_cnt_text = item_cnt_text;
		}
		
		// IJSonClass
		public string GetClassName ()
		{
			return ClassName;
		}
		
		// shared : InfoEventShop
		public static int Get_iessn (InfoEventShop value)
		{
			// The static getters accept a null record and return 0 or null rather than throwing.
			return value != null ? value.iessn : 0;
		}
		
		public static string Get_title (InfoEventShop value)
		{
			return value != null ? value.title : null;
		}
		
		public string GetSource_title ()
		{
			// For iessn 12 this gives InfoEventShop.title.iessn=12. Each GetSource_ method differs
			// only in the field name.
			string source = this.GetClassName () + ".title";
			source += ".iessn=" + this.GetPK1 ().ToString ();
			return source;
		}
		
		public static int Get_iisn (InfoEventShop value)
		{
			return value != null ? value.iisn : 0;
		}
		
		public static string Get_description (InfoEventShop value)
		{
			return value != null ? value.description : null;
		}
		
		public string GetSource_description ()
		{
			string source = this.GetClassName () + ".description";
			source += ".iessn=" + this.GetPK1 ().ToString ();
			return source;
		}
		
		public static string Get_time_text (InfoEventShop value)
		{
			return value != null ? value.time_text : null;
		}
		
		public string GetSource_time_text ()
		{
			string source = this.GetClassName () + ".time_text";
			source += ".iessn=" + this.GetPK1 ().ToString ();
			return source;
		}
		
		public static int Get_start_time (InfoEventShop value)
		{
			return value != null ? value.start_time : 0;
		}
		
		public static int Get_end_time (InfoEventShop value)
		{
			return value != null ? value.end_time : 0;
		}
		
		public static string Get_prefabname (InfoEventShop value)
		{
			return value != null ? value.prefabname : null;
		}
		
		public string GetSource_prefabname ()
		{
			string source = this.GetClassName () + ".prefabname";
			source += ".iessn=" + this.GetPK1 ().ToString ();
			return source;
		}
		
		public static string Get_is_android (InfoEventShop value)
		{
			return value != null ? value.is_android : null;
		}
		
		public string GetSource_is_android ()
		{
			string source = this.GetClassName () + ".is_android";
			source += ".iessn=" + this.GetPK1 ().ToString ();
			return source;
		}
		
		public static string Get_is_ios (InfoEventShop value)
		{
			return value != null ? value.is_ios : null;
		}
		
		public string GetSource_is_ios ()
		{
			string source = this.GetClassName () + ".is_ios";
			source += ".iessn=" + this.GetPK1 ().ToString ();
			return source;
		}
		
		public static string Get_btn_title (InfoEventShop value)
		{
			return value != null ? value.btn_title : null;
		}
		
		public string GetSource_btn_title ()
		{
			string source = this.GetClassName () + ".btn_title";
			source += ".iessn=" + this.GetPK1 ().ToString ();
			return source;
		}
		
		public static string Get_item_cnt_text (InfoEventShop value)
		{
			return value != null ? value.item_cnt_text : null;
		}
		
		public string GetSource_item_cnt_text ()
		{
			string source = this.GetClassName () + ".item_cnt_text";
			source += ".iessn=" + this.GetPK1 ().ToString ();
			return source;
		}
		


		// create
		public static InfoEventShop Parse (string jsonText)
        {
            if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return null;

            InfoEventShop data = new InfoEventShop();
            // Load's return value is ignored, so malformed text still produces a non-null record
            // with all fields cleared.
            data.Load(jsonText);
            return data;
        }

        public static InfoEventShop Parse (JObject json)
        {
            if (json == null)
                return null;

            InfoEventShop data = new InfoEventShop();
            data.Load(json);
            return data;
        }

        // IJsonClass
        public void Clear()
        {
            // Parse reaches this through the constructor, so keys missing from the JSON read as 0
            // or null afterwards.
            iessn = 0;
            title = null;
            iisn = 0;
            description = null;
            time_text = null;
            start_time = 0;
            end_time = 0;
            prefabname = null;
            is_android = null;
            is_ios = null;
            btn_title = null;
            item_cnt_text = null;
        }

        // IJsonClass
        public int GetPK1()
        {
            return this.iessn;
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
                // Parse failures are only logged and json stays null. Load(JObject) then logs
                // again and returns false.
                Debug.LogWarning(e.ToString());
            }
            return this.Load(json);
        }

        // IJsonClass
        public bool Load (JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoEventShop.Load : Cannot load JObject(null)!");
                return false;
            }
            
            // Only keys present in the object are assigned, so Load on a used record merges new
            // values over old ones. Keys outside the switch are ignored.
            for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
            {
                if (jToken is JProperty)
                {
                    JProperty jProperty = jToken as JProperty;
                    string jsonKey = jProperty.Name;
                    JToken jValue = jProperty.Value;

                    switch (jsonKey)
                    {
                        case "iessn":
                            this.iessn = JsonClassUtil.ToInteger(jValue);
                            break;
                        case "title":
                            this.title = JsonClassUtil.ToString(jValue);
                            break;
                        case "iisn":
                            this.iisn = JsonClassUtil.ToInteger(jValue);
                            break;
                        case "description":
                            this.description = JsonClassUtil.ToString(jValue);
                            break;
                        case "time_text":
                            this.time_text = JsonClassUtil.ToString(jValue);
                            break;
                        case "start_time":
                            // start_time and end_time go through ToTimestamp instead of ToInteger.
                            // The stored int therefore depends on that conversion, while ToJObject
                            // writes it back unchanged.
                            this.start_time = JsonClassUtil.ToTimestamp(jValue);
                            break;
                        case "end_time":
                            this.end_time = JsonClassUtil.ToTimestamp(jValue);
                            break;
                        case "prefabname":
                            this.prefabname = JsonClassUtil.ToString(jValue);
                            break;
                        case "is_android":
                            this.is_android = JsonClassUtil.ToString(jValue);
                            break;
                        case "is_ios":
                            this.is_ios = JsonClassUtil.ToString(jValue);
                            break;
                        case "btn_title":
                            this.btn_title = JsonClassUtil.ToString(jValue);
                            break;
                        case "item_cnt_text":
                            this.item_cnt_text = JsonClassUtil.ToString(jValue);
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
            // Returns null if building the object throws, and Store then returns a null string.
            JObject json = null;
            try
            {
                json = new JObject();
                json.Add("iessn", this.iessn);
                json.Add("title", this.title);
                json.Add("iisn", this.iisn);
                json.Add("description", this.description);
                json.Add("time_text", this.time_text);
                json.Add("start_time", this.start_time);
                json.Add("end_time", this.end_time);
                json.Add("prefabname", this.prefabname);
                json.Add("is_android", this.is_android);
                json.Add("is_ios", this.is_ios);
                json.Add("btn_title", this.btn_title);
                json.Add("item_cnt_text", this.item_cnt_text);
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
            // A null argument or another type fails the is test and returns false without changing
            // any field.
            if (value is InfoEventShop)
                return this.CopyFrom((InfoEventShop)value);
            return false;
        }

        // IJsonClass
        public bool CopyFrom (InfoEventShop value)
        {
            if (value == null)
                return false;

            // Shallow copy in which the string fields end up referring to the same objects as in
            // the source.
            this.iessn = value.iessn;
            this.title = value.title;
            this.iisn = value.iisn;
            this.description = value.description;
            this.time_text = value.time_text;
            this.start_time = value.start_time;
            this.end_time = value.end_time;
            this.prefabname = value.prefabname;
            this.is_android = value.is_android;
            this.is_ios = value.is_ios;
            this.btn_title = value.btn_title;
            this.item_cnt_text = value.item_cnt_text;
            return true;
        }
    }
}
