/*
 * Holds one medal shop entry read from JSON and a collection of such entries keyed by imssn. A
 * caller turns JSON text or a JObject into an InfoMedalShop through Parse or Load, reads fields
 * directly or through the static getters that accept null, and writes it back with Store or
 * ToJObject under the same property names. InfoMedalShopMap loads either a JSON array or a JSON
 * object of entries, parses each with InfoMedalShop.Parse and stores it under its imssn, so a
 * later entry with the same imssn replaces an earlier one. CopyFrom at both levels merges data
 * into existing instances instead of replacing them.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;


/// <summary>
/// 메달상점.
/// </summary>
namespace Info
{	
	/// <summary>
	/// 메달상점.
	/// </summary>
	[System.Serializable]
	public class InfoMedalShop : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Returned by GetClassName and used as the first part of every GetSource_ key string.
		/// </summary>
		public const string ClassName = "InfoMedalShop";

		/// <summary>
		/// 시리얼번호(pk)
		/// </summary>
		public int imssn; // integer UNIQUE
		/// <summary>
		/// 아템 시리얼번호(item_info.iisn)
		/// </summary>
		public int iisn;
		/// <summary>
		/// 아이템 수량
		/// </summary>
		public int cnt;
		/// <summary>
		/// 메달가격
		/// </summary>
		public int price_medal;
		/// <summary>
		/// 할인여부 (0, 1)
		/// </summary>
		public string is_discount;
		/// <summary>
		/// 할인 메달 가격
		/// </summary>
		public string discount_price_medal;
		/// <summary>
		/// 명칭
		/// </summary>
		public string title;
		/// <summary>
		/// 썸네일
		/// </summary>
		public string thumbnail;
		/// <summary>
		/// 시작일시(long)
		/// </summary>
		public int sale_start_time;
		/// <summary>
		/// 종료일시(long)
		/// </summary>
		public int sale_end_time;
		/// <summary>
		/// 어뷰징 방지 제한(long)
		/// </summary>
		public int sale_limits;
		/// <summary>
		/// 배경색상 Red(0.0 ~ 255.0)
		/// </summary>
		public int bg_red;
		/// <summary>
		/// 배경색상 Green(0.0 ~ 255.0)
		/// </summary>
		public int bg_green;
		/// <summary>
		/// 배경색상 Blue(0.0 ~ 255.0)
		/// </summary>
		public int bg_blue;
		/// <summary>
		/// 배경색상 Power(0.0 ~ 1.0)
		/// </summary>
		public float bg_power;
		/// <summary>
		/// 상점 뱃지 타입(0:none, 1:NEW, 2:HOT)
		/// </summary>
		public Enum.ShopBadgeType badgetype;


		/// <summary>
		/// Starts from Clear, so every field holds 0, null or the enum's zero value until Load
		/// fills it.
		/// </summary>
		public InfoMedalShop()
		{
			Clear();
		}

		/// <summary>
		/// Sets all sixteen fields directly without calling Clear; values are stored as given, with
		/// no range checks on the colour or power values.
		/// </summary>
		public InfoMedalShop(int imssn, int iisn, int cnt, int price_medal, string is_discount, string discount_price_medal, string title, string thumbnail, int sale_start_time, int sale_end_time, int sale_limits, int bg_red, int bg_green, int bg_blue, float bg_power, Enum.ShopBadgeType badgetype)
		{
			this.imssn = imssn;
			this.iisn = iisn;
			this.cnt = cnt;
			this.price_medal = price_medal;
			this.is_discount = is_discount;
			this.discount_price_medal = discount_price_medal;
			this.title = title;
			this.thumbnail = thumbnail;
			this.sale_start_time = sale_start_time;
			this.sale_end_time = sale_end_time;
			this.sale_limits = sale_limits;
			this.bg_red = bg_red;
			this.bg_green = bg_green;
			this.bg_blue = bg_blue;
			this.bg_power = bg_power;
			this.badgetype = badgetype;
		}

		public string GetClassName()
		{
			return InfoMedalShop.ClassName;
		}

		
		/// <summary>
		/// The static Get_ accessors accept a null entry and return the type's default in that case
		/// (0 for numbers, null for strings, the zero enum value), so callers can read a possibly
		/// missing entry without their own null check.
		/// </summary>
		public static int Get_imssn(InfoMedalShop value)
		{
			return value != null ? value.imssn : default(int);
		}

		public static int Get_iisn(InfoMedalShop value)
		{
			return value != null ? value.iisn : default(int);
		}

		public static int Get_cnt(InfoMedalShop value)
		{
			return value != null ? value.cnt : default(int);
		}

		public static int Get_price_medal(InfoMedalShop value)
		{
			return value != null ? value.price_medal : default(int);
		}

		public static string Get_is_discount(InfoMedalShop value)
		{
			return value != null ? value.is_discount : null;
		}

		/// <summary>
		/// Builds a lookup key from the class name, the field name and the primary key; for imssn
		/// 12 the result is InfoMedalShop.is_discount.imssn=12. The other GetSource_ methods below
		/// follow the same pattern for their text fields.
		/// </summary>
		public string GetSource_is_discount()
		{
			string source = this.GetClassName() + ".is_discount";
			source += ".imssn=" + this.GetPK1().ToString();
			return source;
		}

		public static string Get_discount_price_medal(InfoMedalShop value)
		{
			return value != null ? value.discount_price_medal : null;
		}

		public string GetSource_discount_price_medal()
		{
			string source = this.GetClassName() + ".discount_price_medal";
			source += ".imssn=" + this.GetPK1().ToString();
			return source;
		}

		public static string Get_title(InfoMedalShop value)
		{
			return value != null ? value.title : null;
		}

		public string GetSource_title()
		{
			string source = this.GetClassName() + ".title";
			source += ".imssn=" + this.GetPK1().ToString();
			return source;
		}

		public static string Get_thumbnail(InfoMedalShop value)
		{
			return value != null ? value.thumbnail : null;
		}

		public string GetSource_thumbnail()
		{
			string source = this.GetClassName() + ".thumbnail";
			source += ".imssn=" + this.GetPK1().ToString();
			return source;
		}

		public static int Get_sale_start_time(InfoMedalShop value)
		{
			return value != null ? value.sale_start_time : default(int);
		}

		public static int Get_sale_end_time(InfoMedalShop value)
		{
			return value != null ? value.sale_end_time : default(int);
		}

		public static int Get_sale_limits(InfoMedalShop value)
		{
			return value != null ? value.sale_limits : default(int);
		}

		public static int Get_bg_red(InfoMedalShop value)
		{
			return value != null ? value.bg_red : default(int);
		}

		public static int Get_bg_green(InfoMedalShop value)
		{
			return value != null ? value.bg_green : default(int);
		}

		public static int Get_bg_blue(InfoMedalShop value)
		{
			return value != null ? value.bg_blue : default(int);
		}

		public static float Get_bg_power(InfoMedalShop value)
		{
			return value != null ? value.bg_power : default(float);
		}

		public static Enum.ShopBadgeType Get_badgetype(InfoMedalShop value)
		{
			return value != null ? value.badgetype : default(Enum.ShopBadgeType);
		}

		/// <summary>
		/// Returns null for empty input or the literal text null. Otherwise it returns an instance
		/// even when the text is not valid JSON; in that case Load logs warnings and the result
		/// keeps the cleared defaults.
		/// </summary>
		public static InfoMedalShop Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			InfoMedalShop value = new InfoMedalShop();
			value.Load(jsonText);
			return value;
		}

		/// <summary>
		/// Returns null only for a null JObject; the new, cleared instance is then filled by
		/// Load(JObject).
		/// </summary>
		public static InfoMedalShop Parse(JObject json)
		{
			if (json == null)
				return null;
			InfoMedalShop value = new InfoMedalShop();
			value.Load(json);
			return value;
		}

		/// <summary>
		/// Resets each of the sixteen fields to 0, 0f, null or the zero enum value.
		/// </summary>
		public void Clear()
		{
			this.imssn = default(int);
			this.iisn = default(int);
			this.cnt = default(int);
			this.price_medal = default(int);
			this.is_discount = null;
			this.discount_price_medal = null;
			this.title = null;
			this.thumbnail = null;
			this.sale_start_time = default(int);
			this.sale_end_time = default(int);
			this.sale_limits = default(int);
			this.bg_red = default(int);
			this.bg_green = default(int);
			this.bg_blue = default(int);
			this.bg_power = default(float);
			this.badgetype = default(Enum.ShopBadgeType);
		}
		
		/// <summary>
		/// The primary key is imssn; InfoMedalShopMap uses the same field as its dictionary key and
		/// the GetSource_ methods embed it.
		/// </summary>
		public int GetPK1()
		{
			return this.imssn;
		}
		
		/// <summary>
		/// A parse failure is logged and json stays null, so the call falls through to
		/// Load(JObject), which logs a second warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (System.Exception e)
			{
				Debug.LogWarning(e.ToString());
			}
			return this.Load(json);
		}
		
		/// <summary>
		/// Walks the object's direct properties in order and assigns only the names it recognizes;
		/// unknown properties are skipped and fields whose property is absent keep their current
		/// values, so loading into an existing instance merges rather than replaces. Returns true
		/// whenever json is non-null.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoMedalShop.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (var token = json.First; token != null; token = token.Next)
			{
				if (token is JProperty)
				{
					JProperty prop = token as JProperty;
					string name = prop.Name;
					JToken value = prop.Value;
					switch (name)
					{
						case "imssn":
							this.imssn = JsonClassUtil.ToInteger(value);
							break;
						case "iisn":
							this.iisn = JsonClassUtil.ToInteger(value);
							break;
						case "cnt":
							this.cnt = JsonClassUtil.ToInteger(value);
							break;
						case "price_medal":
							this.price_medal = JsonClassUtil.ToInteger(value);
							break;
						case "is_discount":
							this.is_discount = JsonClassUtil.ToString(value);
							break;
						case "discount_price_medal":
							this.discount_price_medal = JsonClassUtil.ToString(value);
							break;
						case "title":
							this.title = JsonClassUtil.ToString(value);
							break;
						case "thumbnail":
							this.thumbnail = JsonClassUtil.ToString(value);
							break;
						case "sale_start_time":
							// The two sale time fields go through ToTimestamp rather than
							// ToInteger, unlike the other integer fields.
							this.sale_start_time = JsonClassUtil.ToTimestamp(value);
							break;
						case "sale_end_time":
							this.sale_end_time = JsonClassUtil.ToTimestamp(value);
							break;
						case "sale_limits":
							this.sale_limits = JsonClassUtil.ToInteger(value);
							break;
						case "bg_red":
							this.bg_red = JsonClassUtil.ToInteger(value);
							break;
						case "bg_green":
							this.bg_green = JsonClassUtil.ToInteger(value);
							break;
						case "bg_blue":
							this.bg_blue = JsonClassUtil.ToInteger(value);
							break;
						case "bg_power":
							this.bg_power = JsonClassUtil.ToFloat(value);
							break;
						case "badgetype":
							// The badge type arrives as an integer and is cast to the enum;
							// ToJObject writes it back with an (int) cast, so a stored 2 loads as
							// the enum member whose value is 2 and is written out again as 2.
							this.badgetype = (Enum.ShopBadgeType)JsonClassUtil.ToInteger(value);
							break;
					}
				}
			}
			return true;
		}
		
		public string Store()
		{
			// Produces compact JSON with no indentation.
			return this.Store(Newtonsoft.Json.Formatting.None);
		}
		
		/// <summary>
		/// Returns null when ToJObject returned null.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string ret = null;
			JObject json = this.ToJObject();
			if (json != null)
				ret = json.ToString(formatting);
			return ret;
		}
		
		/// <summary>
		/// Writes all sixteen fields under the property names Load reads, so its output can be fed
		/// back into Load. Any exception while building the object makes the method return null
		/// instead of a partial object.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();
				json.Add("imssn", this.imssn);
				json.Add("iisn", this.iisn);
				json.Add("cnt", this.cnt);
				json.Add("price_medal", this.price_medal);
				json.Add("is_discount", this.is_discount);
				json.Add("discount_price_medal", this.discount_price_medal);
				json.Add("title", this.title);
				json.Add("thumbnail", this.thumbnail);
				json.Add("sale_start_time", this.sale_start_time);
				json.Add("sale_end_time", this.sale_end_time);
				json.Add("sale_limits", this.sale_limits);
				json.Add("bg_red", this.bg_red);
				json.Add("bg_green", this.bg_green);
				json.Add("bg_blue", this.bg_blue);
				json.Add("bg_power", this.bg_power);
				json.Add("badgetype", (int)this.badgetype);
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		/// <summary>
		/// Copies only when value is an InfoMedalShop; any other type, or null, returns false and
		/// leaves this instance unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoMedalShop)
				return this.CopyFrom((InfoMedalShop)value);
			return false;
		}
		
		/// <summary>
		/// Overwrites every field with the other entry's values, imssn included, so this instance
		/// takes on the other's primary key as well.
		/// </summary>
		public bool CopyFrom(InfoMedalShop value)
		{
			if (value == null)
				return false;
			this.imssn = value.imssn;
			this.iisn = value.iisn;
			this.cnt = value.cnt;
			this.price_medal = value.price_medal;
			this.is_discount = value.is_discount;
			this.discount_price_medal = value.discount_price_medal;
			this.title = value.title;
			this.thumbnail = value.thumbnail;
			this.sale_start_time = value.sale_start_time;
			this.sale_end_time = value.sale_end_time;
			this.sale_limits = value.sale_limits;
			this.bg_red = value.bg_red;
			this.bg_green = value.bg_green;
			this.bg_blue = value.bg_blue;
			this.bg_power = value.bg_power;
			this.badgetype = value.badgetype;
			return true;
		}

	} // class InfoMedalShop

	/// <summary>
	/// Dictionary of medal shop entries keyed by imssn, loaded from a JSON array or object and
	/// stored back as a JSON array.
	/// </summary>
	public class InfoMedalShopMap : SafeDictionary<int, InfoMedalShop>, IJsonClassMap, IJsonClassMap<InfoMedalShop>
	{
		public InfoMedalShopMap() : base()
		{
		}

		/// <summary>
		/// Chooses the loader from the top-level token: an array goes to Load(JArray), an object to
		/// Load(JObject). Any other token type, or text that fails to parse, returns false. The map
		/// is not cleared first, so loaded entries are added to the existing ones or replace those
		/// with the same imssn.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;
			try
			{
				JToken token = JToken.Parse(jsonText);
				if (token is JArray)
					return this.Load(token as JArray);
				else if (token is JObject)
					return this.Load(token as JObject);
			}
			catch
			{
				// do nothing
			}
			return false;
		}
		
		/// <summary>
		/// Each element is passed to Parse as a JObject; a non-object element becomes null through
		/// the as cast, Parse returns null and the element is skipped. An exception part way
		/// through returns false while keeping entries already stored. Two elements that both have
		/// imssn 1 leave one entry, the second.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jt in jArray)
				{
					InfoMedalShop val = InfoMedalShop.Parse(jt as JObject);
					if (val)
						this[val.imssn] = val;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Reads an object whose property values are the entries; the outer property names are not
		/// used as keys, and each entry is stored under its own imssn instead.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty prop in jObject.Values<JProperty>())
				{
					JToken jt = prop.Value;
					InfoMedalShop val = InfoMedalShop.Parse(jt as JObject);
					if (val)
						this[val.imssn] = val;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Merges another map into this one: for each non-null entry, an existing entry with the
		/// same imssn receives the field values through CopyFrom and keeps its identity; otherwise
		/// the other map's instance itself is inserted. Entries that exist only here are kept.
		/// Returns false only for a null map.
		/// </summary>
		public bool CopyFrom(InfoMedalShopMap map)
		{
			if (map == null)
				return false;
			foreach (InfoMedalShop val in map.Values)
			{
				if (val == null)
					continue;
				InfoMedalShop myVal = this[val.imssn];
				if (myVal == null)
					this[val.imssn] = val;
				else
					myVal.CopyFrom(val);
			}
			return true;
		}
		
		public string Store()
		{
			return this.Store(Newtonsoft.Json.Formatting.None);
		}
		
		/// <summary>
		/// Serializes the map as a JSON array, one object per entry, even if it was loaded from a
		/// JSON object.
		/// </summary>
		public string Store(Newtonsoft.Json.Formatting formatting)
		{
			string ret = null;
			JArray array = this.ToJArray();
			if (array != null)
				ret = array.ToString(formatting);
			return ret;
		}

		/// <summary>
		/// Order follows ToValueArray; an empty map yields an empty array.
		/// </summary>
		public JArray ToJArray()
		{
			JArray array = new JArray();
			foreach (InfoMedalShop value in this.ToValueArray())
				array.Add(value.ToJObject());
			return array;
		}

		/// <summary>
		/// Shows only the entry count, such as InfoMedalShop[3].
		/// </summary>
		public override string ToString()
		{
			return string.Format("InfoMedalShop[{0}]", this.Count);
		}

		/// <summary>
		/// Explicit implementation for IJsonClassMap&lt;InfoMedalShop&gt; that forwards to the
		/// public ToValueArray.
		/// </summary>
		InfoMedalShop[] IJsonClassMap<InfoMedalShop>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}
}
