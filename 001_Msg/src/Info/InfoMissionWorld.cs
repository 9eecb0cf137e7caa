/*
 * Holds one mission world record, keyed by imwsn, that is read from and written to JSON with
 * Newtonsoft.Json, and a map of such records. Load sets only the four property names it
 * recognizes, and ToJObject writes them back for Store to format. The map accepts a JSON array of
 * records or an object whose property values are records, and files each parsed record under
 * imwsn. CopyFrom merges another map into existing or new entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
	[System.Serializable]
	public class InfoMissionWorld : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoMissionWorld";
	
		// 게시물번호
		public int imwsn;
	
		// 던전 이름
		public string title = null;
	
		// 파일명
		public string filename = null;
	
		// 우선순위
		public int sort;

		#region Default
	
		public InfoMissionWorld()
		{
			Clear();
		}
	
		public InfoMissionWorld(int imwsn, string title, string filename, int sort)
		{
			this.imwsn = imwsn;
			this.title = title;
			this.filename = filename;
			this.sort = sort;
		}
	
		public string GetClassName()
		{
			return ClassName;
		}
	
		/// <summary>
		/// The static getters return 0 or null for a null record instead of throwing.
		/// </summary>
		public static int Get_imwsn(InfoMissionWorld value)
		{
			return (value != null) ? value.imwsn : 0;
		}
	
		public static string Get_title(InfoMissionWorld value)
		{
			return (value != null) ? value.title : null;
		}
	
		public string GetSource_title()
		{
			// With imwsn 3 this gives "InfoMissionWorld.title.imwsn=3"; GetSource_filename builds
			// the same form for filename.
			string ret = GetClassName() + ".title";
			ret += ".imwsn=" + this.GetPK1().ToString();
			return ret;
		}
	
		public static string Get_filename(InfoMissionWorld value)
		{
			return (value != null) ? value.filename : null;
		}
	
		public string GetSource_filename()
		{
			string ret = GetClassName() + ".filename";
			ret += ".imwsn=" + this.GetPK1().ToString();
			return ret;
		}
	
		public static int Get_sort(InfoMissionWorld value)
		{
			return (value != null) ? value.sort : 0;
		}
	
		/// <summary>
		/// Returns null only for an empty string or "null"; if the text fails to parse, a cleared
		/// record is returned anyway.
		/// </summary>
		public static InfoMissionWorld Parse(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
		
			InfoMissionWorld ret = new InfoMissionWorld();
			ret.Load(jsonText);
			return ret;
		}
	
		public static InfoMissionWorld Parse(JObject json)
		{
			if((object)json == null) return null;
		
			InfoMissionWorld ret = new InfoMissionWorld();
			ret.Load(json);
			return ret;
		}
	
		public void Clear()
		{
			this.imwsn = 0;
			this.title = null;
			this.filename = null;
			this.sort = 0;
		}
	
		private static Dictionary<string, int> BUILTIN = new Dictionary<string, int>() {
	};
	
		/// <summary>
		/// The key under which InfoMissionWorldMap stores this record.
		/// </summary>
		public int GetPK1()
		{
			return imwsn;
		}

		#endregion
	
		#region IJsonClass
	
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
		
			JObject json = null;
			// Parse errors are logged and leave json null, so Load(JObject) logs again and returns
			// false.
			try { json = JObject.Parse(jsonText); } catch (System.Exception e){ Debug.LogWarning(e.ToString()); }
			return Load(json);
		}
	
		public bool Load(JObject json)
		{
			if((object)json == null) {
				Debug.LogWarning("InfoMissionWorld.Load : Cannot load JObject(null)!");
				return false;
			}
		
			// Unknown property names are skipped, and fields absent from the JSON keep their
			// previous values.
			for (JToken token = json.First; (object)token != null; token = token.Next) {
				JProperty property = (token as JProperty);
				if((object)property == null) continue;
				
				string name = property.Name;
				JToken value = property.Value;
		
				switch(name) {
					case "imwsn":
						imwsn = JsonClassUtil.ToInteger(value);
						break;
					case "title":
						title = JsonClassUtil.ToString(value);
						break;
					case "filename":
						filename = JsonClassUtil.ToString(value);
						break;
					case "sort":
						sort = JsonClassUtil.ToInteger(value);
						break;
				}
			}
		
			return true;
		}
	
		public string Store()
		{
			return Store(Formatting.None);
		}
	
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if((object)json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}
	
		/// <summary>
		/// Returns null if any Add throws, and Store then yields null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject ret = null;
			try {
				ret = new JObject();
		
				// 게시물번호
				ret.Add("imwsn", imwsn);
		
				// 던전 이름
				ret.Add("title", title);
		
				// 파일명
				ret.Add("filename", filename);
		
				// 우선순위
				ret.Add("sort", sort);
			}
			catch {
				return null;
			}
			return ret;
		}
	
		#endregion
	
		#region ICloneable
	
		/// <summary>
		/// Only an InfoMissionWorld is copied; anything else returns false with no change.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoMissionWorld)
				return this.CopyFrom((InfoMissionWorld)value);
			return false;
		}
	
		public bool CopyFrom(InfoMissionWorld value)
		{
			if(value == null) return false;
		
			imwsn = value.imwsn;
			title = value.title;
			filename = value.filename;
			sort = value.sort;
		
			return true;
		}
		#endregion
	
	}
	
	public class InfoMissionWorldMap : SafeDictionary<int, InfoMissionWorld>, IJsonClassMap, IJsonClassMap<InfoMissionWorld>
	{
		public InfoMissionWorldMap()
			: base()
		{
		}
	
		/// <summary>
		/// Only an array or object at the top level is loaded; anything else, or unparsable text,
		/// returns false silently.
		/// </summary>
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			try {
				JToken token = JToken.Parse(jsonText);
				if((object)token is JArray) {
					return Load(token as JArray);
				}
				else if((object)token is JObject) {
					return Load(token as JObject);
				}
			} catch {
			}
			return false;
		}
	
		public bool Load(JArray jArray)
		{
			try {
				// Non-object elements are skipped through the null from Parse. An exception
				// returns false without removing records already added.
				foreach (JToken token in jArray) {
					InfoMissionWorld item = InfoMissionWorld.Parse(token as JObject);
					if(item) {
						this[item.imwsn] = item;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
	
		public bool Load(JObject jObject)
		{
			try {
				foreach (JProperty property in jObject.Values<JProperty>()) {
					JToken token = property.Value;
					InfoMissionWorld item = InfoMissionWorld.Parse(token as JObject);
					if(item) {
						this[item.imwsn] = item;
					}
				}
			} catch {
				return false;
			}
			return true;
		}
	
		public bool CopyFrom(InfoMissionWorldMap map)
		{
			if((object)map == null) return false;
		
			foreach (InfoMissionWorld value in map.Values) {
				if(value == null) continue;
				
				// Absent keys receive the source instance itself, which the two maps then share;
				// present keys get a field copy into the existing record.
				InfoMissionWorld item = this[value.imwsn];
				if(item == null) {
					this[value.imwsn] = value;
				}
				else {
					item.CopyFrom(value);
				}
			}
		
			return true;
		}
	
		public string Store()
		{
			return Store(Formatting.None);
		}
	
		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JArray json = ToJArray();
			if((object)json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}
	
		public JArray ToJArray()
		{
			JArray ret = new JArray();
			foreach (var value in ToValueArray()) {
				// Elements are nested objects.
				ret.Add(value.ToJObject());
			}
			return ret;
		}
	
		public override string ToString()
		{
			// For example "InfoMissionWorld[2]" when Count is 2.
			return string.Format("InfoMissionWorld[{0}]", this.Count);
		}
	
		InfoMissionWorld[] IJsonClassMap<InfoMissionWorld>.ToValueArray() { return this.ToValueArray(); }
	}
}
