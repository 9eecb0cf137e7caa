/*
 * Holds one record of 31 integers: a primary key itpcsn and ten numbered groups, each made of
 * icsnN, icsn_lv_minN and icsn_lv_maxN. Records are built empty, from constructor arguments, or
 * from JSON text or a JObject through Parse and Load. Store and ToJObject write the fields back
 * out as a flat JSON object, and CopyFrom overwrites every field from another instance. The static
 * Get_ functions read a single field and give 0 when no instance is passed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Info
{
	/// <summary>
	/// Represents a C# class into which you can load and store any JSON.
	/// This also holds your game data in a table format. You can get a JObject or JSON text from the information of this object.
	/// </summary>
	[System.Serializable]
	public class InfoTreasurePkgCard : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Name returned by GetClassName, which exposes the type name through the JSON class
		/// interfaces.
		/// </summary>
		public const string ClassName = "InfoTreasurePkgCard";

		
		// Attributes ---------------------------------- 
		[SerializeField]
		public int itpcsn; // Primary Key

		/// <summary>
		/// The ten icsnN fields each pair with icsn_lv_minN and icsn_lv_maxN of the same number.
		/// All ten max fields are declared after every min field, and ToJObject writes them in that
		/// same order.
		/// </summary>
		[SerializeField]
		public int icsn1;

		[SerializeField]
		public int icsn_lv_min1;

		[SerializeField]
		public int icsn2;

		[SerializeField]
		public int icsn_lv_min2;

		[SerializeField]
		public int icsn3;

		[SerializeField]
		public int icsn_lv_min3;

		[SerializeField]
		public int icsn4;

		[SerializeField]
		public int icsn_lv_min4;

		[SerializeField]
		public int icsn5;

		[SerializeField]
		public int icsn_lv_min5;

		[SerializeField]
		public int icsn6;

		[SerializeField]
		public int icsn_lv_min6;

		[SerializeField]
		public int icsn7;

		[SerializeField]
		public int icsn_lv_min7;

		[SerializeField]
		public int icsn8;

		[SerializeField]
		public int icsn_lv_min8;

		[SerializeField]
		public int icsn9;

		[SerializeField]
		public int icsn_lv_min9;

		[SerializeField]
		public int icsn10;

		[SerializeField]
		public int icsn_lv_min10;

		[SerializeField]
		public int icsn_lv_max1;

		[SerializeField]
		public int icsn_lv_max2;

		[SerializeField]
		public int icsn_lv_max3;

		[SerializeField]
		public int icsn_lv_max4;

		[SerializeField]
		public int icsn_lv_max5;

		[SerializeField]
		public int icsn_lv_max6;

		[SerializeField]
		public int icsn_lv_max7;

		[SerializeField]
		public int icsn_lv_max8;

		[SerializeField]
		public int icsn_lv_max9;

		[SerializeField]
		public int icsn_lv_max10;

		// ---------------------------------- Attributes 

		// ---------------------------------- Private 
		static private Dictionary<string, int> jr = null;

		// ---------------------------------- Private

		// ---------------------------------- Public 
		/// <summary>
		/// Creates an instance with no data. 
		/// This Object contains no data at all, so you should assign data manually to each variable. 
		/// </summary>
		public InfoTreasurePkgCard()
		{
			// Every field already starts at zero in a new object, so Clear here only repeats that
			// default. It still keeps Clear as the single place that defines the empty state.
			Clear();
		}

		/// <summary>
		/// Creates an instance with data. 
		/// </summary>
		public InfoTreasurePkgCard(int itpcsn, int icsn1, int icsn_lv_min1, int icsn2, int icsn_lv_min2, int icsn3, int icsn_lv_min3, int icsn4, int icsn_lv_min4, int icsn5, int icsn_lv_min5, int icsn6, int icsn_lv_min6, int icsn7, int icsn_lv_min7, int icsn8, int icsn_lv_min8, int icsn9, int icsn_lv_min9, int icsn10, int icsn_lv_min10, int icsn_lv_max1, int icsn_lv_max2, int icsn_lv_max3, int icsn_lv_max4, int icsn_lv_max5, int icsn_lv_max6, int icsn_lv_max7, int icsn_lv_max8, int icsn_lv_max9, int icsn_lv_max10)
		{
			// The parameters come as ten icsnN/icsn_lv_minN pairs followed by all ten icsn_lv_maxN
			// values, not as groups of three. A caller passing values by position must keep that
			// order, or a max value would land in a pair slot.
			this.itpcsn = itpcsn;
			this.icsn1 = icsn1;
			this.icsn_lv_min1 = icsn_lv_min1;
			this.icsn2 = icsn2;
			this.icsn_lv_min2 = icsn_lv_min2;
			this.icsn3 = icsn3;
			this.icsn_lv_min3 = icsn_lv_min3;
			this.icsn4 = icsn4;
			this.icsn_lv_min4 = icsn_lv_min4;
			this.icsn5 = icsn5;
			this.icsn_lv_min5 = icsn_lv_min5;
			this.icsn6 = icsn6;
			this.icsn_lv_min6 = icsn_lv_min6;
			this.icsn7 = icsn7;
			this.icsn_lv_min7 = icsn_lv_min7;
			this.icsn8 = icsn8;
			this.icsn_lv_min8 = icsn_lv_min8;
			this.icsn9 = icsn9;
			this.icsn_lv_min9 = icsn_lv_min9;
			this.icsn10 = icsn10;
			this.icsn_lv_min10 = icsn_lv_min10;
			this.icsn_lv_max1 = icsn_lv_max1;
			this.icsn_lv_max2 = icsn_lv_max2;
			this.icsn_lv_max3 = icsn_lv_max3;
			this.icsn_lv_max4 = icsn_lv_max4;
			this.icsn_lv_max5 = icsn_lv_max5;
			this.icsn_lv_max6 = icsn_lv_max6;
			this.icsn_lv_max7 = icsn_lv_max7;
			this.icsn_lv_max8 = icsn_lv_max8;
			this.icsn_lv_max9 = icsn_lv_max9;
			this.icsn_lv_max10 = icsn_lv_max10;
		}

		/// <summary>
		/// returns the class name for JSON value.
		/// </summary>
		public string GetClassName()
		{
			// Returns the constant, so every instance reports the same name whatever data it
			// holds.
			return ClassName;
		}

		// ------------------------------------------------------------------
		// Get functions

		public static int Get_itpcsn(InfoTreasurePkgCard value)
		{
			// A null record reads as 0, the same value a stored zero gives, so callers cannot tell
			// a missing record from a zero field. Each Get_ function below follows this pattern.
			return value!=null?value.itpcsn:0;
		}

		public static int Get_icsn1(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn1:0;
		}

		public static int Get_icsn_lv_min1(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_min1:0;
		}

		public static int Get_icsn2(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn2:0;
		}

		public static int Get_icsn_lv_min2(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_min2:0;
		}

		public static int Get_icsn3(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn3:0;
		}

		public static int Get_icsn_lv_min3(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_min3:0;
		}

		public static int Get_icsn4(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn4:0;
		}

		public static int Get_icsn_lv_min4(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_min4:0;
		}

		public static int Get_icsn5(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn5:0;
		}

		public static int Get_icsn_lv_min5(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_min5:0;
		}

		public static int Get_icsn6(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn6:0;
		}

		public static int Get_icsn_lv_min6(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_min6:0;
		}

		public static int Get_icsn7(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn7:0;
		}

		public static int Get_icsn_lv_min7(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_min7:0;
		}

		public static int Get_icsn8(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn8:0;
		}

		public static int Get_icsn_lv_min8(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_min8:0;
		}

		public static int Get_icsn9(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn9:0;
		}

		public static int Get_icsn_lv_min9(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_min9:0;
		}

		public static int Get_icsn10(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn10:0;
		}

		public static int Get_icsn_lv_min10(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_min10:0;
		}

		public static int Get_icsn_lv_max1(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_max1:0;
		}

		public static int Get_icsn_lv_max2(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_max2:0;
		}

		public static int Get_icsn_lv_max3(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_max3:0;
		}

		public static int Get_icsn_lv_max4(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_max4:0;
		}

		public static int Get_icsn_lv_max5(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_max5:0;
		}

		public static int Get_icsn_lv_max6(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_max6:0;
		}

		public static int Get_icsn_lv_max7(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_max7:0;
		}

		public static int Get_icsn_lv_max8(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_max8:0;
		}

		public static int Get_icsn_lv_max9(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_max9:0;
		}

		public static int Get_icsn_lv_max10(InfoTreasurePkgCard value)
		{
			return value!=null?value.icsn_lv_max10:0;
		}

		// ---------------------------------- Get functions
		// ------------------------------------------------------------------

		// ------------------------------------------------------------------
		// Using when creating Objects
		public static InfoTreasurePkgCard Parse(string jsonText)
		{
			// The literal text "null" is handled like empty input and gives null instead of an
			// instance. The result of Load is not checked, so text that does not parse still
			// returns a new instance with every field at zero.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			
			InfoTreasurePkgCard item = new InfoTreasurePkgCard();
			item.Load(jsonText);
			return item;
		}

		public static InfoTreasurePkgCard Parse(JObject json)
		{
			// A JObject that names none of the known keys still returns an instance, with all
			// fields left at zero by the constructor.
			if (json == null) return null;
			
			InfoTreasurePkgCard item = new InfoTreasurePkgCard();
			item.Load(json);
			return item;
		}
		// ---------------------------------- Using when creating Objects
		// ------------------------------------------------------------------

		/// <summary>
		/// This sets every variable as their default value.
		/// You can use this to initialize this object.
		/// </summary>
		public void Clear()
		{

			// Sets all 31 fields back to 0, the same values a record has when no JSON key was read
			// for them.
			itpcsn = 0;
			icsn1 = 0;
			icsn_lv_min1 = 0;
			icsn2 = 0;
			icsn_lv_min2 = 0;
			icsn3 = 0;
			icsn_lv_min3 = 0;
			icsn4 = 0;
			icsn_lv_min4 = 0;
			icsn5 = 0;
			icsn_lv_min5 = 0;
			icsn6 = 0;
			icsn_lv_min6 = 0;
			icsn7 = 0;
			icsn_lv_min7 = 0;
			icsn8 = 0;
			icsn_lv_min8 = 0;
			icsn9 = 0;
			icsn_lv_min9 = 0;
			icsn10 = 0;
			icsn_lv_min10 = 0;
			icsn_lv_max1 = 0;
			icsn_lv_max2 = 0;
			icsn_lv_max3 = 0;
			icsn_lv_max4 = 0;
			icsn_lv_max5 = 0;
			icsn_lv_max6 = 0;
			icsn_lv_max7 = 0;
			icsn_lv_max8 = 0;
			icsn_lv_max9 = 0;
			icsn_lv_max10 = 0;
		}

		// Primary Key
		public int GetPK1()
		{
			// Hands back the itpcsn field as the record's key.
			return itpcsn;
		}

		/// <summary>
		/// reads data from JSON string.
		/// </summary>
		public bool Load(string jsonText)
		{
			// Empty input and the literal "null" return false here without logging, unlike text
			// that fails to parse.
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			JObject json = null;
			
			// A parse failure is caught and logged, and json stays null. The call to Load(json)
			// below then logs a second warning and returns false, so bad text never throws out of
			// this method.
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}

		/// <summary>
		/// reads data from JSON Object.
		/// </summary>
		public bool Load(JObject json)
		{
			// Null is the only input this overload rejects. Any non-null object counts as loaded,
			// even one with no known keys.
			if (json == null)
			{
				Debug.LogWarning("InfoTreasurePkgCard.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Walks the object's top-level properties in order. Fields whose keys do not appear
			// keep their current values, so loading into a used instance merges rather than
			// resets; call Clear first for a clean read.
			for (JToken jt = json.First; jt != null; jt = jt.Next)
			{
				if (jt is JProperty)
				{
					JProperty property = jt as JProperty;
					string key = property.Name;
					JToken value = property.Value;
					
					switch (key)
					{
						// Key matching is exact and case-sensitive, and unknown keys fall through
						// the switch and are ignored. For example, {"itpcsn":5,"ICSN1":3} sets
						// itpcsn to 5 and leaves icsn1 unchanged.
						case "itpcsn":	itpcsn = JsonClassUtil.ToInteger(value); continue;
						case "icsn1":	icsn1 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_min1":	icsn_lv_min1 = JsonClassUtil.ToInteger(value); continue;
						case "icsn2":	icsn2 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_min2":	icsn_lv_min2 = JsonClassUtil.ToInteger(value); continue;
						case "icsn3":	icsn3 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_min3":	icsn_lv_min3 = JsonClassUtil.ToInteger(value); continue;
						case "icsn4":	icsn4 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_min4":	icsn_lv_min4 = JsonClassUtil.ToInteger(value); continue;
						case "icsn5":	icsn5 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_min5":	icsn_lv_min5 = JsonClassUtil.ToInteger(value); continue;
						case "icsn6":	icsn6 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_min6":	icsn_lv_min6 = JsonClassUtil.ToInteger(value); continue;
						case "icsn7":	icsn7 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_min7":	icsn_lv_min7 = JsonClassUtil.ToInteger(value); continue;
						case "icsn8":	icsn8 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_min8":	icsn_lv_min8 = JsonClassUtil.ToInteger(value); continue;
						case "icsn9":	icsn9 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_min9":	icsn_lv_min9 = JsonClassUtil.ToInteger(value); continue;
						case "icsn10":	icsn10 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_min10":	icsn_lv_min10 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_max1":	icsn_lv_max1 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_max2":	icsn_lv_max2 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_max3":	icsn_lv_max3 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_max4":	icsn_lv_max4 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_max5":	icsn_lv_max5 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_max6":	icsn_lv_max6 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_max7":	icsn_lv_max7 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_max8":	icsn_lv_max8 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_max9":	icsn_lv_max9 = JsonClassUtil.ToInteger(value); continue;
						case "icsn_lv_max10":	icsn_lv_max10 = JsonClassUtil.ToInteger(value); continue;
					}
				}
			}
			// Returns true whenever the object was not null. {} returns true and changes nothing.
			return true;
		}

		/// <summary>
		/// Returns a JSON string that contains data.
		/// </summary>
		public string Store()
		{
			// Formatting.None gives single-line JSON with no indentation.
			return Store(Formatting.None);
		}

		/// <summary>
		/// Returns JSON text in specified format.
		/// </summary>
		public string Store(Formatting formatting)
		{
			// Stays null when ToJObject fails, so callers of Store must handle a null string.
			string ret = null;
			JObject json = ToJObject();
			if (json != null) ret = json.ToString(formatting);
			return ret;
		}

		/// <summary>
		/// Returns a JSON object that contains data.
		/// </summary>
		public JObject ToJObject()
		{
			// Builds a fresh object on each call, so changes to the returned JObject do not touch
			// this instance.
			JObject json = null;

			try
			{
				// Property order follows these Add calls: itpcsn, then the icsnN/icsn_lv_minN
				// pairs 1 to 10, then icsn_lv_max1 to 10. A new instance stores as
				// {"itpcsn":0,"icsn1":0,"icsn_lv_min1":0,...,"icsn_lv_max10":0} with 31
				// properties.
				json = new JObject();
				json.Add("itpcsn", itpcsn);
				json.Add("icsn1", icsn1);
				json.Add("icsn_lv_min1", icsn_lv_min1);
				json.Add("icsn2", icsn2);
				json.Add("icsn_lv_min2", icsn_lv_min2);
				json.Add("icsn3", icsn3);
				json.Add("icsn_lv_min3", icsn_lv_min3);
				json.Add("icsn4", icsn4);
				json.Add("icsn_lv_min4", icsn_lv_min4);
				json.Add("icsn5", icsn5);
				json.Add("icsn_lv_min5", icsn_lv_min5);
				json.Add("icsn6", icsn6);
				json.Add("icsn_lv_min6", icsn_lv_min6);
				json.Add("icsn7", icsn7);
				json.Add("icsn_lv_min7", icsn_lv_min7);
				json.Add("icsn8", icsn8);
				json.Add("icsn_lv_min8", icsn_lv_min8);
				json.Add("icsn9", icsn9);
				json.Add("icsn_lv_min9", icsn_lv_min9);
				json.Add("icsn10", icsn10);
				json.Add("icsn_lv_min10", icsn_lv_min10);
				json.Add("icsn_lv_max1", icsn_lv_max1);
				json.Add("icsn_lv_max2", icsn_lv_max2);
				json.Add("icsn_lv_max3", icsn_lv_max3);
				json.Add("icsn_lv_max4", icsn_lv_max4);
				json.Add("icsn_lv_max5", icsn_lv_max5);
				json.Add("icsn_lv_max6", icsn_lv_max6);
				json.Add("icsn_lv_max7", icsn_lv_max7);
				json.Add("icsn_lv_max8", icsn_lv_max8);
				json.Add("icsn_lv_max9", icsn_lv_max9);
				json.Add("icsn_lv_max10", icsn_lv_max10);
			}
			catch
			{
				// Any exception during construction discards the partial object and reports
				// failure as null.
				return null;
			}

			return json;
		}

		/// <summary>
		/// Copies data from another Object.
		/// Returns false when the value is not an InfoTreasurePkgCard.
		/// </summary>
		public bool CopyFrom(object value)
		{
			// A null argument or an object of another type fails the type test and returns false,
			// leaving this instance unchanged.
			if (value is InfoTreasurePkgCard) return CopyFrom((InfoTreasurePkgCard)value);
			return false;
		}

		/// <summary>
		/// Copies data from another Object.
		/// </summary>
		public bool CopyFrom(InfoTreasurePkgCard value)
		{
			// A null source returns false before any field is touched, so the copy is never left
			// half done by a null source.
			if (value == null) return false;
			
			// All fields are ints, so after the copy this instance shares no state with the
			// source, and later changes to either one do not affect the other.
			this.itpcsn = value.itpcsn;
			this.icsn1 = value.icsn1;
			this.icsn_lv_min1 = value.icsn_lv_min1;
			this.icsn2 = value.icsn2;
			this.icsn_lv_min2 = value.icsn_lv_min2;
			this.icsn3 = value.icsn3;
			this.icsn_lv_min3 = value.icsn_lv_min3;
			this.icsn4 = value.icsn4;
			this.icsn_lv_min4 = value.icsn_lv_min4;
			this.icsn5 = value.icsn5;
			this.icsn_lv_min5 = value.icsn_lv_min5;
			this.icsn6 = value.icsn6;
			this.icsn_lv_min6 = value.icsn_lv_min6;
			this.icsn7 = value.icsn7;
			this.icsn_lv_min7 = value.icsn_lv_min7;
			this.icsn8 = value.icsn8;
			this.icsn_lv_min8 = value.icsn_lv_min8;
			this.icsn9 = value.icsn9;
			this.icsn_lv_min9 = value.icsn_lv_min9;
			this.icsn10 = value.icsn10;
			this.icsn_lv_min10 = value.icsn_lv_min10;
			this.icsn_lv_max1 = value.icsn_lv_max1;
			this.icsn_lv_max2 = value.icsn_lv_max2;
			this.icsn_lv_max3 = value.icsn_lv_max3;
			this.icsn_lv_max4 = value.icsn_lv_max4;
			this.icsn_lv_max5 = value.icsn_lv_max5;
			this.icsn_lv_max6 = value.icsn_lv_max6;
			this.icsn_lv_max7 = value.icsn_lv_max7;
			this.icsn_lv_max8 = value.icsn_lv_max8;
			this.icsn_lv_max9 = value.icsn_lv_max9;
			this.icsn_lv_max10 = value.icsn_lv_max10;
			// Returns true once all 31 fields have been copied, including the primary key itpcsn.
			return true;
		}
		// ---------------------------------- Public
	}
}
