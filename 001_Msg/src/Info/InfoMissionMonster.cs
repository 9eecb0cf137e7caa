/*
 * Holds one record of twelve integer fields keyed by imdsn and converts it to and from Json.NET
 * objects, with InfoMissionMonsterMap collecting such records by that key. Parse and Load turn
 * text into a JObject and copy each recognised property through JsonClassUtil.ToInteger, while
 * Store and ToJObject write every field back under its own name. The map accepts a JSON array or
 * object of records and always stores an array; its CopyFrom merges by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace Info
{
	/// <summary>
	/// Five icsn fields pair with five icsn_lv fields by their trailing digit, followed by
	/// boss_mon_pos; all are plain ints.
	/// </summary>
	[Serializable]
	public class InfoMissionMonster : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoMissionMonster";
		/// <summary>
		/// Returned by GetPK1 and used by the map as the key, so records sharing an imdsn replace
		/// one another.
		/// </summary>
		public int imdsn;
		public int icsn1;
		public int icsn2;
		public int icsn3;
		public int icsn4;
		public int icsn5;
		public int icsn_lv1;
		public int icsn_lv2;
		public int icsn_lv3;
		public int icsn_lv4;
		public int icsn_lv5;
		public int boss_mon_pos;
		
		/////////////////////////////////////////////////////////////////////////////
		public InfoMissionMonster()
		{
			// Clearing here means absent JSON keys read as 0 after Parse.
			Clear();
		}
		
		/// <summary>
		/// Arguments are positional in field order with no validation, so all five icsn values come
		/// before the five icsn_lv values.
		/// </summary>
		public InfoMissionMonster(
			int imdsn, 
			int icsn1, 
			int icsn2, 
			int icsn3, 
			int icsn4, 
			int icsn5, 
			int icsn_lv1, 
			int icsn_lv2, 
			int icsn_lv3, 
			int icsn_lv4, 
			int icsn_lv5, 
			int boss_mon_pos
		)
		{
			this.imdsn = imdsn;
			this.icsn1 = icsn1;
			this.icsn2 = icsn2;
			this.icsn3 = icsn3;
			this.icsn4 = icsn4;
			this.icsn5 = icsn5;
			this.icsn_lv1 = icsn_lv1;
			this.icsn_lv2 = icsn_lv2;
			this.icsn_lv3 = icsn_lv3;
			this.icsn_lv4 = icsn_lv4;
			this.icsn_lv5 = icsn_lv5;
			this.boss_mon_pos = boss_mon_pos;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		/////////////////////////////////////////////////////////////////////////////
		public static int Get_imdsn( InfoMissionMonster value )
		{
			// A null record reads as 0 from every getter, the same as a stored 0.
			return (value != null) ? value.imdsn : 0;
		}
		
		public static int Get_icsn1( InfoMissionMonster value )
		{
			return (value != null) ? value.icsn1 : 0;
		}
		
		public static int Get_icsn2( InfoMissionMonster value )
		{
			return (value != null) ? value.icsn2 : 0;
		}
		
		public static int Get_icsn3( InfoMissionMonster value )
		{
			return (value != null) ? value.icsn3 : 0;
		}
		
		public static int Get_icsn4( InfoMissionMonster value )
		{
			return (value != null) ? value.icsn4 : 0;
		}
		
		public static int Get_icsn5( InfoMissionMonster value )
		{
			return (value != null) ? value.icsn5 : 0;
		}
		
		public static int Get_icsn_lv1( InfoMissionMonster value )
		{
			return (value != null) ? value.icsn_lv1 : 0;
		}
		
		public static int Get_icsn_lv2( InfoMissionMonster value )
		{
			return (value != null) ? value.icsn_lv2 : 0;
		}
		
		public static int Get_icsn_lv3( InfoMissionMonster value )
		{
			return (value != null) ? value.icsn_lv3 : 0;
		}
		
		public static int Get_icsn_lv4( InfoMissionMonster value )
		{
			return (value != null) ? value.icsn_lv4 : 0;
		}
		
		public static int Get_icsn_lv5( InfoMissionMonster value )
		{
			return (value != null) ? value.icsn_lv5 : 0;
		}
		
		public static int Get_boss_mon_pos( InfoMissionMonster value )
		{
			return (value != null) ? value.boss_mon_pos : 0;
		}
		
		/////////////////////////////////////////////////////////////////////////////
		static Dictionary<string, int> fieldIndexByName;
		
		public static InfoMissionMonster Parse( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return null;
			InfoMissionMonster info = new InfoMissionMonster();
			// The Load result is ignored, so bad text still gives a zeroed record rather than
			// null.
			info.Load(jsonText);
			return info;
		}
		
		public static InfoMissionMonster Parse( JObject json )
		{
			if( json == null )
				return null;
			InfoMissionMonster info = new InfoMissionMonster();
			info.Load(json);
			return info;
		}
		
		public void Clear()
		{
			imdsn = 0;
			icsn1 = 0;
			icsn2 = 0;
			icsn3 = 0;
			icsn4 = 0;
			icsn5 = 0;
			icsn_lv1 = 0;
			icsn_lv2 = 0;
			icsn_lv3 = 0;
			icsn_lv4 = 0;
			icsn_lv5 = 0;
			boss_mon_pos = 0;
		}
		
		public int GetPK1()
		{
			return imdsn;
		}
		
		public bool Load( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return false;
			JObject json = null;
			try {
				// On a parse error the warning is logged, json stays null, and Load(JObject) logs
				// again and returns false.
				json = JObject.Parse( jsonText );
			} catch (Exception e) { Debug.LogWarning( e.ToString() ); }
			return this.Load( json );
		}
		
		public bool Load( JObject json )
		{
			if( json == null ) {
				Debug.LogWarning( "InfoMissionMonster.Load : Cannot load JObject(null)!" );
				return false;
			}
			for( JToken token = json.First; token != null; token = token.Next ) {
				if( !(token is JProperty) )
					continue;
				JProperty prop = (JProperty)token;
				string name = prop.Name;
				JToken value = prop.Value;
				// Unknown names are ignored and missing ones keep their current values, because
				// Load does not clear first.
				switch( name ) {
					case "imdsn"    : this.imdsn = JsonClassUtil.ToInteger(value); break;
					case "icsn1"    : this.icsn1 = JsonClassUtil.ToInteger(value); break;
					case "icsn2"    : this.icsn2 = JsonClassUtil.ToInteger(value); break;
					case "icsn3"    : this.icsn3 = JsonClassUtil.ToInteger(value); break;
					case "icsn4"    : this.icsn4 = JsonClassUtil.ToInteger(value); break;
					case "icsn5"    : this.icsn5 = JsonClassUtil.ToInteger(value); break;
					case "icsn_lv1"    : this.icsn_lv1 = JsonClassUtil.ToInteger(value); break;
					case "icsn_lv2"    : this.icsn_lv2 = JsonClassUtil.ToInteger(value); break;
					case "icsn_lv3"    : this.icsn_lv3 = JsonClassUtil.ToInteger(value); break;
					case "icsn_lv4"    : this.icsn_lv4 = JsonClassUtil.ToInteger(value); break;
					case "icsn_lv5"    : this.icsn_lv5 = JsonClassUtil.ToInteger(value); break;
					case "boss_mon_pos"    : this.boss_mon_pos = JsonClassUtil.ToInteger(value); break;
				}
			}
			// True even when no property matched, as for {}.
			return true;
		}
		
		public string Store()
		{
			return this.Store(Formatting.None);
		}
		
		public string Store( Formatting formatting )
		{
			string text = null;
			JObject data = this.ToJObject();
			if( data != null )
				text = data.ToString( formatting );
			return text;
		}
		
		public JObject ToJObject()
		{
			JObject json = null;
			try {
				json = new JObject();
				json.Add("imdsn", this.imdsn);
				json.Add("icsn1", this.icsn1);
				json.Add("icsn2", this.icsn2);
				json.Add("icsn3", this.icsn3);
				json.Add("icsn4", this.icsn4);
				json.Add("icsn5", this.icsn5);
				json.Add("icsn_lv1", this.icsn_lv1);
				json.Add("icsn_lv2", this.icsn_lv2);
				json.Add("icsn_lv3", this.icsn_lv3);
				json.Add("icsn_lv4", this.icsn_lv4);
				json.Add("icsn_lv5", this.icsn_lv5);
				json.Add("boss_mon_pos", this.boss_mon_pos);
			} catch {
				// Any exception yields null, which Store passes on as a null string.
				return null;
			}
			return json;
		}
		
		public bool CopyFrom( object value )
		{
			if( value is InfoMissionMonster ) {
				// Null or a different type skips the copy and returns false.
				return this.CopyFrom( (InfoMissionMonster)value );
			}
			return false;
		}
		
		public bool CopyFrom( InfoMissionMonster value )
		{
			if( value == null )
				return false;
			// All twelve fields, imdsn included, are overwritten from the source.
			this.imdsn = value.imdsn;
			this.icsn1 = value.icsn1;
			this.icsn2 = value.icsn2;
			this.icsn3 = value.icsn3;
			this.icsn4 = value.icsn4;
			this.icsn5 = value.icsn5;
			this.icsn_lv1 = value.icsn_lv1;
			this.icsn_lv2 = value.icsn_lv2;
			this.icsn_lv3 = value.icsn_lv3;
			this.icsn_lv4 = value.icsn_lv4;
			this.icsn_lv5 = value.icsn_lv5;
			this.boss_mon_pos = value.boss_mon_pos;
			return true;
		}
	}
	
	public class InfoMissionMonsterMap : SafeDictionary<int, InfoMissionMonster>, IJsonClassMap, IJsonClassMap<InfoMissionMonster>
	{
		public InfoMissionMonsterMap() : base()
		{
		}
		
		public bool Load( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return false;
			try {
				JToken json = JToken.Parse( jsonText );
				// Only an array or an object is loaded; other tokens and parse errors give false
				// without a log.
				if( json is JArray )
					return this.Load( json as JArray );
				if( json is JObject )
					return this.Load( json as JObject );
			} catch {}
			return false;
		}
		
		public bool Load( JArray jArray )
		{
			try {
				foreach( JToken value in jArray ) {
					// Non-object elements become null and Parse returns null for them.
					JObject entry = value as JObject;
					InfoMissionMonster info = InfoMissionMonster.Parse(entry);
					// Later records with the same imdsn replace earlier ones.
					if( info )
						this[ info.imdsn ] = info;
				}
			} catch {
				// Entries added before a failure remain in the map.
				return false;
			}
			return true;
		}
		
		public bool Load( JObject jObject )
		{
			try {
				// Outer property names are ignored; each value's imdsn is the key.
				foreach( JProperty prop in jObject.Values<JProperty>() ) {
					JToken value = prop.Value;
					JObject entry = value as JObject;
					InfoMissionMonster info = InfoMissionMonster.Parse(entry);
					if( info )
						this[ info.imdsn ] = info;
				}
			} catch {
				return false;
			}
			return true;
		}
		
		public bool CopyFrom( InfoMissionMonsterMap map )
		{
			if( map == null )
				return false;
			foreach( InfoMissionMonster value in map.Values ) {
				if( value == null )
					continue;
				// New keys receive the source's object itself, shared between both maps; existing
				// entries are updated in place.
				InfoMissionMonster item = this[ value.imdsn ];
				if( item == null ) {
					this[ value.imdsn ] = value;
				} else {
					item.CopyFrom(value);
				}
			}
			return true;
		}
		
		public string Store()
		{
			return this.Store(Formatting.None);
		}
		
		public string Store( Formatting formatting )
		{
			string text = null;
			JArray data = this.ToJArray();
			if( data != null )
				text = data.ToString( formatting );
			return text;
		}
		
		/// <summary>
		/// Elements are the nested objects produced by item.ToJObject().
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			// Each record becomes one object of twelve properties, so two records store as an
			// array of two such objects.
			foreach( InfoMissionMonster item in this.ToValueArray() )
				jArray.Add( item.ToJObject() );
			return jArray;
		}
		
		public override string ToString()
		{
			// Shows only the count, as in InfoMissionMonster[2].
			return string.Format("InfoMissionMonster[{0}]", this.Count);
		}
		
		InfoMissionMonster[] IJsonClassMap<InfoMissionMonster>.ToValueArray()
		{
			// Forwards the generic interface call to this.ToValueArray().
			return this.ToValueArray();
		}
	}	// class InfoMissionMonsterMap
	
} // namespace Info
