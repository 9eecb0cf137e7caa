/*
 * Holds one row of guild emblem symbol color data in public fields and converts it to and from
 * JSON through Newtonsoft's JObject. Parse makes a cleared instance and hands it to Load, which
 * reads each known property name into its field. ToJObject and Store do the reverse and write
 * every field under the same names. CopyFrom overwrites every field from another instance, so a
 * shared instance can be updated in place. GetPK1 returns igescsn, the same field the map type
 * uses as its key, and the static Get_ helpers read a field from a reference that may be null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[Serializable]
	public class InfoGuildEmblemSymColor : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// ClassName is what GetClassName returns, and it is the prefix of the labels built by
		/// GetSource_title and GetSource_is_default.
		/// </summary>
		public const string ClassName = "InfoGuildEmblemSymColor";
		///////////////////////////////////////////////////////////////////////
		public InfoGuildEmblemSymColor()
		{
			// Clear gives a new instance the same all-default state that Parse relies on before
			// Load fills in only the properties that are present.
			Clear();
		}

		///////////////////////////////////////////////////////////////////////
		public InfoGuildEmblemSymColor(int igescsn, string title, int start_time, int end_time, int unlocktype, int unlockval, int sort, string is_default, int code_red, int code_green, int code_blue)
		{
			// The full constructor assigns all eleven fields directly and does not call Clear.
			this.igescsn = igescsn;
			this.title = title;
			this.start_time = start_time;
			this.end_time = end_time;
			this.unlocktype = unlocktype;
			this.unlockval = unlockval;
			this.sort = sort;
			this.is_default = is_default;
			this.code_red = code_red;
			this.code_green = code_green;
			this.code_blue = code_blue;
		}

		///////////////////////////////////////////////////////////////////////
		public string GetClassName()
		{
			return ClassName;
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_igescsn(InfoGuildEmblemSymColor value)
		{
			// Each static Get_ accessor accepts a null record and returns 0 for int fields or null
			// for string fields instead of throwing.
			return value != null ? value.igescsn : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static string Get_title(InfoGuildEmblemSymColor value)
		{
			return value != null ? value.title : default(string);
		}

		///////////////////////////////////////////////////////////////////////
		public string GetSource_title()
		{
			// Builds a label from the field name and the record key; with igescsn 12 the result is
			// "InfoGuildEmblemSymColor.title.igescsn=12".
			string source = GetClassName() + ".title";
			source = source + ".igescsn=" + GetPK1();
			return source;
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_start_time(InfoGuildEmblemSymColor value)
		{
			return value != null ? value.start_time : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_end_time(InfoGuildEmblemSymColor value)
		{
			return value != null ? value.end_time : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_unlocktype(InfoGuildEmblemSymColor value)
		{
			return value != null ? value.unlocktype : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_unlockval(InfoGuildEmblemSymColor value)
		{
			return value != null ? value.unlockval : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_sort(InfoGuildEmblemSymColor value)
		{
			return value != null ? value.sort : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static string Get_is_default(InfoGuildEmblemSymColor value)
		{
			return value != null ? value.is_default : default(string);
		}

		///////////////////////////////////////////////////////////////////////
		public string GetSource_is_default()
		{
			// Uses the same scheme as GetSource_title; with igescsn 12 this gives
			// "InfoGuildEmblemSymColor.is_default.igescsn=12".
			string source = GetClassName() + ".is_default";
			source = source + ".igescsn=" + GetPK1();
			return source;
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_code_red(InfoGuildEmblemSymColor value)
		{
			return value != null ? value.code_red : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_code_green(InfoGuildEmblemSymColor value)
		{
			return value != null ? value.code_green : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_code_blue(InfoGuildEmblemSymColor value)
		{
			return value != null ? value.code_blue : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static InfoGuildEmblemSymColor Parse(string jsonText)
		{
			// A null, empty or literal "null" string gives a null record. Any other text gives a
			// non-null, cleared instance, even when Load then fails to parse it, because Load's
			// result is not checked here.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			InfoGuildEmblemSymColor ret = new InfoGuildEmblemSymColor();
			ret.Load(jsonText);
			return ret;
		}
		
		///////////////////////////////////////////////////////////////////////
		public static InfoGuildEmblemSymColor Parse(JObject json)
		{
			// A null JObject gives null. Otherwise, fields whose property is absent from json keep
			// the defaults set by Clear.
			if (json == null)
			{
				return null;
			}
			InfoGuildEmblemSymColor ret = new InfoGuildEmblemSymColor();
			ret.Load(json);
			return ret;
		}
		
		///////////////////////////////////////////////////////////////////////
		public void Clear()
		{
			// Restores the state of a fresh instance: every int field becomes 0 and both string
			// fields become null.
			igescsn = default(int);
			title = null;
			start_time = default(int);
			end_time = default(int);
			unlocktype = default(int);
			unlockval = default(int);
			sort = default(int);
			is_default = null;
			code_red = default(int);
			code_green = default(int);
			code_blue = default(int);
		}
		
		///////////////////////////////////////////////////////////////////////
		public int GetPK1()
		{
			// The record's key is igescsn, and the map files each record under this same field.
			return igescsn;
		}

		///////////////////////////////////////////////////////////////////////
		public bool Load(string jsonText)
		{
			// 입력 문자열이 없거나 문자열이 없거나, 문자열이 "null"인 경우 변수에 값을 읽어들이지 않습니다.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			
			// If parsing throws, the exception is logged as a warning and json stays null, so
			// Load(JObject) below logs a second warning and returns false.
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				Debug.LogWarning(e);
			}
			return Load(json);
		}

		///////////////////////////////////////////////////////////////////////
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoGuildEmblemSymColor.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Walks the object's direct children in order; the type check skips any child that is
			// not a JProperty.
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty == true)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;

					// Properties with unknown names are ignored, and a field whose property is
					// missing keeps its current value, so calling Load on a filled instance
					// changes only the fields it is given.
					switch(name)
					{
					case "igescsn":
						igescsn = JsonClassUtil.ToInteger(value);
						break;
					case "title":
						title = JsonClassUtil.ToString(value);
						break;
					case "start_time":
						// start_time and end_time are read through ToTimestamp while the other int
						// fields use ToInteger; ToJObject writes both back as the plain int the
						// field holds.
						start_time = JsonClassUtil.ToTimestamp(value);
						break;
					case "end_time":
						end_time = JsonClassUtil.ToTimestamp(value);
						break;
					case "unlocktype":
						unlocktype = JsonClassUtil.ToInteger(value);
						break;
					case "unlockval":
						unlockval = JsonClassUtil.ToInteger(value);
						break;
					case "sort":
						sort = JsonClassUtil.ToInteger(value);
						break;
					case "is_default":
						is_default = JsonClassUtil.ToString(value);
						break;
					case "code_red":
						code_red = JsonClassUtil.ToInteger(value);
						break;
					case "code_green":
						code_green = JsonClassUtil.ToInteger(value);
						break;
					case "code_blue":
						code_blue = JsonClassUtil.ToInteger(value);
						break;
					}
				}
			}
			
			// Returns true once the object has been walked, even when none of its properties
			// matched a field.
			return true;
		}

		///////////////////////////////////////////////////////////////////////
		public string Store()
		{
			// Formatting.None gives compact text without indentation or line breaks.
			return Store(Newtonsoft.Json.Formatting.None);
		}

		///////////////////////////////////////////////////////////////////////
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			JObject json = ToJObject();
			if (json != null)
			{
				// If ToJObject returned null, this is skipped and the method returns null instead
				// of text.
				jsonText = json.ToString(formatting);
			}
			return jsonText;
		}

		///////////////////////////////////////////////////////////////////////
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				// Every field is written, including null strings, so the object carries all eleven
				// property names that Load reads.
				json = new JObject();
				json.Add("igescsn", igescsn);
				json.Add("title", title);
				json.Add("start_time", start_time);
				json.Add("end_time", end_time);
				json.Add("unlocktype", unlocktype);
				json.Add("unlockval", unlockval);
				json.Add("sort", sort);
				json.Add("is_default", is_default);
				json.Add("code_red", code_red);
				json.Add("code_green", code_green);
				json.Add("code_blue", code_blue);
			}
			catch
			{
				// Any exception while building makes the whole result null rather than a partly
				// filled object.
				return null;
			}
			return json;
		}

		///////////////////////////////////////////////////////////////////////
		public bool CopyFrom(object value)
		{
			// Only an InfoGuildEmblemSymColor is accepted; any other object, or null, returns
			// false and leaves the fields unchanged.
			if (value is InfoGuildEmblemSymColor)
			{
				return CopyFrom((InfoGuildEmblemSymColor)value);
			}
			
			return false;
		}
		
		///////////////////////////////////////////////////////////////////////
		public bool CopyFrom(InfoGuildEmblemSymColor value)
		{
			// Fields are copied onto this instance, so code that holds a reference to it sees the
			// new values without having to replace the reference.
			if (value == null) return false;
			
			igescsn = value.igescsn;
			title = value.title;
			start_time = value.start_time;
			end_time = value.end_time;
			unlocktype = value.unlocktype;
			unlockval = value.unlockval;
			sort = value.sort;
			is_default = value.is_default;
			code_red = value.code_red;
			code_green = value.code_green;
			code_blue = value.code_blue;
			return true;
		}
		
		///////////////////////////////////////////////////////////////////////
		// 서버 테이블 필드
		public int igescsn;
		public string title;
		public int start_time;
		public int end_time;
		public int unlocktype;
		public int unlockval;
		public int sort;
		public string is_default;
		public int code_red;
		public int code_green;
		public int code_blue;

		///////////////////////////////////////////////////////////////////////
		private static Dictionary<string, int> fieldIndexMap;
	}
}
