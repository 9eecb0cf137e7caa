/*
 * Holds one pop-up shop package record, keyed by ipspsn, and converts it to and from JSON. It
 * points to its shop through ipssn and to one charge record per platform through ipscsn_ios and
 * ipscsn_android. The default constructor clears the fields, and Parse builds an instance and then
 * calls Load. Load(string) turns text into a JObject before Load(JObject) assigns the five
 * recognized properties. ToJObject writes them back under the same names for Store, CopyFrom
 * copies another record's fields, and the static Get_ helpers read fields from a record that may
 * be null.
 */
namespace Info
{
	using System;
	using UnityEngine;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Linq;

	[Serializable]
	public class InfoPopupShopPackage : NullCheck, IJsonClass, IJsonClassMapValue
	{
		/// <summary>
		/// Returned by GetClassName and used as the first segment of the GetSource_title label.
		/// </summary>
		public const string ClassName = "InfoPopupShopPackage";

		#region FIELDS
		/// <summary>
		/// 인게임 팝업 상점 상품 인덱스
		/// Primary Key
		/// </summary>
		public int ipspsn;

		/// <summary>
		/// 인게임 팝업 상점 인덱스
		/// Foreign Key - InfoPopupShop.ipssn
		/// </summary>
		public int ipssn;

		/// <summary>
		/// 제목
		/// </summary>
		public string title;

		/// <summary>
		/// 결제 상품 IOS 인덱스
		/// Foreign Key - InfoPopupShopCharge.ipscsn
		/// </summary>
		public int ipscsn_ios;
		/// <summary>
		/// 결제 상품 Android 인덱스
		/// Foreign Key - InfoPopupShopCharge.ipscsn
		/// </summary>
		public int ipscsn_android;
		#endregion // FIELDS

		/// <summary>
		/// Starting from the cleared state means a Load that sees only some properties leaves the
		/// rest at 0 or null.
		/// </summary>
		public InfoPopupShopPackage()
		{
			Clear();
		}

		/// <summary>
		/// Sets all five fields directly, so no Clear call is needed here.
		/// </summary>
		public InfoPopupShopPackage(int ipspsn, int ipssn, string title, int ipscsn_ios, int ipscsn_android)
		{
			this.ipspsn = ipspsn;
			this.ipssn = ipssn;
			this.title = title;
			this.ipscsn_ios = ipscsn_ios;
			this.ipscsn_android = ipscsn_android;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		#region GETTER
		/// <summary>
		/// A null record gives 0, the same value Clear sets.
		/// </summary>
		public static int Get_ipspsn(InfoPopupShopPackage value)
		{
			return ((value != null) ? value.ipspsn : 0);
		}

		/// <summary>
		/// Returns 0 for a null record, which is also the cleared shop key.
		/// </summary>
		public static int Get_ipssn(InfoPopupShopPackage value)
		{
			return ((value != null) ? value.ipssn : 0);
		}

		public static string Get_title(InfoPopupShopPackage value)
		{
			return ((value != null) ? value.title : null);
		}

		/// <summary>
		/// For a record whose key is 30 this gives InfoPopupShopPackage.title.ipspsn=30, with the
		/// key read through GetPK1.
		/// </summary>
		public string GetSource_title()
		{
			string source = GetClassName() + ".title";
			source += ".ipspsn=" + GetPK1().ToString();
			return source;
		}

		/// <summary>
		/// Returns 0 for a null record; 0 is also the cleared value, so it cannot by itself mark a
		/// missing link.
		/// </summary>
		public static int Get_ipscsn_ios(InfoPopupShopPackage value)
		{
			return ((value != null) ? value.ipscsn_ios : 0);
		}

		/// <summary>
		/// Same null rule as the iOS getter, reading the Android charge key instead.
		/// </summary>
		public static int Get_ipscsn_android(InfoPopupShopPackage value)
		{
			return ((value != null) ? value.ipscsn_android : 0);
		}
		#endregion // GETTER		

		#region STATIC METHOD
		/// <summary>
		/// Returns null only for null, empty or the literal text null; any other text yields a new
		/// instance even when Load fails, and its fields then stay cleared.
		/// </summary>
		public static InfoPopupShopPackage Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;

			var value = new InfoPopupShopPackage();
			value.Load(jsonText);
			return value;
		}

		public static InfoPopupShopPackage Parse(JObject json)
		{
			if (json == null) return null;

			var value = new InfoPopupShopPackage();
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
			ipspsn = 0;
			ipssn = 0;
			title = null;
			ipscsn_ios = 0;
			ipscsn_android = 0;
		}

		/// <summary>
		/// Primary key accessor used by the GetSource_ label; the map reads ipspsn directly.
		/// </summary>
		public int GetPK1()
		{
			return ipspsn;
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
				UnityEngine.Debug.LogWarning("InfoPopupShopPackage.Load : Cannot load JObject(null)!");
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
					case "ipspsn":
						ipspsn = JsonClassUtil.ToInteger(value);
						break;
					case "ipssn":
						ipssn = JsonClassUtil.ToInteger(value);
						break;
					case "title":
						title = JsonClassUtil.ToString(value);
						break;
					case "ipscsn_ios":
						ipscsn_ios = JsonClassUtil.ToInteger(value);
						break;
					case "ipscsn_android":
						ipscsn_android = JsonClassUtil.ToInteger(value);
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
		/// Writes all five fields, a null title included, under the names Load reads; any exception
		/// while building returns null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject jo = null;
			try
			{
				jo = new JObject();
				jo.Add("ipspsn", ipspsn);
				jo.Add("ipssn", ipssn);
				jo.Add("title", title);
				jo.Add("ipscsn_ios", ipscsn_ios);
				jo.Add("ipscsn_android", ipscsn_android);
			}
			catch {			
				return null;
			}
			return jo;
		}

		/// <summary>
		/// Copies only from an InfoPopupShopPackage; any other type, or null, returns false and
		/// changes nothing.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is InfoPopupShopPackage)
			{
				return CopyFrom((InfoPopupShopPackage) value);
			}
			return false;
		}

		/// <summary>
		/// Overwrites all five fields; a null source returns false and leaves this record as it
		/// was.
		/// </summary>
		public bool CopyFrom(InfoPopupShopPackage value)
		{
			if (value == null) return false;

			ipspsn = value.ipspsn;
			ipssn = value.ipssn;
			title = value.title;
			ipscsn_ios = value.ipscsn_ios;
			ipscsn_android = value.ipscsn_android;
			return true;
		}
		#endregion // STORE & LOAD
	}
}
