/*
 * Holds one server-zone record keyed by iszsn and moves it to and from JSON through Newtonsoft's
 * JObject. Parse creates a cleared instance and hands the text or object to Load, which walks the
 * top-level properties and assigns only the four names it recognizes. ToJObject and Store go the
 * other way and write those same four names. GetPK1 supplies the key that the map type and the
 * GetSource_ labels use, and CopyFrom overwrites every field from another instance so a cached
 * object can be refreshed in place.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{ //! 서버 지역별 접속 서버 정보

	/// <summary>
	/// Derives from NullCheck, which lets the map code test an instance directly in an if; when
	/// built through Parse, any field the JSON omits keeps its Clear default.
	/// </summary>
	[Serializable]
	public class InfoServerZone : NullCheck
		, IJsonClass
		, IJsonClassMapValue
	{

		public const string ClassName = "InfoServerZone";

		public int iszsn = 0; //!< 서버 지역별 접속 서버 정보 일련번호

		public string title = null; //!< 서버 지역 명칭

		public int timezone_offset = 0; //!< 시간대

		public string domain = null; //!< 지역별 서버 도메인

		#region IJsonClassInfo <task:NSJsonGencsWriter.WriteAggregationMethod>

		private static Dictionary<string, int> jc = null;

		#endregion //IJsonClassInfo <task:NSJsonGencsWriter.WriteAggregationMethod>

		#region Constructors

		/// <summary>
		/// Clear runs here so a new instance starts from the same defaults the null-safe accessors
		/// return: 0 for numbers, null for strings.
		/// </summary>
		public InfoServerZone()
		{ Clear(); }

		/// <summary>
		/// Assigns all four fields directly, without Clear, since nothing is left unset.
		/// </summary>
		public InfoServerZone(int iszsn, string title, int timezone_offset, string domain)
		{
			this.iszsn = iszsn;
			this.title = title;
			this.timezone_offset = timezone_offset;
			this.domain = domain;
		}

		#endregion //Constructors


		#region IJsonName

		public string GetClassName()
		{
			return ClassName;
		}

		#endregion //IJsonName

		#region InfoServerZone Accessors

		/// <summary>
		/// Static readers let callers read a field from a possibly null record; a null record
		/// yields the same default Clear assigns.
		/// </summary>
		public static int Get_iszsn(InfoServerZone value)
		{
			return (value == null) ? 0 : value.iszsn;
		}

		public static string Get_title(InfoServerZone value)
		{
			return (value == null) ? null : value.title;
		}

		/// <summary>
		/// Builds a label from the field name and the record key, e.g. iszsn 7 gives
		/// "InfoServerZone.title.iszsn=7".
		/// </summary>
		public string GetSource_title()
		{
			string s = GetClassName() + ".title";
			{
				s = s + ".iszsn=" + GetPK1().ToString();
			}
			return s;
		}

		public static int Get_timezone_offset(InfoServerZone value)
		{
			return (value == null) ? 0 : value.timezone_offset;
		}

		public static string Get_domain(InfoServerZone value)
		{
			return (value == null) ? null : value.domain;
		}

		public string GetSource_domain()
		{
			string s = GetClassName() + ".domain";
			{
				s = s + ".iszsn=" + GetPK1().ToString();
			}
			return s;
		}
		#endregion //InfoServerZone Accessors

		#region JSON

		/// <summary>
		/// Load's result is ignored, so non-empty text that fails to parse still returns a new
		/// record holding the Clear defaults; only null, empty or the literal "null" give null.
		/// </summary>
		public static InfoServerZone Parse(string jsonText)
		{ ////jsonText가 객체인 경우만 고려함
			if ((string.IsNullOrEmpty(jsonText) == true) || (jsonText == "null")) return null;
			InfoServerZone info = new InfoServerZone();
			info.Load(jsonText);
			return info;
		}

		public static InfoServerZone Parse(JObject json)
		{
			if (json == null) return null;
			InfoServerZone info = new InfoServerZone();
			info.Load(json);
			return info;
		}

		public void Clear()
		{
			iszsn = 0;
			title = null;
			timezone_offset = 0;
			domain = null;
		}

		#region Primary Key Value Methods

		public int GetPK1()
		{
			return iszsn;
		}


		#endregion //Primary Key Value Methods

		#region JSON IO Members

		public bool Load(string jsonText)
		{
			// Empty text or the literal "null" is rejected before parsing, without a log entry.
			if ((string.IsNullOrEmpty(jsonText) == true) || (jsonText == "null")) return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				// A parse failure, including valid JSON whose top level is not an object, is
				// logged and leaves json null, so the call below logs a second warning and returns
				// false.
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Properties present in the JSON overwrite current values and missing ones keep what the
		/// instance already held, so loading into an existing record merges rather than resets.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			foreach (JToken jToken in json.Children())
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;


					// Matching is exact and case-sensitive; unrecognized property names fall
					// through and are ignored.
					switch (name)
					{
						case "iszsn": iszsn = JsonClassUtil.ToInteger(value); break;
						case "title": title = JsonClassUtil.ToString(value); break;
						case "timezone_offset": timezone_offset = JsonClassUtil.ToInteger(value); break;
						case "domain": domain = JsonClassUtil.ToString(value); break;
					}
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
			string json = null;
			JObject joSerializer = ToJObject();
			if (joSerializer != null) json = joSerializer.ToString(formatting, new JsonConverter[0]);
			return json;
		}

		/// <summary>
		/// Writes the four property names Load recognizes; any exception while building returns
		/// null, which Store passes on as a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject joSerializer = null;
			try
			{
				joSerializer = new JObject();
				joSerializer.Add("iszsn", iszsn);
				joSerializer.Add("title", title);
				joSerializer.Add("timezone_offset", timezone_offset);
				joSerializer.Add("domain", domain);
			}
			catch { return null; }
			return joSerializer;
		}


		#endregion //JSON IO Members

		#endregion

		#region Copy Members

		/// <summary>
		/// The is test fails for null and for any other type, so both return false and change
		/// nothing.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is Info.InfoServerZone) { return CopyFrom((Info.InfoServerZone)value); }
			return false;
		}

		/// <summary>
		/// Copies every field including the key iszsn; the only false result is for a null source.
		/// </summary>
		public bool CopyFrom(InfoServerZone value)
		{
			if (value == null) return false;
			{
				iszsn = value.iszsn; //서버 지역별 접속 서버 정보 일련번호
				title = value.title; //서버 지역 명칭
				timezone_offset = value.timezone_offset; //시간대
				domain = value.domain; //지역별 서버 도메인
			}
			return true;
		}

		#endregion //Copy Members

	}
}
