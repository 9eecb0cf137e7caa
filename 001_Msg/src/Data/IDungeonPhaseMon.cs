/*
 * Holds a phase number, three Character slots numbered 1 to 3, and add_hp and add_turn_cnt values
 * with the same suffixes, and converts the record to and from JSON, plus a map keying such records
 * by phase. Load(string) parses text into a JObject and passes it to Load(JObject), which assigns
 * only matching property names and hands each Character slot to Character.Parse. ToJObject writes
 * the fields back, nesting each Character's own ToJObject. The map's Load methods call
 * IDungeonPhaseMon.Parse per element, and its Store emits an array of per-record objects.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using System.Collections.Generic;
using Data;


namespace Data
{
	/// <summary>
	/// GetPK1 returns phase, which IDungeonPhaseMonMap also uses as its key.
	/// </summary>
	[System.Serializable]
	public class IDungeonPhaseMon : NullCheck, IJsonClass, IJsonClassMapValue
	{
		public const string ClassName = "IDungeonPhaseMon";
		public Int32 phase;
		public Character chData1;
		public Character chData2;
		public Character chData3;
		public Int32 add_hp1;
		public Int32 add_hp2;
		public Int32 add_hp3;
		public Int32 add_turn_cnt1;
		public Int32 add_turn_cnt2;
		public Int32 add_turn_cnt3;

		private static Dictionary<string, Int32> ds;

		/// <summary>
		/// Clear leaves phase and the counters at 0 and all three Character slots null.
		/// </summary>
		public IDungeonPhaseMon()
		{
			Clear();
		}

		/// <summary>
		/// Stores the Character arguments by reference, so the caller's objects become this
		/// record's slots.
		/// </summary>
		public IDungeonPhaseMon(
			  Int32 phase
			, Character chData1
			, Character chData2
			, Character chData3
			, Int32 add_hp1
			, Int32 add_hp2
			, Int32 add_hp3
			, Int32 add_turn_cnt1
			, Int32 add_turn_cnt2
			, Int32 add_turn_cnt3
		)
		{
			this.phase = phase;
			this.chData1 = chData1;
			this.chData2 = chData2;
			this.chData3 = chData3;
			this.add_hp1 = add_hp1;
			this.add_hp2 = add_hp2;
			this.add_hp3 = add_hp3;
			this.add_turn_cnt1 = add_turn_cnt1;
			this.add_turn_cnt2 = add_turn_cnt2;
			this.add_turn_cnt3 = add_turn_cnt3;
		}

		public string GetClassName()
		{
			return ClassName;
		}

		/// <summary>
		/// Each Get_ accessor returns the field or its default for a null record: 0 for the
		/// counters, null for the Character slots.
		/// </summary>
		public static Int32 Get_phase(IDungeonPhaseMon value)
		{
			return value != null ? value.phase : default;
		}

		public static Character Get_chData1(IDungeonPhaseMon value)
		{
			return value != null ? value.chData1 : default;
		}

		public static Character Get_chData2(IDungeonPhaseMon value)
		{
			return value != null ? value.chData2 : default;
		}

		public static Character Get_chData3(IDungeonPhaseMon value)
		{
			return value != null ? value.chData3 : default;
		}

		public static Int32 Get_add_hp1(IDungeonPhaseMon value)
		{
			return value != null ? value.add_hp1 : default;
		}

		public static Int32 Get_add_hp2(IDungeonPhaseMon value)
		{
			return value != null ? value.add_hp2 : default;
		}

		public static Int32 Get_add_hp3(IDungeonPhaseMon value)
		{
			return value != null ? value.add_hp3 : default;
		}

		public static Int32 Get_add_turn_cnt1(IDungeonPhaseMon value)
		{
			return value != null ? value.add_turn_cnt1 : default;
		}

		public static Int32 Get_add_turn_cnt2(IDungeonPhaseMon value)
		{
			return value != null ? value.add_turn_cnt2 : default;
		}

		public static Int32 Get_add_turn_cnt3(IDungeonPhaseMon value)
		{
			return value != null ? value.add_turn_cnt3 : default;
		}

		/// <summary>
		/// Any text other than null, empty or "null" yields a record even if parsing fails, since
		/// Load's result is ignored; the record then holds all defaults.
		/// </summary>
		public static IDungeonPhaseMon Parse(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return null;
			else
			{
				var value = new IDungeonPhaseMon();
				value.Load(jsonText);
				return value;
			}
		}

		public static IDungeonPhaseMon Parse(JObject json)
		{
			if(json == null)
				return null;
			else
			{
				var value = new IDungeonPhaseMon();
				value.Load(json);
				return value;
			}
		}

		public void Clear()
		{
			phase = default;
			chData1 = default;
			chData2 = default;
			chData3 = default;
			add_hp1 = default;
			add_hp2 = default;
			add_hp3 = default;
			add_turn_cnt1 = default;
			add_turn_cnt2 = default;
			add_turn_cnt3 = default;
		}

		public int GetPK1()
		{
			return phase;
		}

		/// <summary>
		/// Returns false for null, empty or "null" text; a parse failure is logged, and then
		/// Load(null) logs again and returns false.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			JObject json = null;

			try { json = JObject.Parse(jsonText); }
			catch (Exception e) { Debug.LogWarning(e.ToString()); }

			return Load(json);
		}

		public bool Load(JObject json)
		{
			if (json == null)
			{
				Debug.LogWarning("IDungeonPhaseMon.Load : Cannot load JObject(null)!");
				return false;
			}

			// Unmatched names are skipped and absent names leave fields as they were, so reloading
			// an instance merges. Returns true regardless of matches.
			for (JToken jt = json.First; jt != null; jt = jt.Next)
			{
				if (jt is JProperty)
				{
					JProperty jp = jt as JProperty;
					var key = jp.Name;
					var jToken = jp.Value;
					switch (key)
					{
						case nameof(phase): phase = jToken.ToInteger(); break;
						// A present slot replaces the previous Character object rather than
						// updating it; a value that is not a JSON object, JSON null included,
						// becomes null after the as-cast, and Character.Parse is handed null.
						case nameof(chData1): chData1 = Character.Parse(jToken as JObject); break;
						case nameof(chData2): chData2 = Character.Parse(jToken as JObject); break;
						case nameof(chData3): chData3 = Character.Parse(jToken as JObject); break;
						case nameof(add_hp1): add_hp1 = jToken.ToInteger(); break;
						case nameof(add_hp2): add_hp2 = jToken.ToInteger(); break;
						case nameof(add_hp3): add_hp3 = jToken.ToInteger(); break;
						case nameof(add_turn_cnt1): add_turn_cnt1 = jToken.ToInteger(); break;
						case nameof(add_turn_cnt2): add_turn_cnt2 = jToken.ToInteger(); break;
						case nameof(add_turn_cnt3): add_turn_cnt3 = jToken.ToInteger(); break;
						default: break;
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
			string retStr = null;
			JObject json = ToJObject();

			if (json != null)
				retStr = json.ToString(formatting);

			return retStr;
		}

		/// <summary>
		/// Each Character is written as a nested JSON object; a null slot is written as JSON null.
		/// </summary>
		public JObject ToJObject()
		{
			JObject json = null;
			// Any exception, including one thrown from a Character's ToJObject, makes the whole
			// record come back as null instead of a partial object.
			try
			{
				json = new JObject();
				json.Add(nameof(phase), phase);
				json.Add(nameof(chData1), chData1 != null ? chData1.ToJObject() : null);
				json.Add(nameof(chData2), chData2 != null ? chData2.ToJObject() : null);
				json.Add(nameof(chData3), chData3 != null ? chData3.ToJObject() : null);
				json.Add(nameof(add_hp1), add_hp1);
				json.Add(nameof(add_hp2), add_hp2);
				json.Add(nameof(add_hp3), add_hp3);
				json.Add(nameof(add_turn_cnt1), add_turn_cnt1);
				json.Add(nameof(add_turn_cnt2), add_turn_cnt2);
				json.Add(nameof(add_turn_cnt3), add_turn_cnt3);
			}
			catch { return null; }
    
			return json;
		}

		/// <summary>
		/// Any argument that is not an IDungeonPhaseMon, null included, returns false with nothing
		/// copied.
		/// </summary>
		public bool CopyFrom(object value)
		{
			if (value is IDungeonPhaseMon)
				return CopyFrom((IDungeonPhaseMon)value);
			else
				return false;
		}

		public bool CopyFrom(IDungeonPhaseMon value)
		{
			if (value == null)
				return false;

			phase = value.phase;
			// When the current slot holds an object that is an IJsonClass, the source Character's
			// data is copied into it through CopyFrom, keeping this record's instance; when the
			// slot is null or not an IJsonClass, the source reference is assigned and the two
			// records share one Character.
			if (chData1 is IJsonClass) { if (chData1 == null) chData1 = new Character(); (chData1 as IJsonClass).CopyFrom(value.chData1); }
			else chData1 = value.chData1;
			if (chData2 is IJsonClass) { if (chData2 == null) chData2 = new Character(); (chData2 as IJsonClass).CopyFrom(value.chData2); }
			else chData2 = value.chData2;
			if (chData3 is IJsonClass) { if (chData3 == null) chData3 = new Character(); (chData3 as IJsonClass).CopyFrom(value.chData3); }
			else chData3 = value.chData3;
			add_hp1 = value.add_hp1;
			add_hp2 = value.add_hp2;
			add_hp3 = value.add_hp3;
			add_turn_cnt1 = value.add_turn_cnt1;
			add_turn_cnt2 = value.add_turn_cnt2;
			add_turn_cnt3 = value.add_turn_cnt3;

			return true;
		}
	}

	/// <summary>
	/// Records keyed by phase; the indexer, Values, Count and ToValueArray are inherited.
	/// </summary>
	public class IDungeonPhaseMonMap : SafeDictionary<Int32, IDungeonPhaseMon>, IJsonClassMap, IJsonClassMap<IDungeonPhaseMon>
	{
		public IDungeonPhaseMonMap() : base()
		{ }

		/// <summary>
		/// Accepts a top-level array or object of records; other JSON and unparsable text return
		/// false. Entries are added to the existing ones without clearing.
		/// </summary>
		public bool Load(string jsonText)
		{
			if (string.IsNullOrEmpty(jsonText) || jsonText == "null")
				return false;

			try
			{
				var jToken = JToken.Parse(jsonText);
				if (jToken is JArray)
					return Load(jToken as JArray);
				else if(jToken is JObject)
					return Load(jToken as JObject);
			}
			catch{}
			return false;
		}

		/// <summary>
		/// A later element with an already-seen phase replaces the earlier one: two elements with
		/// phase 2 leave only the second. An exception ends the loop with false but keeps the
		/// entries stored so far.
		/// </summary>
		public bool Load(JArray jArray)
		{
			try
			{
				foreach (JToken jToken in jArray)
				{
					var instance = IDungeonPhaseMon.Parse(jToken as JObject);
					if(instance) this[instance.phase] = instance;
				}
			}
			catch { return false; }
			return true;
		}

		/// <summary>
		/// Property names are discarded and the key is each record's phase, so {"x":{"phase":1}}
		/// lands under 1.
		/// </summary>
		public bool Load(JObject jObject)
		{
			try
			{
				foreach (JProperty jProperty in jObject.Values<JProperty>())
				{
					JToken jToken = jProperty.Value;
					var instance = IDungeonPhaseMon.Parse(jToken as JObject);
					if(instance) this[instance.phase] = instance;
				}
			}
			catch { return false; }
			return true;
		}


		/// <summary>
		/// A new phase takes the incoming object itself, shared between both maps; an existing one
		/// is updated through IDungeonPhaseMon.CopyFrom, which may in turn share Character
		/// references. Entries only in this map stay, and null values are skipped.
		/// </summary>
		public bool CopyFrom(IDungeonPhaseMonMap map)
		{
			if (map == null) return false;
    
			foreach (var value in map.Values)
			{
				if (value == null) continue;
				var instance = this[value.phase];
				if (instance == null)
					this[value.phase] = value;
				else
					instance.CopyFrom(value);
			}
			return true;
		}


		public string Store()
		{
			return Store(Formatting.None);
		}

		public string Store(Formatting formatting)
		{
			string retStr = null;
			JArray json = ToJArray();

			if (json != null)
				retStr = json.ToString(formatting);

			return retStr;
		}

		/// <summary>
		/// Each element is the JSON object of one record, nested Character objects included.
		/// </summary>
		public JArray ToJArray()
		{
			var json = new JArray();
			foreach (var unit in ToValueArray())
				json.Add(unit.ToJObject());
			return json;
		}


		/// <summary>
		/// Gives only the count, for example "IDungeonPhaseMon[4]" for four entries.
		/// </summary>
		public override string ToString()
		{
			return "IDungeonPhaseMon[" + Count + "]";
		}

		IDungeonPhaseMon[] IJsonClassMap<IDungeonPhaseMon>.ToValueArray() { return ToValueArray(); }
	}
}
