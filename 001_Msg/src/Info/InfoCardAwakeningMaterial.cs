/*
 * Holds one awakening material row, identified by the three-part key icasn, step and icamsn,
 * together with four need_icsn values. It converts to and from Newtonsoft JSON the same way the
 * other Info rows do. Parse makes a cleared instance and passes the input to Load, which sets only
 * the fields whose names appear, while ToJObject and Store write all seven fields. GetPK1, GetPK2
 * and GetPK3 give the key parts in the order the material map nests them, and CopyFrom lets that
 * map update an existing row in place.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info 
{ 
	[Serializable]
	public class InfoCardAwakeningMaterial : NullCheck, IJsonClass, IJsonClassMapValue
	{
		#region Variables

		public const string ClassName = "InfoCardAwakeningMaterial";
		
		public int icasn;
		
		public int step;
		public int icamsn;
		
		public int need_icsn;
		
		public int need_icsn_lv;
		
		public int need_icsn_rank;
		
		public int need_icsn_cnt;
		#endregion Variables

		#region UpdateMap
		static Dictionary<string, int> UpdateMap;
		#endregion UpdateMap

		/// <summary>
		/// Clear runs first so every field starts at zero before Load fills any of them.
		/// </summary>
		public InfoCardAwakeningMaterial()
		{
			this.Clear();
		}

		public InfoCardAwakeningMaterial(int icasn, int step, int icamsn, int need_icsn, int need_icsn_lv, int need_icsn_rank, int need_icsn_cnt)
		{
			this.icasn = icasn;

			this.step = step;

			this.icamsn = icamsn;

			this.need_icsn = need_icsn;

			this.need_icsn_lv = need_icsn_lv;

			this.need_icsn_rank = need_icsn_rank;

			this.need_icsn_cnt = need_icsn_cnt;
			
		}

		#region IClassMapValue Wrapper functions

		public string GetClassName()
		{
			return ClassName;
		}

		#endregion IClassMapValue Wrapper functions
		
		#region Property Accessor static functions
		/// <summary>
		/// Each static getter returns 0 for a null instance instead of throwing, so a missing row
		/// reads as all zeros.
		/// </summary>
		public static int Get_icasn(InfoCardAwakeningMaterial value)
		{
			return value != null ? value.icasn : 0;
		}

		public static int Get_step(InfoCardAwakeningMaterial value)
		{
			return value != null ? value.step : 0;
		}

		public static int Get_icamsn(InfoCardAwakeningMaterial value)
		{
			return value != null ? value.icamsn : 0;
		}
		
		public static int Get_need_icsn(InfoCardAwakeningMaterial value)
		{
			return value != null ? value.need_icsn : 0;
		}
		
		public static int Get_need_icsn_lv(InfoCardAwakeningMaterial value)
		{
			return value != null ? value.need_icsn_lv : 0;
		}
		
		public static int Get_need_icsn_rank(InfoCardAwakeningMaterial value)
		{
			return value != null ? value.need_icsn_rank : 0;
		}
		
		public static int Get_need_icsn_cnt(InfoCardAwakeningMaterial value)
		{
			return value != null ? value.need_icsn_cnt : 0;
		}
		#endregion Property Accessor static functions
		
		#region Initializer static functions
		/// <summary>
		/// Returns null only for empty text or the literal "null". Malformed text still yields an
		/// instance, left at its cleared zeros, because the result of Load is not checked.
		/// </summary>
		public static InfoCardAwakeningMaterial Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			
			InfoCardAwakeningMaterial inst = new InfoCardAwakeningMaterial();
			inst.Load(jsonText);
			return inst;
		}

		public static InfoCardAwakeningMaterial Parse(JObject json)
		{
			if (json == null)
				return null;
			
			InfoCardAwakeningMaterial inst = new InfoCardAwakeningMaterial();
			inst.Load(json);
			return inst;
		}
		#endregion Initializer static functions
		
		public void Clear()
		{

			this.icasn = 0;
			this.step = 0;
			this.icamsn = 0;
			
			this.need_icsn = 0;
			
			this.need_icsn_lv = 0;
			
			this.need_icsn_rank = 0;
			
			this.need_icsn_cnt = 0;
		}

		#region Key Accessor 

		/// <summary>
		/// These three keys together identify a row. Two rows that share all three land in the same
		/// map slot, and the later one replaces the earlier.
		/// </summary>
		public int GetPK1()
		{
			return this.icasn;
		}
		public int GetPK2()
		{
			return this.step;
		}
		public int GetPK3()
		{
			return this.icamsn;
		}
		#endregion Key Accessor

		/// <summary>
		/// A JSON syntax error is logged and swallowed, leaving json null. Load(JObject) then logs
		/// its own warning and returns false.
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
				Debug.LogWarning("InfoCardAwakeningMaterial.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Iterates the object's direct properties, skipping unknown names and leaving absent
			// ones as they were, so reloading an instance overlays only the supplied values. For
			// example, input {"step":2} changes step and keeps the other six fields.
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
						
					case "step":
						this.step = JsonClassUtil.ToInteger(propValue);
						break;
						
					case "icamsn":
						this.icamsn = JsonClassUtil.ToInteger(propValue);
						break;
						
					case "need_icsn":
						this.need_icsn = JsonClassUtil.ToInteger(propValue);
						break;
						
					case "need_icsn_lv":
						this.need_icsn_lv = JsonClassUtil.ToInteger(propValue);
						break;
						
					case "need_icsn_rank":
						this.need_icsn_rank = JsonClassUtil.ToInteger(propValue);
						break;
						
					case "need_icsn_cnt":
						this.need_icsn_cnt = JsonClassUtil.ToInteger(propValue);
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
		/// If building the object throws, null is returned, and Store then returns null rather than
		/// a string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject ();

				json.Add ("icasn", this.icasn);
				json.Add ("step", this.step);
				json.Add ("icamsn", this.icamsn);
				json.Add ("need_icsn", this.need_icsn);
				json.Add ("need_icsn_lv", this.need_icsn_lv);
				json.Add ("need_icsn_rank", this.need_icsn_rank);
				json.Add ("need_icsn_cnt", this.need_icsn_cnt);
			} catch {
				return null;
			}
			
			return json;
		}

		#region IClassMapValue Wrapper functions
		/// <summary>
		/// Returns false for null or for a value of another type, leaving this row untouched.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if ( value is InfoCardAwakeningMaterial )
			{
				return CopyFrom((InfoCardAwakeningMaterial)value);
			}
			return false;
		}
		#endregion IClassMapValue Wrapper functions

		/// <summary>
		/// Overwrites all seven fields, key parts included, from the source. A null source returns
		/// false with no change.
		/// </summary>
		public bool CopyFrom(InfoCardAwakeningMaterial value)
		{
			if (value == null)
				return false;
			
			this.icasn = value.icasn;
			this.step = value.step;
			this.icamsn = value.icamsn;
			
			this.need_icsn = value.need_icsn;
			
			this.need_icsn_lv = value.need_icsn_lv;
			
			this.need_icsn_rank = value.need_icsn_rank;
			
			this.need_icsn_cnt = value.need_icsn_cnt;
			
			return true;
		}
	}

}
