/*
 * Models guild spirit donation reward bands, each a rank range and a reward count.
 * InfoGuildSpiritDonate reads and writes one band as a JSON object. InfoGuildSpiritDonateMap
 * indexes bands by rank_min, loads them from a JSON array or from a JSON object's property values,
 * and stores them as a JSON array. Failures surface as false or null return values.
 */
namespace Info
{
	using System;

	using UnityEngine;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;
	using Newtonsoft.Json.Linq;

	[Serializable]
	public class InfoGuildSpiritDonate : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuildSpiritDonate";

		/// <summary>
		/// rank_min is both the primary key (GetPK1) and the map key, so a map cannot hold two
		/// bands that share a rank_min.
		/// </summary>
		public int rank_min;
		public int rank_max;
		public int reward_gticket;

		public InfoGuildSpiritDonate()
		{
			Clear();
		}

		public InfoGuildSpiritDonate( int rank_min, int rank_max, int reward_gticket )
		{
			this.rank_min = rank_min;
			this.rank_max = rank_max;
			this.reward_gticket = reward_gticket;
		}

		public string GetClassName() { return ClassName; }

		public static int Get_rank_min( InfoGuildSpiritDonate value ) { return (value != null ? value.rank_min : 0); }
		public static int Get_rank_max( InfoGuildSpiritDonate value ) { return (value != null ? value.rank_max : 0); }
		public static int Get_reward_gticket( InfoGuildSpiritDonate value ) { return (value != null ? value.reward_gticket : 0); }

		/// <summary>
		/// Only empty text or "null" gives null. Unparseable text still returns a fresh instance
		/// with all three fields at 0, because Load's result is discarded.
		/// </summary>
		public static InfoGuildSpiritDonate Parse( string jsonText )
		{
			if ( string.IsNullOrEmpty( jsonText ) || jsonText == "null" ) { return null; }

			InfoGuildSpiritDonate info = new InfoGuildSpiritDonate();
			info.Load( jsonText );

			return info;
		}
		public static InfoGuildSpiritDonate Parse( JObject json )
		{
			if ( json == null ) { return null; }

			InfoGuildSpiritDonate info = new InfoGuildSpiritDonate();
			info.Load( json );

			return info;
		}

		public void Clear()
		{
			rank_min = 0;
			rank_max = 0;
			reward_gticket = 0;
		}

		public int GetPK1() { return rank_min; }

		/// <summary>
		/// A JSON parse exception is logged and the null object is handed on, so the JObject
		/// overload warns again and returns false.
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
		/// Only the three known names are assigned. Other properties are skipped, and fields not
		/// present keep whatever value they already had.
		/// </summary>
		public bool Load( JObject json )
		{
			if ( json == null ) // 파싱 실패
			{
				Debug.LogWarning( "InfoGuildSpiritDonate.Load : Cannot load JObject(null)!" );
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
					case "rank_min": rank_min = JsonClassUtil.ToInteger( valueNode ); break;
					case "rank_max": rank_max = JsonClassUtil.ToInteger( valueNode ); break;
					case "reward_gticket": reward_gticket = JsonClassUtil.ToInteger( valueNode ); break;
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
		/// <summary>
		/// Returns null only if building the object throws; Store then also returns null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;

			try
			{
				json = new JObject();
				json.Add( "rank_min", rank_min );
				json.Add( "rank_max", rank_max );
				json.Add( "reward_gticket", reward_gticket );
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom( object value )
		{
			if ( value is InfoGuildSpiritDonate )
			{
				return CopyFrom( value as InfoGuildSpiritDonate );
			}
			return false;
		}
		public bool CopyFrom( InfoGuildSpiritDonate value )
		{
			if ( value == null )
			{
				return false;
			}

			rank_min = value.rank_min;
			rank_max = value.rank_max;
			reward_gticket = value.reward_gticket;

			return true;
		}

	}

	public class InfoGuildSpiritDonateMap : SafeDictionary<int, InfoGuildSpiritDonate>, IJsonClassMap, IJsonClassMap<InfoGuildSpiritDonate>
	{

		public InfoGuildSpiritDonateMap()
		{
		}

		/// <summary>
		/// Loads from a top-level array or object. Other token kinds and parse failures yield
		/// false, with the exception discarded.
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
		/// Bands are keyed by rank_min. For example, bands with rank_min 1 and 4 land under keys 1
		/// and 4, and a later band with rank_min 1 replaces the first. A band without rank_min goes
		/// under 0. An exception returns false but keeps the bands already added.
		/// </summary>
		public bool Load( JArray jArray )
		{
			try
			{
				foreach ( JToken node in jArray )
				{
					var info = InfoGuildSpiritDonate.Parse( node as JObject );
					if ( info )
					{
						this[info.rank_min] = info;
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}
		public bool Load( JObject jObject )
		{
			try
			{
				foreach ( JProperty prop in jObject.Values<JProperty>() )
				{
					JToken node = prop.Value;

					var info = InfoGuildSpiritDonate.Parse( node as JObject );
					if ( info )
					{
						this[info.rank_min] = info;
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
		/// Existing keys are updated in place through the band's CopyFrom. New keys receive the
		/// source map's band object itself, so both maps share it. Bands that exist only here are
		/// left untouched.
		/// </summary>
		public bool CopyFrom( InfoGuildSpiritDonateMap map )
		{
			if ( map == null )
			{
				return false;
			}

			foreach ( InfoGuildSpiritDonate source in map.Values )
			{
				if ( source == null )
				{
					continue;
				}

				InfoGuildSpiritDonate target = this[source.rank_min];
				if ( target == null )
				{
					this[source.rank_min] = source;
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
		/// ToJArray always returns an array, so this produces text even for an empty map.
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
				// Each band is written as a JSON object element.
				jArray.Add( info.ToJObject() );
			}

			return jArray;
		}

		public override string ToString()
		{
			return string.Format( "InfoGuildSpiritDonate[{0}]", Count );
		}

		InfoGuildSpiritDonate[] IJsonClassMap<InfoGuildSpiritDonate>.ToValueArray() { return ToValueArray(); }

	}

}
