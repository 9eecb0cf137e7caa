/*
 * Holds one charge record of four integers and converts it to and from JSON with Newtonsoft. Parse
 * and Load read named properties into the fields. ToJObject and Store write the same four names
 * back, so Store output fed to Parse restores the values. InfoChargeDKeyMap files these records
 * under icdsn.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;



namespace Info
{
	[Serializable]
	public class InfoChargeDKey : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoChargeDKey";


		// field
		public int icdsn;
		
		public int buy_d_key;
		
		public int imsn;
		
		public int price;


		/// <summary>
		/// Starts every field at zero through Clear. Parse relies on this, so properties missing
		/// from the JSON read as 0.
		/// </summary>
		public InfoChargeDKey()
		{
			Clear();
		}

		public InfoChargeDKey(int icdsn, int buy_d_key, int imsn, int price)
		{
			this.icdsn = icdsn;
			this.buy_d_key = buy_d_key;
			this.imsn = imsn;
			this.price = price;
		}


		public string GetClassName()
		{
			return ClassName;
		}


		/// <summary>
		/// Each static getter accepts a null record and returns 0 instead of throwing.
		/// </summary>
		public static int Get_icdsn(InfoChargeDKey value)
		{
			return (value != null ? value.icdsn : 0);
		}
		


		public static int Get_buy_d_key(InfoChargeDKey value)
		{
			return (value != null ? value.buy_d_key : 0);
		}
		


		public static int Get_imsn(InfoChargeDKey value)
		{
			return (value != null ? value.imsn : 0);
		}
		


		public static int Get_price(InfoChargeDKey value)
		{
			return (value != null ? value.price : 0);
		}
		



		/// <summary>
		/// Load's result is ignored here. Malformed text such as "{" is logged and Load returns
		/// false, yet the caller still gets a new record with all fields 0 rather than null.
		/// </summary>
		public static InfoChargeDKey Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return null;
			}
			
			InfoChargeDKey item = new InfoChargeDKey();
			item.Load(jsonText);
			return item;
		}


		public static InfoChargeDKey Parse(JObject json)
		{
			if (json == null)
			{
				return null;
			}
			
			InfoChargeDKey item = new InfoChargeDKey();
			item.Load(json);
			return item;
		}
		

		public void Clear()
		{
			icdsn = 0;
			
			buy_d_key = 0;
			
			imsn = 0;
			
			price = 0;
		}


		public int GetPK1() { return icdsn; }		// InfoChargeDKeyMap 사용.




		/// <summary>
		/// A parse failure is only logged. json stays null, so the Load(JObject) call below logs a
		/// second warning and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
			{
				return false;
			}
			
			JObject json = null;
			try
			{
				json = JObject.Parse(jsonText);
			}
			catch(Exception e)
			{
				Debug.LogWarning(e.ToString());
			}

			return Load(json);
		}


		/// <summary>
		/// A field whose property is absent keeps its current value, so Load on a used record
		/// merges rather than resets; call Clear first for a fresh load. Unrecognised property
		/// names are skipped.
		/// </summary>
		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("InfoChargeDKey.Load : Cannot load JObject(null)!");
				return false;
			}

			for (JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is JProperty)
				{
					JProperty jProperty = jToken as JProperty;
					string name = jProperty.Name;
					JToken value = jProperty.Value;


					switch (name)
					{
					case "icdsn":
						icdsn = JsonClassUtil.ToInteger(value);
						break;
						
					case "buy_d_key":
						buy_d_key = JsonClassUtil.ToInteger(value);
						break;
						
					case "imsn":
						imsn = JsonClassUtil.ToInteger(value);
						break;
						
					case "price":
						price = JsonClassUtil.ToInteger(value);
						break;
					}
				}
			}


			return true;
		}


		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string storeString = null;
			JObject jObject = ToJObject();
			if (jObject != null)
			{
				storeString = jObject.ToString(formatting);
			}
			return storeString;
		}

		public JObject ToJObject()
		{
			JObject json = null;
			try
			{
				json = new JObject();


				json.Add("icdsn", icdsn);
				
				json.Add("buy_d_key", buy_d_key);
				
				json.Add("imsn", imsn);
				
				json.Add("price", price);

			}
			catch
			{
				return null;
			}

			return json;
		}
		
		public bool CopyFrom(object value)
		{
			if (value is InfoChargeDKey)
			{
				return CopyFrom((InfoChargeDKey)value);
			}

			return false;
		}
		
		/// <summary>
		/// Copies all four fields. Returns false and changes nothing when value is null; the object
		/// overload also returns false for any other type.
		/// </summary>
		public bool CopyFrom(InfoChargeDKey value)
		{
			if (value == null)
			{
				return false;
			}
			
			icdsn = value.icdsn;
			
			buy_d_key = value.buy_d_key;
			
			imsn = value.imsn;
			
			price = value.price;
			

			return true;
		}


	}
}
