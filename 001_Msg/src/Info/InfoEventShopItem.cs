/*
 * Holds one event shop product record and converts it to and from JSON. Parse builds a cleared
 * instance and hands the text or JObject to Load, which copies the properties it recognises into
 * the fields. ToJObject and Store write all eleven fields back out under the same names. The
 * static Get_ helpers read a field from a record that may be null, and CopyFrom overwrites every
 * field from another instance; GetPK1 returns iesisn, the same field InfoEventShopItemMap keys its
 * records by.
 */
using System;
using Newtonsoft.Json;

using UnityEngine;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[Serializable]
	public class InfoEventShopItem : NullCheck, IJsonClass, IJsonClassMapValue {
		/// <summary>
		/// The class name that GetClassName returns and that GetSource_title puts at the front of
		/// the path it builds.
		/// </summary>
		public const string ClassName = "InfoEventShopItem";
		
		public int		iesisn; // PK , 상품일련번호
		public string	title; // 상품제목
		public int		need_cnt; // 필요한 구매 횟수
		public int		icsn; // 상품 획득 SN
		public int		icsn_lv; // 데코 SN 의 용사 - 레벨
		public int		icsn_rank; // 데코 SN 의 용사 - 랭크
		public int		iisn; // 상품 획득 아이템 SN
		public int		icsn_cnt; // 획득 데코 개수
		public int		iisn_cnt; // 획득 아이템 개수
		public int		iessn; // 구매에 사용할 이벤트 샵 재화 일련번호
		public int		buyable_cnt; // 구매 가능 횟수, 0 무제한

		/// <summary>
		/// Starts every field at 0 or null, so a record that is only partly loaded has defined
		/// values for any keys the JSON omits.
		/// </summary>
		public InfoEventShopItem() { Clear(); }
		/// <summary>
		/// Sets all eleven fields directly; Clear is not needed because no field is left
		/// unassigned.
		/// </summary>
		public InfoEventShopItem(int iesisn, string title, int need_cnt, int icsn, int icsn_lv, int icsn_rank, int iisn, int icsn_cnt, int iisn_cnt, int iessn, int buyable_cnt) {
			this.iesisn		= iesisn;
			this.title		= title;
			this.need_cnt		= need_cnt;
			this.icsn		= icsn;
			this.icsn_lv		= icsn_lv;
			this.icsn_rank		= icsn_rank;
			this.iisn		= iisn;
			this.icsn_cnt		= icsn_cnt;
			this.iisn_cnt		= iisn_cnt;
			this.iessn		= iessn;
			this.buyable_cnt		= buyable_cnt;
		}

		public string GetClassName() { return ClassName; }

		/// <summary>
		/// Static so a lookup result can be passed straight in: a null record reads as 0 here, the
		/// same as a stored zero.
		/// </summary>
		public static int 		Get_iesisn(InfoEventShopItem value)		{ return (value != null) ? value.iesisn		: 0; }	// PK ,상품일련번호
		public static string 	Get_title(InfoEventShopItem value)		{ return (value != null) ? value.title		: null; }	// 상품제목
		/// <summary>
		/// Builds a path that names this field and the record's key; with iesisn 7 the result is
		/// "InfoEventShopItem.title.iesisn=7".
		/// </summary>
		public string GetSource_title() {
			var source = GetClassName() + "." + "title";
			source += ".iesisn=" + GetPK1().ToString();
			return source;
		}
		public static int 		Get_need_cnt(InfoEventShopItem value)		{ return (value != null) ? value.need_cnt		: 0; }	// 필요한 구매 횟수
		public static int 		Get_icsn(InfoEventShopItem value)		{ return (value != null) ? value.icsn		: 0; }	// 상품 획득 SN
		public static int 		Get_icsn_lv(InfoEventShopItem value)		{ return (value != null) ? value.icsn_lv		: 0; }	// 데코 SN 의 용사 - 레벨
		public static int 		Get_icsn_rank(InfoEventShopItem value)		{ return (value != null) ? value.icsn_rank		: 0; }	// 데코 SN 의 용사 - 랭크
		public static int 		Get_iisn(InfoEventShopItem value)		{ return (value != null) ? value.iisn		: 0; }	// 상품 획득 아이템 SN
		public static int 		Get_icsn_cnt(InfoEventShopItem value)		{ return (value != null) ? value.icsn_cnt		: 0; }	// 획득 데코 개수
		public static int 		Get_iisn_cnt(InfoEventShopItem value)		{ return (value != null) ? value.iisn_cnt		: 0; }	// 획득 아이템 개수
		public static int 		Get_iessn(InfoEventShopItem value)		{ return (value != null) ? value.iessn		: 0; }	// 구매에 사용할 이벤트 샵 재화 일련번호
		public static int 		Get_buyable_cnt(InfoEventShopItem value)		{ return (value != null) ? value.buyable_cnt		: 0; }	// 구매 가능 횟수, 0 무제한

		/// <summary>
		/// Returns null only for empty text or the literal "null". Otherwise it returns a new
		/// record even if Load fails, so text such as "[1]" gives a record whose fields are all
		/// still 0 or null.
		/// </summary>
		public static InfoEventShopItem Parse(string jsonText) {
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			var value = new InfoEventShopItem();
			value.Load(jsonText);
			return value;
		}
        
        public static InfoEventShopItem Parse(JObject json) {
			if (json == null)
				return null;
			var value = new InfoEventShopItem();
			value.Load(json);
			return value;
        }
		
		public void Clear() {
			iesisn		= 0;
			title		= null;
			need_cnt		= 0;
			icsn		= 0;
			icsn_lv		= 0;
			icsn_rank		= 0;
			iisn		= 0;
			icsn_cnt		= 0;
			iisn_cnt		= 0;
			iessn		= 0;
			buyable_cnt		= 0;
		}

		/// <summary>
		/// Primary key accessor; GetSource_title appends this value to its path.
		/// </summary>
		public int GetPK1() {
		    return iesisn;
		}
		
		/// <summary>
		/// A parse failure is logged and leaves json null, so the Load call below logs a second
		/// warning and returns false.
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
		/// Does not clear first: fields whose properties are missing from json keep their current
		/// values, so loading into an existing record merges rather than replaces.
		/// </summary>
		public bool Load(JObject json)
        {
            if (json == null)
            {
                Debug.LogWarning("InfoEventShopItem.Load : Cannot load JObject(null)!");
                return false;
            }
            // Walks the properties in order. Names outside the switch are ignored, and if a name
            // appears twice the later value wins.
            for (var i = json.First; i != null; i = i.Next)
			{
				if (!(i is JProperty)) continue;
				var prop = i as JProperty;
				var memberName = prop.Name;
				var jvalue = prop.Value;
				switch (memberName) {
			  		case "iesisn":	iesisn = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "title":	title = JsonClassUtil.ToString(jvalue);	break;
			  		case "need_cnt":	need_cnt = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "icsn":	icsn = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "icsn_lv":	icsn_lv = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "icsn_rank":	icsn_rank = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "iisn":	iisn = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "icsn_cnt":	icsn_cnt = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "iisn_cnt":	iisn_cnt = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "iessn":	iessn = JsonClassUtil.ToInteger(jvalue);	break;
			  		case "buyable_cnt":	buyable_cnt = JsonClassUtil.ToInteger(jvalue);	break;
				}
			}
            return true;
        }
		
		public string Store()
		{
			return Store(Formatting.None);
		}
		/// <summary>
		/// Returns null, not an empty string, when ToJObject fails.
		/// </summary>
		public string Store(Formatting formatting) {
			string jsonText = null;
			var json = ToJObject();
			if (json != null)
				jsonText = json.ToString(formatting);
			return jsonText;
		}
		
		/// <summary>
		/// Any exception while the object is being built makes this return null instead of a
		/// partial object.
		/// </summary>
		public JObject ToJObject() {
			JObject json = null;
			try {
				json = new JObject();		
				json.Add("iesisn", iesisn);
				json.Add("title", title);
				json.Add("need_cnt", need_cnt);
				json.Add("icsn", icsn);
				json.Add("icsn_lv", icsn_lv);
				json.Add("icsn_rank", icsn_rank);
				json.Add("iisn", iisn);
				json.Add("icsn_cnt", icsn_cnt);
				json.Add("iisn_cnt", iisn_cnt);
				json.Add("iessn", iessn);
				json.Add("buyable_cnt", buyable_cnt);
			} catch { return null; }
			return json;
		}

        /// <summary>
        /// Null or any other type returns false and leaves the fields untouched.
        /// </summary>
        public bool CopyFrom(object value) {
            if (value is InfoEventShopItem)
				return CopyFrom((InfoEventShopItem)value);
			return false;
		}

		/// <summary>
		/// Returns false for null without changing anything; otherwise every field is replaced, and
		/// title then refers to the same string as the source.
		/// </summary>
		public bool CopyFrom(InfoEventShopItem value) {
			if (value == null)
				return false;
			
			iesisn		= value.iesisn;
			title		= value.title;
			need_cnt		= value.need_cnt;
			icsn		= value.icsn;
			icsn_lv		= value.icsn_lv;
			icsn_rank		= value.icsn_rank;
			iisn		= value.iisn;
			icsn_cnt		= value.icsn_cnt;
			iisn_cnt		= value.iisn_cnt;
			iessn		= value.iessn;
			buyable_cnt		= value.buyable_cnt;
			return true;
		}

	}

}
