/*
 * Holds a record of four integers, the key sn plus rarity, grade and reqGold, and round-trips it
 * through JSON using the same property names. Parse creates a cleared instance and calls Load,
 * which copies only the properties it recognises; ToJObject and Store write all four fields back.
 * The static Get_ helpers return 0 for a null record, and CopyFrom overwrites every field from
 * another instance.
 */
using System;
using Newtonsoft.Json;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[Serializable]
	public class InfoEvolutionExpense : NullCheck, IJsonClass, IJsonClassMapValue {
		public const string ClassName = "InfoEvolutionExpense";
		
		public int		sn; // PK, 소모골드sn
		public int		rarity; // 진화하는 등급
		public int		grade; // 진화하는 단계
		public int		reqGold; // 필요 골드

		/// <summary>
		/// Zeroes all four fields, so properties the JSON omits load as 0.
		/// </summary>
		public InfoEvolutionExpense() { Clear(); }
		public InfoEvolutionExpense(int sn, int rarity, int grade, int reqGold) {
			this.sn		= sn;
			this.rarity		= rarity;
			this.grade		= grade;
			this.reqGold		= reqGold;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// A null record reads as 0, the same as a stored zero, so these helpers cannot tell a
		/// missing record from a zero value.
		/// </summary>
		public static int 		Get_sn(InfoEvolutionExpense value)		{ return (value != null) ? value.sn		: 0; }	// PK,소모골드sn
		public static int 		Get_rarity(InfoEvolutionExpense value)		{ return (value != null) ? value.rarity		: 0; }	// 진화하는 등급
		public static int 		Get_grade(InfoEvolutionExpense value)		{ return (value != null) ? value.grade		: 0; }	// 진화하는 단계
		public static int 		Get_reqGold(InfoEvolutionExpense value)		{ return (value != null) ? value.reqGold		: 0; }	// 필요 골드

		/// <summary>
		/// Returns a record even when Load fails, so malformed text gives an instance with every
		/// field at 0; only empty text or "null" gives null.
		/// </summary>
		public static InfoEvolutionExpense Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			var value = new InfoEvolutionExpense();
			value.Load(jsonText);
			return value;
		}
        
        public static InfoEvolutionExpense Parse(JObject json) {
			if (json == null)
				return null;
			var value = new InfoEvolutionExpense();
			value.Load(json);
			return value;
        }
		
		public void Clear() {
			sn		= 0;
			rarity		= 0;
			grade		= 0;
			reqGold		= 0;
		}

		public int GetPK1() {
		    return sn;
		}
		
		/// <summary>
		/// On a parse error the warning is logged and the null JObject falls through to Load, which
		/// warns again and returns false.
		/// </summary>
		public bool Load(string jsonText)
        {
             if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
                return false;
            JObject json = null;
            try { json = JObject.Parse(jsonText); }
            catch (Exception e) { Debug.LogWarning(e.ToString()); }
            
            return Load(json);
        }
		
		/// <summary>
		/// Fields whose properties are absent keep their previous values, so calling this on a
		/// filled record merges. Unknown names are ignored, and a repeated name keeps its last
		/// value.
		/// </summary>
		public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoEvolutionExpense.Load : Cannot load JObject(null)!");
                return false;
            }
            for (var i = json.First; i != null; i = i.Next)
			{
				if (!(i is JProperty)) continue;
				var prop = i as JProperty;
				var memberName = prop.Name;
				var jvalue = prop.Value;
				switch (memberName) {
			  		case "sn":	sn = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "rarity":	rarity = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "grade":	grade = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "reqGold":	reqGold = JsonClassUtil.ToInteger(jvalue);	break;
				}
			}
            return true;
        }
		
		public string Store()
		{
			return Store(Formatting.None);
		}
		/// <summary>
		/// Returns null if ToJObject could not build the object.
		/// </summary>
		public string Store(Formatting formatting) {
			string jsonText = null;
			var json = ToJObject();
			if (json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}
		
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();		
				json.Add("sn", sn);
				json.Add("rarity", rarity);
				json.Add("grade", grade);
				json.Add("reqGold", reqGold);
			} catch { return null; }
			return json;
		}

        /// <summary>
        /// Returns false for null or any other type.
        /// </summary>
        public bool CopyFrom(object value) {
            if (value is InfoEvolutionExpense)
				return CopyFrom((InfoEvolutionExpense)value);
			return false;
		}

		public bool CopyFrom(InfoEvolutionExpense value) {
			if (value == null)
				return false;
			
			sn		= value.sn;
			rarity		= value.rarity;
			grade		= value.grade;
			reqGold		= value.reqGold;
			return true;
		}

	}

}
