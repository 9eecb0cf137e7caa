/*
 * Describes guild shop items: a key, a title, an item number, an unlock step, a sale flag kept as
 * text and a guild-gold price. InfoGuildShop parses and writes one JSON object. InfoGuildShopMap
 * collects the items by igssn from a JSON array or from a JSON object's property values, and
 * writes them back as an array of objects. Load, Parse and CopyFrom report problems as false or
 * null results.
 */
namespace Info
{
	using System;

	using UnityEngine;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;
	using Newtonsoft.Json.Linq;

	[Serializable]
	public class InfoGuildShop : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuildShop";

		public int igssn;
		public string title;
		public int iisn;
		public int unlock_guardian_step;
		/// <summary>
		/// Kept as text. Load reads it with the string converter and ToJObject writes it back as a
		/// string, so nothing here interprets it as a boolean.
		/// </summary>
		public string is_sale;
		public int price_guildgold;

		public InfoGuildShop()
		{
			Clear();
		}

		public InfoGuildShop( int igssn, string title, int iisn, int unlock_guardian_step, string is_sale, int price_guildgold )
		{
			this.igssn = igssn;
			this.title = title;
			this.iisn = iisn;
			this.unlock_guardian_step = unlock_guardian_step;
			this.is_sale = is_sale;
			this.price_guildgold = price_guildgold;
		}

		public string GetClassName() { return ClassName; }

		public static int Get_igssn( InfoGuildShop value ) { return (value != null ? value.igssn : 0); }
		public static string Get_title( InfoGuildShop value ) { return (value != null ? value.title : null); }
		/// <summary>
		/// Joins the class name, the field name and the key; with igssn 12 the result is
		/// "InfoGuildShop.title.igssn=12".
		/// </summary>
		public string GetSource_title()
		{
			string source = GetClassName() + ".title";
			source += ".igssn=" + GetPK1();
			return source;
		}
		public static int Get_iisn( InfoGuildShop value ) { return (value != null ? value.iisn : 0); }
		public static int Get_unlock_guardian_step( InfoGuildShop value ) { return (value != null ? value.unlock_guardian_step : 0); }
		public static string Get_is_sale( InfoGuildShop value ) { return (value != null ? value.is_sale : null); }
		/// <summary>
		/// Same pattern for the sale field, giving for example "InfoGuildShop.is_sale.igssn=12".
		/// </summary>
		public string GetSource_is_sale()
		{
			string source = GetClassName() + ".is_sale";
			source += ".igssn=" + GetPK1();
			return source;
		}
		public static int Get_price_guildgold( InfoGuildShop value ) { return (value != null ? value.price_guildgold : 0); }

		/// <summary>
		/// Null comes back only for empty text or "null". If the JSON is malformed, the cleared
		/// instance is still returned, since Load's result is ignored.
		/// </summary>
		public static InfoGuildShop Parse( string jsonText )
		{
			if ( string.IsNullOrEmpty( jsonText ) || jsonText == "null" ) { return null; }

			InfoGuildShop info = new InfoGuildShop();
			info.Load( jsonText );

			return info;
		}
		public static InfoGuildShop Parse( JObject json )
		{
			if ( json == null ) { return null; }

			InfoGuildShop info = new InfoGuildShop();
			info.Load( json );

			return info;
		}

		public void Clear()
		{
			igssn = 0;
			title = null;
			iisn = 0;
			unlock_guardian_step = 0;
			is_sale = null;
			price_guildgold = 0;
		}

		public int GetPK1() { return igssn; }

		/// <summary>
		/// On a parse exception the warning is logged and a null object is passed on, which makes
		/// the next overload log again and return false.
		/// </summary>
		public bool Load( string jsonText )
		{
			if ( string.IsNullOrEmpty( jsonText ) || jsonText == "null" ) { return false; }

			JObject json = null;
			try
			{
				json = JObject.Parse( jsonText );
			}
			catch ( Exception e )
			{
				Debug.LogWarning( e.ToString() );
			}

			return Load( json );
		}
		/// <summary>
		/// Properties are matched by exact name, and unknown names fall through the switch. Fields
		/// missing from the JSON are not reset, so loading into a used instance mixes old and new
		/// values.
		/// </summary>
		public bool Load( JObject json )
		{
			if ( json == null ) // 파싱 실패
			{
				Debug.LogWarning( "InfoGuildShop.Load : Cannot load JObject(null)!" );
				return false;
			}

			// 클래스 멤버변수 셋업
			JToken node = json.First;
			while ( node != null )
			{
				JProperty prop = node as JProperty;
				if ( prop != null )
				{
					string name = prop.Name;
					JToken valueNode = prop.Value;

					switch ( name )
					{
					case "igssn": igssn = JsonClassUtil.ToInteger( valueNode ); break;
					case "title": title = JsonClassUtil.ToString( valueNode ); break;
					case "iisn": iisn = JsonClassUtil.ToInteger( valueNode ); break;
					case "unlock_guardian_step": unlock_guardian_step = JsonClassUtil.ToInteger( valueNode ); break;
					case "is_sale": is_sale = JsonClassUtil.ToString( valueNode ); break;
					case "price_guildgold": price_guildgold = JsonClassUtil.ToInteger( valueNode ); break;
					}
				}
				node = node.Next;
			}

			return true;
		}

		public string Store()
		{
			return Store( Formatting.None );
		}
		public string Store( Formatting formatting )
		{
			string text = null;

			JObject json = ToJObject();
			if ( json != null )
			{
				text = json.ToString( formatting );
			}

			return text;
		}
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();
				json.Add( "igssn", igssn );
				json.Add( "title", title );
				json.Add( "iisn", iisn );
				json.Add( "unlock_guardian_step", unlock_guardian_step );
				json.Add( "is_sale", is_sale );
				json.Add( "price_guildgold", price_guildgold );
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom( object value )
		{
			if ( value is InfoGuildShop )
			{
				return CopyFrom( value as InfoGuildShop );
			}
			return false;
		}
		/// <summary>
		/// All six fields are overwritten, igssn included, so the target takes the source's key.
		/// </summary>
		public bool CopyFrom( InfoGuildShop value )
		{
			if ( value == null )
			{
				return false;
			}

			igssn = value.igssn;
			title = value.title;
			iisn = value.iisn;
			unlock_guardian_step = value.unlock_guardian_step;
			is_sale = value.is_sale;
			price_guildgold = value.price_guildgold;

			return true;
		}

	}

	public class InfoGuildShopMap : SafeDictionary<int, InfoGuildShop>, IJsonClassMap, IJsonClassMap<InfoGuildShop>
	{

		public InfoGuildShopMap()
		{
		}

		/// <summary>
		/// Only an array or an object at the top level is loaded. Parse errors are swallowed, and
		/// the result is false for them and for any other token kind.
		/// </summary>
		public bool Load( string jsonText )
		{
			if ( string.IsNullOrEmpty( jsonText ) || jsonText == "null" ) { return false; }
			
			try
			{
				JToken json = JToken.Parse( jsonText );
				if ( json is JArray )
				{
					return Load( json as JArray );
				}
				else if ( json is JObject )
				{
					return Load( json as JObject );
				}
			}
			catch
			{
			}

			return false;
		}
		/// <summary>
		/// Items are keyed by their own igssn, so duplicates keep the last element, and an item
		/// without igssn is stored under 0. An element that is not a JSON object becomes null
		/// through the as-cast, and Parse returns null for it. An exception part way through
		/// returns false and leaves earlier items in the map.
		/// </summary>
		public bool Load( JArray jArray )
		{
			try
			{
				foreach ( JToken node in jArray )
				{
					var info = InfoGuildShop.Parse( node as JObject );
					if ( info )
					{
						this[info.igssn] = info;
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Property names of the outer object are ignored as keys; the igssn inside each value
		/// decides where the item goes.
		/// </summary>
		public bool Load( JObject jObject )
		{
			try
			{
				foreach ( JProperty prop in jObject.Values<JProperty>() )
				{
					JToken node = prop.Value;

					var info = InfoGuildShop.Parse( node as JObject );
					if ( info )
					{
						this[info.igssn] = info;
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// For a key already present, the stored item is updated in place through
		/// InfoGuildShop.CopyFrom. An unseen key gets the source map's instance itself, not a copy.
		/// Items absent from the source are kept. The result is true whenever map is not null.
		/// </summary>
		public bool CopyFrom( InfoGuildShopMap map )
		{
			if ( map == null )
			{
				return false;
			}

			foreach ( InfoGuildShop source in map.Values )
			{
				if ( source == null )
				{
					continue;
				}

				InfoGuildShop target = this[source.igssn];
				if ( target == null )
				{
					this[source.igssn] = source;
				}
				else
				{
					target.CopyFrom( source );
				}
			}

			return true;
		}

		public string Store()
		{
			return Store( Formatting.None );
		}
		/// <summary>
		/// ToJArray never returns null, so an empty map produces "[]".
		/// </summary>
		public string Store( Formatting formatting )
		{
			string text = null;

			JArray jArray = ToJArray();
			if ( jArray != null )
			{
				text = jArray.ToString( formatting );
			}

			return text;
		}
		public JArray ToJArray()
		{
			var jArray = new JArray();

			foreach ( var info in ToValueArray() )
			{
				// Elements are nested JSON objects of each item, the form Load reads back.
				jArray.Add( info.ToJObject() );
			}

			return jArray;
		}

		public override string ToString()
		{
			return string.Format( "InfoGuildShop[{0}]", Count );
		}

		InfoGuildShop[] IJsonClassMap<InfoGuildShop>.ToValueArray() { return ToValueArray(); }

	}

}
