/*
 * Represents HTTPS request records that hold a single string, and converts them to and from JSON.
 * InfoHTTPSRequest reads and writes one JSON object. InfoHTTPSRequestMap uses the request string
 * itself as the dictionary key, loads records from a JSON array or from a JSON object's property
 * values, and writes them out as an array. Errors are reported through false or null returns.
 */
namespace Info
{
	using System;

	using UnityEngine;

	using Newtonsoft.Json;
	using Newtonsoft.Json.Converters;
	using Newtonsoft.Json.Linq;

	[Serializable]
	public class InfoHTTPSRequest : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoHTTPSRequest";

		public string request;

		public InfoHTTPSRequest()
		{
			Clear();
		}

		public InfoHTTPSRequest( string request )
		{
			this.request = request;
		}

		public string GetClassName() { return ClassName; }

		public static string Get_request( InfoHTTPSRequest value ) { return (value != null ? value.request : null); }
		/// <summary>
		/// The key and the field are the same value; for request "ping" this returns
		/// "InfoHTTPSRequest.request.request=ping".
		/// </summary>
		public string GetSource_request()
		{
			string source = GetClassName() + ".request";
			source += ".request=" + GetPK1();
			return source;
		}

		/// <summary>
		/// Returns null only for empty text or "null". Malformed JSON still gives an instance whose
		/// request is null, because Load's result is not checked.
		/// </summary>
		public static InfoHTTPSRequest Parse( string jsonText )
		{
			if ( string.IsNullOrEmpty( jsonText ) || jsonText == "null" ) { return null; }

			InfoHTTPSRequest info = new InfoHTTPSRequest();
			info.Load( jsonText );

			return info;
		}
		public static InfoHTTPSRequest Parse( JObject json )
		{
			if ( json == null ) { return null; }

			InfoHTTPSRequest info = new InfoHTTPSRequest();
			info.Load( json );

			return info;
		}

		public void Clear()
		{
			request = null;
		}

		public string GetPK1() { return request; }

		/// <summary>
		/// A parse exception is logged and becomes a null object, so the JObject overload logs a
		/// second warning and returns false.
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
		/// Only the "request" property is read and other names are ignored. Without Clear, a
		/// missing property leaves the previous value in place.
		/// </summary>
		public bool Load( JObject json )
		{
			if ( json == null ) // 파싱 실패
			{
				Debug.LogWarning( "InfoHTTPSRequest.Load : Cannot load JObject(null)!" );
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
					case "request": request = JsonClassUtil.ToString( valueNode ); break;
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
				json.Add( "request", request );
			}
			catch
			{
				return null;
			}

			return json;
		}

		public bool CopyFrom( object value )
		{
			if ( value is InfoHTTPSRequest )
			{
				return CopyFrom( value as InfoHTTPSRequest );
			}
			return false;
		}
		public bool CopyFrom( InfoHTTPSRequest value )
		{
			if ( value == null )
			{
				return false;
			}

			request = value.request;

			return true;
		}

	}

	public class InfoHTTPSRequestMap : SafeDictionary<string, InfoHTTPSRequest>, IJsonClassMap, IJsonClassMap<InfoHTTPSRequest>
	{

		public InfoHTTPSRequestMap()
		{
		}

		/// <summary>
		/// A top-level array or object is loaded. Anything else, or a parse exception, which is
		/// swallowed, gives false.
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
		/// Each record is keyed by its own request text, so identical request strings collapse to
		/// the last one read. Non-object elements become null through the as-cast and are not
		/// stored. An exception returns false, keeping what was already added.
		/// </summary>
		public bool Load( JArray jArray )
		{
			try
			{
				foreach ( JToken node in jArray )
				{
					var info = InfoHTTPSRequest.Parse( node as JObject );
					if ( info )
					{
						this[info.request] = info;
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

					var info = InfoHTTPSRequest.Parse( node as JObject );
					if ( info )
					{
						this[info.request] = info;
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
		/// Matching keys are updated in place. New keys take the source's own object, shared by
		/// both maps. Entries only in this map remain.
		/// </summary>
		public bool CopyFrom( InfoHTTPSRequestMap map )
		{
			if ( map == null )
			{
				return false;
			}

			foreach ( InfoHTTPSRequest source in map.Values )
			{
				if ( source == null )
				{
					continue;
				}

				InfoHTTPSRequest target = this[source.request];
				if ( target == null )
				{
					this[source.request] = source;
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
		/// ToJArray never returns null, so an empty map yields "[]".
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
				// Entries are stored as JSON objects inside the array.
				jArray.Add( info.ToJObject() );
			}

			return jArray;
		}

		public override string ToString()
		{
			return string.Format( "InfoHTTPSRequest[{0}]", Count );
		}

		InfoHTTPSRequest[] IJsonClassMap<InfoHTTPSRequest>.ToValueArray() { return ToValueArray(); }

	}

}
