/*
 * Holds one pop-up shop charge record, keyed by ipscsn, and moves it between JSON and fields.
 * Parse creates an instance, whose default constructor clears every field, and then calls Load.
 * Load(string) turns text into a JObject and passes it to Load(JObject), which assigns only the
 * properties it recognizes. ToJObject writes all eight fields back under the same names, and Store
 * serializes that object. The static Get_ helpers read a field from a record that may be null, and
 * the GetSource_ methods build a per-record label from the class name, the field name and the
 * primary key.
 */
namespace Info
{
	using System;
	using UnityEngine;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	[Serializable]
	public class InfoPopupShopCharge : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Returned by GetClassName and used as the first segment of every GetSource_ label.
		/// </summary>
		public const string ClassName = "InfoPopupShopCharge";

		#region FIELDS
		/// <summary>
		/// 인게임 팝업 상점 결제 상품 인덱스
		/// Primary Key
		/// </summary>
		public int ipscsn;

		/// <summary>
		/// 애플리케이션 스토어 이용 현금 상품 결제 ID
		/// </summary>
		public string product_id;
		/// <summary>
		/// 제목
		/// </summary>
		public string title;
		/// <summary>
		/// Read through JsonClassUtil.ToString like the other text fields; Clear and the null-safe
		/// getter both give null for it.
		/// </summary>
		public string os;
		/// <summary>
		/// The four price fields are floats read with JsonClassUtil.ToFloat; Clear and their static
		/// getters both use 0.
		/// </summary>
		public float price_kr;
		public float price_us;
		public float price_jp;
		public float price_euro;
		#endregion // FIELDS

		/// <summary>
		/// Starting from the cleared state means a Load that sees only some properties leaves the
		/// rest at 0 or null.
		/// </summary>
		public InfoPopupShopCharge()
		{
			Clear();
		}

		/// <summary>
		/// Sets all eight fields directly, so no Clear call is needed here.
		/// </summary>
		public InfoPopupShopCharge(int ipscsn, string product_id, string title, string os, float price_kr, float price_us, float price_jp, float price_euro)
		{
			this.ipscsn = ipscsn;
			this.product_id = product_id;
			this.title = title;
			this.os = os;
			this.price_kr = price_kr;
			this.price_us = price_us;
			this.price_jp = price_jp;
			this.price_euro = price_euro;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		#region GETTER
		/// <summary>
		/// A null record gives 0, the same value Clear sets, so this value alone cannot tell a
		/// missing record from a cleared one.
		/// </summary>
		public static int Get_ipscsn(InfoPopupShopCharge value)
		{
			return ((value != null) ? value.ipscsn : 0);
		}

		public static string Get_product_id(InfoPopupShopCharge value)
		{
			return ((value != null) ? value.product_id : null);
		}

		/// <summary>
		/// For a record whose key is 12 this gives InfoPopupShopCharge.product_id.ipscsn=12; the
		/// key comes from GetPK1, so the label follows any change to ipscsn.
		/// </summary>
		public string GetSource_product_id()
		{
			string source = GetClassName() + ".product_id";
			source += ".ipscsn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_title(InfoPopupShopCharge value)
		{
			return ((value != null) ? value.title : null);
		}

		/// <summary>
		/// Same label scheme as GetSource_product_id, with title as the field segment.
		/// </summary>
		public string GetSource_title()
		{
			string source = GetClassName() + ".title";
			source += ".ipscsn=" + GetPK1().ToString();
			return source;
		}

		public static string Get_os(InfoPopupShopCharge value)
		{
			return ((value != null) ? value.os : null);
		}

		public string GetSource_os()
		{
			string source = GetClassName() + ".os";
			source += ".ipscsn=" + GetPK1().ToString();
			return source;
		}

		/// <summary>
		/// Each price getter returns 0 for a null record, matching the cleared value.
		/// </summary>
		public static float Get_price_kr(InfoPopupShopCharge value)
		{
			return ((value != null) ? value.price_kr : 0);
		}

		public static float Get_price_us(InfoPopupShopCharge value)
		{
			return ((value != null) ? value.price_us : 0);
		}

		public static float Get_price_jp(InfoPopupShopCharge value)
		{
			return ((value != null) ? value.price_jp : 0);
		}

		public static float Get_price_euro(InfoPopupShopCharge value)
		{
			return ((value != null) ? value.price_euro : 0);
		}
		#endregion // GETTER		

		#region STATIC METHOD
		/// <summary>
		/// Returns null only for null, empty or the literal text null; any other text yields a new
		/// instance even when Load fails, and its fields then stay at the cleared defaults.
		/// </summary>
		public static InfoPopupShopCharge Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			var value = new InfoPopupShopCharge();
			value.Load(jsonText);
			return value;
		}

		public static InfoPopupShopCharge Parse(JObject json)
		{
			if (json == null) return null;

			var value = new InfoPopupShopCharge();
			value.Load(json);
			return value;
		}
		#endregion // STATIC METHOD

		#region STORE & LOAD
		/// <summary>
		/// Load never calls this, so call it first when a reload must drop values that the new JSON
		/// does not mention.
		/// </summary>
		public void Clear()
		{
			ipscsn = 0;
			product_id = null;
			title = null;
			os = null;
			price_kr = 0;
			price_us = 0;
			price_jp = 0;
			price_euro = 0;
		}

		/// <summary>
		/// Primary key accessor used by the GetSource_ labels; the map reads ipscsn directly
		/// instead.
		/// </summary>
		public int GetPK1()
		{
			return ipscsn;
		}

		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;

			JObject json = null;
			try
			{
				// A JSON array or bare value also fails here, because JObject.Parse accepts only
				// an object.
				json = JObject.Parse(jsonText);
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogWarning(e.ToString());
			}

			// After a parse failure json is still null, so this call logs a second warning and
			// returns false.
			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("InfoPopupShopCharge.Load : Cannot load JObject(null)!");
				return false;
			}

			// Properties are visited in order and unknown names are skipped; fields whose names
			// are absent keep their current values, so loading into an existing record merges
			// rather than replaces, and a repeated name ends with its last value.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (!(token is JProperty)) continue;

				var property = token as JProperty;
				var name = property.Name;
				var value = property.Value;

				switch (name)
				{
					case "ipscsn":
						ipscsn = JsonClassUtil.ToInteger(value);
						break;
					case "product_id":
						product_id = JsonClassUtil.ToString(value);
						break;
					case "title":
						title = JsonClassUtil.ToString(value);
						break;
					case "os":
						os = JsonClassUtil.ToString(value);
						break;
					case "price_kr":
						price_kr = JsonClassUtil.ToFloat(value);
						break;
					case "price_us":
						price_us = JsonClassUtil.ToFloat(value);
						break;
					case "price_jp":
						price_jp = JsonClassUtil.ToFloat(value);
						break;
					case "price_euro":
						price_euro = JsonClassUtil.ToFloat(value);
						break;
				}
			}
			// True for any non-null object, even one with no recognized property.
			return true;
		}

		public string Store()
		{
			return Store(Formatting.None);
		}

		/// <summary>
		/// Gives null when ToJObject fails, instead of throwing.
		/// </summary>
		public string Store(Formatting formatting)
		{
			string source = null;

			var jo = ToJObject();
			if (jo != null)
			{
				source = jo.ToString(formatting);
			}

			return source;
		}

		/// <summary>
		/// Writes every field, nulls included, under the names Load reads; any exception while
		/// building returns null rather than a partial object.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jo = null;
			try
			{
				jo = new JObject();
				jo.Add("ipscsn", ipscsn);
				jo.Add("product_id", product_id);
				jo.Add("title", title);
				jo.Add("os", os);
				jo.Add("price_kr", price_kr);
				jo.Add("price_us", price_us);
				jo.Add("price_jp", price_jp);
				jo.Add("price_euro", price_euro);
			}
			catch {			
				return null;
			}
			return jo;
		}

		/// <summary>
		/// Copies only from an InfoPopupShopCharge; any other type, or null, returns false and
		/// changes nothing.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoPopupShopCharge)
			{
				return CopyFrom((InfoPopupShopCharge) value);
			}
			return false;
		}

		/// <summary>
		/// Overwrites all eight fields; a null source returns false and leaves this record as it
		/// was.
		/// </summary>
		public bool CopyFrom(InfoPopupShopCharge value)
		{
			if (value == null) return false;

			ipscsn = value.ipscsn;
			product_id = value.product_id;
			title = value.title;
			os = value.os;
			price_kr = value.price_kr;
			price_us = value.price_us;
			price_jp = value.price_jp;
			price_euro = value.price_euro;
			return true;
		}
		#endregion // STORE & LOAD
	}
}
