/*
 * Defines three JSON-backed record types and a keyed map for each, all built on the JObject tree
 * from Newtonsoft.Json. Each record reads itself from JSON text or a JObject by walking its
 * properties and assigning the recognised names through the JsonClassUtil converters. It writes
 * itself back through ToJObject and Store using the same property names. Each map accepts either a
 * JSON array of objects or an object whose property values are objects, parses each element into a
 * record, and files it under the record's own key field (ilbsn, ilbdsn or msgtype), replacing any
 * earlier entry with that key. A map's CopyFrom merges another map in, updating existing records
 * in place.
 */
using System;
using UnityEngine;
using Newtonsoft.Json.Linq;


namespace Info
{
	//====================================================
	//
	// InfoLoginBonus
	//
	//====================================================


	#region InfoLoginBonus

	[System.Serializable]
	public class InfoLoginBonus : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// GetClassName returns this name, and it is the prefix of every GetSource_ label.
		/// </summary>
		public const string ClassName = "InfoLoginBonus";
		/// <summary>
		/// Key of this record: GetPK1 returns it and InfoLoginBonusMap files entries under it, so
		/// one map holds at most one record per ilbsn value.
		/// </summary>
		public int ilbsn;
		public string title;
		public string time_title;
		public int ilbgsn;
		/// <summary>
		/// start_time and end_time are read through JsonClassUtil.ToTimestamp, unlike the other
		/// ints, but ToJObject writes them back as plain integers.
		/// </summary>
		public int start_time;
		public int end_time;

		/// <summary>
		/// Clear sets every field to 0 or null, and these are the values any property missing from
		/// the JSON keeps after Parse.
		/// </summary>
		public InfoLoginBonus()
		{
			this.Clear();
		}

		/// <summary>
		/// Assigns every field directly without calling Clear, so no field is left at a default.
		/// </summary>
		public InfoLoginBonus(int ilbsn, string title, string time_title, int ilbgsn, int start_time, int end_time)
		{
			this.ilbsn = ilbsn;
			this.title = title;
			this.time_title = time_title;
			this.ilbgsn = ilbgsn;
			this.start_time = start_time;
			this.end_time = end_time;
		}

		public string GetClassName()
		{
			return InfoLoginBonus.ClassName;
		}

		/// <summary>
		/// These static getters read a field from a possibly null record, returning 0 for ints and
		/// null for strings instead of throwing.
		/// </summary>
		public static int Get_ilbsn(InfoLoginBonus value)
		{
			return (value == null) ? 0 : value.ilbsn;
		}

		public static string Get_title(InfoLoginBonus value)
		{
			return (value == null) ? null : value.title;
		}

		/// <summary>
		/// Builds a lookup label from the class, the field and the key; with ilbsn 12 the result is
		/// "InfoLoginBonus.title.ilbsn=12".
		/// </summary>
		public string GetSource_title()
		{
			string text = this.GetClassName() + ".title";
			return text + ".ilbsn=" + this.GetPK1().ToString();
		}

		public static string Get_time_title(InfoLoginBonus value)
		{
			return (value == null) ? null : value.time_title;
		}

		/// <summary>
		/// Same pattern as GetSource_title with the field name time_title, e.g.
		/// "InfoLoginBonus.time_title.ilbsn=12".
		/// </summary>
		public string GetSource_time_title()
		{
			string text = this.GetClassName() + ".time_title";
			return text + ".ilbsn=" + this.GetPK1().ToString();
		}

		public static int Get_ilbgsn(InfoLoginBonus value)
		{
			return (value == null) ? 0 : value.ilbgsn;
		}

		public static int Get_start_time(InfoLoginBonus value)
		{
			return (value == null) ? 0 : value.start_time;
		}

		public static int Get_end_time(InfoLoginBonus value)
		{
			return (value == null) ? 0 : value.end_time;
		}
		/// <summary>
		/// Empty text and the literal "null" give null, but any other text yields a record even
		/// when Load fails. For "[1]", JObject.Parse throws, two warnings are logged and an
		/// all-default record comes back.
		/// </summary>
		public static InfoLoginBonus Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			InfoLoginBonus infoLoginBonus = new InfoLoginBonus();
			infoLoginBonus.Load(jsonText);
			return infoLoginBonus;
		}

		/// <summary>
		/// Returns null only for a null argument; otherwise it returns a fresh, cleared record
		/// filled from json.
		/// </summary>
		public static InfoLoginBonus Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			InfoLoginBonus infoLoginBonus = new InfoLoginBonus();
			infoLoginBonus.Load(json);
			return infoLoginBonus;
		}
		public void Clear()
		{
			this.ilbsn = 0;
			this.title = null;
			this.time_title = null;
			this.ilbgsn = 0;
			this.start_time = 0;
			this.end_time = 0;
		}

		public int GetPK1()
		{
			return this.ilbsn;
		}

		/// <summary>
		/// A parse failure is only logged. json stays null, so the Load(JObject) call below logs
		/// its own warning and returns false. Text that is valid JSON but not an object, such as an
		/// array, takes the same path.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return this.Load(json);
		}

		/// <summary>
		/// Walks the properties in document order and assigns only the recognised names. Unknown
		/// properties are ignored and missing ones leave their field as it was, so loading into a
		/// used record merges rather than resets. Returns true for any non-null object, even one
		/// with no matching property.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoLoginBonus.Load : Cannot load JObject(null)!");
				return false;
			}
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;
					switch (name)
					{
					case "ilbsn":
						this.ilbsn = JsonClassUtil.ToInteger(value);
						break;
					case "title":
						this.title = JsonClassUtil.ToString(value);
						break;
					case "time_title":
						this.time_title = JsonClassUtil.ToString(value);
						break;
					case "ilbgsn":
						this.ilbgsn = JsonClassUtil.ToInteger(value);
						break;
					case "start_time":
						this.start_time = JsonClassUtil.ToTimestamp(value);
						break;
					case "end_time":
						this.end_time = JsonClassUtil.ToTimestamp(value);
						break;
					}
				}
			}
			return true;
		}

		public string Store()
		{
			// Compact output with no indentation.
			return this.Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>
		/// Returns null only when ToJObject failed.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string result = null;
			JObject jobject = this.ToJObject();
			if (jobject != null)
			{
				result = jobject.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
			}
			return result;
		}

		/// <summary>
		/// Uses the same property names that Load recognises, so Store output can be fed back to
		/// Load. Any exception while building discards the partial object and yields null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jobject = null;
			try
			{
				jobject = new JObject();
				jobject.Add("ilbsn", this.ilbsn);
				jobject.Add("title", this.title);
				jobject.Add("time_title", this.time_title);
				jobject.Add("ilbgsn", this.ilbgsn);
				jobject.Add("start_time", this.start_time);
				jobject.Add("end_time", this.end_time);
			}
			catch
			{
				return null;
			}
			return jobject;
		}
		/// <summary>
		/// Returns false and leaves this record untouched when value is null or of another type.
		/// </summary>
		public bool CopyFrom(object value)
		{
			return value is InfoLoginBonus && this.CopyFrom((InfoLoginBonus)value);
		}

		/// <summary>
		/// Overwrites every field including the key, so this record takes on the identity of value;
		/// the string fields end up referring to the same string instances.
		/// </summary>
		public bool CopyFrom(InfoLoginBonus value)
		{
			if (value == null)
			{
				return false;
			}
			this.ilbsn = value.ilbsn;
			this.title = value.title;
			this.time_title = value.time_title;
			this.ilbgsn = value.ilbgsn;
			this.start_time = value.start_time;
			this.end_time = value.end_time;
			return true;
		}
	}

	/// <summary>
	/// Maps ilbsn to record. Loads add to or overwrite existing entries and never remove any.
	/// </summary>
	public class InfoLoginBonusMap : SafeDictionary<int, InfoLoginBonus>, IJsonClassMap, IJsonClassMap<InfoLoginBonus>
	{
		public InfoLoginBonusMap()
		{
		}

		/// <summary>
		/// Accepts either a top-level array or a top-level object and hands it to the matching
		/// overload. Any other JSON token, or text that fails to parse, returns false and the
		/// exception is discarded.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			try
			{
				JToken jtoken = JToken.Parse(jsonText);
				if (jtoken is JArray)
				{
					return this.Load(jtoken as JArray);
				}
				if (jtoken is JObject)
				{
					return this.Load(jtoken as JObject);
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Each element is parsed into a record and stored under its ilbsn, so with
		/// [{"ilbsn":1},{"ilbsn":1,"title":"b"}] only the second survives under key 1. Parse gives
		/// null for an element that is not an object, and the truth test through the NullCheck base
		/// decides whether the result is stored. An exception part way through leaves earlier
		/// entries in place and returns false.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jtoken in jArray)
				{
					InfoLoginBonus infoLoginBonus = InfoLoginBonus.Parse(jtoken as JObject);
					if (infoLoginBonus)
					{
						base[infoLoginBonus.ilbsn] = infoLoginBonus;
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
		/// The property names of jObject are not used as keys: each entry is filed under the ilbsn
		/// inside its value, so {"x":{"ilbsn":7}} is stored under 7.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jproperty in jObject.Values<JProperty>())
				{
					JToken value = jproperty.Value;
					InfoLoginBonus infoLoginBonus = InfoLoginBonus.Parse(value as JObject);
					if (infoLoginBonus)
					{
						base[infoLoginBonus.ilbsn] = infoLoginBonus;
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
		/// Merges map into this one. A key whose current entry reads back as null receives the
		/// incoming record object itself, which both maps then share. Otherwise the existing record
		/// is updated in place through CopyFrom, so references already held to it see the new
		/// values. Null values in map are skipped, and entries absent from map are kept.
		/// </summary>
		public bool CopyFrom(InfoLoginBonusMap map)
		{
			if (map == null)
			{
				return false;
			}
			foreach (InfoLoginBonus infoLoginBonus in map.Values)
			{
				if (infoLoginBonus != null)
				{
					InfoLoginBonus infoLoginBonus2 = base[infoLoginBonus.ilbsn];
					if (infoLoginBonus2 == null)
					{
						base[infoLoginBonus.ilbsn] = infoLoginBonus;
					}
					else
					{
						infoLoginBonus2.CopyFrom(infoLoginBonus);
					}
				}
			}
			return true;
		}

		public string Store()
		{
			return this.Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>
		/// Serialises the map as an array of objects; ToJArray always returns an array, so this
		/// returns a string.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string result = null;
			JArray jarray = this.ToJArray();
			if (jarray != null)
			{
				result = jarray.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
			}
			return result;
		}

		/// <summary>
		/// Element order follows the inherited ToValueArray.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jarray = new JArray();
			foreach (InfoLoginBonus infoLoginBonus in this.ToValueArray())
			{
				jarray.Add(infoLoginBonus.ToJObject());
			}
			return jarray;
		}

		/// <summary>
		/// Reports only the entry count, e.g. "InfoLoginBonus[3]" for three records.
		/// </summary>
		public override string ToString()
		{
			return string.Format("InfoLoginBonus[{0}]", base.Count);
		}

		/// <summary>
		/// Satisfies the generic interface by forwarding to the inherited ToValueArray.
		/// </summary>
		InfoLoginBonus[] IJsonClassMap<InfoLoginBonus>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
	#endregion

	//====================================================
	//
	// InfoLoginBonusDetail
	//
	//====================================================


	#region InfoLoginBonusDetail

	[System.Serializable]
	public class InfoLoginBonusDetail : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoLoginBonusDetail";
		/// <summary>
		/// Key of this record, returned by GetPK1 and used by InfoLoginBonusDetailMap as the map
		/// key.
		/// </summary>
		public int ilbdsn;
		public int ilbgsn;
		public int calendar_day;
		public string bgtype;
		public int icsn;
		public int icsn_lv;
		public int icsn_rank;
		public int icsn_cnt;
		public int iisn;
		public int iisn_cnt;
		public int limit_hour;
		/// <summary>
		/// Starts every int field at 0 and bgtype at null; these are the values kept for any
		/// property Load does not find.
		/// </summary>
		public InfoLoginBonusDetail()
		{
			this.Clear();
		}

		public InfoLoginBonusDetail(int ilbdsn, int ilbgsn, int calendar_day, string bgtype, int icsn, int icsn_lv, int icsn_rank, int icsn_cnt, int iisn, int iisn_cnt, int limit_hour)
		{
			this.ilbdsn = ilbdsn;
			this.ilbgsn = ilbgsn;
			this.calendar_day = calendar_day;
			this.bgtype = bgtype;
			this.icsn = icsn;
			this.icsn_lv = icsn_lv;
			this.icsn_rank = icsn_rank;
			this.icsn_cnt = icsn_cnt;
			this.iisn = iisn;
			this.iisn_cnt = iisn_cnt;
			this.limit_hour = limit_hour;
		}

		public string GetClassName()
		{
			return InfoLoginBonusDetail.ClassName;
		}

		/// <summary>
		/// Null-tolerant static getters: a null record gives 0 for every int field and null for
		/// bgtype.
		/// </summary>
		public static int Get_ilbdsn(InfoLoginBonusDetail value)
		{
			return (value == null) ? 0 : value.ilbdsn;
		}

		public static int Get_ilbgsn(InfoLoginBonusDetail value)
		{
			return (value == null) ? 0 : value.ilbgsn;
		}

		public static int Get_calendar_day(InfoLoginBonusDetail value)
		{
			return (value == null) ? 0 : value.calendar_day;
		}

		public static string Get_bgtype(InfoLoginBonusDetail value)
		{
			return (value == null) ? null : value.bgtype;
		}

		/// <summary>
		/// Lookup label keyed by ilbdsn; with ilbdsn 40 the result is
		/// "InfoLoginBonusDetail.bgtype.ilbdsn=40".
		/// </summary>
		public string GetSource_bgtype()
		{
			string text = this.GetClassName() + ".bgtype";
			return text + ".ilbdsn=" + this.GetPK1().ToString();
		}

		public static int Get_icsn(InfoLoginBonusDetail value)
		{
			return (value == null) ? 0 : value.icsn;
		}

		public static int Get_icsn_lv(InfoLoginBonusDetail value)
		{
			return (value == null) ? 0 : value.icsn_lv;
		}

		public static int Get_icsn_rank(InfoLoginBonusDetail value)
		{
			return (value == null) ? 0 : value.icsn_rank;
		}

		public static int Get_icsn_cnt(InfoLoginBonusDetail value)
		{
			return (value == null) ? 0 : value.icsn_cnt;
		}

		public static int Get_iisn(InfoLoginBonusDetail value)
		{
			return (value == null) ? 0 : value.iisn;
		}

		public static int Get_iisn_cnt(InfoLoginBonusDetail value)
		{
			return (value == null) ? 0 : value.iisn_cnt;
		}

		public static int Get_limit_hour(InfoLoginBonusDetail value)
		{
			return (value == null) ? 0 : value.limit_hour;
		}
		/// <summary>
		/// As with InfoLoginBonus.Parse, any text that is neither empty nor "null" yields a record,
		/// left at its cleared defaults when the text is not a JSON object.
		/// </summary>
		public static InfoLoginBonusDetail Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			InfoLoginBonusDetail infoLoginBonusDetail = new InfoLoginBonusDetail();
			infoLoginBonusDetail.Load(jsonText);
			return infoLoginBonusDetail;
		}

		public static InfoLoginBonusDetail Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			InfoLoginBonusDetail infoLoginBonusDetail = new InfoLoginBonusDetail();
			infoLoginBonusDetail.Load(json);
			return infoLoginBonusDetail;
		}
		public void Clear()
		{
			this.ilbdsn = 0;
			this.ilbgsn = 0;
			this.calendar_day = 0;
			this.bgtype = null;
			this.icsn = 0;
			this.icsn_lv = 0;
			this.icsn_rank = 0;
			this.icsn_cnt = 0;
			this.iisn = 0;
			this.iisn_cnt = 0;
			this.limit_hour = 0;
		}

		public int GetPK1()
		{
			return this.ilbdsn;
		}

		/// <summary>
		/// Parse errors are logged and fall through to Load(null), which logs again and returns
		/// false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return this.Load(json);
		}

		/// <summary>
		/// Every numeric property, limit_hour included, goes through ToInteger; only bgtype is read
		/// as a string. Unrecognised names are skipped, and absent ones keep their current value.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoLoginBonusDetail.Load : Cannot load JObject(null)!");
				return false;
			}
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;
					switch (name)
					{
					case "ilbdsn":
						this.ilbdsn = JsonClassUtil.ToInteger(value);
						break;
					case "ilbgsn":
						this.ilbgsn = JsonClassUtil.ToInteger(value);
						break;
					case "calendar_day":
						this.calendar_day = JsonClassUtil.ToInteger(value);
						break;
					case "bgtype":
						this.bgtype = JsonClassUtil.ToString(value);
						break;
					case "icsn":
						this.icsn = JsonClassUtil.ToInteger(value);
						break;
					case "icsn_lv":
						this.icsn_lv = JsonClassUtil.ToInteger(value);
						break;
					case "icsn_rank":
						this.icsn_rank = JsonClassUtil.ToInteger(value);
						break;
					case "icsn_cnt":
						this.icsn_cnt = JsonClassUtil.ToInteger(value);
						break;
					case "iisn":
						this.iisn = JsonClassUtil.ToInteger(value);
						break;
					case "iisn_cnt":
						this.iisn_cnt = JsonClassUtil.ToInteger(value);
						break;
					case "limit_hour":
						this.limit_hour = JsonClassUtil.ToInteger(value);
						break;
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
			string result = null;
			JObject jobject = this.ToJObject();
			if (jobject != null)
			{
				result = jobject.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
			}
			return result;
		}

		/// <summary>
		/// Writes the same eleven names that Load reads. If any exception occurs, the result is
		/// null rather than a partly filled object.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jobject = null;
			try
			{
				jobject = new JObject();
				jobject.Add("ilbdsn", this.ilbdsn);
				jobject.Add("ilbgsn", this.ilbgsn);
				jobject.Add("calendar_day", this.calendar_day);
				jobject.Add("bgtype", this.bgtype);
				jobject.Add("icsn", this.icsn);
				jobject.Add("icsn_lv", this.icsn_lv);
				jobject.Add("icsn_rank", this.icsn_rank);
				jobject.Add("icsn_cnt", this.icsn_cnt);
				jobject.Add("iisn", this.iisn);
				jobject.Add("iisn_cnt", this.iisn_cnt);
				jobject.Add("limit_hour", this.limit_hour);
			}
			catch
			{
				return null;
			}
			return jobject;
		}
		public bool CopyFrom(object value)
		{
			return value is InfoLoginBonusDetail && this.CopyFrom((InfoLoginBonusDetail)value);
		}

		/// <summary>
		/// Replaces all eleven fields, key included; returns false only for null.
		/// </summary>
		public bool CopyFrom(InfoLoginBonusDetail value)
		{
			if (value == null)
			{
				return false;
			}
			this.ilbdsn = value.ilbdsn;
			this.ilbgsn = value.ilbgsn;
			this.calendar_day = value.calendar_day;
			this.bgtype = value.bgtype;
			this.icsn = value.icsn;
			this.icsn_lv = value.icsn_lv;
			this.icsn_rank = value.icsn_rank;
			this.icsn_cnt = value.icsn_cnt;
			this.iisn = value.iisn;
			this.iisn_cnt = value.iisn_cnt;
			this.limit_hour = value.limit_hour;
			return true;
		}
	}

	/// <summary>
	/// Keyed by ilbdsn. Loading merges into existing entries and never removes any.
	/// </summary>
	public class InfoLoginBonusDetailMap : SafeDictionary<int, InfoLoginBonusDetail>, IJsonClassMap, IJsonClassMap<InfoLoginBonusDetail>
	{
		public InfoLoginBonusDetailMap()
		{
		}

		/// <summary>
		/// A top-level array or object is dispatched to the matching overload; anything else, or a
		/// parse error, returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			try
			{
				JToken jtoken = JToken.Parse(jsonText);
				if (jtoken is JArray)
				{
					return this.Load(jtoken as JArray);
				}
				if (jtoken is JObject)
				{
					return this.Load(jtoken as JObject);
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Later elements with the same ilbdsn replace earlier ones. A failure part way through
		/// keeps what was already stored and returns false.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jtoken in jArray)
				{
					InfoLoginBonusDetail infoLoginBonusDetail = InfoLoginBonusDetail.Parse(jtoken as JObject);
					if (infoLoginBonusDetail)
					{
						base[infoLoginBonusDetail.ilbdsn] = infoLoginBonusDetail;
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
		/// Keys come from each value's ilbdsn, not from the property names of jObject.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jproperty in jObject.Values<JProperty>())
				{
					JToken value = jproperty.Value;
					InfoLoginBonusDetail infoLoginBonusDetail = InfoLoginBonusDetail.Parse(value as JObject);
					if (infoLoginBonusDetail)
					{
						base[infoLoginBonusDetail.ilbdsn] = infoLoginBonusDetail;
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
		/// Existing records are updated in place. For a key whose current entry reads back as null,
		/// the incoming instance itself is stored and shared with map.
		/// </summary>
		public bool CopyFrom(InfoLoginBonusDetailMap map)
		{
			if (map == null)
			{
				return false;
			}
			foreach (InfoLoginBonusDetail infoLoginBonusDetail in map.Values)
			{
				if (infoLoginBonusDetail != null)
				{
					InfoLoginBonusDetail infoLoginBonusDetail2 = base[infoLoginBonusDetail.ilbdsn];
					if (infoLoginBonusDetail2 == null)
					{
						base[infoLoginBonusDetail.ilbdsn] = infoLoginBonusDetail;
					}
					else
					{
						infoLoginBonusDetail2.CopyFrom(infoLoginBonusDetail);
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
			string result = null;
			JArray jarray = this.ToJArray();
			if (jarray != null)
			{
				result = jarray.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
			}
			return result;
		}

		/// <summary>
		/// One object per record, in the order given by the inherited ToValueArray.
		/// </summary>
		public JArray ToJArray()
		{
			JArray jarray = new JArray();
			foreach (InfoLoginBonusDetail infoLoginBonusDetail in this.ToValueArray())
			{
				jarray.Add(infoLoginBonusDetail.ToJObject());
			}
			return jarray;
		}

		/// <summary>
		/// An empty map prints as "InfoLoginBonusDetail[0]".
		/// </summary>
		public override string ToString()
		{
			return string.Format("InfoLoginBonusDetail[{0}]", base.Count);
		}

		InfoLoginBonusDetail[] IJsonClassMap<InfoLoginBonusDetail>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
	#endregion

	//====================================================
	//
	// InfoMail
	//
	//====================================================


	#region InfoMail

	[System.Serializable]
	public class InfoMail : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoMail";
		/// <summary>
		/// msgtype is both this record's key (GetPK1) and its key in InfoMailMap, so a map holds at
		/// most one mail per msgtype value.
		/// </summary>
		public int msgtype;
		public int category;
		public int reward_cat;
		public string msg;

		public InfoMail()
		{
			this.Clear();
		}

		/// <summary>
		/// Sets all four fields directly; the parameterless constructor instead starts from Clear.
		/// </summary>
		public InfoMail(int msgtype, int category, int reward_cat, string msg)
		{
			this.msgtype = msgtype;
			this.category = category;
			this.reward_cat = reward_cat;
			this.msg = msg;
		}

		public string GetClassName()
		{
			return InfoMail.ClassName;
		}

		/// <summary>
		/// Static getters return 0 or null when the record itself is null.
		/// </summary>
		public static int Get_msgtype(InfoMail value)
		{
			return (value == null) ? 0 : value.msgtype;
		}

		public static int Get_category(InfoMail value)
		{
			return (value == null) ? 0 : value.category;
		}

		public static int Get_reward_cat(InfoMail value)
		{
			return (value == null) ? 0 : value.reward_cat;
		}

		public static string Get_msg(InfoMail value)
		{
			return (value == null) ? null : value.msg;
		}

		/// <summary>
		/// Label keyed by msgtype; with msgtype 2 the result is "InfoMail.msg.msgtype=2".
		/// </summary>
		public string GetSource_msg()
		{
			string text = this.GetClassName() + ".msg";
			return text + ".msgtype=" + this.GetPK1().ToString();
		}
		/// <summary>
		/// Returns null only for empty or "null" text; malformed text still yields a cleared
		/// record.
		/// </summary>
		public static InfoMail Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			InfoMail infoMail = new InfoMail();
			infoMail.Load(jsonText);
			return infoMail;
		}

		public static InfoMail Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			InfoMail infoMail = new InfoMail();
			infoMail.Load(json);
			return infoMail;
		}
		public void Clear()
		{
			this.msgtype = 0;
			this.category = 0;
			this.reward_cat = 0;
			this.msg = null;
		}

		public int GetPK1()
		{
			return this.msgtype;
		}

		/// <summary>
		/// A parse error is logged, and Load(null) then logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				Debug.LogWarning(ex.ToString());
			}
			return this.Load(json);
		}

		/// <summary>
		/// The three ints go through ToInteger and msg through ToString. Unknown names are ignored,
		/// and missing ones keep the field's current value.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoMail.Load : Cannot load JObject(null)!");
				return false;
			}
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;
					switch (name)
					{
					case "msgtype":
						this.msgtype = JsonClassUtil.ToInteger(value);
						break;
					case "category":
						this.category = JsonClassUtil.ToInteger(value);
						break;
					case "reward_cat":
						this.reward_cat = JsonClassUtil.ToInteger(value);
						break;
					case "msg":
						this.msg = JsonClassUtil.ToString(value);
						break;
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
			string result = null;
			JObject jobject = this.ToJObject();
			if (jobject != null)
			{
				result = jobject.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
			}
			return result;
		}

		/// <summary>
		/// Emits the four names Load recognises; returns null if building the object throws.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jobject = null;
			try
			{
				jobject = new JObject();
				jobject.Add("msgtype", this.msgtype);
				jobject.Add("category", this.category);
				jobject.Add("reward_cat", this.reward_cat);
				jobject.Add("msg", this.msg);
			}
			catch
			{
				return null;
			}
			return jobject;
		}
		public bool CopyFrom(object value)
		{
			return value is InfoMail && this.CopyFrom((InfoMail)value);
		}

		/// <summary>
		/// Copies all four fields, including msgtype, and returns false only when value is null.
		/// </summary>
		public bool CopyFrom(InfoMail value)
		{
			if (value == null)
			{
				return false;
			}
			this.msgtype = value.msgtype;
			this.category = value.category;
			this.reward_cat = value.reward_cat;
			this.msg = value.msg;
			return true;
		}
	}

	/// <summary>
	/// Keyed by msgtype. Loads merge into the existing entries.
	/// </summary>
	public class InfoMailMap : SafeDictionary<int, InfoMail>, IJsonClassMap, IJsonClassMap<InfoMail>
	{
		public InfoMailMap()
		{
		}

		/// <summary>
		/// Dispatches a top-level array or object to the matching overload; other tokens and parse
		/// errors return false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			try
			{
				JToken jtoken = JToken.Parse(jsonText);
				if (jtoken is JArray)
				{
					return this.Load(jtoken as JArray);
				}
				if (jtoken is JObject)
				{
					return this.Load(jtoken as JObject);
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// With [{"msgtype":1,"msg":"a"},{"msgtype":1,"msg":"b"}], one entry is left under key 1
		/// with msg "b". An element without msgtype is filed under 0 because Clear set that
		/// default.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jtoken in jArray)
				{
					InfoMail infoMail = InfoMail.Parse(jtoken as JObject);
					if (infoMail)
					{
						base[infoMail.msgtype] = infoMail;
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
		/// Entries are keyed by the msgtype inside each value, regardless of the property name that
		/// holds it.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jproperty in jObject.Values<JProperty>())
				{
					JToken value = jproperty.Value;
					InfoMail infoMail = InfoMail.Parse(value as JObject);
					if (infoMail)
					{
						base[infoMail.msgtype] = infoMail;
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
		/// Existing mails are overwritten field by field. New keys take the incoming instance
		/// itself, so both maps hold the same object.
		/// </summary>
		public bool CopyFrom(InfoMailMap map)
		{
			if (map == null)
			{
				return false;
			}
			foreach (InfoMail infoMail in map.Values)
			{
				if (infoMail != null)
				{
					InfoMail infoMail2 = base[infoMail.msgtype];
					if (infoMail2 == null)
					{
						base[infoMail.msgtype] = infoMail;
					}
					else
					{
						infoMail2.CopyFrom(infoMail);
					}
				}
			}
			return true;
		}

		public string Store()
		{
			return this.Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>
		/// Writes the map as a JSON array of mail objects.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string result = null;
			JArray jarray = this.ToJArray();
			if (jarray != null)
			{
				result = jarray.ToString(formatting, new Newtonsoft.Json.JsonConverter[0]);
			}
			return result;
		}

		public JArray ToJArray()
		{
			JArray jarray = new JArray();
			foreach (InfoMail infoMail in this.ToValueArray())
			{
				jarray.Add(infoMail.ToJObject());
			}
			return jarray;
		}

		public override string ToString()
		{
			// Shows only the count, e.g. "InfoMail[2]".
			return string.Format("InfoMail[{0}]", base.Count);
		}

		InfoMail[] IJsonClassMap<InfoMail>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
	#endregion

}
