/*
 * Holds one pop-up shop item record, keyed by ipsisn, and converts it to and from JSON. The
 * default constructor clears the fields, and Parse builds an instance and then calls Load.
 * Load(string) turns text into a JObject before Load(JObject) assigns the five recognized
 * properties. ToJObject writes them back under the same names for Store, CopyFrom copies another
 * record's fields, and the static Get_ helpers read fields from a record that may be null.
 */
namespace Info
{
	using System;
	using UnityEngine;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	[Serializable]
	public class InfoPopupShopItem : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Returned by GetClassName and used as the first segment of the GetSource_badge_text
		/// label.
		/// </summary>
		public const string ClassName = "InfoPopupShopItem";

		#region FIELDS
		/// <summary>
		/// 인게임 팝업 상점 상품 아이템 인덱스
		/// Primary Key
		/// </summary>
		public int ipsisn;

		/// <summary>
		/// 인게임 팝업 상점 상품 인덱스
		/// Foreign Key - InfoPopupShopPackage.ipspsn
		/// </summary>
		public int ipspsn;

		/// <summary>
		/// 아이템 인덱스
		/// Foreign Key - InfoItem.iisn
		/// </summary>
		public int iisn;
		/// <summary>
		/// 아이템 개수
		/// </summary>
		public int iisn_cnt;

		/// <summary>
		/// 뱃지 텍스트
		/// </summary>
		public string badge_text;
		#endregion // FIELDS

		/// <summary>
		/// Starting from the cleared state means a Load that sees only some properties leaves the
		/// rest at 0 or null.
		/// </summary>
		public InfoPopupShopItem()
		{
			Clear();
		}

		/// <summary>
		/// Sets all five fields directly, so no Clear call is needed here.
		/// </summary>
		public InfoPopupShopItem(int ipsisn, int ipspsn, int iisn, int iisn_cnt, string badge_text)
		{
			this.ipsisn = ipsisn;
			this.ipspsn = ipspsn;
			this.iisn = iisn;
			this.iisn_cnt = iisn_cnt;
			this.badge_text = badge_text;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		#region GETTER
		/// <summary>
		/// A null record gives 0, the same value Clear sets, so 0 alone cannot show whether a
		/// record was missing.
		/// </summary>
		public static int Get_ipsisn(InfoPopupShopItem value)
		{
			return ((value != null) ? value.ipsisn : 0);
		}

		public static int Get_ipspsn(InfoPopupShopItem value)
		{
			return ((value != null) ? value.ipspsn : 0);
		}

		public static int Get_iisn(InfoPopupShopItem value)
		{
			return ((value != null) ? value.iisn : 0);
		}

		/// <summary>
		/// Returns the stored count unchanged, or 0 for a null record; nothing here checks its
		/// range.
		/// </summary>
		public static int Get_iisn_cnt(InfoPopupShopItem value)
		{
			return ((value != null) ? value.iisn_cnt : 0);
		}

		/// <summary>
		/// A null record gives null, the same value Clear sets.
		/// </summary>
		public static string Get_badge_text(InfoPopupShopItem value)
		{
			return ((value != null) ? value.badge_text : null);
		}

		/// <summary>
		/// For a record whose key is 7 this gives InfoPopupShopItem.badge_text.ipsisn=7, with the
		/// key read through GetPK1.
		/// </summary>
		public string GetSource_badge_text()
		{
			string source = GetClassName() + ".badge_text";
			source += ".ipsisn=" + GetPK1().ToString();
			return source;
		}
		#endregion // GETTER		

		#region STATIC METHOD
		/// <summary>
		/// Returns null only for null, empty or the literal text null; any other text yields a new
		/// instance even when Load fails, and its fields then stay cleared.
		/// </summary>
		public static InfoPopupShopItem Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			var value = new InfoPopupShopItem();
			value.Load(jsonText);
			return value;
		}

		public static InfoPopupShopItem Parse(JObject json)
		{
			if (json == null) return null;

			var value = new InfoPopupShopItem();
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
			ipsisn = 0;
			ipspsn = 0;
			iisn = 0;
			iisn_cnt = 0;
			badge_text = null;
		}

		/// <summary>
		/// Primary key accessor used by the GetSource_ label; the map reads ipsisn directly.
		/// </summary>
		public int GetPK1()
		{
			return ipsisn;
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
				UnityEngine.Debug.LogWarning("InfoPopupShopItem.Load : Cannot load JObject(null)!");
				return false;
			}

			// Properties are visited in order and unknown names are skipped; absent names leave
			// their fields unchanged, so loading into an existing record merges into it.
			for (JToken token = json.First; token != null; token = token.Next)
			{
				if (!(token is JProperty)) continue;

				var property = token as JProperty;
				var name = property.Name;
				var value = property.Value;

				switch (name)
				{
					case "ipsisn":
						ipsisn = JsonClassUtil.ToInteger(value);
						break;
					case "ipspsn":
						ipspsn = JsonClassUtil.ToInteger(value);
						break;
					case "iisn":
						iisn = JsonClassUtil.ToInteger(value);
						break;
					case "iisn_cnt":
						iisn_cnt = JsonClassUtil.ToInteger(value);
						break;
					case "badge_text":
						badge_text = JsonClassUtil.ToString(value);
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
		/// Writes all five fields, a null badge_text included, under the names Load reads; any
		/// exception while building returns null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jo = null;
			try
			{
				jo = new JObject();
				jo.Add("ipsisn", ipsisn);
				jo.Add("ipspsn", ipspsn);
				jo.Add("iisn", iisn);
				jo.Add("iisn_cnt", iisn_cnt);
				jo.Add("badge_text", badge_text);
			}
			catch {			
				return null;
			}
			return jo;
		}

		/// <summary>
		/// Copies only from an InfoPopupShopItem; any other type, or null, returns false and
		/// changes nothing.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoPopupShopItem)
			{
				return CopyFrom((InfoPopupShopItem) value);
			}
			return false;
		}

		/// <summary>
		/// Overwrites all five fields; a null source returns false and leaves this record as it
		/// was.
		/// </summary>
		public bool CopyFrom(InfoPopupShopItem value)
		{
			if (value == null) return false;

			ipsisn = value.ipsisn;
			ipspsn = value.ipspsn;
			iisn = value.iisn;
			iisn_cnt = value.iisn_cnt;
			badge_text = value.badge_text;
			return true;
		}
		#endregion // STORE & LOAD
	}
}
