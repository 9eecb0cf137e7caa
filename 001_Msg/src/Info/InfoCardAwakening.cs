/*
 * Holds one row of card awakening data, keyed by icasn, with a title, three step card numbers and
 * gold values for the first two steps, and converts it to and from Newtonsoft JSON. Parse creates
 * a cleared instance and hands the text or object to Load, which assigns only the fields whose
 * property names appear. Store and ToJObject go the other way and write all seven fields. CopyFrom
 * overwrites every field from another instance so a map can update an entry in place, and GetPK1
 * exposes icasn as the key that map indexes by.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info 
{ 
	[Serializable]
	public class InfoCardAwakening : NullCheck, IJsonClass, IJsonClassMapValue
	{
		#region Variables

		public const string ClassName = "InfoCardAwakening";
		
		public int icasn;
		
		public string title;

		
		public int step1_icsn;
		
		public int step1_d_gold;
		
		public int step2_icsn;
		
		public int step2_d_gold;
		
		public int step3_icsn;
		#endregion Variables

		#region UpdateMap
		static Dictionary<string, int> UpdateMap;
		#endregion UpdateMap

		/// <summary>
		/// Calls Clear so a fresh instance starts with zeros and a null title before any Load fills
		/// it.
		/// </summary>
		public InfoCardAwakening()
		{
			this.Clear();
		}

		public InfoCardAwakening(int icasn, string title, int step1_icsn, int step1_d_gold, int step2_icsn, int step2_d_gold, int step3_icsn)
		{
			this.icasn = icasn;

			this.title = title;

			this.step1_icsn = step1_icsn;

			this.step1_d_gold = step1_d_gold;

			this.step2_icsn = step2_icsn;

			this.step2_d_gold = step2_d_gold;

			this.step3_icsn = step3_icsn;
			
		}

		#region IClassMapValue Wrapper functions

		public string GetClassName()
		{
			return ClassName;
		}

		#endregion IClassMapValue Wrapper functions
		
		#region Property Accessor static functions
		/// <summary>
		/// The static getters return 0 (or null for title) when given a null instance instead of
		/// throwing, so callers need no null check of their own.
		/// </summary>
		public static int Get_icasn(InfoCardAwakening value)
		{
			return value != null ? value.icasn : 0;
		}
		
		public static string Get_title(InfoCardAwakening value)
		{
			return value != null ? value.title : null;
		}

		/// <summary>
		/// Builds a path naming the field and its row; for example, with icasn 7 it returns
		/// "InfoCardAwakening.title.icasn=7".
		/// </summary>
		public string GetSource_title()
		{
			//	DataSource location
			string location = GetClassName() + ".title";
			//	DataSource Primary Key Value
			location += ".icasn=" + GetPK1().ToString();
			return location;
		}
		public static int Get_step1_icsn(InfoCardAwakening value)
		{
			return value != null ? value.step1_icsn : 0;
		}
		
		public static int Get_step1_d_gold(InfoCardAwakening value)
		{
			return value != null ? value.step1_d_gold : 0;
		}
		
		public static int Get_step2_icsn(InfoCardAwakening value)
		{
			return value != null ? value.step2_icsn : 0;
		}
		
		public static int Get_step2_d_gold(InfoCardAwakening value)
		{
			return value != null ? value.step2_d_gold : 0;
		}
		
		public static int Get_step3_icsn(InfoCardAwakening value)
		{
			return value != null ? value.step3_icsn : 0;
		}
		#endregion Property Accessor static functions
		
		#region Initializer static functions
		/// <summary>
		/// Empty text and the literal "null" give null. Otherwise an instance is always returned,
		/// even when Load fails on malformed text, and in that case it keeps its cleared values.
		/// </summary>
		public static InfoCardAwakening Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			
			InfoCardAwakening inst = new InfoCardAwakening();
			inst.Load(jsonText);
			return inst;
		}

		public static InfoCardAwakening Parse(JObject json)
		{
			if (json == null)
				return null;
			
			InfoCardAwakening inst = new InfoCardAwakening();
			inst.Load(json);
			return inst;
		}
		#endregion Initializer static functions
		
		public void Clear()
		{

			this.icasn = 0;
			
			this.title = null;
			
			this.step1_icsn = 0;
			
			this.step1_d_gold = 0;
			
			this.step2_icsn = 0;
			
			this.step2_d_gold = 0;
			
			this.step3_icsn = 0;
		}

		#region Key Accessor 

		public int GetPK1()
		{
			return this.icasn;
		}
		#endregion Key Accessor

		/// <summary>
		/// A parse error is logged and swallowed, leaving json null. The call then falls through to
		/// Load(JObject), which logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;				
			try {
				json = JObject.Parse (jsonText);
			} catch(Exception ex) {
				Debug.LogWarning(ex.ToString());
			}
				
			return this.Load (json);
		}

		/// <summary>
		/// Reloads items data information
		/// </summary>
		/// <param name="json">JSON object of item data.</param>
		public bool Load(JObject json)
		{
			if (json == null) {
				Debug.LogWarning("InfoCardAwakening.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Walks the properties one by one and ignores names not listed below. A field whose
			// property is absent keeps its current value, so loading into a used instance merges
			// rather than replaces.
			for (JToken jt = json.First; jt != null; jt = jt.Next)
			{
				if (jt is JProperty) {
					JProperty prop = jt as JProperty;
					string propName = prop.Name;
					JToken propValue = prop.Value;
					
					switch(propName) {
					
					case "icasn":
						this.icasn = JsonClassUtil.ToInteger(propValue);
						break;
						
					case "title":
						this.title = JsonClassUtil.ToString(propValue);
						break;
						
					case "step1_icsn":
						this.step1_icsn = JsonClassUtil.ToInteger(propValue);
						break;
						
					case "step1_d_gold":
						this.step1_d_gold = JsonClassUtil.ToInteger(propValue);
						break;
						
					case "step2_icsn":
						this.step2_icsn = JsonClassUtil.ToInteger(propValue);
						break;
						
					case "step2_d_gold":
						this.step2_d_gold = JsonClassUtil.ToInteger(propValue);
						break;
						
					case "step3_icsn":
						this.step3_icsn = JsonClassUtil.ToInteger(propValue);
						break;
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
			
			JObject j_object = this.ToJObject ();
			if (j_object != null)
				json = j_object.ToString (formatting);
			
			return json;
		}
		
		/// <summary>
		/// Any exception while building the object yields null, which Store passes on as a null
		/// string. A null title is written as a JSON null value.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject ();

				json.Add ("icasn", this.icasn);
				json.Add ("title", this.title);
				json.Add ("step1_icsn", this.step1_icsn);
				json.Add ("step1_d_gold", this.step1_d_gold);
				json.Add ("step2_icsn", this.step2_icsn);
				json.Add ("step2_d_gold", this.step2_d_gold);
				json.Add ("step3_icsn", this.step3_icsn);
			} catch {
				return null;
			}
			
			return json;
		}

		#region IClassMapValue Wrapper functions
		/// <summary>
		/// Returns false for null or for any object that is not an InfoCardAwakening, leaving this
		/// instance unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if ( value is InfoCardAwakening )
			{
				return CopyFrom((InfoCardAwakening)value);
			}
			return false;
		}
		#endregion IClassMapValue Wrapper functions

		/// <summary>
		/// Copies every field, including the key, so the target takes on the source's identity.
		/// Returns false and changes nothing when the source is null.
		/// </summary>
		public bool CopyFrom(InfoCardAwakening value)
		{
			if (value == null)
				return false;
			
			this.icasn = value.icasn;
			
			this.title = value.title;
			
			this.step1_icsn = value.step1_icsn;
			
			this.step1_d_gold = value.step1_d_gold;
			
			this.step2_icsn = value.step2_icsn;
			
			this.step2_d_gold = value.step2_d_gold;
			
			this.step3_icsn = value.step3_icsn;
			
			return true;
		}
	}

}
