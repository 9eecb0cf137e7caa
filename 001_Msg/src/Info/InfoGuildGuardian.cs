/*
 * Holds one row of guild guardian data in public fields, one of them an AttrType enum, and
 * converts it to and from JSON through JObject. Parse makes a cleared instance and hands it to
 * Load, which copies in the properties it recognizes. ToJObject and Store write every field back,
 * with the enum written as its integer value. CopyFrom overwrites all fields from another
 * instance. GetPK1 returns icsn rather than iggsn, so any code keying by GetPK1 uses icsn.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[Serializable]
	public class InfoGuildGuardian : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// The name returned by GetClassName; the log message in Load spells out the same text.
		/// </summary>
		public const string ClassName = "InfoGuildGuardian";
		///////////////////////////////////////////////////////////////////////
		public InfoGuildGuardian()
		{
			// Clear gives a fresh instance the all-default state that Parse relies on.
			Clear();
		}

		///////////////////////////////////////////////////////////////////////
		public InfoGuildGuardian(int iggsn, int icsn, AttrType attrtype, int step, int default_buff_issn, int evolution_hour)
		{
			// Sets all six fields directly, so Clear is not called here.
			this.iggsn = iggsn;
			this.icsn = icsn;
			this.attrtype = attrtype;
			this.step = step;
			this.default_buff_issn = default_buff_issn;
			this.evolution_hour = evolution_hour;
		}

		///////////////////////////////////////////////////////////////////////
		public string GetClassName()
		{
			return ClassName;
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_iggsn(InfoGuildGuardian value)
		{
			// Each static accessor accepts a null record and returns that field type's default
			// instead of throwing.
			return value != null ? value.iggsn : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_icsn(InfoGuildGuardian value)
		{
			return value != null ? value.icsn : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static AttrType Get_attrtype(InfoGuildGuardian value)
		{
			// For a null record this gives default(AttrType), the enum value whose underlying
			// integer is 0.
			return value != null ? value.attrtype : default(AttrType);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_step(InfoGuildGuardian value)
		{
			return value != null ? value.step : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_default_buff_issn(InfoGuildGuardian value)
		{
			return value != null ? value.default_buff_issn : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static int Get_evolution_hour(InfoGuildGuardian value)
		{
			return value != null ? value.evolution_hour : default(int);
		}

		///////////////////////////////////////////////////////////////////////
		public static InfoGuildGuardian Parse(string jsonText)
		{
			// A null, empty or literal "null" string gives a null record. Any other text gives a
			// non-null instance, even when parsing fails inside Load, because Load's result is not
			// checked.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			InfoGuildGuardian ret = new InfoGuildGuardian();
			ret.Load(jsonText);
			return ret;
		}
		
		///////////////////////////////////////////////////////////////////////
		public static InfoGuildGuardian Parse(JObject json)
		{
			// A null JObject gives null; otherwise any property absent from json leaves its field
			// at the Clear default.
			if (json == null)
			{
				return null;
			}
			InfoGuildGuardian ret = new InfoGuildGuardian();
			ret.Load(json);
			return ret;
		}
		
		///////////////////////////////////////////////////////////////////////
		public void Clear()
		{
			// Resets every field, with attrtype set to the enum value whose underlying integer is
			// 0.
			iggsn = default(int);
			icsn = default(int);
			attrtype = default(AttrType);
			step = default(int);
			default_buff_issn = default(int);
			evolution_hour = default(int);
		}
		
		///////////////////////////////////////////////////////////////////////
		public int GetPK1()
		{
			// The key returned is icsn, not iggsn, so two rows with the same icsn produce the same
			// key.
			return icsn;
		}

		///////////////////////////////////////////////////////////////////////
		public bool Load(string jsonText)
		{
			// 입력 문자열이 없거나 문자열이 없거나, 문자열이 "null"인 경우 변수에 값을 읽어들이지 않습니다.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			
			JObject json = null;
			try
			{
				// If this throws, the warning is logged and json stays null, so Load(JObject) logs
				// again and returns false.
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
				Debug.LogWarning("InfoGuildGuardian.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Visits the direct children in order and skips anything that is not a JProperty.
			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty == true)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;

					// Unknown names are ignored, and fields whose property is missing keep their
					// present value, so Load on a filled instance updates only what the JSON
					// contains.
					switch(name)
					{
					case "iggsn":
						iggsn = JsonClassUtil.ToInteger(value);
						break;
					case "icsn":
						icsn = JsonClassUtil.ToInteger(value);
						break;
					case "attrtype":
						// The integer is cast straight to AttrType; a number with no named member
						// still becomes that numeric enum value, because a C# enum cast does not
						// check its range.
						attrtype = ((AttrType)JsonClassUtil.ToInteger(value));
						break;
					case "step":
						step = JsonClassUtil.ToInteger(value);
						break;
					case "default_buff_issn":
						default_buff_issn = JsonClassUtil.ToInteger(value);
						break;
					case "evolution_hour":
						evolution_hour = JsonClassUtil.ToInteger(value);
						break;
					}
				}
			}
			
			// Returns true for any non-null object, even one with no matching property.
			return true;
		}

		///////////////////////////////////////////////////////////////////////
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		///////////////////////////////////////////////////////////////////////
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

		///////////////////////////////////////////////////////////////////////
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("iggsn", iggsn);
				json.Add("icsn", icsn);
				// The enum is written as its integer, the same form that Load casts back. For
				// example, an attrtype with underlying value 2 is stored as 2.
				json.Add("attrtype", (int)attrtype);
				json.Add("step", step);
				json.Add("default_buff_issn", default_buff_issn);
				json.Add("evolution_hour", evolution_hour);
			}
			catch
			{
				// Any exception while building returns null instead of a partly filled object.
				return null;
			}
			return json;
		}

		///////////////////////////////////////////////////////////////////////
		public bool CopyFrom(object value)
		{
			// Only an InfoGuildGuardian is accepted; any other object, or null, returns false and
			// leaves the fields unchanged.
			if (value is InfoGuildGuardian)
			{
				return CopyFrom((InfoGuildGuardian)value);
			}
			
			return false;
		}
		
		///////////////////////////////////////////////////////////////////////
		public bool CopyFrom(InfoGuildGuardian value)
		{
			// Copies field by field onto this instance, so references already held to it see the
			// new values.
			if (value == null) return false;
			
			iggsn = value.iggsn;
			icsn = value.icsn;
			attrtype = value.attrtype;
			step = value.step;
			default_buff_issn = value.default_buff_issn;
			evolution_hour = value.evolution_hour;
			return true;
		}
		
		///////////////////////////////////////////////////////////////////////
		// 서버 테이블 필드
		public int iggsn;
		public int icsn;
		public AttrType attrtype;
		public int step;
		public int default_buff_issn;
		public int evolution_hour;

		///////////////////////////////////////////////////////////////////////
		private static Dictionary<string, int> fieldIndexMap;
	}
}
