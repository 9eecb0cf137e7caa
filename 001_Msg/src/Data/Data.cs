/*
 * Holds three record types that are read from and written to JSON with Newtonsoft.Json, and two
 * keyed collections that load and save groups of those records. Each record fills its public
 * fields by walking the properties of a JObject and matching their names in a switch. ToJObject
 * writes the fields back, Store turns that object into text, and Parse builds a fresh cleared
 * record and loads it. The two collections accept a JSON array or object, turn each element into a
 * record through that record's Parse, and file it under the record's own key fields: phase for
 * MissionPhaseMon, and imsn then difficulty for MissionQuest. Merging through CopyFrom updates
 * records already present in place and inserts the rest by reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Data
{
	/// <summary>
	/// A record for one phase: the phase number that keys it, four Character slots, is_boss with
	/// boss_mon_pos, and four numbered drop groups. Character slots are written and read as nested
	/// objects through Character.ToJObject and Character.Parse, so any change to Character's JSON
	/// shape carries straight through here.
	/// </summary>
	[global::System.Serializable]
	public class MissionPhaseMon : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "MissionPhaseMon";
		
		#region Properties
		
		/// <summary>
		/// This is the primary key. GetPK1 returns it and MissionPhaseMonMap files records under
		/// it, so two records with the same phase replace each other in a map.
		/// </summary>
		public global::System.Int32 phase;
		public global::Data.Character chData1;
		public global::Data.Character chData2;
		public global::Data.Character chData3;
		public global::Data.Character chData4;
		/// <summary>
		/// Read with JsonClassUtil.ToString and written back as a string. This class never converts
		/// it to a bool.
		/// </summary>
		public global::System.String is_boss;
		public global::System.Int32 boss_mon_pos;
		/// <summary>
		/// The drop fields form four parallel groups. drop_icsnN, drop_icsn_lvN and drop_icsn_rankN
		/// with the same N belong together, and each field is read and written under its own JSON
		/// key.
		/// </summary>
		public global::System.Int32 drop_icsn1;
		public global::System.Int32 drop_icsn2;
		public global::System.Int32 drop_icsn3;
		public global::System.Int32 drop_icsn4;
		public global::System.Int32 drop_icsn_lv1;
		public global::System.Int32 drop_icsn_lv2;
		public global::System.Int32 drop_icsn_lv3;
		public global::System.Int32 drop_icsn_lv4;
		public global::System.Int32 drop_icsn_rank1;
		public global::System.Int32 drop_icsn_rank2;
		public global::System.Int32 drop_icsn_rank3;
		public global::System.Int32 drop_icsn_rank4;
		
		#endregion
		
		
		
		#region Property Mapper
		
		static global::System.Collections.Generic.Dictionary<string, int> propertyMap = null;
		
		#endregion
		
		
		
		#region Constructors
		
		/// <summary>
		/// Starts from Clear, so every number is 0 and every reference is null. Parse builds on
		/// this, so keys absent from the JSON come out as these defaults.
		/// </summary>
		public MissionPhaseMon()
		{
			this.Clear();
		}
		
		/// <summary>
		/// Sets every field directly without calling Clear. The Character arguments are stored by
		/// reference, not copied.
		/// </summary>
		public MissionPhaseMon(int phase, global::Data.Character chData1, global::Data.Character chData2, global::Data.Character chData3, global::Data.Character chData4, string is_boss, int boss_mon_pos, int drop_icsn1, int drop_icsn2, int drop_icsn3, int drop_icsn4, int drop_icsn_lv1, int drop_icsn_lv2, int drop_icsn_lv3, int drop_icsn_lv4, int drop_icsn_rank1, int drop_icsn_rank2, int drop_icsn_rank3, int drop_icsn_rank4)
		{
			this.phase = phase;
			this.chData1 = chData1;
			this.chData2 = chData2;
			this.chData3 = chData3;
			this.chData4 = chData4;
			this.is_boss = is_boss;
			this.boss_mon_pos = boss_mon_pos;
			this.drop_icsn1 = drop_icsn1;
			this.drop_icsn2 = drop_icsn2;
			this.drop_icsn3 = drop_icsn3;
			this.drop_icsn4 = drop_icsn4;
			this.drop_icsn_lv1 = drop_icsn_lv1;
			this.drop_icsn_lv2 = drop_icsn_lv2;
			this.drop_icsn_lv3 = drop_icsn_lv3;
			this.drop_icsn_lv4 = drop_icsn_lv4;
			this.drop_icsn_rank1 = drop_icsn_rank1;
			this.drop_icsn_rank2 = drop_icsn_rank2;
			this.drop_icsn_rank3 = drop_icsn_rank3;
			this.drop_icsn_rank4 = drop_icsn_rank4;
		}
		
		#endregion
		
		
		
		#region Methods
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		/// <summary>
		/// The static Get_ accessors are null-safe and return 0 or null for a null record, the same
		/// as a cleared one. A missing record therefore cannot be told apart from one whose field
		/// is zero.
		/// </summary>
		public static global::System.Int32 Get_phase(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.phase : 0;
		}
		
		public static global::Data.Character Get_chData1(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.chData1 : null;
		}
		
		public static global::Data.Character Get_chData2(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.chData2 : null;
		}
		
		public static global::Data.Character Get_chData3(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.chData3 : null;
		}
		
		public static global::Data.Character Get_chData4(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.chData4 : null;
		}
		
		public static global::System.String Get_is_boss(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.is_boss : null;
		}
		
		public static global::System.Int32 Get_boss_mon_pos(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.boss_mon_pos : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn1(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn1 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn2(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn2 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn3(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn3 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn4(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn4 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn_lv1(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn_lv1 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn_lv2(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn_lv2 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn_lv3(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn_lv3 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn_lv4(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn_lv4 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn_rank1(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn_rank1 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn_rank2(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn_rank2 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn_rank3(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn_rank3 : 0;
		}
		
		public static global::System.Int32 Get_drop_icsn_rank4(global::Data.MissionPhaseMon value)
		{
			return value != null ? value.drop_icsn_rank4 : 0;
		}
		
		/// <summary>
		/// Returns null for null, empty or the literal text null. Otherwise it returns a new record
		/// whether or not Load succeeded: malformed text logs warnings and yields a record with
		/// every field cleared, not null.
		/// </summary>
		public static global::Data.MissionPhaseMon Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var instance = new global::Data.MissionPhaseMon();
			instance.Load(jsonText);
			return instance;
		}
		
		/// <summary>
		/// Works like the string overload but skips text parsing. A null JObject gives null, while
		/// an empty object gives a cleared record.
		/// </summary>
		public static global::Data.MissionPhaseMon Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			if (json == null) return null;
			var instance = new global::Data.MissionPhaseMon();
			instance.Load(json);
			return instance;
		}
		
		/// <summary>
		/// Resets fields to the same values the runtime gives new fields. Load never calls this, so
		/// call it first when a full replace is wanted instead of a merge.
		/// </summary>
		public void Clear()
		{
			this.phase = 0;
			this.chData1 = null;
			this.chData2 = null;
			this.chData3 = null;
			this.chData4 = null;
			this.is_boss = null;
			this.boss_mon_pos = 0;
			this.drop_icsn1 = 0;
			this.drop_icsn2 = 0;
			this.drop_icsn3 = 0;
			this.drop_icsn4 = 0;
			this.drop_icsn_lv1 = 0;
			this.drop_icsn_lv2 = 0;
			this.drop_icsn_lv3 = 0;
			this.drop_icsn_lv4 = 0;
			this.drop_icsn_rank1 = 0;
			this.drop_icsn_rank2 = 0;
			this.drop_icsn_rank3 = 0;
			this.drop_icsn_rank4 = 0;
		}
		
		/// <summary>
		/// This is the key MissionPhaseMonMap uses when it stores records.
		/// </summary>
		public int GetPK1()
		{
			return this.phase;
		}
		
		/// <summary>
		/// A parse error is caught and logged here, and the null JObject is then passed on.
		/// Load(JObject) logs a second warning and returns false, so no parsing exception reaches
		/// the caller.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			
			global::Newtonsoft.Json.Linq.JObject json = null;
			try
			{
				json = global::Newtonsoft.Json.Linq.JObject.Parse(jsonText);
			}
			catch (System.Exception e)
			{
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			return this.Load(json);
		}
		
		/// <summary>
		/// Overwrites only the fields whose names appear in the JSON and leaves the rest as they
		/// were, so loading into an existing record merges. Names are matched exactly and
		/// case-sensitively by the string switch, and unknown names are skipped. Returns false only
		/// for a null JObject.
		/// </summary>
		public bool Load(global::Newtonsoft.Json.Linq.JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("MissionPhaseMon.Load : Cannot load JObject(null)!");
				return false;
			}
			
			// Walks the children from First through Next, visiting each property in document
			// order.
			for (global::Newtonsoft.Json.Linq.JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is global::Newtonsoft.Json.Linq.JProperty)
				{
					global::Newtonsoft.Json.Linq.JProperty jProperty = jToken as global::Newtonsoft.Json.Linq.JProperty;
					string Name = jProperty.Name;
					global::Newtonsoft.Json.Linq.JToken Value = jProperty.Value;
					switch (Name)
					{
						
						#region Properties
						
						case "phase":
							// JsonClassUtil.ToInteger converts every integer field in this switch,
							// so its handling of strings, nulls and large numbers decides what is
							// stored.
							this.phase = JsonClassUtil.ToInteger(Value);
							break;
						case "chData1":
							// A value that is not a JSON object (for example a string or JSON
							// null) makes the cast yield null, so the slot becomes
							// null rather than keeping its previous value.
							this.chData1 = global::Data.Character.Parse(Value as global::Newtonsoft.Json.Linq.JObject);
							break;
						case "chData2":
							this.chData2 = global::Data.Character.Parse(Value as global::Newtonsoft.Json.Linq.JObject);
							break;
						case "chData3":
							this.chData3 = global::Data.Character.Parse(Value as global::Newtonsoft.Json.Linq.JObject);
							break;
						case "chData4":
							this.chData4 = global::Data.Character.Parse(Value as global::Newtonsoft.Json.Linq.JObject);
							break;
						case "is_boss":
							this.is_boss = JsonClassUtil.ToString(Value);
							break;
						case "boss_mon_pos":
							this.boss_mon_pos = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn1":
							this.drop_icsn1 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn2":
							this.drop_icsn2 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn3":
							this.drop_icsn3 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn4":
							this.drop_icsn4 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn_lv1":
							this.drop_icsn_lv1 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn_lv2":
							this.drop_icsn_lv2 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn_lv3":
							this.drop_icsn_lv3 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn_lv4":
							this.drop_icsn_lv4 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn_rank1":
							this.drop_icsn_rank1 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn_rank2":
							this.drop_icsn_rank2 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn_rank3":
							this.drop_icsn_rank3 = JsonClassUtil.ToInteger(Value);
							break;
						case "drop_icsn_rank4":
							this.drop_icsn_rank4 = JsonClassUtil.ToInteger(Value);
							break;
						
						#endregion
						
					}
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Produces compact text with no indentation or line breaks.
		/// </summary>
		public string Store()
		{
			return this.Store(global::Newtonsoft.Json.Formatting.None);
		}
		
		/// <summary>
		/// Returns null only when ToJObject returned null.
		/// </summary>
		public string Store(global::Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			global::Newtonsoft.Json.Linq.JObject json = this.ToJObject();
			if (json != null) jsonText = json.ToString(formatting);
			return jsonText;
		}
		
		/// <summary>
		/// Any exception while building the object, including one from a Character's ToJObject, is
		/// swallowed and the whole result becomes null. Store and the map's ToJArray pass that null
		/// on.
		/// </summary>
		public global::Newtonsoft.Json.Linq.JObject ToJObject()
		{
			global::Newtonsoft.Json.Linq.JObject json = null;
			try
			{
				json = new global::Newtonsoft.Json.Linq.JObject();
				
				#region Properties
				
				// Keys are written with the same names Load matches, so Store output can be read
				// back by Load.
				json.Add("phase", phase);
				// Each chData slot is written as a nested object, and a null slot is written as
				// JSON null, so records with empty slots can still be stored.
				json.Add("chData1", chData1 != null ? chData1.ToJObject() : null);
				json.Add("chData2", chData2 != null ? chData2.ToJObject() : null);
				json.Add("chData3", chData3 != null ? chData3.ToJObject() : null);
				json.Add("chData4", chData4 != null ? chData4.ToJObject() : null);
				json.Add("is_boss", is_boss);
				json.Add("boss_mon_pos", boss_mon_pos);
				json.Add("drop_icsn1", drop_icsn1);
				json.Add("drop_icsn2", drop_icsn2);
				json.Add("drop_icsn3", drop_icsn3);
				json.Add("drop_icsn4", drop_icsn4);
				json.Add("drop_icsn_lv1", drop_icsn_lv1);
				json.Add("drop_icsn_lv2", drop_icsn_lv2);
				json.Add("drop_icsn_lv3", drop_icsn_lv3);
				json.Add("drop_icsn_lv4", drop_icsn_lv4);
				json.Add("drop_icsn_rank1", drop_icsn_rank1);
				json.Add("drop_icsn_rank2", drop_icsn_rank2);
				json.Add("drop_icsn_rank3", drop_icsn_rank3);
				json.Add("drop_icsn_rank4", drop_icsn_rank4);
				
				#endregion
				
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		/// <summary>
		/// Accepts any object but copies only from a MissionPhaseMon. Anything else, including
		/// null, returns false and changes nothing.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is global::Data.MissionPhaseMon)
				return this.CopyFrom((global::Data.MissionPhaseMon)value);
			return false;
		}
		
		/// <summary>
		/// Value fields and is_boss are assigned directly. If this record already holds a Character
		/// in a slot, the source slot is copied into that existing object through
		/// IJsonClass.CopyFrom, so every other holder of that object sees the change. If this slot
		/// is null, it takes the source's reference, and both records then share one Character.
		/// </summary>
		public bool CopyFrom(global::Data.MissionPhaseMon value)
		{
			if (value == null) return false;
			
			#region Properties
			
			this.phase = value.phase;
			if (this.chData1 as global::IJsonClass != null)
			{
				if (this.chData1 == null) this.chData1 = new global::Data.Character();
				((global::IJsonClass)this.chData1).CopyFrom(value.chData1);
			}
			else
			{
				this.chData1 = value.chData1;
			}
			if (this.chData2 as global::IJsonClass != null)
			{
				if (this.chData2 == null) this.chData2 = new global::Data.Character();
				((global::IJsonClass)this.chData2).CopyFrom(value.chData2);
			}
			else
			{
				this.chData2 = value.chData2;
			}
			if (this.chData3 as global::IJsonClass != null)
			{
				if (this.chData3 == null) this.chData3 = new global::Data.Character();
				((global::IJsonClass)this.chData3).CopyFrom(value.chData3);
			}
			else
			{
				this.chData3 = value.chData3;
			}
			if (this.chData4 as global::IJsonClass != null)
			{
				if (this.chData4 == null) this.chData4 = new global::Data.Character();
				((global::IJsonClass)this.chData4).CopyFrom(value.chData4);
			}
			else
			{
				this.chData4 = value.chData4;
			}
			this.is_boss = value.is_boss;
			this.boss_mon_pos = value.boss_mon_pos;
			this.drop_icsn1 = value.drop_icsn1;
			this.drop_icsn2 = value.drop_icsn2;
			this.drop_icsn3 = value.drop_icsn3;
			this.drop_icsn4 = value.drop_icsn4;
			this.drop_icsn_lv1 = value.drop_icsn_lv1;
			this.drop_icsn_lv2 = value.drop_icsn_lv2;
			this.drop_icsn_lv3 = value.drop_icsn_lv3;
			this.drop_icsn_lv4 = value.drop_icsn_lv4;
			this.drop_icsn_rank1 = value.drop_icsn_rank1;
			this.drop_icsn_rank2 = value.drop_icsn_rank2;
			this.drop_icsn_rank3 = value.drop_icsn_rank3;
			this.drop_icsn_rank4 = value.drop_icsn_rank4;
			#endregion
			
			return true;
		}
		
		#endregion
		
	}
	
}

namespace Data
{
	/// <summary>
	/// Collection of MissionPhaseMon records keyed by phase. Loading adds or replaces entries
	/// without removing existing ones, so repeated loads accumulate.
	/// </summary>
	public class MissionPhaseMonMap : SafeDictionary<int, global::Data.MissionPhaseMon>, IJsonClassMap, IJsonClassMap<global::Data.MissionPhaseMon>
	{
		#region Constructors
		
		public MissionPhaseMonMap()
			: base()
		{
		}
		
		#endregion
		
		
		
		#region Methods
		
		/// <summary>
		/// Accepts either a JSON array of records or an object whose property values are records.
		/// Any other top-level token, such as a bare number, returns false, and malformed text is
		/// caught and also returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			
			try
			{
 				global::Newtonsoft.Json.Linq.JToken jToken = global::Newtonsoft.Json.Linq.JToken.Parse(jsonText);
				if (jToken is global::Newtonsoft.Json.Linq.JArray) return this.Load(jToken as global::Newtonsoft.Json.Linq.JArray);
				if (jToken is global::Newtonsoft.Json.Linq.JObject) return this.Load(jToken as global::Newtonsoft.Json.Linq.JObject);
			}
			catch {}
			
			return false;
		}
		
		/// <summary>
		/// Elements that are not objects become null through the cast, and Parse returns null for
		/// them. The if (cValue) test, through NullCheck's conversion, then decides whether each
		/// one is stored. Kept records go under their phase, so if two elements both carry phase 1,
		/// the second replaces the first. An exception partway through, including one from a null
		/// array, returns false but keeps the entries added so far.
		/// </summary>
		public bool Load(global::Newtonsoft.Json.Linq.JArray jArray)
		{
			try
			{
				foreach (global::Newtonsoft.Json.Linq.JToken jToken in jArray)
				{
					global::Data.MissionPhaseMon cValue = global::Data.MissionPhaseMon.Parse(jToken as global::Newtonsoft.Json.Linq.JObject);
					if (cValue)
						this[cValue.phase] = cValue;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// The outer property names are never read, and each record is filed under its own phase
		/// field. For example, a property named a whose value has phase 3 is stored at key 3, not
		/// under a. Values&lt;JProperty&gt;() here yields the object's JProperty children
		/// themselves.
		/// </summary>
		public bool Load(global::Newtonsoft.Json.Linq.JObject jObject)
		{
			try
			{
				foreach (global::Newtonsoft.Json.Linq.JProperty jProperty in jObject.Values<global::Newtonsoft.Json.Linq.JProperty>())
				{
					global::Newtonsoft.Json.Linq.JToken jToken = jProperty.Value;
					global::Data.MissionPhaseMon cValue = global::Data.MissionPhaseMon.Parse(jToken as global::Newtonsoft.Json.Linq.JObject);
					if (cValue)
						this[cValue.phase] = cValue;
				}
			}
			catch
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Merges map into this one. A phase already present keeps its own MissionPhaseMon object,
		/// which CopyFrom updates field by field. A new phase receives the source's object itself,
		/// so both maps then share it. Null values in the source are skipped, entries found only
		/// here are kept, and only a null map returns false.
		/// </summary>
		public bool CopyFrom(global::Data.MissionPhaseMonMap map)
		{
			if (map == null) return false;
			foreach (global::Data.MissionPhaseMon value in map.Values)
			{
				if (value == null) continue;
				// The result is compared with null to choose between updating and inserting, so
				// this branch depends on the indexer yielding null for an absent phase rather than
				// throwing.
				global::Data.MissionPhaseMon cValue = this[value.phase];
				if (cValue == null)
				{
					this[value.phase] = value;
				}
				else cValue.CopyFrom(value);
			}
			return true;
		}
		
		/// <summary>
		/// Always saves as a JSON array, the form Load(JArray) reads back.
		/// </summary>
		public string Store()
		{
			return this.Store(global::Newtonsoft.Json.Formatting.None);
		}
		
		public string Store(global::Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			global::Newtonsoft.Json.Linq.JArray json = this.ToJArray();
			if (json != null) jsonText = json.ToString(formatting);
			return jsonText;
		}
		
		/// <summary>
		/// Builds a new array on each call from ToValueArray, so element order is whatever that
		/// method returns.
		/// </summary>
		public global::Newtonsoft.Json.Linq.JArray ToJArray()
		{
			global::Newtonsoft.Json.Linq.JArray json = new global::Newtonsoft.Json.Linq.JArray();
			foreach (global::Data.MissionPhaseMon cValue in this.ToValueArray())
			{
				// Each element is added as the record's nested object. A record whose ToJObject
				// failed adds a null entry rather than being skipped.
				json.Add(cValue.ToJObject());
			}
			return json;
		}
		
		/// <summary>
		/// Shows only the entry count, for example MissionPhaseMon[3] for three entries, not their
		/// contents.
		/// </summary>
		public override string ToString()
		{
			return string.Format("MissionPhaseMon[{0}]", Count);
		}
		#endregion
		
		
		
		#region IJsonClassMap<MissionPhaseMon>
		
		/// <summary>
		/// Explicit interface implementation that forwards to the base ToValueArray. Code holding
		/// the map as IJsonClassMap&lt;MissionPhaseMon&gt; therefore gets the same array.
		/// </summary>
		global::Data.MissionPhaseMon[] global::IJsonClassMap<global::Data.MissionPhaseMon>.ToValueArray()
		{
			return this.ToValueArray();
		}
		#endregion
		
	}
	
}

namespace Data
{
	/// <summary>
	/// A record of three integers identified by the pair imsn and difficulty. step is the only
	/// field that is not part of the key.
	/// </summary>
	[global::System.Serializable]
	public class MissionQuest : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "MissionQuest";
		
		#region Properties
		
		public global::System.Int32 imsn;
		public global::System.Int32 difficulty;
		public global::System.Int32 step;
		
		#endregion
		
		
		
		#region Property Mapper
		
		static global::System.Collections.Generic.Dictionary<string, int> propertyMap = null;
		
		#endregion
		
		
		
		#region Constructors
		
		public MissionQuest()
		{
			this.Clear();
		}
		
		/// <summary>
		/// Sets all three fields directly without calling Clear.
		/// </summary>
		public MissionQuest(int imsn, int difficulty, int step)
		{
			this.imsn = imsn;
			this.difficulty = difficulty;
			this.step = step;
		}
		
		#endregion
		
		
		
		#region Methods
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		/// <summary>
		/// Like the other Get_ accessors, returns 0 for a null record.
		/// </summary>
		public static global::System.Int32 Get_imsn(global::Data.MissionQuest value)
		{
			return value != null ? value.imsn : 0;
		}
		
		public static global::System.Int32 Get_difficulty(global::Data.MissionQuest value)
		{
			return value != null ? value.difficulty : 0;
		}
		
		public static global::System.Int32 Get_step(global::Data.MissionQuest value)
		{
			return value != null ? value.step : 0;
		}
		
		/// <summary>
		/// Returns a record even when the text fails to parse. Only null, empty or the literal null
		/// text give null.
		/// </summary>
		public static global::Data.MissionQuest Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var instance = new global::Data.MissionQuest();
			instance.Load(jsonText);
			return instance;
		}
		
		public static global::Data.MissionQuest Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			if (json == null) return null;
			var instance = new global::Data.MissionQuest();
			instance.Load(json);
			return instance;
		}
		
		public void Clear()
		{
			this.imsn = 0;
			this.difficulty = 0;
			this.step = 0;
		}
		
		/// <summary>
		/// GetPK1 and GetPK2 return the two keys MissionQuestMap files records by: imsn first, then
		/// difficulty.
		/// </summary>
		public int GetPK1()
		{
			return this.imsn;
		}
		
		public int GetPK2()
		{
			return this.difficulty;
		}
		
		/// <summary>
		/// Parse failures are logged and turned into a false result through Load(JObject), as in
		/// MissionPhaseMon.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			
			global::Newtonsoft.Json.Linq.JObject json = null;
			try
			{
				json = global::Newtonsoft.Json.Linq.JObject.Parse(jsonText);
			}
			catch (System.Exception e)
			{
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			return this.Load(json);
		}
		
		/// <summary>
		/// Follows the same merge rule as MissionPhaseMon.Load: names present overwrite, missing
		/// names keep their values, and unknown names are ignored.
		/// </summary>
		public bool Load(global::Newtonsoft.Json.Linq.JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("MissionQuest.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (global::Newtonsoft.Json.Linq.JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is global::Newtonsoft.Json.Linq.JProperty)
				{
					global::Newtonsoft.Json.Linq.JProperty jProperty = jToken as global::Newtonsoft.Json.Linq.JProperty;
					string Name = jProperty.Name;
					global::Newtonsoft.Json.Linq.JToken Value = jProperty.Value;
					switch (Name)
					{
						
						#region Properties
						
						case "imsn":
							this.imsn = JsonClassUtil.ToInteger(Value);
							break;
						case "difficulty":
							this.difficulty = JsonClassUtil.ToInteger(Value);
							break;
						case "step":
							this.step = JsonClassUtil.ToInteger(Value);
							break;
						
						#endregion
						
					}
				}
			}
			
			return true;
		}
		
		public string Store()
		{
			return this.Store(global::Newtonsoft.Json.Formatting.None);
		}
		
		public string Store(global::Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			global::Newtonsoft.Json.Linq.JObject json = this.ToJObject();
			if (json != null) jsonText = json.ToString(formatting);
			return jsonText;
		}
		
		/// <summary>
		/// Returns null if any Add throws, and Store then returns null too.
		/// </summary>
		public global::Newtonsoft.Json.Linq.JObject ToJObject()
		{
			global::Newtonsoft.Json.Linq.JObject json = null;
			try
			{
				json = new global::Newtonsoft.Json.Linq.JObject();
				
				#region Properties
				
				json.Add("imsn", imsn);
				json.Add("difficulty", difficulty);
				json.Add("step", step);
				
				#endregion
				
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		public bool CopyFrom(object value)
		{
			if (value is global::Data.MissionQuest)
				return this.CopyFrom((global::Data.MissionQuest)value);
			return false;
		}
		
		/// <summary>
		/// All three fields are plain values, so this is a full copy. For null it returns false and
		/// leaves the record unchanged.
		/// </summary>
		public bool CopyFrom(global::Data.MissionQuest value)
		{
			if (value == null) return false;
			
			#region Properties
			
			this.imsn = value.imsn;
			this.difficulty = value.difficulty;
			this.step = value.step;
			#endregion
			
			return true;
		}
		
		#endregion
		
	}
	
}

namespace Data
{
	/// <summary>
	/// A two-level map: the first index is imsn and the second is difficulty, so this[5][2] holds
	/// the quest for imsn 5 at difficulty 2. A record with the same pair replaces the earlier one
	/// even if step differs.
	/// </summary>
	public class MissionQuestMap : MultiKeyDictionary<int, int, global::Data.MissionQuest>, IJsonClassMap, IJsonClassMap<global::Data.MissionQuest>
	{
		#region Constructors
		
		public MissionQuestMap()
			: base()
		{
		}
		
		#endregion
		
		
		
		#region Methods
		
		/// <summary>
		/// Accepts the same shapes and gives the same failure results as
		/// MissionPhaseMonMap.Load(string).
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			
			try
			{
 				global::Newtonsoft.Json.Linq.JToken jToken = global::Newtonsoft.Json.Linq.JToken.Parse(jsonText);
				if (jToken is global::Newtonsoft.Json.Linq.JArray) return this.Load(jToken as global::Newtonsoft.Json.Linq.JArray);
				if (jToken is global::Newtonsoft.Json.Linq.JObject) return this.Load(jToken as global::Newtonsoft.Json.Linq.JObject);
			}
			catch {}
			
			return false;
		}
		
		/// <summary>
		/// Writes through this[imsn][difficulty]. As in the phase map, non-object elements give
		/// null from Parse, and an exception returns false while keeping the entries already added.
		/// </summary>
		public bool Load(global::Newtonsoft.Json.Linq.JArray jArray)
		{
			try
			{
				foreach (global::Newtonsoft.Json.Linq.JToken jToken in jArray)
				{
					global::Data.MissionQuest cValue = global::Data.MissionQuest.Parse(jToken as global::Newtonsoft.Json.Linq.JObject);
					if (cValue)
						this[cValue.imsn][cValue.difficulty] = cValue;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Property names are ignored, and each record is filed by its own imsn and difficulty.
		/// </summary>
		public bool Load(global::Newtonsoft.Json.Linq.JObject jObject)
		{
			try
			{
				foreach (global::Newtonsoft.Json.Linq.JProperty jProperty in jObject.Values<global::Newtonsoft.Json.Linq.JProperty>())
				{
					global::Newtonsoft.Json.Linq.JToken jToken = jProperty.Value;
					global::Data.MissionQuest cValue = global::Data.MissionQuest.Parse(jToken as global::Newtonsoft.Json.Linq.JObject);
					if (cValue)
						this[cValue.imsn][cValue.difficulty] = cValue;
				}
			}
			catch
			{
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Walks every stored quest through CastValues and merges by key pair. Existing objects are
		/// updated in place, and missing pairs receive the source object itself, which both maps
		/// then share.
		/// </summary>
		public bool CopyFrom(global::Data.MissionQuestMap map)
		{
			if (map == null) return false;
			foreach (global::Data.MissionQuest value in map.CastValues())
			{
				if (value == null) continue;
				// The insert branch is reached only if reading an absent pair yields null rather
				// than throwing.
				global::Data.MissionQuest cValue = this[value.imsn][value.difficulty];
				if (cValue == null)
				{
					this[value.imsn][value.difficulty] = value;
				}
				else cValue.CopyFrom(value);
			}
			return true;
		}
		
		public string Store()
		{
			return this.Store(global::Newtonsoft.Json.Formatting.None);
		}
		
		public string Store(global::Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			global::Newtonsoft.Json.Linq.JArray json = this.ToJArray();
			if (json != null) jsonText = json.ToString(formatting);
			return jsonText;
		}
		
		/// <summary>
		/// Produces one flat array holding quests from every imsn and difficulty pair, so Store
		/// output loads back through Load(JArray) with no nesting.
		/// </summary>
		public global::Newtonsoft.Json.Linq.JArray ToJArray()
		{
			global::Newtonsoft.Json.Linq.JArray json = new global::Newtonsoft.Json.Linq.JArray();
			foreach (global::Data.MissionQuest cValue in this.ToValueArray())
			{
				json.Add(cValue.ToJObject());
			}
			return json;
		}
		
		/// <summary>
		/// Reports Count from the MultiKeyDictionary base, labelled MissionQuest.
		/// </summary>
		public override string ToString()
		{
			return string.Format("MissionQuest[{0}]", Count);
		}
		#endregion
		
		
		
		#region IJsonClassMap<MissionQuest>
		
		global::Data.MissionQuest[] global::IJsonClassMap<global::Data.MissionQuest>.ToValueArray()
		{
			return this.ToValueArray();
		}
		#endregion
		
	}
	
}

namespace Data
{
	/// <summary>
	/// A record keyed by sn through GetPK1, holding nick text, integer fields, and start_time and
	/// end_time.
	/// </summary>
	[global::System.Serializable]
	public class TradeGoods : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "TradeGoods";
		
		#region Properties
		
		public global::System.Int32 sn;
		public global::System.String nick;
		public global::System.Int32 usn;
		public global::System.Int32 ucsn;
		public global::System.Int32 iisn;
		public global::System.Int32 amt;
		public global::System.Int32 price;
		/// <summary>
		/// start_time and end_time are read with JsonClassUtil.ToTimestamp instead of ToInteger,
		/// but ToJObject writes them as plain integers. The stored form is therefore whatever int
		/// that conversion produced.
		/// </summary>
		public global::System.Int32 start_time;
		public global::System.Int32 end_time;
		
		#endregion
		
		
		
		#region Property Mapper
		
		static global::System.Collections.Generic.Dictionary<string, int> propertyMap = null;
		
		#endregion
		
		
		
		#region Constructors
		
		public TradeGoods()
		{
			this.Clear();
		}
		
		/// <summary>
		/// Sets all nine fields directly without calling Clear.
		/// </summary>
		public TradeGoods(int sn, string nick, int usn, int ucsn, int iisn, int amt, int price, int start_time, int end_time)
		{
			this.sn = sn;
			this.nick = nick;
			this.usn = usn;
			this.ucsn = ucsn;
			this.iisn = iisn;
			this.amt = amt;
			this.price = price;
			this.start_time = start_time;
			this.end_time = end_time;
		}
		
		#endregion
		
		
		
		#region Methods
		
		public string GetClassName()
		{
			return ClassName;
		}
		
		public static global::System.Int32 Get_sn(global::Data.TradeGoods value)
		{
			return value != null ? value.sn : 0;
		}
		
		public static global::System.String Get_nick(global::Data.TradeGoods value)
		{
			return value != null ? value.nick : null;
		}
		
		public static global::System.Int32 Get_usn(global::Data.TradeGoods value)
		{
			return value != null ? value.usn : 0;
		}
		
		public static global::System.Int32 Get_ucsn(global::Data.TradeGoods value)
		{
			return value != null ? value.ucsn : 0;
		}
		
		public static global::System.Int32 Get_iisn(global::Data.TradeGoods value)
		{
			return value != null ? value.iisn : 0;
		}
		
		public static global::System.Int32 Get_amt(global::Data.TradeGoods value)
		{
			return value != null ? value.amt : 0;
		}
		
		public static global::System.Int32 Get_price(global::Data.TradeGoods value)
		{
			return value != null ? value.price : 0;
		}
		
		public static global::System.Int32 Get_start_time(global::Data.TradeGoods value)
		{
			return value != null ? value.start_time : 0;
		}
		
		public static global::System.Int32 Get_end_time(global::Data.TradeGoods value)
		{
			return value != null ? value.end_time : 0;
		}
		
		/// <summary>
		/// Only null, empty or the literal null text give null. Unparseable text still returns a
		/// cleared TradeGoods after warnings are logged.
		/// </summary>
		public static global::Data.TradeGoods Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return null;
			var instance = new global::Data.TradeGoods();
			instance.Load(jsonText);
			return instance;
		}
		
		public static global::Data.TradeGoods Parse(global::Newtonsoft.Json.Linq.JObject json)
		{
			if (json == null) return null;
			var instance = new global::Data.TradeGoods();
			instance.Load(json);
			return instance;
		}
		
		public void Clear()
		{
			this.sn = 0;
			this.nick = null;
			this.usn = 0;
			this.ucsn = 0;
			this.iisn = 0;
			this.amt = 0;
			this.price = 0;
			this.start_time = 0;
			this.end_time = 0;
		}
		
		public int GetPK1()
		{
			return this.sn;
		}
		
		/// <summary>
		/// Parsing errors are logged here and end as a false return from Load(JObject).
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null") return false;
			
			global::Newtonsoft.Json.Linq.JObject json = null;
			try
			{
				json = global::Newtonsoft.Json.Linq.JObject.Parse(jsonText);
			}
			catch (System.Exception e)
			{
				UnityEngine.Debug.LogWarning(e.ToString());
			}
			
			return this.Load(json);
		}
		
		/// <summary>
		/// Fields not named in the JSON keep their current values, so call Clear first for a full
		/// replace.
		/// </summary>
		public bool Load(global::Newtonsoft.Json.Linq.JObject json)
		{
			if (json == null)
			{
				UnityEngine.Debug.LogWarning("TradeGoods.Load : Cannot load JObject(null)!");
				return false;
			}
			
			for (global::Newtonsoft.Json.Linq.JToken jToken = json.First; jToken != null; jToken = jToken.Next)
			{
				if (jToken is global::Newtonsoft.Json.Linq.JProperty)
				{
					global::Newtonsoft.Json.Linq.JProperty jProperty = jToken as global::Newtonsoft.Json.Linq.JProperty;
					string Name = jProperty.Name;
					global::Newtonsoft.Json.Linq.JToken Value = jProperty.Value;
					switch (Name)
					{
						
						#region Properties
						
						case "sn":
							this.sn = JsonClassUtil.ToInteger(Value);
							break;
						case "nick":
							this.nick = JsonClassUtil.ToString(Value);
							break;
						case "usn":
							this.usn = JsonClassUtil.ToInteger(Value);
							break;
						case "ucsn":
							this.ucsn = JsonClassUtil.ToInteger(Value);
							break;
						case "iisn":
							this.iisn = JsonClassUtil.ToInteger(Value);
							break;
						case "amt":
							this.amt = JsonClassUtil.ToInteger(Value);
							break;
						case "price":
							this.price = JsonClassUtil.ToInteger(Value);
							break;
						case "start_time":
							// Uses ToTimestamp rather than ToInteger, so input that the two
							// converters treat differently loads differently for these two fields.
							this.start_time = JsonClassUtil.ToTimestamp(Value);
							break;
						case "end_time":
							this.end_time = JsonClassUtil.ToTimestamp(Value);
							break;
						
						#endregion
						
					}
				}
			}
			
			return true;
		}
		
		public string Store()
		{
			return this.Store(global::Newtonsoft.Json.Formatting.None);
		}
		
		public string Store(global::Newtonsoft.Json.Formatting formatting)
		{
			string jsonText = null;
			global::Newtonsoft.Json.Linq.JObject json = this.ToJObject();
			if (json != null) jsonText = json.ToString(formatting);
			return jsonText;
		}
		
		/// <summary>
		/// No field here can throw, so this never returns null in practice.
		/// A null nick is written as a JSON null value.
		/// </summary>
		public global::Newtonsoft.Json.Linq.JObject ToJObject()
		{
			global::Newtonsoft.Json.Linq.JObject json = null;
			try
			{
				json = new global::Newtonsoft.Json.Linq.JObject();
				
				#region Properties
				
				json.Add("sn", sn);
				json.Add("nick", nick);
				json.Add("usn", usn);
				json.Add("ucsn", ucsn);
				json.Add("iisn", iisn);
				json.Add("amt", amt);
				json.Add("price", price);
				json.Add("start_time", start_time);
				json.Add("end_time", end_time);
				
				#endregion
				
			}
			catch
			{
				return null;
			}
			return json;
		}
		
		/// <summary>
		/// Copies only when given a TradeGoods. Any other object or null returns false and changes
		/// nothing.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is global::Data.TradeGoods)
				return this.CopyFrom((global::Data.TradeGoods)value);
			return false;
		}
		
		/// <summary>
		/// Every field is a number or a string, so afterwards the two records are independent apart
		/// from sharing the same immutable nick string.
		/// </summary>
		public bool CopyFrom(global::Data.TradeGoods value)
		{
			if (value == null) return false;
			
			#region Properties
			
			this.sn = value.sn;
			this.nick = value.nick;
			this.usn = value.usn;
			this.ucsn = value.ucsn;
			this.iisn = value.iisn;
			this.amt = value.amt;
			this.price = value.price;
			this.start_time = value.start_time;
			this.end_time = value.end_time;
			#endregion
			
			return true;
		}
		
		#endregion
		
	}
	
}
