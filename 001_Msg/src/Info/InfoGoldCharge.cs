/*
 * Holds one gold-charge record of nine fields keyed by igcsn and converts it to and from JSON.
 * Load reads a JSON object property by property, converting values with JsonClassUtil, and
 * ToJObject and Store write the same names back out. Static Get_ methods read a field from a
 * possibly null record, and GetSource_ methods build a text key naming a field of this record.
 * CopyFrom copies every field from another instance, key included.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{
	[Serializable]
	public class InfoGoldCharge : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGoldCharge";

		/// <summary>
		/// This is the primary key: GetPK1 returns it and InfoGoldChargeMap stores records under
		/// it.
		/// </summary>
		public int igcsn;
		public string title;
		public string description;
		public string filename;
		public int amt;
		public int bonus_amt;
		public int price_cash;
		public bool is_discount;
		public int discount_price_cash;

		public InfoGoldCharge()
		{
			// Clear sets every field to its default, so a new instance starts with zeros, nulls
			// and false.
			this.Clear();
		}

		public InfoGoldCharge( int igcsn, string title, string description, string filename, int amt, int bonus_amt, int price_cash, bool is_discount, int discount_price_cash )
		{
			this.igcsn = igcsn;
			this.title = title;
			this.description = description;
			this.filename = filename;
			this.amt = amt;
			this.bonus_amt = bonus_amt;
			this.price_cash = price_cash;
			this.is_discount = is_discount;
			this.discount_price_cash = discount_price_cash;
		}

		public string GetClassName()
		{
			return ClassName;
		}
		
		/// <summary>
		/// Each static getter returns the type's default when the record is null, so a caller can
		/// read from a failed lookup without checking first. A null record therefore reads the same
		/// as one whose field really holds 0 or null.
		/// </summary>
		public static int Get_igcsn( InfoGoldCharge value )
		{
			return value != null ? value.igcsn : default(int);
		}

		public static string Get_title( InfoGoldCharge value )
		{
			return value != null ? value.title : default(string);
		}

		public string GetSource_title()
		{
			// The key is built from the class name, the field name and the record's key; for igcsn
			// 12 it is "InfoGoldCharge.title.igcsn=12". The description and filename versions
			// follow the same pattern.
			var fkey = this.GetClassName() + ".title";
			fkey += ".igcsn=" + this.GetPK1().ToString();
			return fkey;
		}

		public static string Get_description( InfoGoldCharge value )
		{
			return value != null ? value.description : default(string);
		}

		public string GetSource_description()
		{
			var fkey = this.GetClassName() + ".description";
			fkey += ".igcsn=" + this.GetPK1().ToString();
			return fkey;
		}

		public static string Get_filename( InfoGoldCharge value )
		{
			return value != null ? value.filename : default(string);
		}

		public string GetSource_filename()
		{
			var fkey = this.GetClassName() + ".filename";
			fkey += ".igcsn=" + this.GetPK1().ToString();
			return fkey;
		}

		public static int Get_amt( InfoGoldCharge value )
		{
			return value != null ? value.amt : default(int);
		}

		public static int Get_bonus_amt( InfoGoldCharge value )
		{
			return value != null ? value.bonus_amt : default(int);
		}

		public static int Get_price_cash( InfoGoldCharge value )
		{
			return value != null ? value.price_cash : default(int);
		}

		public static bool Get_is_discount( InfoGoldCharge value )
		{
			return value != null ? value.is_discount : default(bool);
		}

		public static int Get_discount_price_cash( InfoGoldCharge value )
		{
			return value != null ? value.discount_price_cash : default(int);
		}

		public static InfoGoldCharge Parse( string jsonText)
		{
			// Only empty text or "null" yields null. When Load fails on malformed text, the caller
			// still receives an instance with default values, because the result of Load is
			// ignored here.
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			var instance = new InfoGoldCharge();
			instance.Load(jsonText);
			return instance;
		}

		public static InfoGoldCharge Parse( JObject json )
		{
			if( null == json )
				return null;
			var instance = new InfoGoldCharge();
			instance.Load( json );
			return instance;
		}

		public void Clear()
		{
			this.igcsn = default(int);
			this.title = default(string);
			this.description = default(string);
			this.filename = default(string);
			this.amt = default(int);
			this.bonus_amt = default(int);
			this.price_cash = default(int);
			this.is_discount = default(bool);
			this.discount_price_cash = default(int);
		}
		
		public int GetPK1()
		{
			return igcsn;
		}

		public bool Load(string jsonText)
		{
			if (String.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception ex)
			{
				// After a parse failure json stays null, so the Load call below logs a second
				// warning and returns false.
				Debug.LogWarning( ex.ToString() );
			}
			return this.Load(json);
		}

		public bool Load(JObject json)
		{

			if (null == json)
			{
				Debug.LogWarning( "InfoGoldCharge.Load : Cannot load JObject(null)!" );
				return false;
			}

			// Walks the object's direct children in order and ignores names it does not know.
			// Fields whose names are absent keep their current values, so loading into a used
			// instance merges rather than replaces; call Clear first for a clean load.
			for (var token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					var jprop = token as JProperty;
					var name = jprop.Name;
					var value = jprop.Value;
					switch (name)
					{
						case "igcsn":
							this.igcsn = JsonClassUtil.ToInteger(value);
							break;
						case "title":
							this.title = JsonClassUtil.ToString(value);
							break;
						case "description":
							this.description = JsonClassUtil.ToString(value);
							break;
						case "filename":
							this.filename = JsonClassUtil.ToString(value);
							break;
						case "amt":
							this.amt = JsonClassUtil.ToInteger(value);
							break;
						case "bonus_amt":
							this.bonus_amt = JsonClassUtil.ToInteger(value);
							break;
						case "price_cash":
							this.price_cash = JsonClassUtil.ToInteger(value);
							break;
						case "is_discount":
							this.is_discount = JsonClassUtil.ToBoolean(value);
							break;
						case "discount_price_cash":
							this.discount_price_cash = JsonClassUtil.ToInteger(value);
							break;
					}
				}
			}
			// Returns true even when no property matched; an empty object changes nothing.
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string jsonText = null;
			JObject json = this.ToJObject();
			if( null != json )
				jsonText = json.ToString(formatting);
			return jsonText;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("igcsn", igcsn);
				json.Add("title", title);
				json.Add("description", description);
				json.Add("filename", filename);
				json.Add("amt", amt);
				json.Add("bonus_amt", bonus_amt);
				json.Add("price_cash", price_cash);
				// The flag is written as the string "Y" or "N", not as a JSON boolean.
				json.Add("is_discount", is_discount ? "Y" : "N");
				json.Add("discount_price_cash", discount_price_cash);
			}
			catch
			{
				// Any failure while building returns null, and Store turns that into null text.
				return null;
			}
			return json;
		}

		public bool CopyFrom(object value)
		{
			// Anything that is not an InfoGoldCharge, including null, returns false and changes
			// nothing.
			if( value is InfoGoldCharge)
				return this.CopyFrom((InfoGoldCharge)value);
			return false;
		}

		public bool CopyFrom(InfoGoldCharge value)
		{
			if( null == value )
				return false;
			// The key is copied too, so after the copy this record reports the source's igcsn.
			this.igcsn = value.igcsn;
			this.title = value.title;
			this.description = value.description;
			this.filename = value.filename;
			this.amt = value.amt;
			this.bonus_amt = value.bonus_amt;
			this.price_cash = value.price_cash;
			this.is_discount = value.is_discount;
			this.discount_price_cash = value.discount_price_cash;
			return true;
		}
	}

}
