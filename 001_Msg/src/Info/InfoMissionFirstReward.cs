/*
 * Holds one record of 28 integer fields keyed by imdsn and converts it to and from Json.NET
 * objects, with InfoMissionFirstRewardMap collecting such records by that key. Text enters through
 * Parse or Load, which turn it into a JObject and then copy each recognised property into its
 * field through JsonClassUtil.ToInteger. Store and ToJObject run the other way, writing every
 * field under its own name. The map loads either a JSON array or a JSON object of records, keys
 * each parsed record by imdsn, and stores back as an array. CopyFrom copies a record field by
 * field, while the map's CopyFrom merges into existing entries.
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
	/// Fields come in numbered groups: four sets of icsn with level, rank and skill_lv, four pairs
	/// of iisn with iisn_cnt, then three add_reward values. All are plain ints, so copying a record
	/// never shares state between two instances.
	/// </summary>
	[Serializable]
	public class InfoMissionFirstReward : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "InfoMissionFirstReward";
		/// <summary>
		/// Returned by GetPK1 and used by the map as the dictionary key, so two records with the
		/// same imdsn cannot both live in one map.
		/// </summary>
		public int imdsn;
		public int icsn1;
		public int level1;
		public int rank1;
		public int skill_lv1;
		public int icsn2;
		public int level2;
		public int rank2;
		public int skill_lv2;
		public int icsn3;
		public int level3;
		public int rank3;
		public int skill_lv3;
		public int icsn4;
		public int level4;
		public int rank4;
		public int skill_lv4;
		public int iisn1;
		public int iisn_cnt1;
		public int iisn2;
		public int iisn_cnt2;
		public int iisn3;
		public int iisn_cnt3;
		public int iisn4;
		public int iisn_cnt4;
		public int add_reward_exp;
		public int add_reward_gold;
		public int add_reward_cash;
		
		/////////////////////////////////////////////////////////////////////////////
		public InfoMissionFirstReward()
		{
			// Running Clear here makes a new object identical to one that has just been cleared;
			// Parse relies on this, so JSON keys that are absent read back as 0.
			Clear();
		}
		
		/// <summary>
		/// Takes all 28 values positionally in field order, with no checks, so swapping two
		/// neighbouring arguments of the same type compiles and silently stores them in the wrong
		/// fields.
		/// </summary>
		public InfoMissionFirstReward(
			int imdsn, 
			int icsn1, 
			int level1, 
			int rank1, 
			int skill_lv1, 
			int icsn2, 
			int level2, 
			int rank2, 
			int skill_lv2, 
			int icsn3, 
			int level3, 
			int rank3, 
			int skill_lv3, 
			int icsn4, 
			int level4, 
			int rank4, 
			int skill_lv4, 
			int iisn1, 
			int iisn_cnt1, 
			int iisn2, 
			int iisn_cnt2, 
			int iisn3, 
			int iisn_cnt3, 
			int iisn4, 
			int iisn_cnt4, 
			int add_reward_exp, 
			int add_reward_gold, 
			int add_reward_cash
		)
		{
			this.imdsn = imdsn;
			this.icsn1 = icsn1;
			this.level1 = level1;
			this.rank1 = rank1;
			this.skill_lv1 = skill_lv1;
			this.icsn2 = icsn2;
			this.level2 = level2;
			this.rank2 = rank2;
			this.skill_lv2 = skill_lv2;
			this.icsn3 = icsn3;
			this.level3 = level3;
			this.rank3 = rank3;
			this.skill_lv3 = skill_lv3;
			this.icsn4 = icsn4;
			this.level4 = level4;
			this.rank4 = rank4;
			this.skill_lv4 = skill_lv4;
			this.iisn1 = iisn1;
			this.iisn_cnt1 = iisn_cnt1;
			this.iisn2 = iisn2;
			this.iisn_cnt2 = iisn_cnt2;
			this.iisn3 = iisn3;
			this.iisn_cnt3 = iisn_cnt3;
			this.iisn4 = iisn4;
			this.iisn_cnt4 = iisn_cnt4;
			this.add_reward_exp = add_reward_exp;
			this.add_reward_gold = add_reward_gold;
			this.add_reward_cash = add_reward_cash;
		}
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		/////////////////////////////////////////////////////////////////////////////
		public static int Get_imdsn( InfoMissionFirstReward value )
		{
			// Every static getter maps a null record to 0, which a caller cannot tell apart from a
			// record that really stores 0.
			return (value != null) ? value.imdsn : 0;
		}
		
		public static int Get_icsn1( InfoMissionFirstReward value )
		{
			return (value != null) ? value.icsn1 : 0;
		}
		
		public static int Get_level1( InfoMissionFirstReward value )
		{
			return (value != null) ? value.level1 : 0;
		}
		
		public static int Get_rank1( InfoMissionFirstReward value )
		{
			return (value != null) ? value.rank1 : 0;
		}
		
		public static int Get_skill_lv1( InfoMissionFirstReward value )
		{
			return (value != null) ? value.skill_lv1 : 0;
		}
		
		public static int Get_icsn2( InfoMissionFirstReward value )
		{
			return (value != null) ? value.icsn2 : 0;
		}
		
		public static int Get_level2( InfoMissionFirstReward value )
		{
			return (value != null) ? value.level2 : 0;
		}
		
		public static int Get_rank2( InfoMissionFirstReward value )
		{
			return (value != null) ? value.rank2 : 0;
		}
		
		public static int Get_skill_lv2( InfoMissionFirstReward value )
		{
			return (value != null) ? value.skill_lv2 : 0;
		}
		
		public static int Get_icsn3( InfoMissionFirstReward value )
		{
			return (value != null) ? value.icsn3 : 0;
		}
		
		public static int Get_level3( InfoMissionFirstReward value )
		{
			return (value != null) ? value.level3 : 0;
		}
		
		public static int Get_rank3( InfoMissionFirstReward value )
		{
			return (value != null) ? value.rank3 : 0;
		}
		
		public static int Get_skill_lv3( InfoMissionFirstReward value )
		{
			return (value != null) ? value.skill_lv3 : 0;
		}
		
		public static int Get_icsn4( InfoMissionFirstReward value )
		{
			return (value != null) ? value.icsn4 : 0;
		}
		
		public static int Get_level4( InfoMissionFirstReward value )
		{
			return (value != null) ? value.level4 : 0;
		}
		
		public static int Get_rank4( InfoMissionFirstReward value )
		{
			return (value != null) ? value.rank4 : 0;
		}
		
		public static int Get_skill_lv4( InfoMissionFirstReward value )
		{
			return (value != null) ? value.skill_lv4 : 0;
		}
		
		public static int Get_iisn1( InfoMissionFirstReward value )
		{
			return (value != null) ? value.iisn1 : 0;
		}
		
		public static int Get_iisn_cnt1( InfoMissionFirstReward value )
		{
			return (value != null) ? value.iisn_cnt1 : 0;
		}
		
		public static int Get_iisn2( InfoMissionFirstReward value )
		{
			return (value != null) ? value.iisn2 : 0;
		}
		
		public static int Get_iisn_cnt2( InfoMissionFirstReward value )
		{
			return (value != null) ? value.iisn_cnt2 : 0;
		}
		
		public static int Get_iisn3( InfoMissionFirstReward value )
		{
			return (value != null) ? value.iisn3 : 0;
		}
		
		public static int Get_iisn_cnt3( InfoMissionFirstReward value )
		{
			return (value != null) ? value.iisn_cnt3 : 0;
		}
		
		public static int Get_iisn4( InfoMissionFirstReward value )
		{
			return (value != null) ? value.iisn4 : 0;
		}
		
		public static int Get_iisn_cnt4( InfoMissionFirstReward value )
		{
			return (value != null) ? value.iisn_cnt4 : 0;
		}
		
		public static int Get_add_reward_exp( InfoMissionFirstReward value )
		{
			return (value != null) ? value.add_reward_exp : 0;
		}
		
		public static int Get_add_reward_gold( InfoMissionFirstReward value )
		{
			return (value != null) ? value.add_reward_gold : 0;
		}
		
		public static int Get_add_reward_cash( InfoMissionFirstReward value )
		{
			return (value != null) ? value.add_reward_cash : 0;
		}
		
		/////////////////////////////////////////////////////////////////////////////
		static Dictionary<string, int> fieldIndexByName;
		
		public static InfoMissionFirstReward Parse( string jsonText )
		{
			// The "null" test is an exact, case-sensitive match, so text such as " null" with
			// padding goes on to Load instead of returning null here.
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return null;
			InfoMissionFirstReward info = new InfoMissionFirstReward();
			// The bool from Load is ignored, so unparsable text still yields a non-null record
			// with every field at 0.
			info.Load(jsonText);
			return info;
		}
		
		public static InfoMissionFirstReward Parse( JObject json )
		{
			// A null JObject gives null, unlike the string overload, which only returns null for
			// empty or "null" text.
			if( json == null )
				return null;
			InfoMissionFirstReward info = new InfoMissionFirstReward();
			info.Load(json);
			return info;
		}
		
		public void Clear()
		{
			imdsn = 0;
			icsn1 = 0;
			level1 = 0;
			rank1 = 0;
			skill_lv1 = 0;
			icsn2 = 0;
			level2 = 0;
			rank2 = 0;
			skill_lv2 = 0;
			icsn3 = 0;
			level3 = 0;
			rank3 = 0;
			skill_lv3 = 0;
			icsn4 = 0;
			level4 = 0;
			rank4 = 0;
			skill_lv4 = 0;
			iisn1 = 0;
			iisn_cnt1 = 0;
			iisn2 = 0;
			iisn_cnt2 = 0;
			iisn3 = 0;
			iisn_cnt3 = 0;
			iisn4 = 0;
			iisn_cnt4 = 0;
			add_reward_exp = 0;
			add_reward_gold = 0;
			add_reward_cash = 0;
		}
		
		public int GetPK1()
		{
			// The primary key is imdsn alone; the map's loaders key entries by reading the same
			// field directly.
			return imdsn;
		}
		
		public bool Load( string jsonText )
		{
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return false;
			JObject json = null;
			// A parse error is logged and leaves json null, which the next call turns into a
			// second warning and a false result; the record itself is left unchanged.
			try {
				json = JObject.Parse( jsonText );
			} catch (Exception e) { Debug.LogWarning( e.ToString() ); }
			return this.Load( json );
		}
		
		public bool Load( JObject json )
		{
			if( json == null ) {
				Debug.LogWarning( "InfoMissionFirstReward.Load : Cannot load JObject(null)!" );
				return false;
			}
			// The loop walks only the direct children of the object; in a JObject every child is a
			// JProperty, so the type test only guards the cast.
			for( JToken token = json.First; token != null; token = token.Next ) {
				if( !(token is JProperty) )
					continue;
				JProperty prop = (JProperty)token;
				string name = prop.Name;
				JToken value = prop.Value;
				// Unknown names fall through the switch and are ignored, and fields whose names
				// are absent keep their current values. Load never calls Clear, so loading
				// {"rank1":2} into a record that already has imdsn 7 leaves imdsn at 7 and sets
				// only rank1.
				switch( name ) {
					case "imdsn"    : this.imdsn = JsonClassUtil.ToInteger(value); break;
					case "icsn1"    : this.icsn1 = JsonClassUtil.ToInteger(value); break;
					case "level1"    : this.level1 = JsonClassUtil.ToInteger(value); break;
					case "rank1"    : this.rank1 = JsonClassUtil.ToInteger(value); break;
					case "skill_lv1"    : this.skill_lv1 = JsonClassUtil.ToInteger(value); break;
					case "icsn2"    : this.icsn2 = JsonClassUtil.ToInteger(value); break;
					case "level2"    : this.level2 = JsonClassUtil.ToInteger(value); break;
					case "rank2"    : this.rank2 = JsonClassUtil.ToInteger(value); break;
					case "skill_lv2"    : this.skill_lv2 = JsonClassUtil.ToInteger(value); break;
					case "icsn3"    : this.icsn3 = JsonClassUtil.ToInteger(value); break;
					case "level3"    : this.level3 = JsonClassUtil.ToInteger(value); break;
					case "rank3"    : this.rank3 = JsonClassUtil.ToInteger(value); break;
					case "skill_lv3"    : this.skill_lv3 = JsonClassUtil.ToInteger(value); break;
					case "icsn4"    : this.icsn4 = JsonClassUtil.ToInteger(value); break;
					case "level4"    : this.level4 = JsonClassUtil.ToInteger(value); break;
					case "rank4"    : this.rank4 = JsonClassUtil.ToInteger(value); break;
					case "skill_lv4"    : this.skill_lv4 = JsonClassUtil.ToInteger(value); break;
					case "iisn1"    : this.iisn1 = JsonClassUtil.ToInteger(value); break;
					case "iisn_cnt1"    : this.iisn_cnt1 = JsonClassUtil.ToInteger(value); break;
					case "iisn2"    : this.iisn2 = JsonClassUtil.ToInteger(value); break;
					case "iisn_cnt2"    : this.iisn_cnt2 = JsonClassUtil.ToInteger(value); break;
					case "iisn3"    : this.iisn3 = JsonClassUtil.ToInteger(value); break;
					case "iisn_cnt3"    : this.iisn_cnt3 = JsonClassUtil.ToInteger(value); break;
					case "iisn4"    : this.iisn4 = JsonClassUtil.ToInteger(value); break;
					case "iisn_cnt4"    : this.iisn_cnt4 = JsonClassUtil.ToInteger(value); break;
					case "add_reward_exp"    : this.add_reward_exp = JsonClassUtil.ToInteger(value); break;
					case "add_reward_gold"    : this.add_reward_gold = JsonClassUtil.ToInteger(value); break;
					case "add_reward_cash"    : this.add_reward_cash = JsonClassUtil.ToInteger(value); break;
				}
			}
			// The result is true whenever a JObject was given, even for {} where no field changed.
			return true;
		}
		
		public string Store()
		{
			return this.Store(Formatting.None);
		}
		
		public string Store( Formatting formatting )
		{
			string text = null;
			// A null from ToJObject passes straight through, so Store returns null rather than
			// throwing.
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
				// Property names here must match the case labels in Load exactly, or a stored
				// record will not read back into the same field.
				json.Add("imdsn", this.imdsn);
				json.Add("icsn1", this.icsn1);
				json.Add("level1", this.level1);
				json.Add("rank1", this.rank1);
				json.Add("skill_lv1", this.skill_lv1);
				json.Add("icsn2", this.icsn2);
				json.Add("level2", this.level2);
				json.Add("rank2", this.rank2);
				json.Add("skill_lv2", this.skill_lv2);
				json.Add("icsn3", this.icsn3);
				json.Add("level3", this.level3);
				json.Add("rank3", this.rank3);
				json.Add("skill_lv3", this.skill_lv3);
				json.Add("icsn4", this.icsn4);
				json.Add("level4", this.level4);
				json.Add("rank4", this.rank4);
				json.Add("skill_lv4", this.skill_lv4);
				json.Add("iisn1", this.iisn1);
				json.Add("iisn_cnt1", this.iisn_cnt1);
				json.Add("iisn2", this.iisn2);
				json.Add("iisn_cnt2", this.iisn_cnt2);
				json.Add("iisn3", this.iisn3);
				json.Add("iisn_cnt3", this.iisn_cnt3);
				json.Add("iisn4", this.iisn4);
				json.Add("iisn_cnt4", this.iisn_cnt4);
				json.Add("add_reward_exp", this.add_reward_exp);
				json.Add("add_reward_gold", this.add_reward_gold);
				json.Add("add_reward_cash", this.add_reward_cash);
			} catch {
				// On any exception the whole object is dropped, so callers get null rather than a
				// partly filled JObject.
				return null;
			}
			return json;
		}
		
		public bool CopyFrom( object value )
		{
			// The type test is false for null and for any other type, and both give false without
			// touching this record.
			if( value is InfoMissionFirstReward ) {
				return this.CopyFrom( (InfoMissionFirstReward)value );
			}
			return false;
		}
		
		public bool CopyFrom( InfoMissionFirstReward value )
		{
			// Returns false for null and leaves this record unchanged; otherwise all 28 fields are
			// overwritten, imdsn included.
			if( value == null )
				return false;
			this.imdsn = value.imdsn;
			this.icsn1 = value.icsn1;
			this.level1 = value.level1;
			this.rank1 = value.rank1;
			this.skill_lv1 = value.skill_lv1;
			this.icsn2 = value.icsn2;
			this.level2 = value.level2;
			this.rank2 = value.rank2;
			this.skill_lv2 = value.skill_lv2;
			this.icsn3 = value.icsn3;
			this.level3 = value.level3;
			this.rank3 = value.rank3;
			this.skill_lv3 = value.skill_lv3;
			this.icsn4 = value.icsn4;
			this.level4 = value.level4;
			this.rank4 = value.rank4;
			this.skill_lv4 = value.skill_lv4;
			this.iisn1 = value.iisn1;
			this.iisn_cnt1 = value.iisn_cnt1;
			this.iisn2 = value.iisn2;
			this.iisn_cnt2 = value.iisn_cnt2;
			this.iisn3 = value.iisn3;
			this.iisn_cnt3 = value.iisn_cnt3;
			this.iisn4 = value.iisn4;
			this.iisn_cnt4 = value.iisn_cnt4;
			this.add_reward_exp = value.add_reward_exp;
			this.add_reward_gold = value.add_reward_gold;
			this.add_reward_cash = value.add_reward_cash;
			return true;
		}
	}
	
	/// <summary>
	/// Records are keyed by imdsn; every loader writes through the indexer, so a later record with
	/// the same imdsn replaces an earlier one.
	/// </summary>
	public class InfoMissionFirstRewardMap : SafeDictionary<int, InfoMissionFirstReward>, IJsonClassMap, IJsonClassMap<InfoMissionFirstReward>
	{
		public InfoMissionFirstRewardMap() : base()
		{
		}
		
		public bool Load( string jsonText )
		{
			// Top-level tokens other than an array or object, such as a bare number, fall through
			// to false, and parse errors are swallowed here without the warning the record's Load
			// logs.
			if( string.IsNullOrEmpty(jsonText) || jsonText == "null" )
				return false;
			try {
				JToken json = JToken.Parse( jsonText );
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
					// Elements that are not objects become null here, and Parse then returns null
					// for them.
					JObject entry = value as JObject;
					InfoMissionFirstReward info = InfoMissionFirstReward.Parse(entry);
					// Duplicates overwrite: for [{"imdsn":5,"rank1":1},{"imdsn":5,"rank1":2}] the
					// map ends with one entry at key 5 whose rank1 is 2.
					if( info )
						this[ info.imdsn ] = info;
				}
			} catch {
				// A failure partway through returns false, but entries added before the failing
				// element stay in the map.
				return false;
			}
			return true;
		}
		
		public bool Load( JObject jObject )
		{
			try {
				// Property names of the outer object are ignored; the key comes from imdsn inside
				// each value, so {"a":{"imdsn":3}} is stored under key 3, not "a".
				foreach( JProperty prop in jObject.Values<JProperty>() ) {
					JToken value = prop.Value;
					JObject entry = value as JObject;
					InfoMissionFirstReward info = InfoMissionFirstReward.Parse(entry);
					if( info )
						this[ info.imdsn ] = info;
				}
			} catch {
				return false;
			}
			return true;
		}
		
		public bool CopyFrom( InfoMissionFirstRewardMap map )
		{
			if( map == null )
				return false;
			foreach( InfoMissionFirstReward value in map.Values ) {
				if( value == null )
					continue;
				// When the lookup gives null the source's own object is stored, so both maps then
				// share it. When an entry exists it is updated in place, so references to it held
				// elsewhere see the new values.
				InfoMissionFirstReward item = this[ value.imdsn ];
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
			// The array is built from the map's values through ToJArray, so an empty map stores as
			// "[]".
			JArray data = this.ToJArray();
			if( data != null )
				text = data.ToString( formatting );
			return text;
		}
		
		/// <summary>
		/// Each element added is the JObject returned by item.ToJObject().
		/// </summary>
		public JArray ToJArray()
		{
			JArray jArray = new JArray();
			foreach( InfoMissionFirstReward item in this.ToValueArray() )
				jArray.Add( item.ToJObject() );
			return jArray;
		}
		
		public override string ToString()
		{
			// Reports only the entry count; a map of three records prints
			// InfoMissionFirstReward[3].
			return string.Format("InfoMissionFirstReward[{0}]", this.Count);
		}
		
		/// <summary>
		/// Satisfies the generic interface by forwarding to this.ToValueArray(), which ToJArray
		/// also uses.
		/// </summary>
		InfoMissionFirstReward[] IJsonClassMap<InfoMissionFirstReward>.ToValueArray()
		{
			return this.ToValueArray();
		}
	}	// class InfoMissionFirstRewardMap
	
} // namespace Info
