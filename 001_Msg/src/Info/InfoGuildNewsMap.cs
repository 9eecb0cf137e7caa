/*
 * Holds guild news records, each an integer key and a message, and converts them to and from JSON
 * with Newtonsoft.Json. InfoGuildNews reads one JSON object property by property and writes itself
 * back as a JSON object. InfoGuildNewsMap keys those records by ignsn, loads them from a JSON
 * array or from a JSON object's property values, and stores them as an array. Failures come back
 * as null or false results, and the string loaders catch parse exceptions.
 */
namespace Info
{
	using System;

	using UnityEngine;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;
	using Newtonsoft.Json.Linq;

	[Serializable]
	public class InfoGuildNews : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoGuildNews";

		public int ignsn;
		public string msg;

		public InfoGuildNews()
		{
			Clear();
		}

		public InfoGuildNews( int ignsn, string msg )
		{
			this.ignsn = ignsn;
			this.msg = msg;
		}

		public string GetClassName() { return ClassName; }

		public static int Get_ignsn( InfoGuildNews value ) { return (value != null ? value.ignsn : 0); }
		public static string Get_msg( InfoGuildNews value ) { return (value != null ? value.msg : null); }
		/// <summary>
		/// Builds a label from the class name, the field name and the primary key; for ignsn 7 it
		/// returns "InfoGuildNews.msg.ignsn=7".
		/// </summary>
		public string GetSource_msg()
		{
			string source = GetClassName() + ".msg";
			source += ".ignsn=" + GetPK1();
			return source;
		}

		/// <summary>
		/// Returns null only for empty text or the literal "null". Malformed JSON still yields a
		/// new instance left at its cleared defaults (ignsn 0, msg null), because Load's false
		/// result is not checked here.
		/// </summary>
		public static InfoGuildNews Parse( string jsonText )
		{
			if ( string.IsNullOrEmpty( jsonText ) || jsonText == "null" ) { return null; }

			InfoGuildNews info = new InfoGuildNews();
			info.Load( jsonText );

			return info;
		}
		public static InfoGuildNews Parse( JObject json )
		{
			if ( json == null ) { return null; }

			InfoGuildNews info = new InfoGuildNews();
			info.Load( json );

			return info;
		}

		public void Clear()
		{
			ignsn = 0;
			msg = null;
		}

		public int GetPK1() { return ignsn; }

		/// <summary>
		/// A parse exception is logged and leaves json null, so the overload below logs a second
		/// warning and returns false.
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
		/// Assigns only the recognized names and ignores unknown ones. Clear is not called here, so
		/// a field absent from the JSON keeps its current value.
		/// </summary>
		public bool Load( JObject json )
		{
			if ( json == null ) // 파싱 실패
			{
				Debug.LogWarning( "InfoGuildNews.Load : Cannot load JObject(null)!" );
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
					case "ignsn": ignsn = JsonClassUtil.ToInteger( valueNode ); break;
					case "msg": msg = JsonClassUtil.ToString( valueNode ); break;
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
				json.Add( "ignsn", ignsn );
				json.Add( "msg", msg );
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom( object value )
		{
			if ( value is InfoGuildNews )
			{
				return CopyFrom( value as InfoGuildNews );
			}
			return false;
		}
		public bool CopyFrom( InfoGuildNews value )
		{
			if ( value == null )
			{
				return false;
			}

			ignsn = value.ignsn;
			msg = value.msg;

			return true;
		}

	}

	public class InfoGuildNewsMap : SafeDictionary<int, InfoGuildNews>, IJsonClassMap, IJsonClassMap<InfoGuildNews>
	{

		public InfoGuildNewsMap()
		{
		}

		/// <summary>
		/// Accepts a top-level JSON array or object. Any other token kind, or text that fails to
		/// parse, returns false and the exception is swallowed.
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
		/// Each record is keyed by its own ignsn, so a later element with the same ignsn replaces
		/// an earlier one, and an element without ignsn lands under key 0. Non-object elements
		/// become null through the as-cast, and Parse returns null for them. After an exception,
		/// entries already added stay in the map.
		/// </summary>
		public bool Load( JArray jArray )
		{
			try
			{
				foreach ( JToken node in jArray )
				{
					var info = InfoGuildNews.Parse( node as JObject );
					if ( info )
					{
						this[info.ignsn] = info;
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

					var info = InfoGuildNews.Parse( node as JObject );
					if ( info )
					{
						this[info.ignsn] = info;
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
		/// Merges rather than replaces. Keys already present are updated in place, so existing
		/// references see the new values. New keys store the source map's own instance, which both
		/// maps then share. Entries found only in this map stay, and an empty source still returns
		/// true.
		/// </summary>
		public bool CopyFrom( InfoGuildNewsMap map )
		{
			if ( map == null )
			{
				return false;
			}

			foreach ( InfoGuildNews source in map.Values )
			{
				if ( source == null )
				{
					continue;
				}

				InfoGuildNews target = this[source.ignsn];
				if ( target == null )
				{
					this[source.ignsn] = source;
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
				// Each element is added as a nested JSON object holding the record.
				jArray.Add( info.ToJObject() );
			}

			return jArray;
		}

		public override string ToString()
		{
			return string.Format( "InfoGuildNews[{0}]", Count );
		}

		InfoGuildNews[] IJsonClassMap<InfoGuildNews>.ToValueArray() { return ToValueArray(); }

	}

}
