/*
 * Holds one shop listing keyed by issn and converts it to and from JSON through Newtonsoft's
 * JObject, following the same pattern as InfoServerZone. Parse builds a cleared instance and hands
 * the input to Load, which assigns only the 26 property names it recognizes. ToJObject writes
 * every field back, with the two enums as ints and the five flags as "Y"/"N" strings. GetPK1
 * provides the key used by the map type and by the GetSource_ labels, and CopyFrom overwrites all
 * 26 fields from another instance so a cached listing can be refreshed in place.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Info
{ //! 상점판매상품리스트 정보

	/// <summary>
	/// Derives from NullCheck, which lets the map test an instance with a plain if. No listing
	/// field is validated here, so prices, counts and times keep whatever the JSON or the caller
	/// supplied, negatives included.
	/// </summary>
	[Serializable]
	public class InfoShop : NullCheck
		, IJsonClass
		, IJsonClassMapValue
	{

		public const string ClassName = "InfoShop";

		/// <summary>
		/// Primary key: GetPK1 returns it and InfoShopMap stores the listing under it. A listing
		/// loaded without issn keeps the Clear default of 0.
		/// </summary>
		public int issn = 0; //!< 상점판매상품리스트 일련번호

		public string title = null; //!< 판매상품 제목

		public bool is_package = false; //!< 패키지 상품

		/// <summary>
		/// Distinct from issn: issn identifies this listing, while this field carries another
		/// number as a plain int that this class never looks up.
		/// </summary>
		public int iisn = 0; //!< 아이템정보 일련번호

		public bool is_sale = false; //!< 판매 여부

		/// <summary>
		/// Serialized as the enum's integer value and read back by casting an integer, so a number
		/// outside the declared members still loads, as an unnamed enum value, without error.
		/// </summary>
		public Enum.ShopCategory shopcat = Enum.ShopCategory.None; //!< 상점분류(gachaponwithcash,community,specialitem,levellimit,lifepackage,event,pickaxe)

		public int sort = 0; //!< 분류 정렬

		public int price_gold = 0; //!< 판매금화가격

		public int price_cash = 0; //!< 판매현금가격

		public string discount_gold_msg = null; //!< 금화할인 문구

		public string discount_cash_msg = null; //!< 현금할인 문구

		/// <summary>
		/// Both sale times are read through JsonClassUtil.ToTimestamp but written back by ToJObject
		/// as the stored int. Nothing here keeps start before end.
		/// </summary>
		public int sale_start_time = 0; //!< 판매시작시간

		public int sale_end_time = 0; //!< 판매종료시간

		/// <summary>
		/// Stored and loaded as an integer like shopcat, with None as the cleared and null-safe
		/// default.
		/// </summary>
		public Enum.ShopBadgeType badgetype = Enum.ShopBadgeType.None; //!< 판매뱃지(none,new,best,sale)

		public int itemcnt = 0; //!< 아이템수량

		/// <summary>
		/// The discounted prices are independent ints beside price_gold and price_cash; nothing in
		/// this class ties them to the is_discount_ flags or to each other.
		/// </summary>
		public int discount_price_gold = 0; //!< 판매금화할인가격

		public int discount_price_cash = 0; //!< 판매현금할인가격

		/// <summary>
		/// Like every bool flag here, written as "Y" or "N" rather than a JSON boolean and read
		/// back through JsonClassUtil.ToBoolean.
		/// </summary>
		public bool is_discount_gold = false; //!< 금화가격 할인여부

		public bool is_discount_cash = false; //!< 현금가격 할인여부

		public string thumbnail = null; //!< 썸네일부분

		public string thumbnail_bg = null; //!< 썸네일 백그라운드

		public string thumbnail_fontcolor = null; //!< 글자색

		public int thumbnail_fontsize = 0; //!< 글자크기

		public bool is_recommend = false; //!< 추천 상품

		public int bonus_value = 0; //!< 연계보상 값

		public string bonus_msg = null; //!< 연계보상 메시지

		#region IJsonClassInfo <task:NSJsonGencsWriter.WriteAggregationMethod>

		private static Dictionary<string, int> jd = null;

		#endregion //IJsonClassInfo <task:NSJsonGencsWriter.WriteAggregationMethod>

		#region Constructors

		/// <summary>
		/// Clear sets each field to the default the static accessors return for a null listing.
		/// </summary>
		public InfoShop()
		{ Clear(); }

		/// <summary>
		/// Assigns all 26 fields in declaration order without calling Clear.
		/// </summary>
		public InfoShop(int issn, string title, bool is_package, int iisn, bool is_sale, Enum.ShopCategory shopcat, int sort, int price_gold, int price_cash, string discount_gold_msg, string discount_cash_msg, int sale_start_time, int sale_end_time, Enum.ShopBadgeType badgetype, int itemcnt, int discount_price_gold, int discount_price_cash, bool is_discount_gold, bool is_discount_cash, string thumbnail, string thumbnail_bg, string thumbnail_fontcolor, int thumbnail_fontsize, bool is_recommend, int bonus_value, string bonus_msg)
		{
			this.issn = issn;
			this.title = title;
			this.is_package = is_package;
			this.iisn = iisn;
			this.is_sale = is_sale;
			this.shopcat = shopcat;
			this.sort = sort;
			this.price_gold = price_gold;
			this.price_cash = price_cash;
			this.discount_gold_msg = discount_gold_msg;
			this.discount_cash_msg = discount_cash_msg;
			this.sale_start_time = sale_start_time;
			this.sale_end_time = sale_end_time;
			this.badgetype = badgetype;
			this.itemcnt = itemcnt;
			this.discount_price_gold = discount_price_gold;
			this.discount_price_cash = discount_price_cash;
			this.is_discount_gold = is_discount_gold;
			this.is_discount_cash = is_discount_cash;
			this.thumbnail = thumbnail;
			this.thumbnail_bg = thumbnail_bg;
			this.thumbnail_fontcolor = thumbnail_fontcolor;
			this.thumbnail_fontsize = thumbnail_fontsize;
			this.is_recommend = is_recommend;
			this.bonus_value = bonus_value;
			this.bonus_msg = bonus_msg;
		}

		#endregion //Constructors


		#region IJsonName

		public string GetClassName()
		{
			return ClassName;
		}

		#endregion //IJsonName

		#region InfoShop Accessors

		/// <summary>
		/// Null-safe static readers: a null listing yields 0, false, null or the enum's None,
		/// matching what Clear assigns.
		/// </summary>
		public static int Get_issn(InfoShop value)
		{
			return (value == null) ? 0 : value.issn;
		}

		public static string Get_title(InfoShop value)
		{
			return (value == null) ? null : value.title;
		}

		/// <summary>
		/// Pairs the field name with the key, e.g. issn 12 gives "InfoShop.title.issn=12". Only
		/// string fields have such labels, and the other GetSource_ methods differ only in the
		/// field name.
		/// </summary>
		public string GetSource_title()
		{
			string s = GetClassName() + ".title";
			{
				s = s + ".issn=" + GetPK1().ToString();
			}
			return s;
		}

		public static bool Get_is_package(InfoShop value)
		{
			return (value == null) ? false : value.is_package;
		}

		public static int Get_iisn(InfoShop value)
		{
			return (value == null) ? 0 : value.iisn;
		}

		public static bool Get_is_sale(InfoShop value)
		{
			return (value == null) ? false : value.is_sale;
		}

		public static Enum.ShopCategory Get_shopcat(InfoShop value)
		{
			return (value == null) ? Enum.ShopCategory.None : value.shopcat;
		}

		public static int Get_sort(InfoShop value)
		{
			return (value == null) ? 0 : value.sort;
		}

		public static int Get_price_gold(InfoShop value)
		{
			return (value == null) ? 0 : value.price_gold;
		}

		public static int Get_price_cash(InfoShop value)
		{
			return (value == null) ? 0 : value.price_cash;
		}

		public static string Get_discount_gold_msg(InfoShop value)
		{
			return (value == null) ? null : value.discount_gold_msg;
		}

		public string GetSource_discount_gold_msg()
		{
			string s = GetClassName() + ".discount_gold_msg";
			{
				s = s + ".issn=" + GetPK1().ToString();
			}
			return s;
		}

		public static string Get_discount_cash_msg(InfoShop value)
		{
			return (value == null) ? null : value.discount_cash_msg;
		}

		public string GetSource_discount_cash_msg()
		{
			string s = GetClassName() + ".discount_cash_msg";
			{
				s = s + ".issn=" + GetPK1().ToString();
			}
			return s;
		}

		public static int Get_sale_start_time(InfoShop value)
		{
			return (value == null) ? 0 : value.sale_start_time;
		}

		public static int Get_sale_end_time(InfoShop value)
		{
			return (value == null) ? 0 : value.sale_end_time;
		}

		public static Enum.ShopBadgeType Get_badgetype(InfoShop value)
		{
			return (value == null) ? Enum.ShopBadgeType.None : value.badgetype;
		}

		public static int Get_itemcnt(InfoShop value)
		{
			return (value == null) ? 0 : value.itemcnt;
		}

		public static int Get_discount_price_gold(InfoShop value)
		{
			return (value == null) ? 0 : value.discount_price_gold;
		}

		public static int Get_discount_price_cash(InfoShop value)
		{
			return (value == null) ? 0 : value.discount_price_cash;
		}

		public static bool Get_is_discount_gold(InfoShop value)
		{
			return (value == null) ? false : value.is_discount_gold;
		}

		public static bool Get_is_discount_cash(InfoShop value)
		{
			return (value == null) ? false : value.is_discount_cash;
		}

		public static string Get_thumbnail(InfoShop value)
		{
			return (value == null) ? null : value.thumbnail;
		}

		public string GetSource_thumbnail()
		{
			string s = GetClassName() + ".thumbnail";
			{
				s = s + ".issn=" + GetPK1().ToString();
			}
			return s;
		}

		public static string Get_thumbnail_bg(InfoShop value)
		{
			return (value == null) ? null : value.thumbnail_bg;
		}

		public string GetSource_thumbnail_bg()
		{
			string s = GetClassName() + ".thumbnail_bg";
			{
				s = s + ".issn=" + GetPK1().ToString();
			}
			return s;
		}

		public static string Get_thumbnail_fontcolor(InfoShop value)
		{
			return (value == null) ? null : value.thumbnail_fontcolor;
		}

		public string GetSource_thumbnail_fontcolor()
		{
			string s = GetClassName() + ".thumbnail_fontcolor";
			{
				s = s + ".issn=" + GetPK1().ToString();
			}
			return s;
		}

		public static int Get_thumbnail_fontsize(InfoShop value)
		{
			return (value == null) ? 0 : value.thumbnail_fontsize;
		}

		public static bool Get_is_recommend(InfoShop value)
		{
			return (value == null) ? false : value.is_recommend;
		}

		public static int Get_bonus_value(InfoShop value)
		{
			return (value == null) ? 0 : value.bonus_value;
		}

		public static string Get_bonus_msg(InfoShop value)
		{
			return (value == null) ? null : value.bonus_msg;
		}

		public string GetSource_bonus_msg()
		{
			string s = GetClassName() + ".bonus_msg";
			{
				s = s + ".issn=" + GetPK1().ToString();
			}
			return s;
		}
		#endregion //InfoShop Accessors

		#region JSON

		/// <summary>
		/// The Load result is discarded, so non-empty text that fails to parse returns a listing
		/// with every field at its Clear default rather than null.
		/// </summary>
		public static InfoShop Parse(string jsonText)
		{ ////jsonText가 객체인 경우만 고려함
			if ((string.IsNullOrEmpty(jsonText) == true) || (jsonText == "null")) return null;
			InfoShop info = new InfoShop();
			info.Load(jsonText);
			return info;
		}

		/// <summary>
		/// Returns null only for a null object; any other object yields a new listing filled from
		/// whatever recognized properties it holds.
		/// </summary>
		public static InfoShop Parse(JObject json)
		{
			if (json == null) return null;
			InfoShop info = new InfoShop();
			info.Load(json);
			return info;
		}

		public void Clear()
		{
			issn = 0;
			title = null;
			is_package = false;
			iisn = 0;
			is_sale = false;
			shopcat = Enum.ShopCategory.None;
			sort = 0;
			price_gold = 0;
			price_cash = 0;
			discount_gold_msg = null;
			discount_cash_msg = null;
			sale_start_time = 0;
			sale_end_time = 0;
			badgetype = Enum.ShopBadgeType.None;
			itemcnt = 0;
			discount_price_gold = 0;
			discount_price_cash = 0;
			is_discount_gold = false;
			is_discount_cash = false;
			thumbnail = null;
			thumbnail_bg = null;
			thumbnail_fontcolor = null;
			thumbnail_fontsize = 0;
			is_recommend = false;
			bonus_value = 0;
			bonus_msg = null;
		}

		#region Primary Key Value Methods

		public int GetPK1()
		{
			return issn;
		}


		#endregion //Primary Key Value Methods

		#region JSON IO Members

		/// <summary>
		/// Empty text or the literal "null" returns false quietly; any other text goes through
		/// JObject.Parse.
		/// </summary>
		public bool Load(string jsonText)
		{
			if ((string.IsNullOrEmpty(jsonText) == true) || (jsonText == "null")) return false;
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				// Invalid JSON, or JSON whose top level is not an object, is logged here and
				// leaves json null, so Load(JObject) below logs a second warning and returns
				// false.
				Debug.LogWarning(e.ToString());
			}
			return Load(json);
		}

		/// <summary>
		/// Returns true for any non-null object, even one with no recognized properties. Properties
		/// that are absent keep the instance's current values, so calling Load on an existing
		/// listing merges rather than resets.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning(ClassName + ".Load : Cannot load JObject(null)!");
				return false;
			}

			foreach (JToken jToken in json.Children())
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;


					// Matching is exact and case-sensitive, and unrecognized names are skipped.
					// The two enum cases cast the integer result directly, and the two time cases
					// use ToTimestamp instead of ToInteger.
					switch (name)
					{
						case "issn": issn = JsonClassUtil.ToInteger(value); break;
						case "title": title = JsonClassUtil.ToString(value); break;
						case "is_package": is_package = JsonClassUtil.ToBoolean(value); break;
						case "iisn": iisn = JsonClassUtil.ToInteger(value); break;
						case "is_sale": is_sale = JsonClassUtil.ToBoolean(value); break;
						case "shopcat": shopcat = (Enum.ShopCategory)JsonClassUtil.ToInteger(value); break;
						case "sort": sort = JsonClassUtil.ToInteger(value); break;
						case "price_gold": price_gold = JsonClassUtil.ToInteger(value); break;
						case "price_cash": price_cash = JsonClassUtil.ToInteger(value); break;
						case "discount_gold_msg": discount_gold_msg = JsonClassUtil.ToString(value); break;
						case "discount_cash_msg": discount_cash_msg = JsonClassUtil.ToString(value); break;
						case "sale_start_time": sale_start_time = JsonClassUtil.ToTimestamp(value); break;
						case "sale_end_time": sale_end_time = JsonClassUtil.ToTimestamp(value); break;
						case "badgetype": badgetype = (Enum.ShopBadgeType)JsonClassUtil.ToInteger(value); break;
						case "itemcnt": itemcnt = JsonClassUtil.ToInteger(value); break;
						case "discount_price_gold": discount_price_gold = JsonClassUtil.ToInteger(value); break;
						case "discount_price_cash": discount_price_cash = JsonClassUtil.ToInteger(value); break;
						case "is_discount_gold": is_discount_gold = JsonClassUtil.ToBoolean(value); break;
						case "is_discount_cash": is_discount_cash = JsonClassUtil.ToBoolean(value); break;
						case "thumbnail": thumbnail = JsonClassUtil.ToString(value); break;
						case "thumbnail_bg": thumbnail_bg = JsonClassUtil.ToString(value); break;
						case "thumbnail_fontcolor": thumbnail_fontcolor = JsonClassUtil.ToString(value); break;
						case "thumbnail_fontsize": thumbnail_fontsize = JsonClassUtil.ToInteger(value); break;
						case "is_recommend": is_recommend = JsonClassUtil.ToBoolean(value); break;
						case "bonus_value": bonus_value = JsonClassUtil.ToInteger(value); break;
						case "bonus_msg": bonus_msg = JsonClassUtil.ToString(value); break;
					}
				}
			}

			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		/// <summary>
		/// Returns null only when ToJObject returns null; the parameterless overload passes
		/// Formatting.None, which gives single-line output.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string json = null;
			JObject joSerializer = ToJObject();
			if (joSerializer != null) json = joSerializer.ToString(formatting, new JsonConverter[0]);
			return json;
		}

		/// <summary>
		/// Writes the same 26 names Load recognizes. A listing with is_sale true and a shopcat
		/// whose value is 2 comes out with "is_sale":"Y" and "shopcat":2. An exception while
		/// building returns null, which Store turns into a null string.
		/// </summary>
		public JObject ToJObject()
		{
			JObject joSerializer = null;
			try
			{
				joSerializer = new JObject();
				joSerializer.Add("issn", issn);
				joSerializer.Add("title", title);
				joSerializer.Add("is_package", is_package ? "Y" : "N");
				joSerializer.Add("iisn", iisn);
				joSerializer.Add("is_sale", is_sale ? "Y" : "N");
				joSerializer.Add("shopcat", (int)shopcat);
				joSerializer.Add("sort", sort);
				joSerializer.Add("price_gold", price_gold);
				joSerializer.Add("price_cash", price_cash);
				joSerializer.Add("discount_gold_msg", discount_gold_msg);
				joSerializer.Add("discount_cash_msg", discount_cash_msg);
				joSerializer.Add("sale_start_time", sale_start_time);
				joSerializer.Add("sale_end_time", sale_end_time);
				joSerializer.Add("badgetype", (int)badgetype);
				joSerializer.Add("itemcnt", itemcnt);
				joSerializer.Add("discount_price_gold", discount_price_gold);
				joSerializer.Add("discount_price_cash", discount_price_cash);
				joSerializer.Add("is_discount_gold", is_discount_gold ? "Y" : "N");
				joSerializer.Add("is_discount_cash", is_discount_cash ? "Y" : "N");
				joSerializer.Add("thumbnail", thumbnail);
				joSerializer.Add("thumbnail_bg", thumbnail_bg);
				joSerializer.Add("thumbnail_fontcolor", thumbnail_fontcolor);
				joSerializer.Add("thumbnail_fontsize", thumbnail_fontsize);
				joSerializer.Add("is_recommend", is_recommend ? "Y" : "N");
				joSerializer.Add("bonus_value", bonus_value);
				joSerializer.Add("bonus_msg", bonus_msg);
			}
			catch { return null; }
			return joSerializer;
		}


		#endregion //JSON IO Members

		#endregion

		#region Copy Members

		/// <summary>
		/// The is test is false for null and for other types, so both return false and leave this
		/// listing unchanged.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is Info.InfoShop) { return CopyFrom((Info.InfoShop)value); }
			return false;
		}

		/// <summary>
		/// Overwrites all 26 fields, including issn, so copying from a listing with a different key
		/// changes the key this listing reports through GetPK1.
		/// </summary>
		public bool CopyFrom(InfoShop value)
		{
			if (value == null) return false;
			{
				issn = value.issn; //상점판매상품리스트 일련번호
				title = value.title; //판매상품 제목
				is_package = value.is_package; //패키지 상품
				iisn = value.iisn; //아이템정보 일련번호
				is_sale = value.is_sale; //판매 여부
				shopcat = value.shopcat; //상점분류(gachaponwithcash,community,specialitem,levellimit,lifepackage,event,pickaxe)
				sort = value.sort; //분류 정렬
				price_gold = value.price_gold; //판매금화가격
				price_cash = value.price_cash; //판매현금가격
				discount_gold_msg = value.discount_gold_msg; //금화할인 문구
				discount_cash_msg = value.discount_cash_msg; //현금할인 문구
				sale_start_time = value.sale_start_time; //판매시작시간
				sale_end_time = value.sale_end_time; //판매종료시간
				badgetype = value.badgetype; //판매뱃지(none,new,best,sale)
				itemcnt = value.itemcnt; //아이템수량
				discount_price_gold = value.discount_price_gold; //판매금화할인가격
				discount_price_cash = value.discount_price_cash; //판매현금할인가격
				is_discount_gold = value.is_discount_gold; //금화가격 할인여부
				is_discount_cash = value.is_discount_cash; //현금가격 할인여부
				thumbnail = value.thumbnail; //썸네일부분
				thumbnail_bg = value.thumbnail_bg; //썸네일 백그라운드
				thumbnail_fontcolor = value.thumbnail_fontcolor; //글자색
				thumbnail_fontsize = value.thumbnail_fontsize; //글자크기
				is_recommend = value.is_recommend; //추천 상품
				bonus_value = value.bonus_value; //연계보상 값
				bonus_msg = value.bonus_msg; //연계보상 메시지
			}
			return true;
		}

		#endregion //Copy Members

	}
}
