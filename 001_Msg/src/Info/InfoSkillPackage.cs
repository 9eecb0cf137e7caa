/*
 * Holds one record made of an sn key plus ten skillSN and ten probability integers, and moves it
 * between JSON text, Newtonsoft JObject trees and other instances. Reading goes from Parse to a
 * cleared new instance to Load(string), which parses the text into a JObject and hands it to
 * Load(JObject) to match property names onto fields. Writing goes from Store to ToJObject, which
 * emits all twenty-one fields under the same names. The static Get_ helpers read one field from a
 * record that may be null, and GetPK1 and CopyFrom serve InfoSkillPackageMap, which keys records
 * by sn and merges them.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	/// <summary>
	/// Every field is a plain int whose cleared value is 0, so a record built by Parse from JSON
	/// that lacks a property cannot be told apart from one that stored 0 there.
	/// </summary>
	[Serializable]
	public class InfoSkillPackage : global::NullCheck, global::IJsonClass, global::IJsonClassMapValue
	{
		// Fields

		public const string ClassName = "InfoSkillPackage";
		/// <summary>
		/// Key of the record: GetPK1 returns it and InfoSkillPackageMap stores each record under
		/// it, so changing sn on a record already in a map leaves it filed under the old key.
		/// </summary>
		public int sn;
		/// <summary>
		/// Each skillSN slot is read and written under a JSON property spelled exactly like the
		/// field, so a rename must change the matching case in Load and the key in ToJObject
		/// together, or the value stops surviving a Store and Load round trip.
		/// </summary>
		public int skillSN1;
		public int skillSN2;
		public int skillSN3;
		public int skillSN4;
		public int skillSN5;
		public int skillSN6;
		public int skillSN7;
		public int skillSN8;
		public int skillSN9;
		public int skillSN10;
		/// <summary>
		/// No code here checks the probability values for range or total; whatever integer the JSON
		/// gives is stored as is.
		/// </summary>
		public int probability1;
		public int probability2;
		public int probability3;
		public int probability4;
		public int probability5;
		public int probability6;
		public int probability7;
		public int probability8;
		public int probability9;
		public int probability10;

		// Methods

		public InfoSkillPackage()
		{
			Clear();	
		}

		/// <summary>
		/// Assigns all twenty-one fields straight from the arguments with no checks, in the order
		/// sn, skillSN1 to skillSN10, then probability1 to probability10.
		/// </summary>
		public InfoSkillPackage(int sn, int skillSN1, int skillSN2, int skillSN3, int skillSN4, int skillSN5, int skillSN6, int skillSN7, int skillSN8, int skillSN9, int skillSN10, int probability1, int probability2, int probability3, int probability4, int probability5, int probability6, int probability7, int probability8, int probability9, int probability10)
		{
			this.sn = sn;
			this.skillSN1 = skillSN1;
			this.skillSN2 = skillSN2;
			this.skillSN3 = skillSN3;
			this.skillSN4 = skillSN4;
			this.skillSN5 = skillSN5;
			this.skillSN6 = skillSN6;
			this.skillSN7 = skillSN7;
			this.skillSN8 = skillSN8;
			this.skillSN9 = skillSN9;
			this.skillSN10 = skillSN10;
			this.probability1 = probability1;
			this.probability2 = probability2;
			this.probability3 = probability3;
			this.probability4 = probability4;
			this.probability5 = probability5;
			this.probability6 = probability6;
			this.probability7 = probability7;
			this.probability8 = probability8;
			this.probability9 = probability9;
			this.probability10 = probability10;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// The static getters accept a null record and return 0 for it, so Get_sn(null) and Get_sn
		/// of a record whose sn is 0 both give 0.
		/// </summary>
		public static int Get_sn(InfoSkillPackage value)
		{
			return value != null ? value.sn : 0;
		}

		public static int Get_skillSN1(InfoSkillPackage value)
		{
			return value != null ? value.skillSN1 : 0;
		}

		public static int Get_skillSN2(InfoSkillPackage value)
		{
			return value != null ? value.skillSN2 : 0;
		}

		public static int Get_skillSN3(InfoSkillPackage value)
		{
			return value != null ? value.skillSN3 : 0;
		}

		public static int Get_skillSN4(InfoSkillPackage value)
		{
			return value != null ? value.skillSN4 : 0;
		}

		public static int Get_skillSN5(InfoSkillPackage value)
		{
			return value != null ? value.skillSN5 : 0;
		}

		public static int Get_skillSN6(InfoSkillPackage value)
		{
			return value != null ? value.skillSN6 : 0;
		}

		public static int Get_skillSN7(InfoSkillPackage value)
		{
			return value != null ? value.skillSN7 : 0;
		}

		public static int Get_skillSN8(InfoSkillPackage value)
		{
			return value != null ? value.skillSN8 : 0;
		}

		public static int Get_skillSN9(InfoSkillPackage value)
		{
			return value != null ? value.skillSN9 : 0;
		}

		public static int Get_skillSN10(InfoSkillPackage value)
		{
			return value != null ? value.skillSN10 : 0;
		}

		public static int Get_probability1(InfoSkillPackage value)
		{
			return value != null ? value.probability1 : 0;
		}

		public static int Get_probability2(InfoSkillPackage value)
		{
			return value != null ? value.probability2 : 0;
		}

		public static int Get_probability3(InfoSkillPackage value)
		{
			return value != null ? value.probability3 : 0;
		}

		public static int Get_probability4(InfoSkillPackage value)
		{
			return value != null ? value.probability4 : 0;
		}

		public static int Get_probability5(InfoSkillPackage value)
		{
			return value != null ? value.probability5 : 0;
		}

		public static int Get_probability6(InfoSkillPackage value)
		{
			return value != null ? value.probability6 : 0;
		}

		public static int Get_probability7(InfoSkillPackage value)
		{
			return value != null ? value.probability7 : 0;
		}

		public static int Get_probability8(InfoSkillPackage value)
		{
			return value != null ? value.probability8 : 0;
		}

		public static int Get_probability9(InfoSkillPackage value)
		{
			return value != null ? value.probability9 : 0;
		}

		public static int Get_probability10(InfoSkillPackage value)
		{
			return value != null ? value.probability10 : 0;
		}

		/// <summary>
		/// Returns null only for null, empty or the literal text null; any other text yields a new
		/// record even when Load fails, so malformed text such as { gives a record with every field
		/// 0 rather than null.
		/// </summary>
		public static InfoSkillPackage Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var value = new InfoSkillPackage();
			value.Load(jsonText);
			return value;
		}

		public static InfoSkillPackage Parse(JObject json)
		{
			if (json == null) return null;
			var value = new InfoSkillPackage();
			value.Load(json);
			return value;
		}

		public void Clear()
		{
			sn = 0;
			skillSN1 = 0;
			skillSN2 = 0;
			skillSN3 = 0;
			skillSN4 = 0;
			skillSN5 = 0;
			skillSN6 = 0;
			skillSN7 = 0;
			skillSN8 = 0;
			skillSN9 = 0;
			skillSN10 = 0;
			probability1 = 0;
			probability2 = 0;
			probability3 = 0;
			probability4 = 0;
			probability5 = 0;
			probability6 = 0;
			probability7 = 0;
			probability8 = 0;
			probability9 = 0;
			probability10 = 0;
		}

		/// <summary>
		/// Returns sn, the same field InfoSkillPackageMap uses as its dictionary key.
		/// </summary>
		public int GetPK1()
		{
			return sn;
		}

		/// <summary>
		/// A parse error is caught and logged as a warning, leaving json null, so the call falls
		/// through to Load(JObject), which logs a second warning and returns false without touching
		/// any field.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception exception)
			{
				Debug.LogWarning(exception.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Walks the object's direct properties once and sets the field whose name matches exactly,
		/// case included; unknown names are ignored and absent ones keep their current values, so
		/// loading {"sn":5,"probability3":40} into a filled record changes only sn and probability3
		/// and returns true.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoSkillPackage.Load : Cannot load JObject(null)!");
				return false;
			}
			for (var child = json.First; child != null; child = child.Next)
			{
				if (child is JProperty)
				{
					var property = child as JProperty;
					var jName = property.Name;
					var jValue = property.Value;
					switch (jName)
					{
						case "sn": sn = JsonClassUtil.ToInteger(jValue); break;
						case "skillSN1": skillSN1 = JsonClassUtil.ToInteger(jValue); break;
						case "skillSN2": skillSN2 = JsonClassUtil.ToInteger(jValue); break;
						case "skillSN3": skillSN3 = JsonClassUtil.ToInteger(jValue); break;
						case "skillSN4": skillSN4 = JsonClassUtil.ToInteger(jValue); break;
						case "skillSN5": skillSN5 = JsonClassUtil.ToInteger(jValue); break;
						case "skillSN6": skillSN6 = JsonClassUtil.ToInteger(jValue); break;
						case "skillSN7": skillSN7 = JsonClassUtil.ToInteger(jValue); break;
						case "skillSN8": skillSN8 = JsonClassUtil.ToInteger(jValue); break;
						case "skillSN9": skillSN9 = JsonClassUtil.ToInteger(jValue); break;
						case "skillSN10": skillSN10 = JsonClassUtil.ToInteger(jValue); break;
						case "probability1": probability1 = JsonClassUtil.ToInteger(jValue); break;
						case "probability2": probability2 = JsonClassUtil.ToInteger(jValue); break;
						case "probability3": probability3 = JsonClassUtil.ToInteger(jValue); break;
						case "probability4": probability4 = JsonClassUtil.ToInteger(jValue); break;
						case "probability5": probability5 = JsonClassUtil.ToInteger(jValue); break;
						case "probability6": probability6 = JsonClassUtil.ToInteger(jValue); break;
						case "probability7": probability7 = JsonClassUtil.ToInteger(jValue); break;
						case "probability8": probability8 = JsonClassUtil.ToInteger(jValue); break;
						case "probability9": probability9 = JsonClassUtil.ToInteger(jValue); break;
						case "probability10": probability10 = JsonClassUtil.ToInteger(jValue); break;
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
			string jsonText = null;
			var json = ToJObject();
			// A null from ToJObject is passed on as a null string instead of throwing.
			if (json != null) jsonText = json.ToString(formatting);
			return jsonText;
		}

		/// <summary>
		/// Always emits all twenty-one properties, zeros included, so Store followed by Load
		/// reproduces every field; if any Add throws, the partly built object is dropped and null
		/// is returned.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("sn", sn);
				json.Add("skillSN1", skillSN1);
				json.Add("skillSN2", skillSN2);
				json.Add("skillSN3", skillSN3);
				json.Add("skillSN4", skillSN4);
				json.Add("skillSN5", skillSN5);
				json.Add("skillSN6", skillSN6);
				json.Add("skillSN7", skillSN7);
				json.Add("skillSN8", skillSN8);
				json.Add("skillSN9", skillSN9);
				json.Add("skillSN10", skillSN10);
				json.Add("probability1", probability1);
				json.Add("probability2", probability2);
				json.Add("probability3", probability3);
				json.Add("probability4", probability4);
				json.Add("probability5", probability5);
				json.Add("probability6", probability6);
				json.Add("probability7", probability7);
				json.Add("probability8", probability8);
				json.Add("probability9", probability9);
				json.Add("probability10", probability10);
			}
			catch { return null; }
			return json;
		}

		/// <summary>
		/// The is test is false for null and for every other type, so both cases return false and
		/// leave the record unchanged.
		/// </summary>
		public bool CopyFrom(System.Object value)
		{
			if (value is global::Info.InfoSkillPackage) return CopyFrom((InfoSkillPackage)value);
			return false;
		}

		/// <summary>
		/// Overwrites every field, sn included; the merge in InfoSkillPackageMap calls this only on
		/// the record already stored under the same sn, which keeps key and field in step.
		/// </summary>
		public bool CopyFrom(InfoSkillPackage value)
		{
			if (value == null) return false;
			this.sn = value.sn;
			this.skillSN1 = value.skillSN1;
			this.skillSN2 = value.skillSN2;
			this.skillSN3 = value.skillSN3;
			this.skillSN4 = value.skillSN4;
			this.skillSN5 = value.skillSN5;
			this.skillSN6 = value.skillSN6;
			this.skillSN7 = value.skillSN7;
			this.skillSN8 = value.skillSN8;
			this.skillSN9 = value.skillSN9;
			this.skillSN10 = value.skillSN10;
			this.probability1 = value.probability1;
			this.probability2 = value.probability2;
			this.probability3 = value.probability3;
			this.probability4 = value.probability4;
			this.probability5 = value.probability5;
			this.probability6 = value.probability6;
			this.probability7 = value.probability7;
			this.probability8 = value.probability8;
			this.probability9 = value.probability9;
			this.probability10 = value.probability10;
			return true;
		}
	}
}
