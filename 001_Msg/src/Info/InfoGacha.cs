/*
 * Holds one record keyed by igsn, with a title, an image filename, a payment serial, a price, a
 * sale flag and a second price, and converts it to and from JSON using the field names as property
 * names. Parse makes a cleared instance and passes the JSON to Load, ToJObject and Store emit all
 * seven fields, and CopyFrom overwrites every field. The static Get_ helpers accept a null record,
 * and the GetSource_ methods build paths for the three string fields from the class name and igsn.
 */
using System;
using Newtonsoft.Json;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[Serializable]
	public class InfoGacha : NullCheck, IJsonClass, IJsonClassMapValue {
		public const string ClassName = "InfoGacha";
		
		public int		igsn; // PK , 카테고리
		public string	title; // 제목
		public string	filename; // 히어로 이미지
		public int		payment_imsn; // 구매재화
		public int		price; // 가격
		public string	is_sale; // 세일여부: y || n
		public int		onemore_price; // 추가1장가격

		/// <summary>
		/// Leaves the strings null and the numbers 0, so a record loaded from JSON that lacks a
		/// property keeps these defaults.
		/// </summary>
		public InfoGacha() { Clear(); }
		/// <summary>
		/// Assigns all seven fields, so no call to Clear is needed.
		/// </summary>
		public InfoGacha(int igsn, string title, string filename, int payment_imsn, int price, string is_sale, int onemore_price) {
			this.igsn		= igsn;
			this.title		= title;
			this.filename		= filename;
			this.payment_imsn		= payment_imsn;
			this.price		= price;
			this.is_sale		= is_sale;
			this.onemore_price		= onemore_price;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Each static getter returns 0 or null for a null record, which matches the values Clear
		/// sets.
		/// </summary>
		public static int 		Get_igsn(InfoGacha value)		{ return (value != null) ? value.igsn		: 0; }	// PK ,카테고리
		public static string 	Get_title(InfoGacha value)		{ return (value != null) ? value.title		: null; }	// 제목
		/// <summary>
		/// With igsn 3 this yields "InfoGacha.title.igsn=3".
		/// </summary>
		public string GetSource_title() {
			var source = GetClassName() + "." + "title";
			source += ".igsn=" + GetPK1().ToString();
			return source;
		}
		public static string 	Get_filename(InfoGacha value)		{ return (value != null) ? value.filename		: null; }	// 히어로 이미지
		/// <summary>
		/// Same pattern for filename: igsn 3 gives "InfoGacha.filename.igsn=3".
		/// </summary>
		public string GetSource_filename() {
			var source = GetClassName() + "." + "filename";
			source += ".igsn=" + GetPK1().ToString();
			return source;
		}
		public static int 		Get_payment_imsn(InfoGacha value)		{ return (value != null) ? value.payment_imsn		: 0; }	// 구매재화
		public static int 		Get_price(InfoGacha value)		{ return (value != null) ? value.price		: 0; }	// 가격
		/// <summary>
		/// Returns the raw string; no conversion to bool happens here.
		/// </summary>
		public static string 	Get_is_sale(InfoGacha value)		{ return (value != null) ? value.is_sale		: null; }	// 세일여부: y || n
		public string GetSource_is_sale() {
			var source = GetClassName() + "." + "is_sale";
			source += ".igsn=" + GetPK1().ToString();
			return source;
		}
		public static int 		Get_onemore_price(InfoGacha value)		{ return (value != null) ? value.onemore_price		: 0; }	// 추가1장가격

		/// <summary>
		/// Only empty text or "null" gives null. Malformed JSON still returns a fresh record with
		/// default values, because the result of Load is ignored.
		/// </summary>
		public static InfoGacha Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			var value = new InfoGacha();
			value.Load(jsonText);
			return value;
		}
        
        /// <summary>
        /// A null JObject gives null; otherwise Load fills the new record.
        /// </summary>
        public static InfoGacha Parse(JObject json) {
			if (json == null)
				return null;
			var value = new InfoGacha();
			value.Load(json);
			return value;
        }
		
		public void Clear() {
			igsn		= 0;
			title		= null;
			filename		= null;
			payment_imsn		= 0;
			price		= 0;
			is_sale		= null;
			onemore_price		= 0;
		}

		public int GetPK1() {
		    return igsn;
		}
		
		/// <summary>
		/// A failure in JObject.Parse is logged and passes null on to Load, which warns and returns
		/// false.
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
		/// Properties outside the switch are skipped, a repeated name keeps its last value, and
		/// absent properties leave their fields unchanged, so loading into a filled record merges.
		/// Strings go through JsonClassUtil.ToString and numbers through ToInteger.
		/// </summary>
		public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoGacha.Load : Cannot load JObject(null)!");
                return false;
            }
            for (var i = json.First; i != null; i = i.Next)
			{
				if (!(i is JProperty)) continue;
				var prop = i as JProperty;
				var memberName = prop.Name;
				var jvalue = prop.Value;
				switch (memberName) {
			  		case "igsn":	igsn = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "title":	title = JsonClassUtil.ToString(jvalue);	break;
			  		case "filename":	filename = JsonClassUtil.ToString(jvalue);	break;
			  		case "payment_imsn":	payment_imsn = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "price":	price = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "is_sale":	is_sale = JsonClassUtil.ToString(jvalue);	break;
			  		case "onemore_price":	onemore_price = JsonClassUtil.ToInteger(jvalue);	break;
				}
			}
            return true;
        }
		
		public string Store()
		{
			return Store(Formatting.None);
		}
		public string Store(Formatting formatting) {
			string jsonText = null;
			var json = ToJObject();
			if (json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}
		
		/// <summary>
		/// Any exception while properties are being added returns null, and Store then returns a
		/// null string.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();		
				json.Add("igsn", igsn);
				json.Add("title", title);
				json.Add("filename", filename);
				json.Add("payment_imsn", payment_imsn);
				json.Add("price", price);
				json.Add("is_sale", is_sale);
				json.Add("onemore_price", onemore_price);
			} catch { return null; }
			return json;
		}

        public bool CopyFrom(object value) {
            if (value is InfoGacha)
				return CopyFrom((InfoGacha)value);
			return false;
		}

		/// <summary>
		/// Null input returns false. Otherwise every field is replaced, and the three strings
		/// become references shared with the source.
		/// </summary>
		public bool CopyFrom(InfoGacha value) {
			if (value == null)
				return false;
			
			igsn		= value.igsn;
			title		= value.title;
			filename		= value.filename;
			payment_imsn		= value.payment_imsn;
			price		= value.price;
			is_sale		= value.is_sale;
			onemore_price		= value.onemore_price;
			return true;
		}

	}

}
