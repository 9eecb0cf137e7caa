using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	/// <summary>
	/// Manages the InfoCharge data
	/// </summary>
	[System.Serializable]
	public class InfoCharge : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Name of this object class
		/// </summary>
		public const string ClassName = "InfoCharge";

		// icsn
		public int icsn;
		// title
		public string title;
		// payment_currency
		public Enum.PaymentCurrency payment_currency;
		// price
		[System.Obsolete]
		public float price;
		// amount
		public int amount;
		// bonus
		public int bonus;
		// product_id
		public string product_id;
		// sort
		public int sort;
		// os
		public string os;
		// description
		public string description;
		// thumbnail
		public string thumbnail;
		// is_gift
		public bool is_gift;
		// price_kr
		public float price_kr;
		// price_jp
		public float price_jp;
		// price_us
		public float price_us;
		// price_euro
		public float price_euro;


		// foreign key set
		private static Dictionary<string, int> fk;

		/// <summary>
		/// Constructor
		/// </summary>
		public InfoCharge() : base() { Clear(); }

		/// <summary>
		/// Constructor
		/// </summary>
		public InfoCharge(int icsn, string title, Enum.PaymentCurrency payment_currency, float price, int amount, int bonus, string product_id, int sort, string os, string description, string thumbnail, bool is_gift, float price_kr, float price_jp, float price_us, float price_euro) : base() {
			// All sixteen fields are assigned, so Clear is not needed here.
			this.icsn = icsn;
			this.title = title;
			this.payment_currency = payment_currency;
			this.price = price;
			this.amount = amount;
			this.bonus = bonus;
			this.product_id = product_id;
			this.sort = sort;
			this.os = os;
			this.description = description;
			this.thumbnail = thumbnail;
			this.is_gift = is_gift;
			this.price_kr = price_kr;
			this.price_jp = price_jp;
			this.price_us = price_us;
			this.price_euro = price_euro;
		}
		/// <summary>
		/// Returns the class name.
		/// </summary>
		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Returns value for icsn.
		/// </summary>
		public static int Get_icsn(InfoCharge value)
		{
			return (value != null) ? value.icsn : default(int);
		}
		
		/// <summary>
		/// Returns value for title.
		/// </summary>
		public static string Get_title(InfoCharge value)
		{
			return (value != null) ? value.title : default(string);
		}
		/// <summary>
		/// Builds a lookup tag from the class, the field and the primary key. For example, icsn 12
		/// gives "InfoCharge.title.icsn=12".
		/// </summary>
		public string GetSource_title()
		{
			// When icsn is 0, as on a cleared record, the tag ends in "=0", the same as any other
			// record with icsn 0.
			string source = GetClassName() + ".title";
			source += ".icsn=" + GetPK1().ToString();
			return source;
		}
		
		/// <summary>
		/// Returns value for payment_currency.
		/// </summary>
		public static Enum.PaymentCurrency Get_payment_currency(InfoCharge value)
		{
			// A null record gives PaymentCurrency.None, the same value Clear sets, rather than
			// default(Enum.PaymentCurrency).
			return (value != null) ? value.payment_currency : Enum.PaymentCurrency.None;
		}
		
		/// <summary>
		/// Returns value for price.
		/// </summary>
		public static float Get_price(InfoCharge value)
		{
			// price is marked Obsolete, so this getter and every read or write of it raises a
			// compiler warning; the per-region price fields sit beside it.
			return (value != null) ? value.price : default(float);
		}
		
		/// <summary>
		/// Returns value for amount.
		/// </summary>
		public static int Get_amount(InfoCharge value)
		{
			return (value != null) ? value.amount : default(int);
		}
		
		/// <summary>
		/// Returns value for bonus.
		/// </summary>
		public static int Get_bonus(InfoCharge value)
		{
			return (value != null) ? value.bonus : default(int);
		}
		
		/// <summary>
		/// Returns value for product_id.
		/// </summary>
		public static string Get_product_id(InfoCharge value)
		{
			return (value != null) ? value.product_id : default(string);
		}
		public string GetSource_product_id()
		{
			// The same tag pattern as title; for example, icsn 7 gives
			// "InfoCharge.product_id.icsn=7".
			string source = GetClassName() + ".product_id";
			source += ".icsn=" + GetPK1().ToString();
			return source;
		}
		
		/// <summary>
		/// Returns value for sort.
		/// </summary>
		public static int Get_sort(InfoCharge value)
		{
			return (value != null) ? value.sort : default(int);
		}
		
		/// <summary>
		/// Returns value for os.
		/// </summary>
		public static string Get_os(InfoCharge value)
		{
			return (value != null) ? value.os : default(string);
		}
		public string GetSource_os()
		{
			string source = GetClassName() + ".os";
			source += ".icsn=" + GetPK1().ToString();
			return source;
		}
		
		/// <summary>
		/// Returns value for description.
		/// </summary>
		public static string Get_description(InfoCharge value)
		{
			return (value != null) ? value.description : default(string);
		}
		public string GetSource_description()
		{
			string source = GetClassName() + ".description";
			source += ".icsn=" + GetPK1().ToString();
			return source;
		}
		
		/// <summary>
		/// Returns value for thumbnail.
		/// </summary>
		public static string Get_thumbnail(InfoCharge value)
		{
			return (value != null) ? value.thumbnail : default(string);
		}
		public string GetSource_thumbnail()
		{
			string source = GetClassName() + ".thumbnail";
			source += ".icsn=" + GetPK1().ToString();
			return source;
		}
		
		/// <summary>
		/// Returns value for is_gift.
		/// </summary>
		public static bool Get_is_gift(InfoCharge value)
		{
			return (value != null) ? value.is_gift : default(bool);
		}
		
		/// <summary>
		/// Returns value for price_kr.
		/// </summary>
		public static float Get_price_kr(InfoCharge value)
		{
			return (value != null) ? value.price_kr : default(float);
		}
		
		/// <summary>
		/// Returns value for price_jp.
		/// </summary>
		public static float Get_price_jp(InfoCharge value)
		{
			return (value != null) ? value.price_jp : default(float);
		}
		
		/// <summary>
		/// Returns value for price_us.
		/// </summary>
		public static float Get_price_us(InfoCharge value)
		{
			return (value != null) ? value.price_us : default(float);
		}
		
		/// <summary>
		/// Returns value for price_euro.
		/// </summary>
		public static float Get_price_euro(InfoCharge value)
		{
			return (value != null) ? value.price_euro : default(float);
		}

		/// <summary>
		/// Parse InfoCharge object from the given JSON text.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns></returns>
		public static InfoCharge Parse(string jsonText)
		{
			// The Load result is ignored; bad text returns a cleared record with icsn 0 rather
			// than null.
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			InfoCharge info = new InfoCharge();
			info.Load(jsonText);
			return info;
		}

		/// <summary>
		/// Parse InfoCharge object from the given JObject.
		/// </summary>
		/// <param name="json"></param>
		/// <returns></returns>
		public static InfoCharge Parse(JObject json)
		{
			if(json == null) return null;

			InfoCharge info = new InfoCharge();
			info.Load(json);
			return info;
		}

		/// <summary>
		/// Clear
		/// </summary>
		public void Clear()
		{
			icsn = 0;
			// String fields reset to null, not to empty strings, so callers have to handle null
			// title, product_id, os, description and thumbnail.
			title = null;
			payment_currency = Enum.PaymentCurrency.None;
			price = 0;
			amount = 0;
			bonus = 0;
			product_id = null;
			sort = 0;
			os = null;
			description = null;
			thumbnail = null;
			// default(bool) is false, which matches the value a missing "is_gift" key leaves in
			// place.
			is_gift = default(bool);
			price_kr = 0;
			price_jp = 0;
			price_us = 0;
			price_euro = 0;
		}

		/// <summary>
		/// Returns the primary key "{icsn}".
		/// </summary>
		public int GetPK1()
		{
			// icsn is the primary key; the GetSource_* tags are built from it.
			return icsn;
		}

		/// <summary>
		/// Load information from the given JSON text.
		/// </summary>
		/// <param name="jsonText"></param>
		/// <returns></returns>
		public bool Load(string jsonText)
		{
			if(string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			JObject json = null;
			try {
				// A parse failure is logged and then reported as false through the null check in
				// Load(JObject).
				json = JObject.Parse(jsonText);
			}
			catch(Exception exp) {
				Debug.LogWarning(exp.ToString());
			}

			return Load(json);
		}

		/// <summary>
		/// Process to load the specified JObject.
		/// </summary>
		/// <param name="json"></param>
		/// <returns></returns>
		public bool Load(JObject json)
		{
			// check the argument.
			if(json == null) {
				Debug.LogWarning("InfoCharge.Load : Cannot load JObject(null)!");
				return false;
			}

			// Only the keys present are assigned, so a partial object leaves the other fields as
			// they were.
			for(JToken token = json.First; token != null; token = token.Next) {
				if(token is JProperty) {
					JProperty jp = token as JProperty;
					string key = jp.Name; JToken value = jp.Value;
					switch(key) {
					case "icsn"    : icsn    = JsonClassUtil.ToInteger(value); break;
					case "title"   : title   = JsonClassUtil.ToString(value); break;
					// The integer is cast straight to the enum. C# allows values with no named
					// member, so such a number loads without an error.
					case "payment_currency": payment_currency = (Enum.PaymentCurrency)JsonClassUtil.ToInteger(value); break;
					case "price"   : price   = JsonClassUtil.ToFloat(value); break;
					case "amount"  : amount  = JsonClassUtil.ToInteger(value); break;
					case "bonus"   : bonus   = JsonClassUtil.ToInteger(value); break;
					case "product_id": product_id = JsonClassUtil.ToString(value); break;
					case "sort"    : sort    = JsonClassUtil.ToInteger(value); break;
					case "os"      : os      = JsonClassUtil.ToString(value); break;
					case "description": description = JsonClassUtil.ToString(value); break;
					case "thumbnail": thumbnail = JsonClassUtil.ToString(value); break;
					// ToBoolean must accept the "Y" and "N" text that ToJObject writes; otherwise
					// is_gift would not survive a round trip.
					case "is_gift" : is_gift = JsonClassUtil.ToBoolean(value); break;
					case "price_kr": price_kr = JsonClassUtil.ToFloat(value); break;
					case "price_jp": price_jp = JsonClassUtil.ToFloat(value); break;
					case "price_us": price_us = JsonClassUtil.ToFloat(value); break;
					case "price_euro": price_euro = JsonClassUtil.ToFloat(value); break;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Store information to a string of JSON text.
		/// </summary>
		/// <returns></returns>
		public string Store()
		{
			return Store(Newtonsoft.Json.Formatting.None);
		}

		/// <summary>
		/// Store information to a string of JSON text.
		/// </summary>
		/// <param name="formatting"></param>
		/// <returns></returns>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string text = null;
			JObject json = ToJObject();
			if(json != null) text = json.ToString(formatting);
			return text;
		}

		/// <summary>
		/// Convert to JObject from this.
		/// </summary>
		/// <returns></returns>
		public JObject ToJObject()
		{
			JObject json = null;
			try {
				json = new JObject();
				json.Add("icsn"    , icsn);
				json.Add("title"   , title);
				// The enum is written as its integer, which matches the integer cast used in Load.
				json.Add("payment_currency", (int)payment_currency);
				json.Add("price"   , price);
				json.Add("amount"  , amount);
				json.Add("bonus"   , bonus);
				json.Add("product_id", product_id);
				json.Add("sort"    , sort);
				json.Add("os"      , os);
				json.Add("description", description);
				json.Add("thumbnail", thumbnail);
				// is_gift is written as the text "Y" or "N", not as a JSON boolean, so readers of
				// this output must accept that form.
				json.Add("is_gift" , is_gift ? "Y" : "N");
				// The prices are written as floats, so the JSON text carries float precision; for
				// example, 1.1f may appear as 1.1 or with extra digits depending on the
				// serializer.
				json.Add("price_kr", price_kr);
				json.Add("price_jp", price_jp);
				json.Add("price_us", price_us);
				json.Add("price_euro", price_euro);
			}
			catch {
				return null;
			}

			return json;
		}

		/// <summary>
		/// Copy from the given object.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool CopyFrom(object value)
		{
			// A null or a different type returns false and leaves every field untouched.
			if(value is InfoCharge) return CopyFrom((InfoCharge)value);
			return false;
		}


		/// <summary>
		/// Copy value from the given parameter.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool CopyFrom(InfoCharge value)
		{
			if(value == null) return false;

			// icsn is overwritten too; if this record sits in a map keyed by icsn, the key and the
			// icsn can then differ.
			this.icsn    = value.icsn;
			// The string fields share references with the source, and since C# strings are
			// immutable this needs no deep copy.
			this.title   = value.title;
			this.payment_currency = value.payment_currency;
			this.price   = value.price;
			this.amount  = value.amount;
			this.bonus   = value.bonus;
			this.product_id = value.product_id;
			this.sort    = value.sort;
			this.os      = value.os;
			this.description = value.description;
			this.thumbnail = value.thumbnail;
			this.is_gift = value.is_gift;
			this.price_kr = value.price_kr;
			this.price_jp = value.price_jp;
			this.price_us = value.price_us;
			this.price_euro = value.price_euro;

			return true;
		}
	}
}
